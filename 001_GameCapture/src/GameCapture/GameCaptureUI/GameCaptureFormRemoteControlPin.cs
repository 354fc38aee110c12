/*
 * Modal dialog that asks for a remote streaming PIN. When its control is created it localizes its
 * labels and shows a four-digit code drawn from a cryptographic random generator inside the help
 * label's format string. ShowDialog(ref string) prefills the masked text box and syncs the OK
 * button with GameCaptureFormSettings.IsValidPin. It writes the entered text back to the caller
 * only on OK. Key presses other than digits and a few editing keys are swallowed by the text box.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;
using Obvoto.BaseClasses;

using Obvoto.BaseClasses.Localization;
using System.Drawing;

using Obvoto.BaseClasses.UI;


namespace GameCapture.GameCaptureUI
{
	public class GameCaptureFormRemoteControlPin : Form
	{
        private AdvancedTableLayoutPanel tableLayoutPanelButtons;
        private AdvancedTableLayoutPanel tableLayoutPanelTextEntry;
        private AdvancedLabel labelConnectionAttemptDetails;
        private Button buttonOk;
        private System.Windows.Forms.Label labelVerificationCode;
        private Button buttonCancel;
        private TextBox textBoxPinCode;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		// ========================================================================

		/// <summary>
		/// Constructor for GameCaptureFormRemoteControlPin.
		/// </summary>
		public GameCaptureFormRemoteControlPin()
		{
            // Set before InitializeComponent, so the controls it builds are laid out in the
            // localized reading direction.
            this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            this.RightToLeftLayout = Loc.IsRightToLeftText;

			// Required for Windows Form Designer support
			this.InitializeComponent();
            // The statistics closing hook is attached only when a statistics object exists at
            // construction time.
            if(Game.UserStatistics != null)
            {
                FormClosing += new FormClosingEventHandler(Game.UserStatistics.Form_FormClosing);
            }
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.Icon = Game.AppIcon;
            Loc.LocalizeControls(this);
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

            labelConnectionAttemptDetails.Text = Loc.GetString("RemoteStreaming_PinRequiredMessage");
            {
                string digits = "";
                // The generator is disposed once all four digits are drawn. The digits are
                // concatenated as text, so leading zeros survive, as in "0427".
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    for (int i = 0; i < 4; i++) digits += NextDigit(rng);
                }
                labelVerificationCode.Text = string.Format(Loc.GetString("RemoteStreaming_PinHelpLabel"), digits);
            }
            buttonOk.Text = Loc.GetString("Ok_Button_Label");
            buttonCancel.Text = Loc.GetString("Cancel_Button_Label");
        }

        /// <summary>
        /// Shows the dialog and optionally prefills the Pin Code
        /// </summary>
        /// <param name="pinCode">pin code to prefill (can be empty)</param>
        /// <returns>Result of the dialog operation</returns>
        public DialogResult ShowDialog(ref string pinCode)
        {
            this.textBoxPinCode.Text = pinCode;
            // Called directly because assigning text equal to what the box already holds raises no
            // TextChanged. For example, an empty prefill on a fresh form would otherwise leave OK
            // in its designer-enabled state.
            this.textBoxPinCode_TextChanged(this, new EventArgs());

            DialogResult result = base.ShowDialog();
            // On Cancel or any other result, the caller's pinCode is left unchanged.
            if (result == DialogResult.OK)
            {
                pinCode = this.textBoxPinCode.Text;
            }
            return result;
        }

        #region Private methods
        /// <summary>
        /// Uses rejection sampling. Bytes 250-255 are redrawn, so the kept range 0-249 holds
        /// exactly 25 values for each last digit and every digit 0-9 is equally likely. For
        /// example, 137 gives 7, while 253 is discarded and another byte is read.
        /// </summary>
        private static int NextDigit(RandomNumberGenerator rng)
        {
            byte[] buffer = new byte[1];
            do
            {
                rng.GetBytes(buffer);
            } while (buffer[0] >= 250);
            return buffer[0] % 10;
        }

        private void textBoxPinCode_TextChanged(object sender, EventArgs e)
        {
            this.buttonOk.Enabled = GameCaptureFormSettings.IsValidPin(this.textBoxPinCode.Text);
        }

        private void textBoxPinCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Handled and SuppressKeyPress are set for any key that is neither a digit nor an
            // allowed editing key, so its character never reaches the text box.
            e.Handled = !this.IsNumberKey(e.KeyCode) && !this.IsAllowedActionKey(e.KeyCode);
            e.SuppressKeyPress = !this.IsNumberKey(e.KeyCode) && !this.IsAllowedActionKey(e.KeyCode);
        }

        private bool IsAllowedActionKey(Keys key)
        {
            return key == Keys.Back ||
                    key == Keys.Left ||
                    key == Keys.Right ||
                    key == Keys.Home ||
                    key == Keys.End ||
                    key == Keys.Delete ||
                    key == Keys.Insert ||
                    key == Keys.NumLock;
        }

        /// <summary>
        /// The range checks rely on the Keys enum placing D0-D9 and NumPad0-NumPad9 consecutively.
        /// </summary>
        private bool IsNumberKey(Keys key)
        {
            if ((key >= Keys.D0 && key <= Keys.D9) ||    // Keyboard number
                (key >= Keys.NumPad0 && key <= Keys.NumPad9))    // Numpad number
            {
                return true;
            }
            return false;
        }
        #endregion

        // ========================================================================

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.tableLayoutPanelButtons = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelTextEntry = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.labelConnectionAttemptDetails = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.labelVerificationCode = new System.Windows.Forms.Label();
            this.textBoxPinCode = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelTextEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOk.Location = new System.Drawing.Point(214, 101);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOk.MaximumSize = new System.Drawing.Size(500, 25);
            this.buttonOk.MinimumSize = new System.Drawing.Size(80, 25);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(80, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseMnemonic = false;
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelButtons.ColumnCount = 5;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 3, 2);
            this.tableLayoutPanelButtons.Controls.Add(this.tableLayoutPanelTextEntry, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOk, 1, 2);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 4;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(394, 132);
            this.tableLayoutPanelButtons.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Location = new System.Drawing.Point(304, 101);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.MaximumSize = new System.Drawing.Size(500, 25);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(80, 25);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseMnemonic = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTextEntry
            // 
            this.tableLayoutPanelTextEntry.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelTextEntry.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelTextEntry.ColumnCount = 4;
            this.tableLayoutPanelButtons.SetColumnSpan(this.tableLayoutPanelTextEntry, 5);
            this.tableLayoutPanelTextEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelTextEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelTextEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelTextEntry.Controls.Add(this.labelConnectionAttemptDetails, 1, 0);
            this.tableLayoutPanelTextEntry.Controls.Add(this.labelVerificationCode, 1, 1);
            this.tableLayoutPanelTextEntry.Controls.Add(this.textBoxPinCode, 1, 3);
            this.tableLayoutPanelTextEntry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTextEntry.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTextEntry.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTextEntry.Name = "tableLayoutPanelTextEntry";
            this.tableLayoutPanelTextEntry.RowCount = 5;
            this.tableLayoutPanelTextEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanelTextEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelTextEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelTextEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelTextEntry.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTextEntry.Size = new System.Drawing.Size(394, 95);
            this.tableLayoutPanelTextEntry.TabIndex = 0;
            // 
            // labelConnectionAttemptDetails
            // 
            this.labelConnectionAttemptDetails.AutoEllipsis = true;
            this.labelConnectionAttemptDetails.AutoSize = true;
            this.labelConnectionAttemptDetails.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTextEntry.SetColumnSpan(this.labelConnectionAttemptDetails, 2);
            this.labelConnectionAttemptDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConnectionAttemptDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelConnectionAttemptDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.labelConnectionAttemptDetails.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelConnectionAttemptDetails.Location = new System.Drawing.Point(10, 0);
            this.labelConnectionAttemptDetails.Margin = new System.Windows.Forms.Padding(0);
            this.labelConnectionAttemptDetails.Name = "labelConnectionAttemptDetails";
            this.labelConnectionAttemptDetails.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelConnectionAttemptDetails.Size = new System.Drawing.Size(374, 37);
            this.labelConnectionAttemptDetails.TabIndex = 0;
            this.labelConnectionAttemptDetails.Text = "Enter code to connect to remote client";
            this.labelConnectionAttemptDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelConnectionAttemptDetails.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelConnectionAttemptDetails.UseCompatibleTextRendering = true;
            // 
            // labelVerificationCode
            // 
            this.labelVerificationCode.AutoSize = true;
            this.tableLayoutPanelTextEntry.SetColumnSpan(this.labelVerificationCode, 2);
            this.labelVerificationCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVerificationCode.Location = new System.Drawing.Point(10, 37);
            this.labelVerificationCode.Margin = new System.Windows.Forms.Padding(0);
            this.labelVerificationCode.Name = "labelVerificationCode";
            this.labelVerificationCode.Size = new System.Drawing.Size(374, 18);
            this.labelVerificationCode.TabIndex = 1;
            this.labelVerificationCode.Text = "To clear settings insert empty value and press OK.";
            this.labelVerificationCode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 

            // textBoxPinCode
            // 
            this.textBoxPinCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxPinCode.Location = new System.Drawing.Point(10, 60);
            this.textBoxPinCode.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxPinCode.MaxLength = 255;
            this.textBoxPinCode.Name = "textBoxPinCode";
            this.textBoxPinCode.Size = new System.Drawing.Size(150, 23);
            this.textBoxPinCode.TabIndex = 2;
            this.textBoxPinCode.UseSystemPasswordChar = true;
            this.textBoxPinCode.TextChanged += new System.EventHandler(this.textBoxPinCode_TextChanged);
            this.textBoxPinCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPinCode_KeyDown);
            // 
            // GameCaptureFormRemoteControlPin
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 132);
            this.Controls.Add(this.tableLayoutPanelButtons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormRemoteControlPin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Remote streaming verification";
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelTextEntry.ResumeLayout(false);
            this.tableLayoutPanelTextEntry.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion
    }
}
