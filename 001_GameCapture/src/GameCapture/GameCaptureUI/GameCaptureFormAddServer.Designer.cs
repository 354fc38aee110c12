namespace GameCapture.GameCaptureUI
{
    using Obvoto.BaseClasses.UI;
    using System.Drawing;
    using System.Windows.Forms;

    public class GameCaptureFormAddServer : Form
    {
        private System.ComponentModel.IContainer components = null;

        public GameCaptureFormAddServer()
        {
            this.RightToLeft = (Obvoto.BaseClasses.Localization.Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No);

            this.RightToLeftLayout = Obvoto.BaseClasses.Localization.Loc.IsRightToLeftText;

            InitializeComponent();

            if (Game.UserStatistics != null)
            {
                this.FormClosing += new FormClosingEventHandler(Game.UserStatistics.Form_FormClosing);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.Icon = Game.AppIcon;

            Obvoto.BaseClasses.Localization.Loc.LocalizeControls(this);
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

            AutoCompleteStringCollection acSource = new AutoCompleteStringCollection();
            AutoCompleteStringCollection acSourceText = new AutoCompleteStringCollection();

            var presetServer = Game.Settings.TwitchCustomServers;
            if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
            {
                presetServer = Game.Settings.RestreamIoCustomServers;
            }

            foreach (var preset in presetServer)
            {
                acSource.Add(preset.name);
                acSourceText.Add(preset.url_template);
            }

            this.textBoxName.AutoCompleteCustomSource = acSource;
            this.textBoxAddress.AutoCompleteCustomSource = acSourceText;

            UpdateButtons();
        }

        public DialogResult ShowDialog(ref Obvoto.BaseClasses.Streaming.StreamingServer server)
        {
            DialogResult result = base.ShowDialog();
            
            server.name = this.textBoxName.Text;
            server.url_template = this.textBoxAddress.Text;

            return result;
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        private void textBoxName_TextChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool result = true;

            if ((string.IsNullOrEmpty(this.textBoxName.Text))
                || (string.IsNullOrEmpty(this.textBoxAddress.Text)))
            {
                result = false;
            }

            this.buttonOk.Enabled = result;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.tableLayoutPanelRoot = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.labelAddCustomServer = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();

            Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelRoot = this.tableLayoutPanelRoot;
            Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanel1 = this.tableLayoutPanel1;

            tableLayoutPanelRoot.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Right;
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Font = new Font("Segoe UI", 9F);
            this.buttonOk.Location = new Point(219, 117);
            this.buttonOk.Margin = new Padding(0);
            this.buttonOk.MaximumSize = new Size(500, 25);
            this.buttonOk.MinimumSize = new Size(80, 25);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(80, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseMnemonic = false;
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // tableLayoutPanelRoot
            // 
            tableLayoutPanelRoot.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanelRoot.ColumnCount = 5;
            tableLayoutPanelRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanelRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            tableLayoutPanelRoot.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelRoot.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanelRoot.Controls.Add(this.buttonCancel, 3, 2);
            tableLayoutPanelRoot.Controls.Add(this.tableLayoutPanel1, 0, 0);
            tableLayoutPanelRoot.Controls.Add(this.buttonOk, 1, 2);
            tableLayoutPanelRoot.Dock = DockStyle.Fill;
            tableLayoutPanelRoot.Location = new Point(0, 0);
            tableLayoutPanelRoot.Margin = new Padding(0);
            tableLayoutPanelRoot.Name = "tableLayoutPanelRoot";
            tableLayoutPanelRoot.RowCount = 4;
            tableLayoutPanelRoot.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanelRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanelRoot.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanelRoot.Size = new Size(394, 152);
            tableLayoutPanelRoot.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Right;
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Font = new Font("Segoe UI", 9F);
            this.buttonCancel.Location = new Point(304, 117);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.MaximumSize = new Size(500, 25);
            this.buttonCancel.MinimumSize = new Size(80, 25);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(80, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseMnemonic = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.White;
            tableLayoutPanel1.BackgroundImageLayout = ImageLayout.None;
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanelRoot.SetColumnSpan(tableLayoutPanel1, 5);
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.Controls.Add(this.labelAddCustomServer, 1, 0);
            tableLayoutPanel1.Controls.Add(this.textBoxName, 3, 2);
            tableLayoutPanel1.Controls.Add(this.labelName, 1, 2);
            tableLayoutPanel1.Controls.Add(this.labelAddress, 1, 4);
            tableLayoutPanel1.Controls.Add(this.textBoxAddress, 3, 4);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.Size = new Size(394, 107);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // labelAddCustomServer
            // 
            this.labelAddCustomServer.AutoEllipsis = true;
            this.labelAddCustomServer.AutoSize = true;
            this.labelAddCustomServer.BackColor = Color.Transparent;
            tableLayoutPanel1.SetColumnSpan(this.labelAddCustomServer, 3);
            this.labelAddCustomServer.Dock = DockStyle.Fill;
            this.labelAddCustomServer.Font = new Font("Segoe UI", 12F);
            this.labelAddCustomServer.ForeColor = Color.FromArgb(0, 51, 153);
            this.labelAddCustomServer.ForeColorDisabled = Color.FromArgb(100, 100, 100);
            this.labelAddCustomServer.Location = new Point(10, 0);
            this.labelAddCustomServer.Margin = new Padding(0);
            this.labelAddCustomServer.Name = "labelAddCustomServer";
            this.labelAddCustomServer.Size = new Size(374, 30);
            this.labelAddCustomServer.TabIndex = 0;
            this.labelAddCustomServer.Text = "Add Custom Streaming Server";
            this.labelAddCustomServer.TextAlign = ContentAlignment.BottomLeft;
            this.labelAddCustomServer.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelAddCustomServer.UseCompatibleTextRendering = true;
            // 
            // textBoxName
            // 
            this.textBoxName.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.textBoxName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.textBoxName.Dock = DockStyle.Fill;
            this.textBoxName.Location = new Point(120, 40);
            this.textBoxName.Margin = new Padding(0);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(264, 23);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Dock = DockStyle.Fill;
            this.labelName.Location = new Point(10, 40);
            this.labelName.Margin = new Padding(0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(100, 23);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name:";
            this.labelName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Dock = DockStyle.Fill;
            this.labelAddress.Location = new Point(10, 73);
            this.labelAddress.Margin = new Padding(0);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(100, 23);
            this.labelAddress.TabIndex = 3;
            this.labelAddress.Text = "Address:";
            this.labelAddress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.textBoxAddress.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.textBoxAddress.Dock = DockStyle.Fill;
            this.textBoxAddress.Location = new Point(120, 73);
            this.textBoxAddress.Margin = new Padding(0);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new Size(264, 23);
            this.textBoxAddress.TabIndex = 4;
            this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
            // 
            // AddServer
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(394, 152);
            this.Controls.Add(tableLayoutPanelRoot);
            this.Font = new Font("Segoe UI", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddServer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Custom Streaming Server";
            tableLayoutPanelRoot.ResumeLayout(false);
            tableLayoutPanelRoot.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private AdvancedTableLayoutPanel tableLayoutPanelRoot;
        private AdvancedTableLayoutPanel tableLayoutPanel1;
        private AdvancedLabel labelAddCustomServer;
        private Button buttonOk;
        private TextBox textBoxName;
        private Label labelName;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Button buttonCancel;
    }
}
