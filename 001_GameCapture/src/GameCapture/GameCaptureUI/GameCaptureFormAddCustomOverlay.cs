/*
 * Shows the text of a custom overlay's data file for editing and writes it back to that file when
 * OK is clicked. The file path and the dialog's size come from ShowDialog, which must be called
 * before OK can save anything. The OK handler reads the path that ShowDialog stored in
 * customDataFile. The edited text is handed back to the caller through an out parameter.
 */
namespace GameCapture.GameCaptureUI
{
	using System.IO;
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;

	/// <summary>
	/// Shows the data of a custom overlay template (JSON) for editing before the overlay is added;
	/// the edited data are stored back into the template's data file.
	/// </summary>
	public class GameCaptureFormAddCustomOverlay : Form
	{
		/// <summary>
		/// Set only by ShowDialog, and read by buttonOk_Click as the file to overwrite.
		/// </summary>
		private string customDataFile = "";
		private TextBox textBoxCustomData;
		private Button buttonOk;
		private Button buttonCancel;

		public GameCaptureFormAddCustomOverlay()
		{
			this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			InitializeComponent();
			this.Text = Loc.GetString("ADD_OVERLAY_CUSTOM_TITLE");
			this.buttonOk.Text = Loc.GetString("OK");
			this.buttonCancel.Text = Loc.GetString("Cancel");
		}

		/// <summary>
		/// Call after construction to replace the title set in the constructor with the same title
		/// plus " - " and the name.
		/// </summary>
		public void setCustomOverlayName(string name)
		{
			this.Text = Loc.GetString("ADD_OVERLAY_CUSTOM_TITLE") + " - " + name;
		}

		/// <summary>
		/// Loads the template's data file, sizes the dialog after the template and returns the
		/// confirmed data.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, string customDataFile, int width, int height, out string customData)
		{
			this.customDataFile = customDataFile;
			// A missing file opens the editor empty instead of failing.
			this.textBoxCustomData.Text = File.Exists(customDataFile) ? File.ReadAllText(customDataFile) : "";
			// Half the template size, with a floor of 384x240. For example, 1280x720 gives
			// 640x360, while 600x400 gives 384x240.
			this.ClientSize = new System.Drawing.Size(System.Math.Max(384, width / 2), System.Math.Max(240, height / 2));
			DialogResult result = base.ShowDialog(owner);
			// Filled whatever the result, so callers decide by the returned DialogResult whether
			// to use it.
			customData = this.textBoxCustomData.Text;
			return result;
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				File.WriteAllText(this.customDataFile, this.textBoxCustomData.Text);
			}
			catch (IOException ex)
			{
				// An IOException is only traced. The button's DialogResult is OK, so the dialog
				// still closes with OK.
				Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, ex.Message);
			}
		}

		private void InitializeComponent()
		{
			this.textBoxCustomData = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxCustomData
			// 
			this.textBoxCustomData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCustomData.Location = new System.Drawing.Point(12, 12);
			this.textBoxCustomData.Multiline = true;
			this.textBoxCustomData.Name = "textBoxCustomData";
			this.textBoxCustomData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxCustomData.Size = new System.Drawing.Size(360, 187);
			this.textBoxCustomData.TabIndex = 0;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(216, 205);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 205);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			// 
			// GameCaptureFormAddCustomOverlay
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 240);
			this.Controls.Add(this.textBoxCustomData);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormAddCustomOverlay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
