/*
 * Shows a hint for the Composite or S-Video input and a checkbox to stop showing it again.
 * ShowDialog picks the hint text by isSVideo and seeds the checkbox from the ref flag. After the
 * dialog closes, it writes the checkbox state back through that flag. The checkbox and button
 * captions are localized in OnCreateControl, using their designer texts as the keys to look up.
 */
namespace GameCapture.GameCaptureUI
{
    using System;
    using System.Windows.Forms;
    using Obvoto.BaseClasses.Localization;
    using Obvoto.BaseClasses.UI;

    /// <summary>
    /// Tells how to connect a console through the Composite or S-Video input, when that input is
    /// chosen in the device settings; the user can turn the hint off for good.
    /// </summary>
    public class GameCaptureFormVideoInputInfo : Form
    {
        private System.ComponentModel.IContainer components = null;

        public GameCaptureFormVideoInputInfo()
        {
            this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            this.RightToLeftLayout = Loc.IsRightToLeftText;

            InitializeComponent();
        }

        public DialogResult ShowDialog(bool isSVideo, ref bool neverShowAgain)
        {
            // Localized directly here rather than in OnCreateControl, because the key depends on
            // the argument.
            this.labelInfo.Text = Loc.GetString(isSVideo ? "uiVideoInputInfoSVideo" : "uiVideoInputInfoComposite");
            this.checkBoxNeverShowAgain.Checked = neverShowAgain;

            DialogResult result = base.ShowDialog();

            // Written back whether the dialog ends with OK or the close box, so unticking the box
            // also takes effect.
            neverShowAgain = this.checkBoxNeverShowAgain.Checked;
            return result;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.Icon = Game.AppIcon;
            // The designer text "uiDoNotShowAgain" is the key; after this line it holds the
            // translated text instead.
            this.checkBoxNeverShowAgain.Text = Loc.GetString(this.checkBoxNeverShowAgain.Text);
            this.buttonOk.Text = Loc.GetString(this.buttonOk.Text);
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private AdvancedTableLayoutPanel tableLayoutPanel1;
        private AdvancedLabel labelInfo;
        private CheckBox checkBoxNeverShowAgain;
        private Button buttonOk;

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.labelInfo = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.checkBoxNeverShowAgain = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.Controls.Add(this.labelInfo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxNeverShowAgain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(460, 200);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelInfo
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.labelInfo, 2);
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.TabIndex = 0;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxNeverShowAgain
            // 
            this.checkBoxNeverShowAgain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxNeverShowAgain.Name = "checkBoxNeverShowAgain";
            this.checkBoxNeverShowAgain.TabIndex = 1;
            this.checkBoxNeverShowAgain.Text = "uiDoNotShowAgain";
            this.checkBoxNeverShowAgain.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // GameCaptureFormVideoInputInfo
            // 
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(460, 200);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormVideoInputInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
