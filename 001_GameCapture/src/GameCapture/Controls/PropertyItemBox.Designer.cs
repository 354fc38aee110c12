namespace GameCapture.Controls
{
    partial class PropertyItemBox
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblGameTag;
        private System.Windows.Forms.Label lblDate;
        private System.ComponentModel.BackgroundWorker backgroundWorkerThumbnail;
        private Obvoto.BaseClasses.UI.AdvancedPanel shareProviderSpace;
        private Obvoto.BaseClasses.UI.RoundedRectanglePanel durationbackground;
        private Obvoto.BaseClasses.UI.AdvancedLabel lblDurationValue;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel controlsTopPanel;
        private Obvoto.BaseClasses.UI.ImageButton shareProviderMasterCopy;
        private Obvoto.BaseClasses.UI.ImageButton shareProviderStreamCopy;
        private System.Windows.Forms.FlowLayoutPanel lblContainer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.backgroundWorkerThumbnail = new System.ComponentModel.BackgroundWorker();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblGameTag = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.shareProviderSpace = new Obvoto.BaseClasses.UI.AdvancedPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.durationbackground = new Obvoto.BaseClasses.UI.RoundedRectanglePanel();
            this.lblDurationValue = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.shareProviderMasterCopy = new Obvoto.BaseClasses.UI.ImageButton();
            this.shareProviderStreamCopy = new Obvoto.BaseClasses.UI.ImageButton();
            this.controlsTopPanel = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.lblContainer = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pictureBox1.SuspendLayout();
            this.durationbackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shareProviderMasterCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shareProviderStreamCopy)).BeginInit();
            this.controlsTopPanel.SuspendLayout();
            this.lblContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorkerThumbnail
            // 
            this.backgroundWorkerThumbnail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerThumbnail_DoWork);
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(234, 234, 239);
            this.lblDate.Location = new System.Drawing.Point(97, 43);
            this.lblDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblDate.Name = "lblDate";
            this.lblDate.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblDate.Size = new System.Drawing.Size(147, 19);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "Date";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDate.UseCompatibleTextRendering = true;
            this.lblDate.UseMnemonic = false;
            this.lblDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.lblDate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.lblDate.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.lblDate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // lblGameTag
            // 
            this.lblGameTag.BackColor = System.Drawing.Color.Transparent;
            this.controlsTopPanel.SetColumnSpan(this.lblGameTag, 2);
            this.lblGameTag.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblGameTag.ForeColor = System.Drawing.Color.FromArgb(234, 234, 239);
            this.lblGameTag.Location = new System.Drawing.Point(97, 24);
            this.lblGameTag.Margin = new System.Windows.Forms.Padding(0);
            this.lblGameTag.Name = "lblGameTag";
            this.lblGameTag.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.lblGameTag.Size = new System.Drawing.Size(248, 19);
            this.lblGameTag.TabIndex = 0;
            this.lblGameTag.Text = "Game";
            this.lblGameTag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGameTag.UseCompatibleTextRendering = true;
            this.lblGameTag.UseMnemonic = false;
            this.lblGameTag.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.lblGameTag.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.lblGameTag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.lblGameTag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(234, 234, 239);
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(56, 19);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.UseMnemonic = false;
            this.lblTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.lblTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // shareProviderSpace
            // 
            this.shareProviderSpace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.shareProviderSpace.BackColor = System.Drawing.Color.Transparent;
            this.shareProviderSpace.ForeColor = System.Drawing.Color.Transparent;
            this.shareProviderSpace.Location = new System.Drawing.Point(352, 46);
            this.shareProviderSpace.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.shareProviderSpace.Name = "shareProviderSpace";
            this.shareProviderSpace.Size = new System.Drawing.Size(23, 18);
            this.shareProviderSpace.TabIndex = 1;
            this.shareProviderSpace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.shareProviderSpace.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Controls.Add(this.durationbackground);
            this.pictureBox1.Image = global::GameCapture.Properties.Resources.Icon_Movie;
            this.pictureBox1.Location = new System.Drawing.Point(9, 8);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.controlsTopPanel.SetRowSpan(this.pictureBox1, 4);
            this.pictureBox1.Size = new System.Drawing.Size(81, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.pictureBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // durationbackground
            // 
            this.durationbackground.BackColor = System.Drawing.Color.Transparent;
            this.durationbackground.Controls.Add(this.lblDurationValue);
            this.durationbackground.CornerRadius = 3;
            this.durationbackground.Location = new System.Drawing.Point(1, 30);
            this.durationbackground.Margin = new System.Windows.Forms.Padding(0);
            this.durationbackground.Name = "durationbackground";
            this.durationbackground.RectangleColor = System.Drawing.Color.FromArgb(200, 26, 26, 26);
            this.durationbackground.Size = new System.Drawing.Size(36, 17);
            this.durationbackground.TabIndex = 2;
            this.durationbackground.Visible = false;
            this.durationbackground.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.durationbackground.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.durationbackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.durationbackground.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // lblDurationValue
            // 
            this.lblDurationValue.AutoEllipsis = true;
            this.lblDurationValue.BackColor = System.Drawing.Color.Transparent;
            this.lblDurationValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDurationValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDurationValue.ForeColor = System.Drawing.Color.FromArgb(234, 234, 239);
            this.lblDurationValue.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.lblDurationValue.Location = new System.Drawing.Point(0, 0);
            this.lblDurationValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblDurationValue.Name = "lblDurationValue";
            this.lblDurationValue.Size = new System.Drawing.Size(36, 17);
            this.lblDurationValue.TabIndex = 0;
            this.lblDurationValue.Text = "00:00";
            this.lblDurationValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDurationValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblDurationValue.UseCompatibleTextRendering = true;
            this.lblDurationValue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.lblDurationValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.lblDurationValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.lblDurationValue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            // 
            // shareProviderMasterCopy
            // 
            this.shareProviderMasterCopy.BackColor = System.Drawing.Color.Transparent;
            this.shareProviderMasterCopy.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shareProviderMasterCopy.ImageRegular = global::GameCapture.Properties.Resources.icon_mastercopy;
            this.shareProviderMasterCopy.Location = new System.Drawing.Point(58, 5);
            this.shareProviderMasterCopy.Margin = new System.Windows.Forms.Padding(2, 5, 0, 0);
            this.shareProviderMasterCopy.Name = "shareProviderMasterCopy";
            this.shareProviderMasterCopy.Size = new System.Drawing.Size(18, 14);
            this.shareProviderMasterCopy.TabIndex = 0;
            this.shareProviderMasterCopy.TabStop = false;
            this.shareProviderMasterCopy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.shareProviderMasterCopy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            // 
            // shareProviderStreamCopy
            // 
            this.shareProviderStreamCopy.BackColor = System.Drawing.Color.Transparent;
            this.shareProviderStreamCopy.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shareProviderStreamCopy.ImageRegular = global::GameCapture.Properties.Resources.icon_streamcopy;
            this.shareProviderStreamCopy.Location = new System.Drawing.Point(78, 5);
            this.shareProviderStreamCopy.Margin = new System.Windows.Forms.Padding(2, 5, 0, 0);
            this.shareProviderStreamCopy.Name = "shareProviderStreamCopy";
            this.shareProviderStreamCopy.Size = new System.Drawing.Size(17, 14);
            this.shareProviderStreamCopy.TabIndex = 0;
            this.shareProviderStreamCopy.TabStop = false;
            this.shareProviderStreamCopy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.shareProviderStreamCopy.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            // 
            // controlsTopPanel
            // 
            this.controlsTopPanel.BackColor = System.Drawing.Color.Transparent;
            this.controlsTopPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.controlsTopPanel.ColumnCount = 5;
            this.controlsTopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.controlsTopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.controlsTopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.controlsTopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.controlsTopPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.controlsTopPanel.Controls.Add(this.lblDate, 3, 4);
            this.controlsTopPanel.Controls.Add(this.lblGameTag, 3, 3);
            this.controlsTopPanel.Controls.Add(this.pictureBox1, 1, 1);
            this.controlsTopPanel.Controls.Add(this.shareProviderSpace, 4, 4);
            this.controlsTopPanel.Controls.Add(this.lblContainer, 3, 1);
            this.controlsTopPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.controlsTopPanel.Name = "controlsTopPanel";
            this.controlsTopPanel.RowCount = 5;
            this.controlsTopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.controlsTopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.controlsTopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.controlsTopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.controlsTopPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.controlsTopPanel.Size = new System.Drawing.Size(375, 65);
            this.controlsTopPanel.TabIndex = 2;
            // 
            // lblContainer
            // 
            this.controlsTopPanel.SetColumnSpan(this.lblContainer, 2);
            this.lblContainer.Controls.Add(this.lblTitle);
            this.lblContainer.Controls.Add(this.shareProviderMasterCopy);
            this.lblContainer.Controls.Add(this.shareProviderStreamCopy);
            this.lblContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblContainer.Location = new System.Drawing.Point(97, 4);
            this.lblContainer.Margin = new System.Windows.Forms.Padding(0);
            this.lblContainer.Name = "lblContainer";
            this.lblContainer.Size = new System.Drawing.Size(278, 19);
            this.lblContainer.TabIndex = 2;
            this.lblContainer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.lblContainer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            // 
            // PropertyItemBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(12, 12, 23);
            this.Controls.Add(this.controlsTopPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PropertyItemBox";
            this.Size = new System.Drawing.Size(375, 65);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PropertyItemBox_MouseMove);
            this.Resize += new System.EventHandler(this.PropertyItemBox_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pictureBox1.ResumeLayout(false);
            this.durationbackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shareProviderMasterCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shareProviderStreamCopy)).EndInit();
            this.controlsTopPanel.ResumeLayout(false);
            this.lblContainer.ResumeLayout(false);
            this.lblContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
