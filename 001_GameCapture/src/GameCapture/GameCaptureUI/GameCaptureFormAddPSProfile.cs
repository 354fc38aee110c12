/*
 * Asks for a profile name in a modal dialog that the static ShowAdd and ShowExport methods create,
 * seed and dispose. OK is enabled only while the trimmed name is non-empty. When the dialog closes
 * with OK, FormClosing checks the name against existingNames. A match asks the user to confirm
 * replacing that profile, and declining keeps the dialog open. On OK the trimmed name is returned
 * to the caller.
 */
namespace GameCapture.GameCaptureUI
{
    using System;
    using System.Windows.Forms;
    using Obvoto.BaseClasses.Localization;
    using Obvoto.BaseClasses.UI;

    /// <summary>
    /// Asks for the name of a picture settings profile, to store it or to export it. A name that
    /// is already taken is only accepted after the user agreed to replace that profile.
    /// </summary>
    public class GameCaptureFormAddPSProfile : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Used both as the autocomplete list and for the duplicate check. ShowExport replaces a
        /// null argument with an empty array, so neither use sees null.
        /// </summary>
        private string[] existingNames = new string[0];

        public static DialogResult ShowAdd(string[] existingNames, out string name)
        {
            name = "";
            // Same dialog as an export, only starting with an empty name.
            return ShowExport(existingNames, ref name);
        }

        public static DialogResult ShowExport(string[] existingNames, ref string name)
        {
            using (GameCaptureFormAddPSProfile form = new GameCaptureFormAddPSProfile())
            {
                // Must be set before ShowDialog, because OnCreateControl builds the autocomplete
                // list from it when the window is created.
                form.existingNames = existingNames ?? new string[0];
                form.textBoxName.Text = name ?? "";

                DialogResult result = form.ShowDialog();
                // On Cancel the caller's name is left as it was passed in.
                if (result == DialogResult.OK)
                    name = form.ProfileName;

                return result;
            }
        }

        public GameCaptureFormAddPSProfile()
        {
            this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            this.RightToLeftLayout = Loc.IsRightToLeftText;

            InitializeComponent();
        }

        /// <summary>
        /// Trimmed, so "  Race  " is checked and returned as "Race".
        /// </summary>
        public string ProfileName { get { return textBoxName.Text.Trim(); } }

        /// <summary>
        /// True when the name belongs to a stored profile and the user did not agree to replace
        /// it.
        /// </summary>
        private bool IsNameRejected()
        {
            // Array.IndexOf uses exact string equality, so "race" does not match a stored "Race"
            // and counts as a new name.
            if (Array.IndexOf(existingNames, ProfileName) < 0)
                return false;

            DialogResult answer = AdvancedMessageBox.Show("",
                Loc.GetString("PSPROFILE_NAME_ALREADY_EXISTS_MESSAGEBOX_TITLE"),
                String.Format(Loc.GetString("PSPROFILE_NAME_ALREADY_EXISTS_MESSAGEBOX_TEXT"), ProfileName),
                Loc.GetString("YES_XWAUW"), Loc.GetString("CANCEL_XWAUW"), MessageBoxIcon.Question, false);

            // Any answer other than OK counts as declining to replace.
            return answer != DialogResult.OK;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.Icon = Game.AppIcon;
            Loc.LocalizeControls(this);
            this.labelName.Text = Loc.GetString("ui_settings_mail_name");
            this.buttonCancel.Text = Loc.GetString("Cancel_Button_Label");
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

            AutoCompleteStringCollection names = new AutoCompleteStringCollection();
            names.AddRange(existingNames);
            this.textBoxName.AutoCompleteCustomSource = names;

            // Sets OK's starting state even when the seeded name is empty and no TextChanged has
            // enabled or disabled it.
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // A name of only spaces trims to length 0 and keeps OK disabled.
            this.buttonOk.Enabled = ProfileName.Length > 0;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void GameCaptureFormAddPSProfile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by Cancel or the close box skips the check. Setting e.Cancel leaves the
            // dialog open so the name can be edited.
            if (this.DialogResult == DialogResult.OK && IsNameRejected())
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private AdvancedTableLayoutPanel tableLayoutPanel1;
        private AdvancedLabel labelName;
        private TextBox textBoxName;
        private Button buttonOk;
        private Button buttonCancel;

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.labelName = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.Controls.Add(this.labelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonOk, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(380, 125);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.labelName, 3);
            this.labelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            this.labelName.Text = "ui_settings_mail_name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tableLayoutPanel1.SetColumnSpan(this.textBoxName, 3);
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TabIndex = 1;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel_Button_Label";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GameCaptureFormAddPSProfile
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(380, 125);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormAddPSProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GameCaptureFormAddPSProfile_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
