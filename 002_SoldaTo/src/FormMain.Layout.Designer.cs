using System.Windows.Forms;
namespace SoldaTo {
    public partial class FormMain : System.Windows.Forms.Form {
        private void InitializeComponent () {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (FormMain));
            this.tableLayoutPanelMain = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.widgetLevel = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.labelTitleLevel = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.panelLevel = new Obvoto.BaseClasses.UI.AdvancedPanel ();
            this.labelAudioGain = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.tableLayoutPanelLevels = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.imageProgressBarAudioLeft = new Obvoto.BaseClasses.UI.ImageProgressBar ();
            this.imageProgressBarAudioRight = new Obvoto.BaseClasses.UI.ImageProgressBar ();
            this.pictureBoxAudioGain = new Obvoto.BaseClasses.UI.ImageButton ();
            this.trackBarAudioGain = new Obvoto.BaseClasses.UI.CircularImageTrackBar ();
            this.widgetAdvancedSettings = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.labelAdvancedSettings = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.scrollablePanelAudioOutputs = new Obvoto.BaseClasses.UI.ScrollablePanel ();
            this.labelSystem = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.comboBoxAdvancedInput = new Obvoto.BaseClasses.UI.ImageComboBox ();
            this.labelOutputs = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.labelInput = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.flowLayoutPanelSystemDefaultDevice = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel ();
            this.checkBoxSystemDefaultDevice = new Obvoto.BaseClasses.UI.ImageButton ();
            this.labelSystemDefaultDevice = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.flowLayoutPanelSystemDefaultCommunicationDevice = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel ();
            this.checkBoxSystemDefaultCommunicationDevice = new Obvoto.BaseClasses.UI.ImageButton ();
            this.labelSystemDefaultCommunicationDevice = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.tableLayoutPanelBottomBar = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.buttonResetDefault = new Obvoto.BaseClasses.UI.AdvancedButton ();
            this.tableLayoutPanelTitleBar = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox ();
            this.buttonClose = new Obvoto.BaseClasses.UI.ImageButton ();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox ();
            this.buttonAbout = new Obvoto.BaseClasses.UI.ImageButton ();
            this.buttonMinimize = new Obvoto.BaseClasses.UI.ImageButton ();
            this.buttonMaximize = new Obvoto.BaseClasses.UI.ImageButton ();
            this.buttonBetaLogo = new Obvoto.BaseClasses.UI.ImageButton ();
            this.widgetSettings = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.labelSettings = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.comboBoxDeviceList1 = new Obvoto.BaseClasses.UI.ImageComboBox ();
            this.comboBoxDeviceList2 = new Obvoto.BaseClasses.UI.ImageComboBox ();
            this.labelDeviceList1 = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.labelDeviceList2 = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.lineBottom = new Obvoto.BaseClasses.UI.AdvancedPanel ();
            this.widgetMode = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel ();
            this.labelAdditionalHelp = new System.Windows.Forms.LinkLabel ();
            this.labelModeDescriptionText = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.labelMode = new Obvoto.BaseClasses.UI.AdvancedLabel ();
            this.buttonMoreInfo = new Obvoto.BaseClasses.UI.AdvancedButton ();
            this.scrollablePanelModes = new Obvoto.BaseClasses.UI.ScrollablePanel ();
            this.tableLayoutPanelMain.SuspendLayout ();
            this.widgetLevel.SuspendLayout ();
            this.panelLevel.SuspendLayout ();
            this.tableLayoutPanelLevels.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudioGain)).BeginInit ();
            this.widgetAdvancedSettings.SuspendLayout ();
            this.flowLayoutPanelSystemDefaultDevice.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSystemDefaultDevice)).BeginInit ();
            this.flowLayoutPanelSystemDefaultCommunicationDevice.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSystemDefaultCommunicationDevice)).BeginInit ();
            this.tableLayoutPanelBottomBar.SuspendLayout ();
            this.tableLayoutPanelTitleBar.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonClose)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAbout)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMinimize)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMaximize)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBetaLogo)).BeginInit ();
            this.widgetSettings.SuspendLayout ();
            this.widgetMode.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.tableLayoutPanelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add (this.widgetLevel, 0, 2);
            this.tableLayoutPanelMain.Controls.Add (this.widgetAdvancedSettings, 0, 4);
            this.tableLayoutPanelMain.Controls.Add (this.tableLayoutPanelBottomBar, 0, 7);
            this.tableLayoutPanelMain.Controls.Add (this.tableLayoutPanelTitleBar, 0, 0);
            this.tableLayoutPanelMain.Controls.Add (this.widgetSettings, 0, 3);
            this.tableLayoutPanelMain.Controls.Add (this.lineBottom, 0, 5);
            this.tableLayoutPanelMain.Controls.Add (this.widgetMode, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point (0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding (0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 9;
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelMain.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size (460, 916);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // widgetLevel
            // 
            this.widgetLevel.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.widgetLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("widgetLevel.BackgroundImage")));
            this.widgetLevel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.widgetLevel.ColumnCount = 1;
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetLevel.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetLevel.Controls.Add (this.labelTitleLevel, 0, 1);
            this.widgetLevel.Controls.Add (this.panelLevel, 0, 2);
            this.widgetLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widgetLevel.ImageLeftOrTop = SoldaTo.Properties.Resources.widget_background_big_top;
            this.widgetLevel.ImageMiddle = SoldaTo.Properties.Resources.widget_background_big_middle;
            this.widgetLevel.ImageRightOrBottom = SoldaTo.Properties.Resources.widget_background_big_bottom;
            this.widgetLevel.Location = new System.Drawing.Point (0, 263);
            this.widgetLevel.Margin = new System.Windows.Forms.Padding (0);
            this.widgetLevel.Name = "widgetLevel";
            this.widgetLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.widgetLevel.RowCount = 3;
            this.widgetLevel.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 2F));
            this.widgetLevel.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetLevel.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.widgetLevel.Size = new System.Drawing.Size (460, 111);
            this.widgetLevel.TabIndex = 5;
            // 
            // labelTitleLevel
            // 
            this.labelTitleLevel.AutoEllipsis = true;
            this.labelTitleLevel.AutoSize = true;
            this.labelTitleLevel.BackColor = System.Drawing.Color.Transparent;
            this.labelTitleLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitleLevel.Font = new System.Drawing.Font ("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitleLevel.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelTitleLevel.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.labelTitleLevel.Location = new System.Drawing.Point (7, 2);
            this.labelTitleLevel.Margin = new System.Windows.Forms.Padding (7, 0, 7, 0);
            this.labelTitleLevel.Name = "labelTitleLevel";
            this.labelTitleLevel.Size = new System.Drawing.Size (446, 22);
            this.labelTitleLevel.TabIndex = 0;
            this.labelTitleLevel.Text = "_Level";
            this.labelTitleLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTitleLevel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelTitleLevel.UseCompatibleTextRendering = true;
            // 
            // panelLevel
            // 
            this.panelLevel.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.panelLevel.Controls.Add (this.labelAudioGain);
            this.panelLevel.Controls.Add (this.tableLayoutPanelLevels);
            this.panelLevel.Controls.Add (this.pictureBoxAudioGain);
            this.panelLevel.Controls.Add (this.trackBarAudioGain);
            this.panelLevel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLevel.Location = new System.Drawing.Point (0, 24);
            this.panelLevel.Margin = new System.Windows.Forms.Padding (0);
            this.panelLevel.Name = "panelLevel";
            this.panelLevel.Size = new System.Drawing.Size (460, 87);
            this.panelLevel.TabIndex = 42;
            // 
            // labelAudioGain
            // 
            this.labelAudioGain.AutoEllipsis = true;
            this.labelAudioGain.BackColor = System.Drawing.Color.Transparent;
            this.labelAudioGain.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAudioGain.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelAudioGain.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.labelAudioGain.Location = new System.Drawing.Point (38, 58);
            this.labelAudioGain.Margin = new System.Windows.Forms.Padding (0);
            this.labelAudioGain.Name = "labelAudioGain";
            this.labelAudioGain.Size = new System.Drawing.Size (29, 21);
            this.labelAudioGain.TabIndex = 50;
            this.labelAudioGain.Text = "dB";
            this.labelAudioGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAudioGain.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelAudioGain.UseCompatibleTextRendering = true;
            this.labelAudioGain.MouseClick += new System.Windows.Forms.MouseEventHandler (this.labelAudioGain_MouseClick);
            // 
            // tableLayoutPanelLevels
            // 
            this.tableLayoutPanelLevels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("tableLayoutPanelLevels.BackgroundImage")));
            this.tableLayoutPanelLevels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelLevels.ColumnCount = 3;
            this.tableLayoutPanelLevels.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLevels.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelLevels.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLevels.Controls.Add (this.imageProgressBarAudioLeft, 1, 1);
            this.tableLayoutPanelLevels.Controls.Add (this.imageProgressBarAudioRight, 1, 3);
            this.tableLayoutPanelLevels.ImageLeftOrTop = SoldaTo.Properties.Resources.widget_box_bg_top;
            this.tableLayoutPanelLevels.ImageMiddle = SoldaTo.Properties.Resources.widget_box_bg_middle;
            this.tableLayoutPanelLevels.ImageRightOrBottom = SoldaTo.Properties.Resources.widget_box_bg_bottom;
            this.tableLayoutPanelLevels.Location = new System.Drawing.Point (119, 26);
            this.tableLayoutPanelLevels.Margin = new System.Windows.Forms.Padding (0);
            this.tableLayoutPanelLevels.Name = "tableLayoutPanelLevels";
            this.tableLayoutPanelLevels.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tableLayoutPanelLevels.RowCount = 5;
            this.tableLayoutPanelLevels.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLevels.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelLevels.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelLevels.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelLevels.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelLevels.Size = new System.Drawing.Size (260, 35);
            this.tableLayoutPanelLevels.TabIndex = 38;
            // 
            // imageProgressBarAudioLeft
            // 
            this.imageProgressBarAudioLeft.AlwaysDrawTrack = true;
            this.imageProgressBarAudioLeft.BackColor = System.Drawing.Color.Transparent;
            this.imageProgressBarAudioLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageProgressBarAudioLeft.ImageIndicatorMiddle = SoldaTo.Properties.Resources.AudioLevel_On;
            this.imageProgressBarAudioLeft.ImagePeak = SoldaTo.Properties.Resources.AudioLevel_On;
            this.imageProgressBarAudioLeft.ImageTrackMiddle = SoldaTo.Properties.Resources.AudioLevel_Off;
            this.imageProgressBarAudioLeft.Location = new System.Drawing.Point (5, 5);
            this.imageProgressBarAudioLeft.Margin = new System.Windows.Forms.Padding (0);
            this.imageProgressBarAudioLeft.Maximum = 700;
            this.imageProgressBarAudioLeft.Name = "imageProgressBarAudioLeft";
            this.imageProgressBarAudioLeft.PeakFadeoutMs = 2000;
            this.imageProgressBarAudioLeft.PeakSize = 2;
            this.imageProgressBarAudioLeft.Size = new System.Drawing.Size (250, 10);
            this.imageProgressBarAudioLeft.TabIndex = 2;
            // 
            // imageProgressBarAudioRight
            // 
            this.imageProgressBarAudioRight.AlwaysDrawTrack = true;
            this.imageProgressBarAudioRight.BackColor = System.Drawing.Color.Transparent;
            this.imageProgressBarAudioRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageProgressBarAudioRight.ImageIndicatorMiddle = SoldaTo.Properties.Resources.AudioLevel_On;
            this.imageProgressBarAudioRight.ImagePeak = SoldaTo.Properties.Resources.AudioLevel_On;
            this.imageProgressBarAudioRight.ImageTrackMiddle = SoldaTo.Properties.Resources.AudioLevel_Off;
            this.imageProgressBarAudioRight.Location = new System.Drawing.Point (5, 20);
            this.imageProgressBarAudioRight.Margin = new System.Windows.Forms.Padding (0);
            this.imageProgressBarAudioRight.Maximum = 700;
            this.imageProgressBarAudioRight.Name = "imageProgressBarAudioRight";
            this.imageProgressBarAudioRight.PeakFadeoutMs = 2000;
            this.imageProgressBarAudioRight.PeakPartnerControl = this.imageProgressBarAudioLeft;
            this.imageProgressBarAudioRight.PeakSize = 2;
            this.imageProgressBarAudioRight.Size = new System.Drawing.Size (250, 10);
            this.imageProgressBarAudioRight.TabIndex = 3;
            // 
            // pictureBoxAudioGain
            // 
            this.pictureBoxAudioGain.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureBoxAudioGain.ImageDisabled = SoldaTo.Properties.Resources.tag_volume_disabled;
            this.pictureBoxAudioGain.ImageRegular = SoldaTo.Properties.Resources.tag_volume;
            this.pictureBoxAudioGain.Location = new System.Drawing.Point (45, 63);
            this.pictureBoxAudioGain.Margin = new System.Windows.Forms.Padding (0);
            this.pictureBoxAudioGain.Name = "pictureBoxAudioGain";
            this.pictureBoxAudioGain.Size = new System.Drawing.Size (16, 9);
            this.pictureBoxAudioGain.TabIndex = 37;
            this.pictureBoxAudioGain.TabStop = false;
            this.pictureBoxAudioGain.MouseClick += new System.Windows.Forms.MouseEventHandler (this.pictureBoxAudioGain_MouseClick);
            // 
            // trackBarAudioGain
            // 
            this.trackBarAudioGain.BackColor = System.Drawing.Color.Transparent;
            this.trackBarAudioGain.CenterDisplayFont = new System.Drawing.Font ("Arial", 19F);
            this.trackBarAudioGain.CenterDisplayOffsetX = 1;
            this.trackBarAudioGain.CenterDisplayOffsetY = 2;
            this.trackBarAudioGain.CenterDisplayTextColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.trackBarAudioGain.CenterDisplayTextColor_Disabled = System.Drawing.Color.FromArgb (((int)(((byte)(76)))), ((int)(((byte)(76)))), ((int)(((byte)(76)))));
            this.trackBarAudioGain.DefaultValue = 29;
            this.trackBarAudioGain.DisplayModeCenterDisplay = Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode.Integer;
            this.trackBarAudioGain.EndDegrees = ((ushort)(315));
            this.trackBarAudioGain.GlowStepDegress = ((ushort)(15));
            this.trackBarAudioGain.ImageBackgroundActive = SoldaTo.Properties.Resources.circularslider_back;
            this.trackBarAudioGain.ImageBackgroundGlow = SoldaTo.Properties.Resources.circularslider_filled;
            this.trackBarAudioGain.ImageKnobActive = SoldaTo.Properties.Resources.circularslider_knob;
            this.trackBarAudioGain.KnobOffset = ((ushort)(134));
            this.trackBarAudioGain.LargeChange = 3;
            this.trackBarAudioGain.Location = new System.Drawing.Point (21, 11);
            this.trackBarAudioGain.Margin = new System.Windows.Forms.Padding (0);
            this.trackBarAudioGain.Maximum = 29;
            this.trackBarAudioGain.Minimum = 0;
            this.trackBarAudioGain.Name = "trackBarAudioGain";
            this.trackBarAudioGain.PrecisionDigits = ((ushort)(0));
            this.trackBarAudioGain.ShowCenterDisplay = true;
            this.trackBarAudioGain.ShowMinusForMinimum = true;
            this.trackBarAudioGain.Size = new System.Drawing.Size (64, 64);
            this.trackBarAudioGain.SmallChange = 1;
            this.trackBarAudioGain.StartDegrees = ((ushort)(224));
            this.trackBarAudioGain.TabIndex = 1;
            this.trackBarAudioGain.UpDownCircleOffsetY = -1;
            this.trackBarAudioGain.UpDownCircleRadius = ((uint)(25u));
            this.trackBarAudioGain.Value = 0;
            this.trackBarAudioGain.AbsoluteValueTranslation += new Obvoto.BaseClasses.UI.CircularImageTrackBar.AbsoluteValueTranslationDelegate (this.trackBarAudioGain_AbsoluteValueTranslation);
            this.trackBarAudioGain.DisplayModeChanged += new System.EventHandler (this.trackBarAudioGain_DisplayModeChanged);
            this.trackBarAudioGain.ValueChanged += new System.EventHandler (this.trackBarAudioGain_ValueChanged);
            // 
            // widgetAdvancedSettings
            // 
            this.widgetAdvancedSettings.AutoSize = true;
            this.widgetAdvancedSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.widgetAdvancedSettings.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.widgetAdvancedSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("widgetAdvancedSettings.BackgroundImage")));
            this.widgetAdvancedSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.widgetAdvancedSettings.ColumnCount = 3;
            this.widgetAdvancedSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetAdvancedSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 360F));
            this.widgetAdvancedSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.widgetAdvancedSettings.Controls.Add (this.labelAdvancedSettings, 0, 1);
            this.widgetAdvancedSettings.Controls.Add (this.scrollablePanelAudioOutputs, 1, 9);
            this.widgetAdvancedSettings.Controls.Add (this.labelSystem, 1, 3);
            this.widgetAdvancedSettings.Controls.Add (this.comboBoxAdvancedInput, 1, 7);
            this.widgetAdvancedSettings.Controls.Add (this.labelOutputs, 1, 8);
            this.widgetAdvancedSettings.Controls.Add (this.labelInput, 1, 6);
            this.widgetAdvancedSettings.Controls.Add (this.flowLayoutPanelSystemDefaultDevice, 1, 4);
            this.widgetAdvancedSettings.Controls.Add (this.flowLayoutPanelSystemDefaultCommunicationDevice, 1, 5);
            this.widgetAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widgetAdvancedSettings.ImageLeftOrTop = SoldaTo.Properties.Resources.widget_background_big_top;
            this.widgetAdvancedSettings.ImageMiddle = SoldaTo.Properties.Resources.widget_background_big_middle;
            this.widgetAdvancedSettings.ImageRightOrBottom = SoldaTo.Properties.Resources.widget_background_big_bottom;
            this.widgetAdvancedSettings.Location = new System.Drawing.Point (0, 552);
            this.widgetAdvancedSettings.Margin = new System.Windows.Forms.Padding (0);
            this.widgetAdvancedSettings.Name = "widgetAdvancedSettings";
            this.widgetAdvancedSettings.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.widgetAdvancedSettings.RowCount = 11;
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 2F));
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 23F));
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetAdvancedSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 23F));
            this.widgetAdvancedSettings.Size = new System.Drawing.Size (460, 286);
            this.widgetAdvancedSettings.TabIndex = 3;
            // 
            // labelAdvancedSettings
            // 
            this.labelAdvancedSettings.AutoEllipsis = true;
            this.labelAdvancedSettings.AutoSize = true;
            this.labelAdvancedSettings.BackColor = System.Drawing.Color.Transparent;
            this.widgetAdvancedSettings.SetColumnSpan (this.labelAdvancedSettings, 3);
            this.labelAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdvancedSettings.Font = new System.Drawing.Font ("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAdvancedSettings.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelAdvancedSettings.ForeColorDisabled = System.Drawing.Color.DimGray;
            this.labelAdvancedSettings.Location = new System.Drawing.Point (7, 2);
            this.labelAdvancedSettings.Margin = new System.Windows.Forms.Padding (7, 0, 7, 0);
            this.labelAdvancedSettings.Name = "labelAdvancedSettings";
            this.labelAdvancedSettings.Size = new System.Drawing.Size (446, 22);
            this.labelAdvancedSettings.TabIndex = 0;
            this.labelAdvancedSettings.Text = "_Settings";
            this.labelAdvancedSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAdvancedSettings.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelAdvancedSettings.UseCompatibleTextRendering = true;
            // 
            // scrollablePanelAudioOutputs
            // 
            this.scrollablePanelAudioOutputs.BackgroundStripeSize = 65;
            this.widgetAdvancedSettings.SetColumnSpan (this.scrollablePanelAudioOutputs, 2);
            this.scrollablePanelAudioOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanelAudioOutputs.Font = new System.Drawing.Font ("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold);
            this.scrollablePanelAudioOutputs.ImageButtonLeftOrUp_Active = SoldaTo.Properties.Resources.scrollv_arrow_up_active;
            this.scrollablePanelAudioOutputs.ImageButtonLeftOrUp_Disabled = SoldaTo.Properties.Resources.scrollv_arrow_up_disabled;
            this.scrollablePanelAudioOutputs.ImageButtonLeftOrUp_Mousedown = SoldaTo.Properties.Resources.scrollv_arrow_up_mousedown;
            this.scrollablePanelAudioOutputs.ImageButtonRightOrDown_Active = SoldaTo.Properties.Resources.scrollv_arrow_down_active;
            this.scrollablePanelAudioOutputs.ImageButtonRightOrDown_Disabled = SoldaTo.Properties.Resources.scrollv_arrow_down_disabled;
            this.scrollablePanelAudioOutputs.ImageButtonRightOrDown_Mousedown = SoldaTo.Properties.Resources.scrollv_arrow_down_mousedown;
            this.scrollablePanelAudioOutputs.ImageThumbLeftOrTop_Active = SoldaTo.Properties.Resources.scrollv_thumb_up_active;
            this.scrollablePanelAudioOutputs.ImageThumbLeftOrTop_Disabled = SoldaTo.Properties.Resources.scrollv_thumb_up_disabled;
            this.scrollablePanelAudioOutputs.ImageThumbLeftOrTop_Mousedown = SoldaTo.Properties.Resources.scrollv_thumb_up_mousedown;
            this.scrollablePanelAudioOutputs.ImageThumbMiddle_Active = SoldaTo.Properties.Resources.scrollv_thumb_center_active;
            this.scrollablePanelAudioOutputs.ImageThumbMiddle_Disabled = SoldaTo.Properties.Resources.scrollv_thumb_center_disabled;
            this.scrollablePanelAudioOutputs.ImageThumbMiddle_Mousedown = SoldaTo.Properties.Resources.scrollv_thumb_center_mousedown;
            this.scrollablePanelAudioOutputs.ImageThumbRightOrBottom_Active = SoldaTo.Properties.Resources.scrollv_thumb_down_active;
            this.scrollablePanelAudioOutputs.ImageThumbRightOrBottom_Disabled = SoldaTo.Properties.Resources.scrollv_thumb_down_disabled;
            this.scrollablePanelAudioOutputs.ImageThumbRightOrBottom_Mousedown = SoldaTo.Properties.Resources.scrollv_thumb_down_mousedown;
            this.scrollablePanelAudioOutputs.ImageTrackMiddle_Active = SoldaTo.Properties.Resources.scrollv_background;
            this.scrollablePanelAudioOutputs.ImageTrackMiddle_Disabled = SoldaTo.Properties.Resources.scrollv_background;
            this.scrollablePanelAudioOutputs.Location = new System.Drawing.Point (22, 215);
            this.scrollablePanelAudioOutputs.Margin = new System.Windows.Forms.Padding (0);
            this.scrollablePanelAudioOutputs.MaximumSize = new System.Drawing.Size (433, 132);
            this.scrollablePanelAudioOutputs.MinimumSize = new System.Drawing.Size (433, 48);
            this.scrollablePanelAudioOutputs.Name = "scrollablePanelAudioOutputs";
            this.scrollablePanelAudioOutputs.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.scrollablePanelAudioOutputs.PrimaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.scrollablePanelAudioOutputs.SecondaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.scrollablePanelAudioOutputs.Size = new System.Drawing.Size (433, 48);
            this.scrollablePanelAudioOutputs.TabIndex = 1;
            // 
            // labelSystem
            // 
            this.labelSystem.AutoEllipsis = true;
            this.labelSystem.AutoSize = true;
            this.labelSystem.BackColor = System.Drawing.Color.Transparent;
            this.labelSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSystem.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSystem.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelSystem.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelSystem.Location = new System.Drawing.Point (22, 47);
            this.labelSystem.Margin = new System.Windows.Forms.Padding (0);
            this.labelSystem.Name = "labelSystem";
            this.labelSystem.Size = new System.Drawing.Size (360, 21);
            this.labelSystem.TabIndex = 9;
            this.labelSystem.Text = "_System";
            this.labelSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSystem.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelSystem.UseCompatibleTextRendering = true;
            // 
            // comboBoxAdvancedInput
            // 
            this.comboBoxAdvancedInput.ArrowOffset = 4;
            this.comboBoxAdvancedInput.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.comboBoxAdvancedInput.BorderColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.comboBoxAdvancedInput.ComboBoxFont = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxAdvancedInput.ComboBoxHeight = 32;
            this.comboBoxAdvancedInput.ComboBoxLocation = new System.Drawing.Point (23, 155);
            this.comboBoxAdvancedInput.ComboBoxSelectedItem = null;
            this.comboBoxAdvancedInput.ComboBoxTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxAdvancedInput.ComboBoxWidth = 359;
            this.comboBoxAdvancedInput.ControlIsRightToLeft = false;
            this.comboBoxAdvancedInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxAdvancedInput.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxAdvancedInput.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxAdvancedInput.FormattingEnabled = true;
            this.comboBoxAdvancedInput.ImageArrowActive = SoldaTo.Properties.Resources.popupmenu_big_arrow_active;
            this.comboBoxAdvancedInput.ImageArrowDisabled = SoldaTo.Properties.Resources.popupmenu_big_arrow_disabled;
            this.comboBoxAdvancedInput.ImageArrowMousedown = SoldaTo.Properties.Resources.popupmenu_big_arrow_mousedown;
            this.comboBoxAdvancedInput.ImageLeftActive = SoldaTo.Properties.Resources.popupmenu_big_left_active;
            this.comboBoxAdvancedInput.ImageLeftDisabled = SoldaTo.Properties.Resources.popupmenu_big_left_disabled;
            this.comboBoxAdvancedInput.ImageLeftMousedown = SoldaTo.Properties.Resources.popupmenu_big_left_mousedown;
            this.comboBoxAdvancedInput.ImageMiddleActive = SoldaTo.Properties.Resources.popupmenu_big_middle_active;
            this.comboBoxAdvancedInput.ImageMiddleDisabled = SoldaTo.Properties.Resources.popupmenu_big_middle_disabled;
            this.comboBoxAdvancedInput.ImageMiddleMousedown = SoldaTo.Properties.Resources.popupmenu_big_middle_mousedown;
            this.comboBoxAdvancedInput.ImageRightActive = SoldaTo.Properties.Resources.popupmenu_big_right_active;
            this.comboBoxAdvancedInput.ImageRightDisabled = SoldaTo.Properties.Resources.popupmenu_big_right_disabled;
            this.comboBoxAdvancedInput.ImageRightMousedown = SoldaTo.Properties.Resources.popupmenu_big_right_mousedown;
            this.comboBoxAdvancedInput.ImageSelectionLeft = SoldaTo.Properties.Resources.selection_big_left;
            this.comboBoxAdvancedInput.ImageSelectionMiddle = SoldaTo.Properties.Resources.selection_big_center;
            this.comboBoxAdvancedInput.ImageSelectionRight = SoldaTo.Properties.Resources.selection_big_right;
            this.comboBoxAdvancedInput.Location = new System.Drawing.Point (23, 155);
            this.comboBoxAdvancedInput.ManualTextRendering = true;
            this.comboBoxAdvancedInput.Margin = new System.Windows.Forms.Padding (1, 0, 0, 0);
            this.comboBoxAdvancedInput.Name = "comboBoxAdvancedInput";
            this.comboBoxAdvancedInput.PrimaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxAdvancedInput.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxAdvancedInput.SecondaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxAdvancedInput.SelectedTextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxAdvancedInput.Size = new System.Drawing.Size (359, 32);
            this.comboBoxAdvancedInput.TabIndex = 10;
            this.comboBoxAdvancedInput.TextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxAdvancedInput.TextOffsetLeft = 5;
            this.comboBoxAdvancedInput.TextOffsetRight = 17;
            this.comboBoxAdvancedInput.TextOffsetTop = -3;
            this.comboBoxAdvancedInput.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxAdvancedInput.SelectedIndexChanged += new System.EventHandler (this.comboBoxAdvancedInput_SelectedIndexChanged);
            // 
            // labelOutputs
            // 
            this.labelOutputs.AutoEllipsis = true;
            this.labelOutputs.AutoSize = true;
            this.labelOutputs.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOutputs.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelOutputs.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelOutputs.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelOutputs.Location = new System.Drawing.Point (22, 189);
            this.labelOutputs.Margin = new System.Windows.Forms.Padding (0, 2, 0, 5);
            this.labelOutputs.Name = "labelOutputs";
            this.labelOutputs.Size = new System.Drawing.Size (360, 21);
            this.labelOutputs.TabIndex = 13;
            this.labelOutputs.Text = "_Outputs";
            this.labelOutputs.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelOutputs.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelOutputs.UseCompatibleTextRendering = true;
            // 
            // labelInput
            // 
            this.labelInput.AutoEllipsis = true;
            this.labelInput.AutoSize = true;
            this.labelInput.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInput.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelInput.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelInput.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelInput.Location = new System.Drawing.Point (22, 134);
            this.labelInput.Margin = new System.Windows.Forms.Padding (0, 2, 0, 0);
            this.labelInput.Name = "labelInput";
            this.labelInput.Size = new System.Drawing.Size (360, 21);
            this.labelInput.TabIndex = 14;
            this.labelInput.Text = "_Input";
            this.labelInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInput.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelInput.UseCompatibleTextRendering = true;
            // 
            // flowLayoutPanelSystemDefaultDevice
            // 
            this.flowLayoutPanelSystemDefaultDevice.AutoSize = true;
            this.flowLayoutPanelSystemDefaultDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelSystemDefaultDevice.BackColor = System.Drawing.Color.Transparent;
            this.widgetAdvancedSettings.SetColumnSpan (this.flowLayoutPanelSystemDefaultDevice, 2);
            this.flowLayoutPanelSystemDefaultDevice.Controls.Add (this.checkBoxSystemDefaultDevice);
            this.flowLayoutPanelSystemDefaultDevice.Controls.Add (this.labelSystemDefaultDevice);
            this.flowLayoutPanelSystemDefaultDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSystemDefaultDevice.Location = new System.Drawing.Point (22, 68);
            this.flowLayoutPanelSystemDefaultDevice.Margin = new System.Windows.Forms.Padding (0);
            this.flowLayoutPanelSystemDefaultDevice.Name = "flowLayoutPanelSystemDefaultDevice";
            this.flowLayoutPanelSystemDefaultDevice.Size = new System.Drawing.Size (438, 32);
            this.flowLayoutPanelSystemDefaultDevice.TabIndex = 36;
            // 
            // checkBoxSystemDefaultDevice
            // 
            this.checkBoxSystemDefaultDevice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSystemDefaultDevice.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSystemDefaultDevice.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxSystemDefaultDevice.Font = new System.Drawing.Font ("Arial", 11.5F, System.Drawing.FontStyle.Bold);
            this.checkBoxSystemDefaultDevice.ForeColor = System.Drawing.Color.White;
            this.checkBoxSystemDefaultDevice.ImageDisabled = SoldaTo.Properties.Resources.checkbox_disabled;
            this.checkBoxSystemDefaultDevice.ImagePushed = SoldaTo.Properties.Resources.checkbox_mousedown;
            this.checkBoxSystemDefaultDevice.ImageRegular = SoldaTo.Properties.Resources.checkbox_active;
            this.checkBoxSystemDefaultDevice.Location = new System.Drawing.Point (0, 7);
            this.checkBoxSystemDefaultDevice.Margin = new System.Windows.Forms.Padding (0, 7, 0, 6);
            this.checkBoxSystemDefaultDevice.Name = "checkBoxSystemDefaultDevice";
            this.checkBoxSystemDefaultDevice.Size = new System.Drawing.Size (19, 19);
            this.checkBoxSystemDefaultDevice.TabIndex = 35;
            this.checkBoxSystemDefaultDevice.TabStop = false;
            this.checkBoxSystemDefaultDevice.MouseClick += new System.Windows.Forms.MouseEventHandler (this.checkBoxSystemDefaultDevice_MouseClick);
            // 
            // labelSystemDefaultDevice
            // 
            this.labelSystemDefaultDevice.AutoEllipsis = true;
            this.labelSystemDefaultDevice.AutoSize = true;
            this.labelSystemDefaultDevice.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelSystemDefaultDevice.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSystemDefaultDevice.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelSystemDefaultDevice.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelSystemDefaultDevice.Location = new System.Drawing.Point (20, 5);
            this.labelSystemDefaultDevice.Margin = new System.Windows.Forms.Padding (1, 5, 0, 5);
            this.labelSystemDefaultDevice.Name = "labelSystemDefaultDevice";
            this.labelSystemDefaultDevice.Size = new System.Drawing.Size (204, 21);
            this.labelSystemDefaultDevice.TabIndex = 36;
            this.labelSystemDefaultDevice.Text = "_Set Sound Capture as Default Device";
            this.labelSystemDefaultDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSystemDefaultDevice.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelSystemDefaultDevice.UseCompatibleTextRendering = true;
            this.labelSystemDefaultDevice.MouseClick += new System.Windows.Forms.MouseEventHandler (this.checkBoxSystemDefaultDevice_MouseClick);
            // 
            // flowLayoutPanelSystemDefaultCommunicationDevice
            // 
            this.flowLayoutPanelSystemDefaultCommunicationDevice.AutoSize = true;
            this.flowLayoutPanelSystemDefaultCommunicationDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelSystemDefaultCommunicationDevice.BackColor = System.Drawing.Color.Transparent;
            this.widgetAdvancedSettings.SetColumnSpan (this.flowLayoutPanelSystemDefaultCommunicationDevice, 2);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Controls.Add (this.checkBoxSystemDefaultCommunicationDevice);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Controls.Add (this.labelSystemDefaultCommunicationDevice);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Location = new System.Drawing.Point (22, 100);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Margin = new System.Windows.Forms.Padding (0);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Name = "flowLayoutPanelSystemDefaultCommunicationDevice";
            this.flowLayoutPanelSystemDefaultCommunicationDevice.Size = new System.Drawing.Size (438, 32);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.TabIndex = 37;
            // 
            // checkBoxSystemDefaultCommunicationDevice
            // 
            this.checkBoxSystemDefaultCommunicationDevice.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSystemDefaultCommunicationDevice.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSystemDefaultCommunicationDevice.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkBoxSystemDefaultCommunicationDevice.Font = new System.Drawing.Font ("Arial", 11.5F, System.Drawing.FontStyle.Bold);
            this.checkBoxSystemDefaultCommunicationDevice.ForeColor = System.Drawing.Color.White;
            this.checkBoxSystemDefaultCommunicationDevice.ImageDisabled = SoldaTo.Properties.Resources.checkbox_disabled;
            this.checkBoxSystemDefaultCommunicationDevice.ImagePushed = SoldaTo.Properties.Resources.checkbox_mousedown;
            this.checkBoxSystemDefaultCommunicationDevice.ImageRegular = SoldaTo.Properties.Resources.checkbox_active;
            this.checkBoxSystemDefaultCommunicationDevice.Location = new System.Drawing.Point (0, 7);
            this.checkBoxSystemDefaultCommunicationDevice.Margin = new System.Windows.Forms.Padding (0, 7, 0, 6);
            this.checkBoxSystemDefaultCommunicationDevice.Name = "checkBoxSystemDefaultCommunicationDevice";
            this.checkBoxSystemDefaultCommunicationDevice.Size = new System.Drawing.Size (19, 19);
            this.checkBoxSystemDefaultCommunicationDevice.TabIndex = 35;
            this.checkBoxSystemDefaultCommunicationDevice.TabStop = false;
            this.checkBoxSystemDefaultCommunicationDevice.MouseClick += new System.Windows.Forms.MouseEventHandler (this.checkBoxSystemDefaultCommunicationDevice_MouseClick);
            // 
            // labelSystemDefaultCommunicationDevice
            // 
            this.labelSystemDefaultCommunicationDevice.AutoEllipsis = true;
            this.labelSystemDefaultCommunicationDevice.AutoSize = true;
            this.labelSystemDefaultCommunicationDevice.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelSystemDefaultCommunicationDevice.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSystemDefaultCommunicationDevice.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelSystemDefaultCommunicationDevice.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelSystemDefaultCommunicationDevice.Location = new System.Drawing.Point (20, 5);
            this.labelSystemDefaultCommunicationDevice.Margin = new System.Windows.Forms.Padding (1, 5, 0, 5);
            this.labelSystemDefaultCommunicationDevice.Name = "labelSystemDefaultCommunicationDevice";
            this.labelSystemDefaultCommunicationDevice.Size = new System.Drawing.Size (292, 21);
            this.labelSystemDefaultCommunicationDevice.TabIndex = 36;
            this.labelSystemDefaultCommunicationDevice.Text = "_Set Sound Capture as Default Communication Device";
            this.labelSystemDefaultCommunicationDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSystemDefaultCommunicationDevice.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelSystemDefaultCommunicationDevice.UseCompatibleTextRendering = true;
            this.labelSystemDefaultCommunicationDevice.MouseClick += new System.Windows.Forms.MouseEventHandler (this.checkBoxSystemDefaultCommunicationDevice_MouseClick);
            // 
            // tableLayoutPanelBottomBar
            // 
            this.tableLayoutPanelBottomBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelBottomBar.ColumnCount = 2;
            this.tableLayoutPanelBottomBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottomBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottomBar.Controls.Add (this.buttonResetDefault, 0, 0);
            this.tableLayoutPanelBottomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottomBar.Location = new System.Drawing.Point (0, 842);
            this.tableLayoutPanelBottomBar.Margin = new System.Windows.Forms.Padding (0);
            this.tableLayoutPanelBottomBar.Name = "tableLayoutPanelBottomBar";
            this.tableLayoutPanelBottomBar.RowCount = 1;
            this.tableLayoutPanelBottomBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottomBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottomBar.Size = new System.Drawing.Size (460, 32);
            this.tableLayoutPanelBottomBar.TabIndex = 31;
            // 
            // buttonResetDefault
            // 
            this.buttonResetDefault.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonResetDefault.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonResetDefault.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.buttonResetDefault.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.buttonResetDefault.ImageLeftActive = SoldaTo.Properties.Resources.button_left_active;
            this.buttonResetDefault.ImageLeftDisabled = SoldaTo.Properties.Resources.button_left_disabled;
            this.buttonResetDefault.ImageLeftMousedown = SoldaTo.Properties.Resources.button_left_mousedown;
            this.buttonResetDefault.ImageMiddleActive = SoldaTo.Properties.Resources.button_middle_active;
            this.buttonResetDefault.ImageMiddleDisabled = SoldaTo.Properties.Resources.button_middle_disabled;
            this.buttonResetDefault.ImageMiddleMousedown = SoldaTo.Properties.Resources.button_middle_mousedown;
            this.buttonResetDefault.ImageRightActive = SoldaTo.Properties.Resources.button_right_active;
            this.buttonResetDefault.ImageRightDisabled = SoldaTo.Properties.Resources.button_right_disabled;
            this.buttonResetDefault.ImageRightMousedown = SoldaTo.Properties.Resources.button_right_mousedown;
            this.buttonResetDefault.Location = new System.Drawing.Point (1, 0);
            this.buttonResetDefault.Margin = new System.Windows.Forms.Padding (1, 0, 0, 0);
            this.buttonResetDefault.MinimumSize = new System.Drawing.Size (100, 32);
            this.buttonResetDefault.Name = "buttonResetDefault";
            this.buttonResetDefault.Padding = new System.Windows.Forms.Padding (3, 0, 3, 0);
            this.buttonResetDefault.Size = new System.Drawing.Size (110, 32);
            this.buttonResetDefault.TabIndex = 21;
            this.buttonResetDefault.Text = "_Reset to Defaults";
            this.buttonResetDefault.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.buttonResetDefault.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonResetDefault_MouseClick);
            // 
            // tableLayoutPanelTitleBar
            // 
            this.tableLayoutPanelTitleBar.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.tableLayoutPanelTitleBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelTitleBar.ColumnCount = 14;
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanelTitleBar.Controls.Add (this.pictureBoxAppIcon, 1, 1);
            this.tableLayoutPanelTitleBar.Controls.Add (this.buttonClose, 12, 2);
            this.tableLayoutPanelTitleBar.Controls.Add (this.pictureBoxLogo, 4, 0);
            this.tableLayoutPanelTitleBar.Controls.Add (this.buttonAbout, 6, 1);
            this.tableLayoutPanelTitleBar.Controls.Add (this.buttonMinimize, 8, 2);
            this.tableLayoutPanelTitleBar.Controls.Add (this.buttonMaximize, 10, 2);
            this.tableLayoutPanelTitleBar.Controls.Add (this.buttonBetaLogo, 2, 0);
            this.tableLayoutPanelTitleBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTitleBar.Location = new System.Drawing.Point (0, 0);
            this.tableLayoutPanelTitleBar.Margin = new System.Windows.Forms.Padding (0);
            this.tableLayoutPanelTitleBar.Name = "tableLayoutPanelTitleBar";
            this.tableLayoutPanelTitleBar.RowCount = 5;
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelTitleBar.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTitleBar.Size = new System.Drawing.Size (460, 50);
            this.tableLayoutPanelTitleBar.TabIndex = 1;
            this.tableLayoutPanelTitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler (this.tableLayoutPanelTitleBar_MouseDown);
            // 
            // pictureBoxAppIcon
            // 
            this.pictureBoxAppIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAppIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxAppIcon.Image = SoldaTo.Properties.Resources.SoundCaptureIcon;
            this.pictureBoxAppIcon.Location = new System.Drawing.Point (14, 14);
            this.pictureBoxAppIcon.Margin = new System.Windows.Forms.Padding (2, 5, 2, 5);
            this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
            this.tableLayoutPanelTitleBar.SetRowSpan (this.pictureBoxAppIcon, 3);
            this.pictureBoxAppIcon.Size = new System.Drawing.Size (22, 22);
            this.pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAppIcon.TabIndex = 9;
            this.pictureBoxAppIcon.TabStop = false;
            this.pictureBoxAppIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler (this.pictureBoxAppIcon_MouseDoubleClick);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClose.ImagePushed = SoldaTo.Properties.Resources.win_close_mousedown;
            this.buttonClose.ImageRegular = SoldaTo.Properties.Resources.win_close_active;
            this.buttonClose.Location = new System.Drawing.Point (430, 18);
            this.buttonClose.Margin = new System.Windows.Forms.Padding (0);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size (14, 14);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.TabStop = false;
            this.buttonClose.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonClose_MouseClick);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLogo.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxLogo.Image = SoldaTo.Properties.Resources.SoundCapture_Logo;
            this.pictureBoxLogo.Location = new System.Drawing.Point (157, 10);
            this.pictureBoxLogo.Margin = new System.Windows.Forms.Padding (0, 10, 0, 9);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.tableLayoutPanelTitleBar.SetRowSpan (this.pictureBoxLogo, 5);
            this.pictureBoxLogo.Size = new System.Drawing.Size (144, 31);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler (this.tableLayoutPanelTitleBar_MouseDown);
            // 
            // buttonAbout
            // 
            this.buttonAbout.BackColor = System.Drawing.Color.Transparent;
            this.buttonAbout.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAbout.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAbout.Font = new System.Drawing.Font ("Arial", 11.5F, System.Drawing.FontStyle.Bold);
            this.buttonAbout.ForeColor = System.Drawing.Color.White;
            this.buttonAbout.ImageDisabled = SoldaTo.Properties.Resources.btn_info_disabled;
            this.buttonAbout.ImagePushed = SoldaTo.Properties.Resources.btn_info_mousedown;
            this.buttonAbout.ImageRegular = SoldaTo.Properties.Resources.btn_info_active;
            this.buttonAbout.Location = new System.Drawing.Point (328, 9);
            this.buttonAbout.Margin = new System.Windows.Forms.Padding (0);
            this.buttonAbout.Name = "buttonAbout";
            this.tableLayoutPanelTitleBar.SetRowSpan (this.buttonAbout, 3);
            this.buttonAbout.Size = new System.Drawing.Size (32, 32);
            this.buttonAbout.TabIndex = 19;
            this.buttonAbout.TabStop = false;
            this.buttonAbout.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonAbout_MouseClick);
            // 
            // buttonMinimize
            // 
            this.buttonMinimize.BackColor = System.Drawing.Color.Transparent;
            this.buttonMinimize.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMinimize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMinimize.ImagePushed = SoldaTo.Properties.Resources.win_minimize_mousedown;
            this.buttonMinimize.ImageRegular = SoldaTo.Properties.Resources.win_minimize_active;
            this.buttonMinimize.Location = new System.Drawing.Point (374, 18);
            this.buttonMinimize.Margin = new System.Windows.Forms.Padding (0);
            this.buttonMinimize.Name = "buttonMinimize";
            this.buttonMinimize.Size = new System.Drawing.Size (14, 14);
            this.buttonMinimize.TabIndex = 20;
            this.buttonMinimize.TabStop = false;
            this.buttonMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonMinimize_MouseClick);
            // 
            // buttonMaximize
            // 
            this.buttonMaximize.BackColor = System.Drawing.Color.Transparent;
            this.buttonMaximize.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMaximize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMaximize.Enabled = false;
            this.buttonMaximize.ImagePushed = SoldaTo.Properties.Resources.win_maximize_mousedown;
            this.buttonMaximize.ImageRegular = SoldaTo.Properties.Resources.win_maximize_active;
            this.buttonMaximize.Location = new System.Drawing.Point (402, 18);
            this.buttonMaximize.Margin = new System.Windows.Forms.Padding (0);
            this.buttonMaximize.Name = "buttonMaximize";
            this.buttonMaximize.Size = new System.Drawing.Size (14, 14);
            this.buttonMaximize.TabIndex = 21;
            this.buttonMaximize.TabStop = false;
            // 
            // buttonBetaLogo
            // 
            this.buttonBetaLogo.BackColor = System.Drawing.Color.Transparent;
            this.buttonBetaLogo.ButtonFont = new System.Drawing.Font ("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBetaLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonBetaLogo.EnableBlend = false;
            this.buttonBetaLogo.ForeColor = System.Drawing.Color.White;
            this.buttonBetaLogo.ImagePushed = SoldaTo.Properties.Resources.GameCapture_BetaBadge_mousedown;
            this.buttonBetaLogo.ImageRegular = SoldaTo.Properties.Resources.GameCapture_BetaBadge_active;
            this.buttonBetaLogo.Location = new System.Drawing.Point (51, 13);
            this.buttonBetaLogo.Margin = new System.Windows.Forms.Padding (13, 13, 0, 13);
            this.buttonBetaLogo.Name = "buttonBetaLogo";
            this.tableLayoutPanelTitleBar.SetRowSpan (this.buttonBetaLogo, 6);
            this.buttonBetaLogo.ShadowDistance = 2;
            this.buttonBetaLogo.Size = new System.Drawing.Size (72, 24);
            this.buttonBetaLogo.TabIndex = 13;
            this.buttonBetaLogo.TabStop = false;
            this.buttonBetaLogo.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonBetaLogo_MouseClick);
            // 
            // widgetSettings
            // 
            this.widgetSettings.AutoSize = true;
            this.widgetSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.widgetSettings.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.widgetSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("widgetSettings.BackgroundImage")));
            this.widgetSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.widgetSettings.ColumnCount = 3;
            this.widgetSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 360F));
            this.widgetSettings.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.widgetSettings.Controls.Add (this.labelSettings, 0, 1);
            this.widgetSettings.Controls.Add (this.comboBoxDeviceList1, 1, 4);
            this.widgetSettings.Controls.Add (this.comboBoxDeviceList2, 1, 6);
            this.widgetSettings.Controls.Add (this.labelDeviceList1, 1, 3);
            this.widgetSettings.Controls.Add (this.labelDeviceList2, 1, 5);
            this.widgetSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widgetSettings.ImageLeftOrTop = SoldaTo.Properties.Resources.widget_background_big_top;
            this.widgetSettings.ImageMiddle = SoldaTo.Properties.Resources.widget_background_big_middle;
            this.widgetSettings.ImageRightOrBottom = SoldaTo.Properties.Resources.widget_background_big_bottom;
            this.widgetSettings.Location = new System.Drawing.Point (0, 374);
            this.widgetSettings.Margin = new System.Windows.Forms.Padding (0);
            this.widgetSettings.Name = "widgetSettings";
            this.widgetSettings.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.widgetSettings.RowCount = 8;
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 2F));
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 23F));
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 23F));
            this.widgetSettings.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.widgetSettings.Size = new System.Drawing.Size (460, 178);
            this.widgetSettings.TabIndex = 27;
            // 
            // labelSettings
            // 
            this.labelSettings.AutoEllipsis = true;
            this.labelSettings.AutoSize = true;
            this.labelSettings.BackColor = System.Drawing.Color.Transparent;
            this.widgetSettings.SetColumnSpan (this.labelSettings, 3);
            this.labelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSettings.Font = new System.Drawing.Font ("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelSettings.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelSettings.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelSettings.Location = new System.Drawing.Point (7, 2);
            this.labelSettings.Margin = new System.Windows.Forms.Padding (7, 0, 7, 0);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size (446, 22);
            this.labelSettings.TabIndex = 0;
            this.labelSettings.Text = "_Settings";
            this.labelSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelSettings.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelSettings.UseCompatibleTextRendering = true;
            // 
            // comboBoxDeviceList1
            // 
            this.comboBoxDeviceList1.ArrowOffset = 4;
            this.comboBoxDeviceList1.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.comboBoxDeviceList1.BorderColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.comboBoxDeviceList1.ComboBoxFont = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxDeviceList1.ComboBoxHeight = 32;
            this.comboBoxDeviceList1.ComboBoxLocation = new System.Drawing.Point (23, 68);
            this.comboBoxDeviceList1.ComboBoxSelectedItem = null;
            this.comboBoxDeviceList1.ComboBoxTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxDeviceList1.ComboBoxWidth = 359;
            this.comboBoxDeviceList1.ControlIsRightToLeft = false;
            this.comboBoxDeviceList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxDeviceList1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxDeviceList1.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxDeviceList1.FormattingEnabled = true;
            this.comboBoxDeviceList1.ImageArrowActive = SoldaTo.Properties.Resources.popupmenu_big_arrow_active;
            this.comboBoxDeviceList1.ImageArrowDisabled = SoldaTo.Properties.Resources.popupmenu_big_arrow_disabled;
            this.comboBoxDeviceList1.ImageArrowMousedown = SoldaTo.Properties.Resources.popupmenu_big_arrow_mousedown;
            this.comboBoxDeviceList1.ImageLeftActive = SoldaTo.Properties.Resources.popupmenu_big_left_active;
            this.comboBoxDeviceList1.ImageLeftDisabled = SoldaTo.Properties.Resources.popupmenu_big_left_disabled;
            this.comboBoxDeviceList1.ImageLeftMousedown = SoldaTo.Properties.Resources.popupmenu_big_left_mousedown;
            this.comboBoxDeviceList1.ImageMiddleActive = SoldaTo.Properties.Resources.popupmenu_big_middle_active;
            this.comboBoxDeviceList1.ImageMiddleDisabled = SoldaTo.Properties.Resources.popupmenu_big_middle_disabled;
            this.comboBoxDeviceList1.ImageMiddleMousedown = SoldaTo.Properties.Resources.popupmenu_big_middle_mousedown;
            this.comboBoxDeviceList1.ImageRightActive = SoldaTo.Properties.Resources.popupmenu_big_right_active;
            this.comboBoxDeviceList1.ImageRightDisabled = SoldaTo.Properties.Resources.popupmenu_big_right_disabled;
            this.comboBoxDeviceList1.ImageRightMousedown = SoldaTo.Properties.Resources.popupmenu_big_right_mousedown;
            this.comboBoxDeviceList1.ImageSelectionLeft = SoldaTo.Properties.Resources.selection_big_left;
            this.comboBoxDeviceList1.ImageSelectionMiddle = SoldaTo.Properties.Resources.selection_big_center;
            this.comboBoxDeviceList1.ImageSelectionRight = SoldaTo.Properties.Resources.selection_big_right;
            this.comboBoxDeviceList1.ItemHeight = 25;
            this.comboBoxDeviceList1.Location = new System.Drawing.Point (23, 68);
            this.comboBoxDeviceList1.ManualTextRendering = true;
            this.comboBoxDeviceList1.Margin = new System.Windows.Forms.Padding (1, 0, 0, 0);
            this.comboBoxDeviceList1.Name = "comboBoxDeviceList1";
            this.comboBoxDeviceList1.PrimaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxDeviceList1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxDeviceList1.SecondaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxDeviceList1.SelectedTextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxDeviceList1.Size = new System.Drawing.Size (359, 32);
            this.comboBoxDeviceList1.TabIndex = 3;
            this.comboBoxDeviceList1.TextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxDeviceList1.TextOffsetLeft = 5;
            this.comboBoxDeviceList1.TextOffsetRight = 17;
            this.comboBoxDeviceList1.TextOffsetTop = -3;
            this.comboBoxDeviceList1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxDeviceList1.SelectedIndexChanged += new System.EventHandler (this.comboBoxDeviceList1_SelectedIndexChanged);
            // 
            // comboBoxDeviceList2
            // 
            this.comboBoxDeviceList2.ArrowOffset = 4;
            this.comboBoxDeviceList2.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.comboBoxDeviceList2.BorderColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.comboBoxDeviceList2.ComboBoxFont = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxDeviceList2.ComboBoxHeight = 32;
            this.comboBoxDeviceList2.ComboBoxLocation = new System.Drawing.Point (23, 123);
            this.comboBoxDeviceList2.ComboBoxSelectedItem = null;
            this.comboBoxDeviceList2.ComboBoxTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxDeviceList2.ComboBoxWidth = 359;
            this.comboBoxDeviceList2.ControlIsRightToLeft = false;
            this.comboBoxDeviceList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxDeviceList2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxDeviceList2.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxDeviceList2.FormattingEnabled = true;
            this.comboBoxDeviceList2.ImageArrowActive = SoldaTo.Properties.Resources.popupmenu_big_arrow_active;
            this.comboBoxDeviceList2.ImageArrowDisabled = SoldaTo.Properties.Resources.popupmenu_big_arrow_disabled;
            this.comboBoxDeviceList2.ImageArrowMousedown = SoldaTo.Properties.Resources.popupmenu_big_arrow_mousedown;
            this.comboBoxDeviceList2.ImageLeftActive = SoldaTo.Properties.Resources.popupmenu_big_left_active;
            this.comboBoxDeviceList2.ImageLeftDisabled = SoldaTo.Properties.Resources.popupmenu_big_left_disabled;
            this.comboBoxDeviceList2.ImageLeftMousedown = SoldaTo.Properties.Resources.popupmenu_big_left_mousedown;
            this.comboBoxDeviceList2.ImageMiddleActive = SoldaTo.Properties.Resources.popupmenu_big_middle_active;
            this.comboBoxDeviceList2.ImageMiddleDisabled = SoldaTo.Properties.Resources.popupmenu_big_middle_disabled;
            this.comboBoxDeviceList2.ImageMiddleMousedown = SoldaTo.Properties.Resources.popupmenu_big_middle_mousedown;
            this.comboBoxDeviceList2.ImageRightActive = SoldaTo.Properties.Resources.popupmenu_big_right_active;
            this.comboBoxDeviceList2.ImageRightDisabled = SoldaTo.Properties.Resources.popupmenu_big_right_disabled;
            this.comboBoxDeviceList2.ImageRightMousedown = SoldaTo.Properties.Resources.popupmenu_big_right_mousedown;
            this.comboBoxDeviceList2.ImageSelectionLeft = SoldaTo.Properties.Resources.selection_big_left;
            this.comboBoxDeviceList2.ImageSelectionMiddle = SoldaTo.Properties.Resources.selection_big_center;
            this.comboBoxDeviceList2.ImageSelectionRight = SoldaTo.Properties.Resources.selection_big_right;
            this.comboBoxDeviceList2.ItemHeight = 25;
            this.comboBoxDeviceList2.Location = new System.Drawing.Point (23, 123);
            this.comboBoxDeviceList2.ManualTextRendering = true;
            this.comboBoxDeviceList2.Margin = new System.Windows.Forms.Padding (1, 0, 0, 0);
            this.comboBoxDeviceList2.Name = "comboBoxDeviceList2";
            this.comboBoxDeviceList2.PrimaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxDeviceList2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxDeviceList2.SecondaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
            this.comboBoxDeviceList2.SelectedTextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxDeviceList2.Size = new System.Drawing.Size (359, 32);
            this.comboBoxDeviceList2.TabIndex = 4;
            this.comboBoxDeviceList2.TextColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.comboBoxDeviceList2.TextOffsetLeft = 5;
            this.comboBoxDeviceList2.TextOffsetRight = 17;
            this.comboBoxDeviceList2.TextOffsetTop = -3;
            this.comboBoxDeviceList2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.comboBoxDeviceList2.SelectedIndexChanged += new System.EventHandler (this.comboBoxDeviceList2_SelectedIndexChanged);
            // 
            // labelDeviceList1
            // 
            this.labelDeviceList1.AutoEllipsis = true;
            this.labelDeviceList1.AutoSize = true;
            this.labelDeviceList1.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelDeviceList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeviceList1.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelDeviceList1.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelDeviceList1.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelDeviceList1.Location = new System.Drawing.Point (22, 47);
            this.labelDeviceList1.Margin = new System.Windows.Forms.Padding (0);
            this.labelDeviceList1.Name = "labelDeviceList1";
            this.labelDeviceList1.Size = new System.Drawing.Size (360, 21);
            this.labelDeviceList1.TabIndex = 1;
            this.labelDeviceList1.Text = "_Device List 1";
            this.labelDeviceList1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDeviceList1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelDeviceList1.UseCompatibleTextRendering = true;
            // 
            // labelDeviceList2
            // 
            this.labelDeviceList2.AutoEllipsis = true;
            this.labelDeviceList2.AutoSize = true;
            this.labelDeviceList2.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelDeviceList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDeviceList2.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelDeviceList2.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelDeviceList2.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelDeviceList2.Location = new System.Drawing.Point (22, 100);
            this.labelDeviceList2.Margin = new System.Windows.Forms.Padding (0);
            this.labelDeviceList2.Name = "labelDeviceList2";
            this.labelDeviceList2.Padding = new System.Windows.Forms.Padding (0, 2, 0, 0);
            this.labelDeviceList2.Size = new System.Drawing.Size (360, 23);
            this.labelDeviceList2.TabIndex = 2;
            this.labelDeviceList2.Text = "_Device List 2";
            this.labelDeviceList2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDeviceList2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelDeviceList2.UseCompatibleTextRendering = true;
            // 
            // lineBottom
            // 
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.lineBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineBottom.Location = new System.Drawing.Point (0, 838);
            this.lineBottom.Margin = new System.Windows.Forms.Padding (0);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Size = new System.Drawing.Size (460, 1);
            this.lineBottom.TabIndex = 34;
            // 
            // widgetMode
            // 
            this.widgetMode.AutoSize = true;
            this.widgetMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.widgetMode.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.widgetMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("widgetMode.BackgroundImage")));
            this.widgetMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.widgetMode.ColumnCount = 5;
            this.widgetMode.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 3F));
            this.widgetMode.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 14F));
            this.widgetMode.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.widgetMode.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
            this.widgetMode.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 17F));
            this.widgetMode.Controls.Add (this.labelAdditionalHelp, 2, 7);
            this.widgetMode.Controls.Add (this.labelModeDescriptionText, 2, 5);
            this.widgetMode.Controls.Add (this.labelMode, 0, 1);
            this.widgetMode.Controls.Add (this.buttonMoreInfo, 3, 7);
            this.widgetMode.Controls.Add (this.scrollablePanelModes, 1, 3);
            this.widgetMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.widgetMode.ImageLeftOrTop = SoldaTo.Properties.Resources.widget_background_big_top;
            this.widgetMode.ImageMiddle = SoldaTo.Properties.Resources.widget_background_big_middle;
            this.widgetMode.ImageRightOrBottom = SoldaTo.Properties.Resources.widget_background_big_bottom;
            this.widgetMode.Location = new System.Drawing.Point (0, 50);
            this.widgetMode.Margin = new System.Windows.Forms.Padding (0);
            this.widgetMode.MaximumSize = new System.Drawing.Size (460, 0);
            this.widgetMode.MinimumSize = new System.Drawing.Size (460, 0);
            this.widgetMode.Name = "widgetMode";
            this.widgetMode.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.widgetMode.RowCount = 9;
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 2F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 22F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 6F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 90F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 32F));
            this.widgetMode.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.widgetMode.Size = new System.Drawing.Size (460, 213);
            this.widgetMode.TabIndex = 35;
            // 
            // labelAdditionalHelp
            // 
            this.labelAdditionalHelp.ActiveLinkColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelAdditionalHelp.AutoEllipsis = true;
            this.labelAdditionalHelp.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.labelAdditionalHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdditionalHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAdditionalHelp.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAdditionalHelp.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelAdditionalHelp.LinkColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelAdditionalHelp.Location = new System.Drawing.Point (22, 171);
            this.labelAdditionalHelp.Margin = new System.Windows.Forms.Padding (5, 0, 0, 0);
            this.labelAdditionalHelp.Name = "labelAdditionalHelp";
            this.labelAdditionalHelp.Size = new System.Drawing.Size (337, 32);
            this.labelAdditionalHelp.TabIndex = 23;
            this.labelAdditionalHelp.TabStop = true;
            this.labelAdditionalHelp.Text = "_Using Skype? Click here for setup instructions.";
            this.labelAdditionalHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAdditionalHelp.UseCompatibleTextRendering = true;
            this.labelAdditionalHelp.MouseClick += new System.Windows.Forms.MouseEventHandler (this.labelAdditionalHelp_MouseClick);
            // 
            // labelModeDescriptionText
            // 
            this.labelModeDescriptionText.AutoEllipsis = true;
            this.labelModeDescriptionText.AutoSize = true;
            this.labelModeDescriptionText.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.widgetMode.SetColumnSpan (this.labelModeDescriptionText, 2);
            this.labelModeDescriptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelModeDescriptionText.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelModeDescriptionText.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.labelModeDescriptionText.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelModeDescriptionText.Location = new System.Drawing.Point (22, 130);
            this.labelModeDescriptionText.Margin = new System.Windows.Forms.Padding (5, 0, 0, 10);
            this.labelModeDescriptionText.Name = "labelModeDescriptionText";
            this.labelModeDescriptionText.Size = new System.Drawing.Size (421, 21);
            this.labelModeDescriptionText.TabIndex = 1;
            this.labelModeDescriptionText.TabStop = true;
            this.labelModeDescriptionText.Text = "_Description";
            this.labelModeDescriptionText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelModeDescriptionText.UseCompatibleTextRendering = true;
            // 
            // labelMode
            // 
            this.labelMode.AutoEllipsis = true;
            this.labelMode.AutoSize = true;
            this.labelMode.BackColor = System.Drawing.Color.Transparent;
            this.widgetMode.SetColumnSpan (this.labelMode, 5);
            this.labelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelMode.Font = new System.Drawing.Font ("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelMode.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(142)))), ((int)(((byte)(142)))), ((int)(((byte)(147)))));
            this.labelMode.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.labelMode.Location = new System.Drawing.Point (7, 2);
            this.labelMode.Margin = new System.Windows.Forms.Padding (7, 0, 7, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size (446, 22);
            this.labelMode.TabIndex = 1;
            this.labelMode.TabStop = true;
            this.labelMode.Text = "_Mode";
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelMode.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.labelMode.UseCompatibleTextRendering = true;
            // 
            // buttonMoreInfo
            // 
            this.buttonMoreInfo.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.widgetMode.SetColumnSpan (this.buttonMoreInfo, 2);
            this.buttonMoreInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonMoreInfo.Font = new System.Drawing.Font ("Segoe UI Semilight", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonMoreInfo.ForeColor = System.Drawing.Color.FromArgb (((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(239)))));
            this.buttonMoreInfo.ForeColorDisabled = System.Drawing.Color.FromArgb (((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.buttonMoreInfo.ImageLeftActive = SoldaTo.Properties.Resources.button_left_active;
            this.buttonMoreInfo.ImageLeftDisabled = SoldaTo.Properties.Resources.button_left_disabled;
            this.buttonMoreInfo.ImageLeftMousedown = SoldaTo.Properties.Resources.button_left_mousedown;
            this.buttonMoreInfo.ImageMiddleActive = SoldaTo.Properties.Resources.button_middle_active;
            this.buttonMoreInfo.ImageMiddleDisabled = SoldaTo.Properties.Resources.button_middle_disabled;
            this.buttonMoreInfo.ImageMiddleMousedown = SoldaTo.Properties.Resources.button_middle_mousedown;
            this.buttonMoreInfo.ImageRightActive = SoldaTo.Properties.Resources.button_right_active;
            this.buttonMoreInfo.ImageRightDisabled = SoldaTo.Properties.Resources.button_right_disabled;
            this.buttonMoreInfo.ImageRightMousedown = SoldaTo.Properties.Resources.button_right_mousedown;
            this.buttonMoreInfo.Location = new System.Drawing.Point (359, 171);
            this.buttonMoreInfo.Margin = new System.Windows.Forms.Padding (0, 0, 1, 0);
            this.buttonMoreInfo.MinimumSize = new System.Drawing.Size (100, 32);
            this.buttonMoreInfo.Name = "buttonMoreInfo";
            this.buttonMoreInfo.Size = new System.Drawing.Size (100, 32);
            this.buttonMoreInfo.TabIndex = 2;
            this.buttonMoreInfo.Text = "_More Info";
            this.buttonMoreInfo.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.buttonMoreInfo.MouseClick += new System.Windows.Forms.MouseEventHandler (this.buttonMoreInfo_MouseClick);
            // 
            // scrollablePanelModes
            // 
            this.widgetMode.SetColumnSpan (this.scrollablePanelModes, 4);
            this.scrollablePanelModes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollablePanelModes.ImageButtonLeftOrUp_Active = SoldaTo.Properties.Resources.scrollh_arrow_left_active;
            this.scrollablePanelModes.ImageButtonLeftOrUp_Disabled = SoldaTo.Properties.Resources.scrollh_arrow_left_disabled;
            this.scrollablePanelModes.ImageButtonLeftOrUp_Mousedown = SoldaTo.Properties.Resources.scrollh_arrow_left_mousedown;
            this.scrollablePanelModes.ImageButtonRightOrDown_Active = SoldaTo.Properties.Resources.scrollh_arrow_right_active;
            this.scrollablePanelModes.ImageButtonRightOrDown_Disabled = SoldaTo.Properties.Resources.scrollh_arrow_right_disabled;
            this.scrollablePanelModes.ImageButtonRightOrDown_Mousedown = SoldaTo.Properties.Resources.scrollh_arrow_right_mousedown;
            this.scrollablePanelModes.ImageThumbLeftOrTop_Active = SoldaTo.Properties.Resources.scrollh_thumb_left_active;
            this.scrollablePanelModes.ImageThumbLeftOrTop_Disabled = SoldaTo.Properties.Resources.scrollh_thumb_left_disabled;
            this.scrollablePanelModes.ImageThumbLeftOrTop_Mousedown = SoldaTo.Properties.Resources.scrollh_thumb_left_mousedown;
            this.scrollablePanelModes.ImageThumbMiddle_Active = SoldaTo.Properties.Resources.scrollh_thumb_center_active;
            this.scrollablePanelModes.ImageThumbMiddle_Disabled = SoldaTo.Properties.Resources.scrollh_thumb_center_disabled;
            this.scrollablePanelModes.ImageThumbMiddle_Mousedown = SoldaTo.Properties.Resources.scrollh_thumb_center_mousedown;
            this.scrollablePanelModes.ImageThumbRightOrBottom_Active = SoldaTo.Properties.Resources.scrollh_thumb_right_active;
            this.scrollablePanelModes.ImageThumbRightOrBottom_Disabled = SoldaTo.Properties.Resources.scrollh_thumb_right_disabled;
            this.scrollablePanelModes.ImageThumbRightOrBottom_Mousedown = SoldaTo.Properties.Resources.scrollh_thumb_right_mousedown;
            this.scrollablePanelModes.ImageTrackMiddle_Active = SoldaTo.Properties.Resources.scrollh_background;
            this.scrollablePanelModes.ImageTrackMiddle_Disabled = SoldaTo.Properties.Resources.scrollh_background;
            this.scrollablePanelModes.Location = new System.Drawing.Point (3, 30);
            this.scrollablePanelModes.Margin = new System.Windows.Forms.Padding (0);
            this.scrollablePanelModes.Name = "scrollablePanelModes";
            this.scrollablePanelModes.PrimaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.scrollablePanelModes.ScrollSize = 10;
            this.scrollablePanelModes.ScrollToSelection = false;
            this.scrollablePanelModes.SecondaryBackColor = System.Drawing.Color.FromArgb (((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.scrollablePanelModes.Size = new System.Drawing.Size (457, 90);
            this.scrollablePanelModes.TabIndex = 22;
            this.scrollablePanelModes.WrapContents = false;
            this.scrollablePanelModes.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged (this.scrollablePanelModes_ItemSelectionChanged);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size (460, 916);
            this.Controls.Add (this.tableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font ("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding (4);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.FormMain_FormClosing);
            this.Load += new System.EventHandler (this.FormMain_Load);
            this.tableLayoutPanelMain.ResumeLayout (false);
            this.tableLayoutPanelMain.PerformLayout ();
            this.widgetLevel.ResumeLayout (false);
            this.widgetLevel.PerformLayout ();
            this.panelLevel.ResumeLayout (false);
            this.panelLevel.PerformLayout ();
            this.tableLayoutPanelLevels.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAudioGain)).EndInit ();
            this.widgetAdvancedSettings.ResumeLayout (false);
            this.widgetAdvancedSettings.PerformLayout ();
            this.flowLayoutPanelSystemDefaultDevice.ResumeLayout (false);
            this.flowLayoutPanelSystemDefaultDevice.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSystemDefaultDevice)).EndInit ();
            this.flowLayoutPanelSystemDefaultCommunicationDevice.ResumeLayout (false);
            this.flowLayoutPanelSystemDefaultCommunicationDevice.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSystemDefaultCommunicationDevice)).EndInit ();
            this.tableLayoutPanelBottomBar.ResumeLayout (false);
            this.tableLayoutPanelTitleBar.ResumeLayout (false);
            this.tableLayoutPanelTitleBar.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonClose)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAbout)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMinimize)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonMaximize)).EndInit ();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBetaLogo)).EndInit ();
            this.widgetSettings.ResumeLayout (false);
            this.widgetSettings.PerformLayout ();
            this.widgetMode.ResumeLayout (false);
            this.widgetMode.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();
        }
    }
}
