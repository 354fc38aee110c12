/*
 * Asks for a video file and a loop flag for a video overlay. The file can be typed or picked with
 * a file dialog filtered to the video extensions. OK stays disabled until the trimmed path is
 * non-empty, and looping starts checked. The ShowDialog overload returns the trimmed path and the
 * flag whatever the dialog result.
 */
namespace GameCapture.GameCaptureUI
{
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;

	/// <summary>
	/// Asks for the video file of a video overlay and whether it plays in a loop.
	/// </summary>
	public class GameCaptureFormAddVideoOverlay : Form
	{
		private TextBox textBoxFile;
		private Button buttonBrowse;
		private CheckBox checkBoxLoop;
		private Button buttonOk;
		private Button buttonCancel;

		public GameCaptureFormAddVideoOverlay()
		{
			this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			InitializeComponent();
			this.Text = Loc.GetString("ADD_OVERLAY_VIDEO_TITLE");
			this.checkBoxLoop.Text = Loc.GetString("AddVideoOverlay_Loop");
			this.buttonOk.Text = Loc.GetString("OK");
			this.buttonCancel.Text = Loc.GetString("Cancel");
		}

		public DialogResult ShowDialog(IWin32Window owner, out string url, out bool loop)
		{
			DialogResult result = base.ShowDialog(owner);
			url = this.textBoxFile.Text.Trim();
			loop = this.checkBoxLoop.Checked;
			return result;
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// The same pattern is used as display text and filter. For example, entries ".mp4"
				// and ".avi" give "*.mp4;*.avi|*.mp4;*.avi".
				dialog.Filter = "*" + string.Join(";*", GameCaptureControlBar.VideoFileExtensions) + "|*" + string.Join(";*", GameCaptureControlBar.VideoFileExtensions);
				// Setting the text raises TextChanged, which enables OK.
				if (dialog.ShowDialog(this) == DialogResult.OK) this.textBoxFile.Text = dialog.FileName;
			}
		}

		private void textBoxFile_TextChanged(object sender, System.EventArgs e)
		{
			// Only emptiness is checked here; the path is not tested for existence.
			this.buttonOk.Enabled = this.textBoxFile.Text.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.checkBoxLoop = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxFile
			// 
			this.textBoxFile.Location = new System.Drawing.Point(12, 12);
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.Size = new System.Drawing.Size(320, 20);
			this.textBoxFile.TabIndex = 0;
			this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(338, 10);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(34, 23);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// checkBoxLoop
			// 
			this.checkBoxLoop.Checked = true;
			this.checkBoxLoop.Location = new System.Drawing.Point(12, 42);
			this.checkBoxLoop.Name = "checkBoxLoop";
			this.checkBoxLoop.Size = new System.Drawing.Size(200, 20);
			this.checkBoxLoop.TabIndex = 2;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point(216, 76);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 3;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			// 
			// GameCaptureFormAddVideoOverlay
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 111);
			this.Controls.Add(this.textBoxFile);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.checkBoxLoop);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormAddVideoOverlay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
