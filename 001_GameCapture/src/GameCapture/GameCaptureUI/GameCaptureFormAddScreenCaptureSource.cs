/*
 * Dialog for naming a screen capture source and choosing a monitor from a drop-down list. OK
 * closes it with DialogResult.OK. UpdateButtons keeps OK disabled until the name is non-empty and
 * a monitor is selected, and it runs once the control is created and again on every text or
 * selection change.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Obvoto.BaseClasses.Localization;
using System.Drawing;

namespace GameCapture.GameCaptureUI
{
    public class GameCaptureFormAddScreenCaptureSource : Form
    {
        private Button buttonOk;
        private TextBox textCaptureSourceName;
        private ComboBox comboScreenMonitor;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // ========================================================================

        public GameCaptureFormAddScreenCaptureSource()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Icon = Game.AppIcon;
            Loc.LocalizeControls(this);
            // Assigned after LocalizeControls, so the product name replaces whatever caption
            // localization applied.
            Text = GameCaptureGlobals.PRODUCT_NAME_LONG;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool enabled = true;

            // An empty name or a missing selection disables OK. For example, typing a name while
            // no monitor is selected still leaves the button disabled.
            if(string.IsNullOrEmpty(textCaptureSourceName.Text) ||
                comboScreenMonitor.SelectedItem == null)
            {
                enabled = false;
            }
            buttonOk.Enabled = enabled;
        }

        /// <summary>
        /// Shared by the text box's TextChanged and the combo box's SelectedIndexChanged events.
        /// </summary>
        private void control_Changed(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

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

        private void InitializeComponent()
        {
            this.textCaptureSourceName = new System.Windows.Forms.TextBox();
            this.comboScreenMonitor = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textCaptureSourceName
            // 
            this.textCaptureSourceName.Location = new System.Drawing.Point(12, 12);
            this.textCaptureSourceName.Name = "textCaptureSourceName";
            this.textCaptureSourceName.Size = new System.Drawing.Size(300, 20);
            this.textCaptureSourceName.TabIndex = 0;
            this.textCaptureSourceName.TextChanged += new System.EventHandler(this.control_Changed);
            // 
            // comboScreenMonitor
            // 
            this.comboScreenMonitor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScreenMonitor.Location = new System.Drawing.Point(12, 42);
            this.comboScreenMonitor.Name = "comboScreenMonitor";
            this.comboScreenMonitor.Size = new System.Drawing.Size(300, 21);
            this.comboScreenMonitor.TabIndex = 1;
            this.comboScreenMonitor.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(237, 75);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            // 
            // GameCaptureFormAddScreenCaptureSource
            // 
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(324, 110);
            this.Controls.Add(this.textCaptureSourceName);
            this.Controls.Add(this.comboScreenMonitor);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormAddScreenCaptureSource";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
