namespace GameCapture.Controls
{
    partial class InfoWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.InfoWindowTLP = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.description = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.title = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.deviceImage = new System.Windows.Forms.PictureBox();
            this.tableLayoutButtons = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.advancedPanelCaptureButtons = new Obvoto.BaseClasses.UI.AdvancedPanel();
            this.buttonGlobalSettings = new Obvoto.BaseClasses.UI.ImageButton();
            this.buttonCapture = new Obvoto.BaseClasses.UI.ImageButton();
            this.buttonDeviceSettings = new Obvoto.BaseClasses.UI.ImageButton();
            this.buttonResumePreview = new Obvoto.BaseClasses.UI.ImageButton();
            this.linkLabel4KCaptureUtility = new System.Windows.Forms.LinkLabel();
            this.InfoWindowTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImage)).BeginInit();
            this.tableLayoutButtons.SuspendLayout();
            this.advancedPanelCaptureButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGlobalSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCapture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDeviceSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonResumePreview)).BeginInit();
            this.SuspendLayout();
            // 
            // InfoWindowTLP
            // 
            this.InfoWindowTLP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.InfoWindowTLP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.InfoWindowTLP.ColumnCount = 7;
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 294F));
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 294F));
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.InfoWindowTLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.InfoWindowTLP.Controls.Add(this.description, 2, 6);
            this.InfoWindowTLP.Controls.Add(this.title, 1, 4);
            this.InfoWindowTLP.Controls.Add(this.deviceImage, 2, 2);
            this.InfoWindowTLP.Controls.Add(this.tableLayoutButtons, 3, 9);
            this.InfoWindowTLP.Controls.Add(this.linkLabel4KCaptureUtility, 2, 7);
            this.InfoWindowTLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoWindowTLP.Location = new System.Drawing.Point(0, 0);
            this.InfoWindowTLP.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.InfoWindowTLP.Name = "InfoWindowTLP";
            this.InfoWindowTLP.RowCount = 12;
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 192F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.InfoWindowTLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.InfoWindowTLP.Size = new System.Drawing.Size(963, 662);
            this.InfoWindowTLP.TabIndex = 0;
            this.InfoWindowTLP.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // description
            // 
            this.description.AutoEllipsis = true;
            this.description.AutoSize = true;
            this.description.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.InfoWindowTLP.SetColumnSpan(this.description, 3);
            this.description.Dock = System.Windows.Forms.DockStyle.Fill;
            this.description.Font = new System.Drawing.Font("Open Sans", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.description.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.description.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.description.Location = new System.Drawing.Point(34, 380);
            this.description.Margin = new System.Windows.Forms.Padding(0);
            this.description.Name = "description";
            this.description.ShadowDistance = 2;
            this.description.Size = new System.Drawing.Size(891, 42);
            this.description.TabIndex = 1;
            this.description.Text = "This device works by bypassing HDCP using a high-bitrate HDMI input. But some con" +
    "sole games are encrypted by copyright, and can’t be captured.";
            this.description.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.description.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.description.UseCompatibleTextRendering = true;
            this.description.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // title
            // 
            this.title.AutoEllipsis = true;
            this.title.AutoSize = true;
            this.title.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.InfoWindowTLP.SetColumnSpan(this.title, 5);
            this.title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.title.Font = new System.Drawing.Font("Open Sans", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.title.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.title.Location = new System.Drawing.Point(30, 320);
            this.title.Margin = new System.Windows.Forms.Padding(0);
            this.title.Name = "title";
            this.title.ShadowDistance = 2;
            this.title.Size = new System.Drawing.Size(899, 52);
            this.title.TabIndex = 0;
            this.title.Text = "INTEGRATED SYSTEMS CAPTURE N10";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.title.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.title.UseCompatibleTextRendering = true;
            this.title.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // deviceImage
            // 
            this.deviceImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.InfoWindowTLP.SetColumnSpan(this.deviceImage, 3);
            this.deviceImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceImage.Image = global::GameCapture.Properties.Resources.GameCaptureIcon_info;
            this.deviceImage.Location = new System.Drawing.Point(34, 120);
            this.deviceImage.Margin = new System.Windows.Forms.Padding(0);
            this.deviceImage.Name = "deviceImage";
            this.deviceImage.Size = new System.Drawing.Size(891, 192);
            this.deviceImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.deviceImage.TabIndex = 2;
            this.deviceImage.TabStop = false;
            this.deviceImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            // 
            // tableLayoutButtons
            // 
            this.tableLayoutButtons.AutoSize = true;
            this.tableLayoutButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutButtons.ColumnCount = 3;
            this.tableLayoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutButtons.Controls.Add(this.advancedPanelCaptureButtons, 1, 0);
            this.tableLayoutButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutButtons.Location = new System.Drawing.Point(328, 466);
            this.tableLayoutButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutButtons.Name = "tableLayoutButtons";
            this.tableLayoutButtons.RowCount = 1;
            this.InfoWindowTLP.SetRowSpan(this.tableLayoutButtons, 2);
            this.tableLayoutButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 165F));
            this.tableLayoutButtons.Size = new System.Drawing.Size(303, 165);
            this.tableLayoutButtons.TabIndex = 6;
            // 
            // advancedPanelCaptureButtons
            // 
            this.advancedPanelCaptureButtons.AutoSize = true;
            this.advancedPanelCaptureButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.advancedPanelCaptureButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.advancedPanelCaptureButtons.Controls.Add(this.buttonGlobalSettings);
            this.advancedPanelCaptureButtons.Controls.Add(this.buttonCapture);
            this.advancedPanelCaptureButtons.Controls.Add(this.buttonDeviceSettings);
            this.advancedPanelCaptureButtons.Controls.Add(this.buttonResumePreview);
            this.advancedPanelCaptureButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedPanelCaptureButtons.Location = new System.Drawing.Point(50, 0);
            this.advancedPanelCaptureButtons.Margin = new System.Windows.Forms.Padding(0);
            this.advancedPanelCaptureButtons.Name = "advancedPanelCaptureButtons";
            this.advancedPanelCaptureButtons.Size = new System.Drawing.Size(202, 165);
            this.advancedPanelCaptureButtons.TabIndex = 5;
            // 
            // buttonGlobalSettings
            // 
            this.buttonGlobalSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.buttonGlobalSettings.ButtonFont = new System.Drawing.Font("Open Sans", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.buttonGlobalSettings.ButtonText = "Global Settings";
            this.buttonGlobalSettings.EnableShadow = false;
            this.buttonGlobalSettings.ImagePushed = global::GameCapture.Properties.Resources.btn_capture_noicon_middle_mousedown;
            this.buttonGlobalSettings.ImagePushedLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left_mousedown;
            this.buttonGlobalSettings.ImagePushedRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right_mousedown;
            this.buttonGlobalSettings.ImageRegular = global::GameCapture.Properties.Resources.btn_capture_noicon_middle;
            this.buttonGlobalSettings.ImageRegularLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left;
            this.buttonGlobalSettings.ImageRegularRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right;
            this.buttonGlobalSettings.Location = new System.Drawing.Point(0, 90);
            this.buttonGlobalSettings.Margin = new System.Windows.Forms.Padding(0);
            this.buttonGlobalSettings.Name = "buttonGlobalSettings";
            this.buttonGlobalSettings.Size = new System.Drawing.Size(111, 48);
            this.buttonGlobalSettings.TabIndex = 5;
            this.buttonGlobalSettings.TabStop = false;
            this.buttonGlobalSettings.TextColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonGlobalSettings.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonGlobalSettings.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonGlobalSettings.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonGlobalSettings.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonGlobalSettings.TextMargin = new System.Windows.Forms.Padding(9, 1, 7, 0);
            this.buttonGlobalSettings.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonGlobalSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonGlobalSettings_MouseClick);
            // 
            // buttonCapture
            // 
            this.buttonCapture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.buttonCapture.ButtonFont = new System.Drawing.Font("Open Sans", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.buttonCapture.ButtonText = "Start Capture";
            this.buttonCapture.EnableShadow = false;
            this.buttonCapture.ImagePushed = global::GameCapture.Properties.Resources.btn_capture_noicon_middle_mousedown;
            this.buttonCapture.ImagePushedLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left_mousedown;
            this.buttonCapture.ImagePushedRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right_mousedown;
            this.buttonCapture.ImageRegular = global::GameCapture.Properties.Resources.btn_capture_noicon_middle;
            this.buttonCapture.ImageRegularLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left;
            this.buttonCapture.ImageRegularRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right;
            this.buttonCapture.Location = new System.Drawing.Point(0, 0);
            this.buttonCapture.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCapture.Name = "buttonCapture";
            this.buttonCapture.Size = new System.Drawing.Size(108, 48);
            this.buttonCapture.TabIndex = 3;
            this.buttonCapture.TabStop = false;
            this.buttonCapture.TextColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonCapture.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonCapture.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonCapture.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonCapture.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonCapture.TextMargin = new System.Windows.Forms.Padding(9, 1, 7, 0);
            this.buttonCapture.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonCapture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCapture_MouseClick);
            // 
            // buttonDeviceSettings
            // 
            this.buttonDeviceSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.buttonDeviceSettings.ButtonFont = new System.Drawing.Font("Open Sans", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.buttonDeviceSettings.ButtonText = "Global Settings";
            this.buttonDeviceSettings.EnableShadow = false;
            this.buttonDeviceSettings.ImagePushed = global::GameCapture.Properties.Resources.btn_capture_noicon_middle_mousedown;
            this.buttonDeviceSettings.ImagePushedLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left_mousedown;
            this.buttonDeviceSettings.ImagePushedRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right_mousedown;
            this.buttonDeviceSettings.ImageRegular = global::GameCapture.Properties.Resources.btn_capture_noicon_middle;
            this.buttonDeviceSettings.ImageRegularLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left;
            this.buttonDeviceSettings.ImageRegularRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right;
            this.buttonDeviceSettings.Location = new System.Drawing.Point(0, 0);
            this.buttonDeviceSettings.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeviceSettings.Name = "buttonDeviceSettings";
            this.buttonDeviceSettings.Size = new System.Drawing.Size(111, 48);
            this.buttonDeviceSettings.TabIndex = 4;
            this.buttonDeviceSettings.TabStop = false;
            this.buttonDeviceSettings.TextColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonDeviceSettings.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonDeviceSettings.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonDeviceSettings.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonDeviceSettings.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonDeviceSettings.TextMargin = new System.Windows.Forms.Padding(9, 1, 7, 0);
            this.buttonDeviceSettings.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonDeviceSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDeviceSettings_MouseClick);
            // 
            // buttonResumePreview
            // 
            this.buttonResumePreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.buttonResumePreview.ButtonFont = new System.Drawing.Font("Open Sans", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.buttonResumePreview.ButtonText = "RESUME PREVIEW";
            this.buttonResumePreview.EnableShadow = false;
            this.buttonResumePreview.IconPushed = global::GameCapture.Properties.Resources.icon_enable_preview_active;
            this.buttonResumePreview.IconRegular = global::GameCapture.Properties.Resources.icon_enable_preview_active;
            this.buttonResumePreview.ImagePushed = global::GameCapture.Properties.Resources.btn_capture_noicon_middle_mousedown;
            this.buttonResumePreview.ImagePushedLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left_mousedown;
            this.buttonResumePreview.ImagePushedRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right_mousedown;
            this.buttonResumePreview.ImageRegular = global::GameCapture.Properties.Resources.btn_capture_noicon_middle;
            this.buttonResumePreview.ImageRegularLeft = global::GameCapture.Properties.Resources.btn_capture_noicon_left;
            this.buttonResumePreview.ImageRegularRight = global::GameCapture.Properties.Resources.btn_capture_noicon_right;
            this.buttonResumePreview.Location = new System.Drawing.Point(0, 0);
            this.buttonResumePreview.Margin = new System.Windows.Forms.Padding(0);
            this.buttonResumePreview.Name = "buttonResumePreview";
            this.buttonResumePreview.Size = new System.Drawing.Size(202, 48);
            this.buttonResumePreview.TabIndex = 5;
            this.buttonResumePreview.TabStop = false;
            this.buttonResumePreview.TextColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonResumePreview.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonResumePreview.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonResumePreview.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonResumePreview.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
            this.buttonResumePreview.TextMargin = new System.Windows.Forms.Padding(9, 1, 7, 0);
            this.buttonResumePreview.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonResumePreview.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonResumePreview_MouseClick);
            // 
            // linkLabel4KCaptureUtility
            // 
            this.linkLabel4KCaptureUtility.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.linkLabel4KCaptureUtility.AutoSize = true;
            this.InfoWindowTLP.SetColumnSpan(this.linkLabel4KCaptureUtility, 3);
            this.linkLabel4KCaptureUtility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabel4KCaptureUtility.Font = new System.Drawing.Font("Open Sans", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabel4KCaptureUtility.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.linkLabel4KCaptureUtility.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.linkLabel4KCaptureUtility.Location = new System.Drawing.Point(34, 432);
            this.linkLabel4KCaptureUtility.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.linkLabel4KCaptureUtility.Name = "linkLabel4KCaptureUtility";
            this.linkLabel4KCaptureUtility.Size = new System.Drawing.Size(891, 19);
            this.linkLabel4KCaptureUtility.TabIndex = 7;
            this.linkLabel4KCaptureUtility.TabStop = true;
            this.linkLabel4KCaptureUtility.Text = "Video game capture made easy";
            this.linkLabel4KCaptureUtility.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel4KCaptureUtility.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.linkLabel4KCaptureUtility.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4KCaptureUtility_LinkClicked);
            // 
            // InfoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.InfoWindowTLP);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoWindow";
            this.Size = new System.Drawing.Size(963, 662);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);
            this.InfoWindowTLP.ResumeLayout(false);
            this.InfoWindowTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImage)).EndInit();
            this.tableLayoutButtons.ResumeLayout(false);
            this.tableLayoutButtons.PerformLayout();
            this.advancedPanelCaptureButtons.ResumeLayout(false);
            this.advancedPanelCaptureButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonGlobalSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCapture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonDeviceSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonResumePreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel InfoWindowTLP;
        private Obvoto.BaseClasses.UI.AdvancedLabel description;
        private Obvoto.BaseClasses.UI.AdvancedLabel title;
        private System.Windows.Forms.PictureBox deviceImage;
        private Obvoto.BaseClasses.UI.ImageButton buttonGlobalSettings;
        private Obvoto.BaseClasses.UI.ImageButton buttonCapture;
        private Obvoto.BaseClasses.UI.ImageButton buttonDeviceSettings;
        private Obvoto.BaseClasses.UI.AdvancedPanel advancedPanelCaptureButtons;
        private Obvoto.BaseClasses.UI.ImageButton buttonResumePreview;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutButtons;
        private System.Windows.Forms.LinkLabel linkLabel4KCaptureUtility;
    }
}
