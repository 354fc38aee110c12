/*
 * Collects a web page overlay's address and an optional render size in a modal dialog. ShowDialog
 * loads the caller's values into the controls, runs the form, and copies the edited values back
 * through its ref parameters. UpdateButtons is hooked to the address and checkbox change events.
 * It keeps OK disabled until the address holds non-blank text, and enables the size fields only
 * while resizing is checked.
 */
namespace GameCapture.GameCaptureUI
{
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;

	/// <summary>
	/// Asks for the address of a web page overlay and, optionally, the size its source is
	/// rendered at.
	/// </summary>
	public class GameCaptureFormAddBrowser : Form
	{
		private TextBox textBoxAddress;
		private CheckBox checkBoxResize;
		private NumericUpDown numericWidth;
		private NumericUpDown numericHeight;
		private Button buttonOk;
		private Button buttonCancel;

		public GameCaptureFormAddBrowser()
		{
			this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			InitializeComponent();
			this.Text = Loc.GetString("ADD_OVERLAY_BROWSER_TITLE");
			this.checkBoxResize.Text = Loc.GetString("AddBrowser_ResizeSource");
			this.buttonOk.Text = Loc.GetString("OK");
			this.buttonCancel.Text = Loc.GetString("Cancel");
		}

		/// <summary>
		/// The address and size are handed in as the dialog's start values and hold the entered
		/// ones afterwards.
		/// </summary>
		public DialogResult ShowDialog(IWin32Window owner, ref string url, ref bool resize, ref double width, ref double height)
		{
			// Assigning the text raises TextChanged, so UpdateButtons sets OK's state before the
			// dialog shows; a blank or whitespace-only address leaves OK disabled.
			this.textBoxAddress.Text = url;
			this.checkBoxResize.Checked = resize;
			// Zero or negative sizes keep the 1280 x 720 defaults. Positive ones must lie within
			// 16 to 3840 wide and 16 to 2160 high, since NumericUpDown throws on values outside
			// its range.
			if (width > 0) this.numericWidth.Value = (decimal)width;
			if (height > 0) this.numericHeight.Value = (decimal)height;
			DialogResult result = base.ShowDialog(owner);
			// Values are copied back whatever the result, Cancel included, so callers must check
			// the returned DialogResult before using them; the address comes back trimmed.
			url = this.textBoxAddress.Text.Trim();
			resize = this.checkBoxResize.Checked;
			width = (double)this.numericWidth.Value;
			height = (double)this.numericHeight.Value;
			return result;
		}

		private void UpdateButtons(object sender, System.EventArgs e)
		{
			this.buttonOk.Enabled = this.textBoxAddress.Text.Trim().Length > 0;
			this.numericWidth.Enabled = this.checkBoxResize.Checked;
			this.numericHeight.Enabled = this.checkBoxResize.Checked;
		}

		private void InitializeComponent()
		{
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.checkBoxResize = new System.Windows.Forms.CheckBox();
			this.numericWidth = new System.Windows.Forms.NumericUpDown();
			this.numericHeight = new System.Windows.Forms.NumericUpDown();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(12, 12);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(360, 20);
			this.textBoxAddress.TabIndex = 0;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.UpdateButtons);
			// 
			// checkBoxResize
			// 
			this.checkBoxResize.Location = new System.Drawing.Point(12, 42);
			this.checkBoxResize.Name = "checkBoxResize";
			this.checkBoxResize.Size = new System.Drawing.Size(180, 20);
			this.checkBoxResize.TabIndex = 1;
			this.checkBoxResize.CheckedChanged += new System.EventHandler(this.UpdateButtons);
			// 
			// numericWidth
			// 
			this.numericWidth.Enabled = false;
			this.numericWidth.Location = new System.Drawing.Point(200, 42);
			this.numericWidth.Maximum = new decimal(new int[] { 3840, 0, 0, 0 });
			this.numericWidth.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
			this.numericWidth.Name = "numericWidth";
			this.numericWidth.Size = new System.Drawing.Size(80, 20);
			this.numericWidth.TabIndex = 2;
			this.numericWidth.Value = new decimal(new int[] { 1280, 0, 0, 0 });
			// 
			// numericHeight
			// 
			this.numericHeight.Enabled = false;
			this.numericHeight.Location = new System.Drawing.Point(292, 42);
			this.numericHeight.Maximum = new decimal(new int[] { 2160, 0, 0, 0 });
			this.numericHeight.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
			this.numericHeight.Name = "numericHeight";
			this.numericHeight.Size = new System.Drawing.Size(80, 20);
			this.numericHeight.TabIndex = 3;
			this.numericHeight.Value = new decimal(new int[] { 720, 0, 0, 0 });
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Enabled = false;
			this.buttonOk.Location = new System.Drawing.Point(216, 76);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 4;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			// 
			// GameCaptureFormAddBrowser
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 111);
			this.Controls.Add(this.textBoxAddress);
			this.Controls.Add(this.checkBoxResize);
			this.Controls.Add(this.numericWidth);
			this.Controls.Add(this.numericHeight);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameCaptureFormAddBrowser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
