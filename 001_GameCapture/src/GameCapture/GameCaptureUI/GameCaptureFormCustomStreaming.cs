/*
 * Edits a custom RTMP server entry: the server address, the stream key and a display name.
 * ShowDialog seeds the three boxes from its ref arguments and writes the trimmed texts back after
 * closing, whatever the result. One TextChanged handler keeps OK enabled only while the address
 * and the display name are non-empty.
 */
namespace GameCapture.GameCaptureUI
{
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;

	/// <summary>
	/// Asks for a custom RTMP server: its address, the stream key and the name the account is
	/// listed under.
	/// </summary>
	public class GameCaptureFormCustomStreaming : Form
	{
		private Label labelUrl;
		private TextBox textBoxUrl;
		private Label labelStreamKey;
		private TextBox textBoxStreamKey;
		private Label labelDisplayName;
		private TextBox textBoxDisplayName;
		private Button buttonOk;
		private Button buttonCancel;

		public GameCaptureFormCustomStreaming()
		{
			this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			InitializeComponent();
			this.Text = Loc.GetString("Streaming_Provider_CustomRtmp_Name");
			this.labelUrl.Text = Loc.GetString("CustomStreaming_Url");
			this.labelStreamKey.Text = Loc.GetString("CustomStreaming_StreamKey");
			this.labelDisplayName.Text = Loc.GetString("CustomStreaming_Name");
			this.buttonOk.Text = Loc.GetString("OK");
			this.buttonCancel.Text = Loc.GetString("Cancel");
		}

		/// <summary>
		/// channelName carries the stream key, both in and out.
		/// </summary>
		public DialogResult ShowDialog(ref string channelName, ref string displayName, ref string url)
		{
			// Seeding the boxes raises TextChanged, so OK already reflects preset values when the
			// dialog opens.
			this.textBoxStreamKey.Text = channelName;
			this.textBoxDisplayName.Text = displayName;
			this.textBoxUrl.Text = url;
			DialogResult result = base.ShowDialog();
			channelName = this.textBoxStreamKey.Text.Trim();
			displayName = this.textBoxDisplayName.Text.Trim();
			url = this.textBoxUrl.Text.Trim();
			return result;
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			this.buttonOk.Enabled = this.textBoxUrl.Text.Trim().Length > 0 && this.textBoxDisplayName.Text.Trim().Length > 0;
		}

		private void InitializeComponent()
		{
			this.labelUrl = new System.Windows.Forms.Label();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.labelStreamKey = new System.Windows.Forms.Label();
			this.textBoxStreamKey = new System.Windows.Forms.TextBox();
			this.labelDisplayName = new System.Windows.Forms.Label();
			this.textBoxDisplayName = new System.Windows.Forms.TextBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelUrl
			// 
			this.labelUrl.Location = new System.Drawing.Point(12, 15);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.Size = new System.Drawing.Size(110, 20);
			this.labelUrl.TabIndex = 0;
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Location = new System.Drawing.Point(128, 12);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(244, 20);
			this.textBoxUrl.TabIndex = 1;
			this.textBoxUrl.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelStreamKey
			// 
			this.labelStreamKey.Location = new System.Drawing.Point(12, 45);
			this.labelStreamKey.Name = "labelStreamKey";
			this.labelStreamKey.Size = new System.Drawing.Size(110, 20);
			this.labelStreamKey.TabIndex = 2;
			// 
			// textBoxStreamKey
			// 
			this.textBoxStreamKey.Location = new System.Drawing.Point(128, 42);
			this.textBoxStreamKey.Name = "textBoxStreamKey";
			this.textBoxStreamKey.Size = new System.Drawing.Size(244, 20);
			this.textBoxStreamKey.TabIndex = 3;
			this.textBoxStreamKey.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelDisplayName
			// 
			this.labelDisplayName.Location = new System.Drawing.Point(12, 75);
			this.labelDisplayName.Name = "labelDisplayName";
			this.labelDisplayName.Size = new System.Drawing.Size(110, 20);
			this.labelDisplayName.TabIndex = 4;
			// 
			// textBoxDisplayName
			// 
			this.textBoxDisplayName.Location = new System.Drawing.Point(128, 72);
			this.textBoxDisplayName.Name = "textBoxDisplayName";
			this.textBoxDisplayName.Size = new System.Drawing.Size(244, 20);
			this.textBoxDisplayName.TabIndex = 5;
			this.textBoxDisplayName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point(216, 104);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 6;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 104);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			// 
			// GameCaptureFormCustomStreaming
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 139);
			this.Controls.Add(this.labelUrl);
			this.Controls.Add(this.textBoxUrl);
			this.Controls.Add(this.labelStreamKey);
			this.Controls.Add(this.textBoxStreamKey);
			this.Controls.Add(this.labelDisplayName);
			this.Controls.Add(this.textBoxDisplayName);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormCustomStreaming";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
