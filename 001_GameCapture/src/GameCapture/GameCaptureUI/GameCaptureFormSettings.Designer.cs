namespace GameCapture.GameCaptureUI
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    using Obvoto.BaseClasses.UI;


    public partial class GameCaptureFormSettings : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GameCaptureFormSettings));
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new AdvancedTableLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonResetDefaults = new System.Windows.Forms.Button();
            this.tableLayoutPanelUi = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageBasics = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelBasics = new AdvancedTableLayoutPanel();
            this.linkLabelUserStatisticsPrivacyPolicy = new System.Windows.Forms.LinkLabel();
            this.checkBoxUserStatisticsActivate = new System.Windows.Forms.CheckBox();
            this.panelBasicsSeparatorUserStatistics = new System.Windows.Forms.Panel();
            this.advancedLabelUserStatsHeadline = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.checkBoxCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.advancedLabelBasicsVersionUpdate = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.panelVersionUpdateSeparator = new System.Windows.Forms.Panel();
            this.tableLayoutPanelVersionUpdate = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.advancedLabelBasicRemoteControl = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.checkBoxEnableRemoteControl = new System.Windows.Forms.CheckBox();
            this.panelBasicsSeparatorRemoteControl = new System.Windows.Forms.Panel();
            this.linkLabelRemoteControl = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelAppDownloadLinks = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.pictureBoxIosApp = new System.Windows.Forms.PictureBox();
            this.pictureBoxAndroidApp = new System.Windows.Forms.PictureBox();
            this.buttonRemoteControlPin = new System.Windows.Forms.Button();
            this.tabPageHotkeys = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelHotkeys = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.checkboxEnableStreamCommand = new System.Windows.Forms.CheckBox();
            this.hotkeysPanelSeparatorGeneral = new System.Windows.Forms.Panel();
            this.advancedLabelGeneralHotkeys = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.labelHotkeysHead = new System.Windows.Forms.Label();
            this.checkBoxEnableTimeshift = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelExportLocation = new System.Windows.Forms.TableLayoutPanel();
            this.labelLibraryLocation = new System.Windows.Forms.Label();
            this.labelClipLocation = new System.Windows.Forms.Label();
            this.buttonChangeVideoExportLocation = new System.Windows.Forms.Button();
            this.textBoxLibraryLocation = new System.Windows.Forms.TextBox();
            this.buttonChangeLibraryLocation = new System.Windows.Forms.Button();
            this.labelScreenshotLocation = new System.Windows.Forms.Label();
            this.textBoxClipLocation = new System.Windows.Forms.TextBox();
            this.buttonChangeSnapshotLocation = new System.Windows.Forms.Button();
            this.textBoxScreenshotLocation = new System.Windows.Forms.TextBox();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelGeneral = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.checkBoxSoundCaptureExportToSeparateFile = new System.Windows.Forms.CheckBox();
            this.checkBoxSoundCaptureIncludeInVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxWebcamExportToSeparateFile = new System.Windows.Forms.CheckBox();
            this.checkBoxOverlaysIncludeInVideo = new System.Windows.Forms.CheckBox();
            this.panelGeneralSeparatorExportSettings = new System.Windows.Forms.Panel();
            this.advancedLabelExportSettings = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.panelGeneralSeparatorExport = new System.Windows.Forms.Panel();
            this.advancedLabelExport = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.listViewShareActions = new System.Windows.Forms.ListView();
            this.checkBoxAutoExport = new System.Windows.Forms.CheckBox();
            this.checkBoxEnable1080p = new System.Windows.Forms.CheckBox();
            this.checkBoxLiveCommentaryIncludeInVideo = new System.Windows.Forms.CheckBox();
            this.checkBoxLiveCommentaryExportToSeparateFile = new System.Windows.Forms.CheckBox();
            this.labelShareActionsTitle = new System.Windows.Forms.Label();
            this.labelSharingTitle = new System.Windows.Forms.Label();
            this.advancedFlowLayoutPanelMaxSimultaneousExports = new AdvancedFlowLayoutPanel();
            this.labelMaxSimultaneousExports = new System.Windows.Forms.Label();
            this.upDownMaxSimultaneousExports = new System.Windows.Forms.NumericUpDown();
            this.tabPageEncoder = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelEncoder = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.labelAudioSource = new System.Windows.Forms.Label();
            this.comboBoxStreamingEncoder = new System.Windows.Forms.ComboBox();
            this.labelStreamingCodec = new System.Windows.Forms.Label();
            this.comboBoxStreamingDecoder = new System.Windows.Forms.ComboBox();
            this.panelEncoderSeparatorAudio = new System.Windows.Forms.Panel();
            this.tableLayoutPanelEncoderOptions = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.advancedLabelAudio = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.advancedLabelAudioSource = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.advancedLabelBitrate = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.trackBarStreamingEncoderQuality = new Obvoto.BaseClasses.UI.AdvancedTrackBar();
            this.labelCodecDescription = new System.Windows.Forms.LinkLabel();
            this.panelEncoderSeparatorVideo = new System.Windows.Forms.Panel();
            this.advancedLabelEncoderHeadline = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.advancedLabelEncoderSecondHeadline = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.panelSeparatorVideo2 = new System.Windows.Forms.Panel();
            this.checkBoxEnableGopCache = new System.Windows.Forms.CheckBox();
            this.checkBoxVideoFrameCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxAudioFrameCompensation = new System.Windows.Forms.CheckBox();
            this.checkBoxLEDAnimations = new System.Windows.Forms.CheckBox();
            this.panelEncoderSeparatorAdvanced = new System.Windows.Forms.Panel();
            this.advancedLabelEncoderAdvanced = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.checkBoxNvidiaMobileCompatibility = new System.Windows.Forms.CheckBox();
            this.labelStreamingCodecDescription = new System.Windows.Forms.Label();
            this.textBoxNvidiaEncoderArguments = new Obvoto.BaseClasses.UI.TextBoxEx();
            this.tabPageUsability = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelUsability = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxHotkeyRecord = new Obvoto.BaseClasses.UI.TextBoxEx();
            this.advancedLabelHotkeysHeadline = new Obvoto.BaseClasses.UI.AdvancedLabel();
            this.labelHotkeyRecord = new System.Windows.Forms.Label();
            this.panelHotkeysSeparator = new System.Windows.Forms.Panel();
            this.labelHotkeyToggleLiveCommentary = new System.Windows.Forms.Label();
            this.textBoxHotkeyToggleLiveCommentary = new Obvoto.BaseClasses.UI.TextBoxEx();
            this.labelHotkeyScreenshot = new System.Windows.Forms.Label();
            this.textBoxHotkeyScreenshot = new Obvoto.BaseClasses.UI.TextBoxEx();
            this.textBoxHotkeyQuickCapture = new Obvoto.BaseClasses.UI.TextBoxEx();
            this.labelHotkeyQuickCapture = new System.Windows.Forms.Label();
            this.comboBoxQuickCaptureDuration = new System.Windows.Forms.ComboBox();

            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            this.tableLayoutPanelUi.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageBasics.SuspendLayout();
            this.tableLayoutPanelBasics.SuspendLayout();
            this.tableLayoutPanelVersionUpdate.SuspendLayout();
            this.tableLayoutPanelAppDownloadLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIosApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroidApp)).BeginInit();
            this.tabPageHotkeys.SuspendLayout();
            this.tableLayoutPanelHotkeys.SuspendLayout();
            this.tableLayoutPanelExportLocation.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.advancedFlowLayoutPanelMaxSimultaneousExports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxSimultaneousExports)).BeginInit();
            this.tabPageEncoder.SuspendLayout();
            this.tableLayoutPanelEncoder.SuspendLayout();
            this.panelEncoderSeparatorAudio.SuspendLayout();
            this.tableLayoutPanelEncoderOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStreamingEncoderQuality)).BeginInit();
            this.tabPageUsability.SuspendLayout();
            this.tableLayoutPanelUsability.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelUi, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(591, 691);
            this.tableLayoutPanelMain.TabIndex = 2;
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.AutoSize = true;
            this.tableLayoutPanelButtons.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelButtons.ColumnCount = 7;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 5, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOk, 3, 1);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonResetDefaults, 1, 1);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 652);
            this.tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 3;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(591, 39);
            this.tableLayoutPanelButtons.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonCancel.Location = new System.Drawing.Point(498, 7);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.AutoSize = true;
            this.buttonOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonOk.Font = new System.Drawing.Font("Arial", 9F);
            this.buttonOk.Location = new System.Drawing.Point(406, 7);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOk.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "Apply";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonResetDefaults
            // 
            this.buttonResetDefaults.AutoSize = true;
            this.buttonResetDefaults.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonResetDefaults.Location = new System.Drawing.Point(7, 7);
            this.buttonResetDefaults.Margin = new System.Windows.Forms.Padding(0);
            this.buttonResetDefaults.MinimumSize = new System.Drawing.Size(96, 25);
            this.buttonResetDefaults.Name = "buttonResetDefaults";
            this.buttonResetDefaults.Size = new System.Drawing.Size(96, 25);
            this.buttonResetDefaults.TabIndex = 2;
            this.buttonResetDefaults.Text = "Reset to default";
            this.buttonResetDefaults.UseVisualStyleBackColor = true;
            this.buttonResetDefaults.Click += new System.EventHandler(this.buttonResetDefaults_Click);
            // 
            // tableLayoutPanelUi
            // 
            this.tableLayoutPanelUi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelUi.ColumnCount = 3;
            this.tableLayoutPanelUi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelUi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelUi.Controls.Add(this.tabControlMain, 1, 1);
            this.tableLayoutPanelUi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUi.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUi.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUi.Name = "tableLayoutPanelUi";
            this.tableLayoutPanelUi.RowCount = 3;
            this.tableLayoutPanelUi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelUi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.tableLayoutPanelUi.Size = new System.Drawing.Size(591, 652);
            this.tableLayoutPanelUi.TabIndex = 0;
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageBasics);
            this.tabControlMain.Controls.Add(this.tabPageHotkeys);
            this.tabControlMain.Controls.Add(this.tabPageGeneral);
            this.tabControlMain.Controls.Add(this.tabPageEncoder);
            this.tabControlMain.Controls.Add(this.tabPageUsability);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(7, 7);
            this.tabControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Drawing.Point(0, 0);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(577, 638);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabPageBasics
            // 
            this.tabPageBasics.Controls.Add(this.tableLayoutPanelBasics);
            this.tabPageBasics.Location = new System.Drawing.Point(4, 24);
            this.tabPageBasics.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBasics.Name = "tabPageBasics";
            this.tabPageBasics.Size = new System.Drawing.Size(569, 610);
            this.tabPageBasics.TabIndex = 0;
            this.tabPageBasics.Text = "Application";
            this.tabPageBasics.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelBasics
            // 
            this.tableLayoutPanelBasics.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelBasics.ColumnCount = 6;
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.Controls.Add(this.linkLabelUserStatisticsPrivacyPolicy, 2, 11);
            this.tableLayoutPanelBasics.Controls.Add(this.checkBoxUserStatisticsActivate, 2, 10);
            this.tableLayoutPanelBasics.Controls.Add(this.panelBasicsSeparatorUserStatistics, 1, 8);
            this.tableLayoutPanelBasics.Controls.Add(this.advancedLabelUserStatsHeadline, 1, 7);
            this.tableLayoutPanelBasics.Controls.Add(this.checkBoxCheckForUpdates, 2, 5);
            this.tableLayoutPanelBasics.Controls.Add(this.advancedLabelBasicsVersionUpdate, 1, 2);
            this.tableLayoutPanelBasics.Controls.Add(this.panelVersionUpdateSeparator, 1, 3);
            this.tableLayoutPanelBasics.Controls.Add(this.tableLayoutPanelVersionUpdate, 0, 0);
            this.tableLayoutPanelBasics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBasics.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBasics.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelBasics.Name = "tableLayoutPanelBasics";
            this.tableLayoutPanelBasics.RowCount = 13;
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBasics.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBasics.Size = new System.Drawing.Size(569, 610);
            this.tableLayoutPanelBasics.TabIndex = 0;
            // 
            // linkLabelUserStatisticsPrivacyPolicy
            // 
            this.linkLabelUserStatisticsPrivacyPolicy.AccessibleDescription = "";
            this.linkLabelUserStatisticsPrivacyPolicy.AutoSize = true;
            this.tableLayoutPanelBasics.SetColumnSpan(this.linkLabelUserStatisticsPrivacyPolicy, 2);
            this.linkLabelUserStatisticsPrivacyPolicy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelUserStatisticsPrivacyPolicy.Font = new System.Drawing.Font("Arial", 6.75F);
            this.linkLabelUserStatisticsPrivacyPolicy.LinkArea = new System.Windows.Forms.LinkArea(17, 14);
            this.linkLabelUserStatisticsPrivacyPolicy.Location = new System.Drawing.Point(38, 319);
            this.linkLabelUserStatisticsPrivacyPolicy.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.linkLabelUserStatisticsPrivacyPolicy.Name = "linkLabelUserStatisticsPrivacyPolicy";
            this.linkLabelUserStatisticsPrivacyPolicy.Size = new System.Drawing.Size(511, 17);
            this.linkLabelUserStatisticsPrivacyPolicy.TabIndex = 7;
            this.linkLabelUserStatisticsPrivacyPolicy.TabStop = true;
            this.linkLabelUserStatisticsPrivacyPolicy.Text = "Read the privacy policy here.";
            this.linkLabelUserStatisticsPrivacyPolicy.UseCompatibleTextRendering = true;
            this.linkLabelUserStatisticsPrivacyPolicy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserStatisticsPrivacyPolicy_LinkClicked);
            // 
            // checkBoxUserStatisticsActivate
            // 
            this.checkBoxUserStatisticsActivate.AutoSize = true;
            this.tableLayoutPanelBasics.SetColumnSpan(this.checkBoxUserStatisticsActivate, 2);
            this.checkBoxUserStatisticsActivate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxUserStatisticsActivate.Location = new System.Drawing.Point(20, 296);
            this.checkBoxUserStatisticsActivate.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxUserStatisticsActivate.Name = "checkBoxUserStatisticsActivate";
            this.checkBoxUserStatisticsActivate.Size = new System.Drawing.Size(529, 23);
            this.checkBoxUserStatisticsActivate.TabIndex = 6;
            this.checkBoxUserStatisticsActivate.Text = "Send anonymous usage statistics to Obvoto";
            this.checkBoxUserStatisticsActivate.UseVisualStyleBackColor = true;
            this.checkBoxUserStatisticsActivate.CheckedChanged += new System.EventHandler(this.checkBoxUserStatisticsActivate_CheckedChanged);
            // 
            // panelBasicsSeparatorUserStatistics
            // 
            this.panelBasicsSeparatorUserStatistics.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelBasics.SetColumnSpan(this.panelBasicsSeparatorUserStatistics, 4);
            this.panelBasicsSeparatorUserStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasicsSeparatorUserStatistics.Location = new System.Drawing.Point(10, 285);
            this.panelBasicsSeparatorUserStatistics.Margin = new System.Windows.Forms.Padding(0);
            this.panelBasicsSeparatorUserStatistics.Name = "panelBasicsSeparatorUserStatistics";
            this.panelBasicsSeparatorUserStatistics.Size = new System.Drawing.Size(549, 1);
            this.panelBasicsSeparatorUserStatistics.TabIndex = 5;
            // 
            // advancedLabelUserStatsHeadline
            // 
            this.advancedLabelUserStatsHeadline.AutoEllipsis = true;
            this.advancedLabelUserStatsHeadline.AutoSize = true;
            this.advancedLabelUserStatsHeadline.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelBasics.SetColumnSpan(this.advancedLabelUserStatsHeadline, 4);
            this.advancedLabelUserStatsHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelUserStatsHeadline.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelUserStatsHeadline.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelUserStatsHeadline.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelUserStatsHeadline.Location = new System.Drawing.Point(10, 255);
            this.advancedLabelUserStatsHeadline.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelUserStatsHeadline.Name = "advancedLabelUserStatsHeadline";
            this.advancedLabelUserStatsHeadline.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelUserStatsHeadline.TabIndex = 4;
            this.advancedLabelUserStatsHeadline.Text = "User Statistics";
            this.advancedLabelUserStatsHeadline.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelUserStatsHeadline.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelUserStatsHeadline.UseCompatibleTextRendering = true;
            // 
            // checkBoxCheckForUpdates
            // 
            this.checkBoxCheckForUpdates.AutoSize = true;
            this.tableLayoutPanelBasics.SetColumnSpan(this.checkBoxCheckForUpdates, 2);
            this.checkBoxCheckForUpdates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxCheckForUpdates.Location = new System.Drawing.Point(20, 212);
            this.checkBoxCheckForUpdates.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxCheckForUpdates.Name = "checkBoxCheckForUpdates";
            this.checkBoxCheckForUpdates.Size = new System.Drawing.Size(529, 23);
            this.checkBoxCheckForUpdates.TabIndex = 3;
            this.checkBoxCheckForUpdates.Text = "Check for Updates";
            this.checkBoxCheckForUpdates.UseVisualStyleBackColor = true;
            this.checkBoxCheckForUpdates.CheckedChanged += new System.EventHandler(this.checkBoxCheckForUpdates_CheckedChanged);
            // 
            // advancedLabelBasicsVersionUpdate
            // 
            this.advancedLabelBasicsVersionUpdate.AutoEllipsis = true;
            this.advancedLabelBasicsVersionUpdate.AutoSize = true;
            this.advancedLabelBasicsVersionUpdate.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelBasics.SetColumnSpan(this.advancedLabelBasicsVersionUpdate, 4);
            this.advancedLabelBasicsVersionUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelBasicsVersionUpdate.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelBasicsVersionUpdate.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelBasicsVersionUpdate.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelBasicsVersionUpdate.Location = new System.Drawing.Point(10, 171);
            this.advancedLabelBasicsVersionUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelBasicsVersionUpdate.Name = "advancedLabelBasicsVersionUpdate";
            this.advancedLabelBasicsVersionUpdate.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelBasicsVersionUpdate.TabIndex = 1;
            this.advancedLabelBasicsVersionUpdate.Text = "Version and update check";
            this.advancedLabelBasicsVersionUpdate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelBasicsVersionUpdate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelBasicsVersionUpdate.UseCompatibleTextRendering = true;
            // 
            // panelVersionUpdateSeparator
            // 
            this.panelVersionUpdateSeparator.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelBasics.SetColumnSpan(this.panelVersionUpdateSeparator, 4);
            this.panelVersionUpdateSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVersionUpdateSeparator.Location = new System.Drawing.Point(10, 201);
            this.panelVersionUpdateSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.panelVersionUpdateSeparator.Name = "panelVersionUpdateSeparator";
            this.panelVersionUpdateSeparator.Size = new System.Drawing.Size(549, 1);
            this.panelVersionUpdateSeparator.TabIndex = 2;
            // 
            // tableLayoutPanelVersionUpdate
            // 
            this.tableLayoutPanelVersionUpdate.AutoSize = true;
            this.tableLayoutPanelVersionUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelVersionUpdate.ColumnCount = 6;
            this.tableLayoutPanelBasics.SetColumnSpan(this.tableLayoutPanelVersionUpdate, 6);
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelVersionUpdate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.advancedLabelBasicRemoteControl, 1, 1);
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.checkBoxEnableRemoteControl, 2, 4);
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.panelBasicsSeparatorRemoteControl, 1, 2);
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.linkLabelRemoteControl, 2, 8);
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.tableLayoutPanelAppDownloadLinks, 3, 4);
            this.tableLayoutPanelVersionUpdate.Controls.Add(this.buttonRemoteControlPin, 2, 6);
            this.tableLayoutPanelVersionUpdate.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelVersionUpdate.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelVersionUpdate.Name = "tableLayoutPanelVersionUpdate";
            this.tableLayoutPanelVersionUpdate.RowCount = 10;
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelVersionUpdate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelVersionUpdate.Size = new System.Drawing.Size(569, 151);
            this.tableLayoutPanelVersionUpdate.TabIndex = 0;
            // 
            // advancedLabelBasicRemoteControl
            // 
            this.advancedLabelBasicRemoteControl.AutoEllipsis = true;
            this.advancedLabelBasicRemoteControl.AutoSize = true;
            this.advancedLabelBasicRemoteControl.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelVersionUpdate.SetColumnSpan(this.advancedLabelBasicRemoteControl, 4);
            this.advancedLabelBasicRemoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelBasicRemoteControl.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelBasicRemoteControl.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelBasicRemoteControl.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelBasicRemoteControl.Location = new System.Drawing.Point(10, 20);
            this.advancedLabelBasicRemoteControl.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelBasicRemoteControl.Name = "advancedLabelBasicRemoteControl";
            this.advancedLabelBasicRemoteControl.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelBasicRemoteControl.TabIndex = 0;
            this.advancedLabelBasicRemoteControl.Text = "Remote Control";
            this.advancedLabelBasicRemoteControl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelBasicRemoteControl.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelBasicRemoteControl.UseCompatibleTextRendering = true;
            // 
            // checkBoxEnableRemoteControl
            // 
            this.checkBoxEnableRemoteControl.AutoSize = true;
            this.checkBoxEnableRemoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnableRemoteControl.Location = new System.Drawing.Point(20, 61);
            this.checkBoxEnableRemoteControl.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxEnableRemoteControl.Name = "checkBoxEnableRemoteControl";
            this.checkBoxEnableRemoteControl.Size = new System.Drawing.Size(394, 23);
            this.checkBoxEnableRemoteControl.TabIndex = 2;
            this.checkBoxEnableRemoteControl.Text = "Enable remote control via Obvoto Game Capture HD App";
            this.checkBoxEnableRemoteControl.UseVisualStyleBackColor = true;
            this.checkBoxEnableRemoteControl.CheckedChanged += new System.EventHandler(this.checkBoxEnableRemoteControl_CheckedChanged);
            // 
            // panelBasicsSeparatorRemoteControl
            // 
            this.panelBasicsSeparatorRemoteControl.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelVersionUpdate.SetColumnSpan(this.panelBasicsSeparatorRemoteControl, 4);
            this.panelBasicsSeparatorRemoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasicsSeparatorRemoteControl.Location = new System.Drawing.Point(10, 50);
            this.panelBasicsSeparatorRemoteControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelBasicsSeparatorRemoteControl.Name = "panelBasicsSeparatorRemoteControl";
            this.panelBasicsSeparatorRemoteControl.Size = new System.Drawing.Size(549, 1);
            this.panelBasicsSeparatorRemoteControl.TabIndex = 1;
            // 
            // linkLabelRemoteControl
            // 
            this.linkLabelRemoteControl.AutoSize = true;
            this.linkLabelRemoteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelRemoteControl.Location = new System.Drawing.Point(20, 131);
            this.linkLabelRemoteControl.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabelRemoteControl.Name = "linkLabelRemoteControl";
            this.linkLabelRemoteControl.Size = new System.Drawing.Size(394, 20);
            this.linkLabelRemoteControl.TabIndex = 4;
            this.linkLabelRemoteControl.TabStop = true;
            this.linkLabelRemoteControl.Text = "Get the app";
            this.linkLabelRemoteControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemoteControl_LinkClicked);
            // 
            // tableLayoutPanelAppDownloadLinks
            // 
            this.tableLayoutPanelAppDownloadLinks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelAppDownloadLinks.ColumnCount = 1;
            this.tableLayoutPanelAppDownloadLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAppDownloadLinks.Controls.Add(this.pictureBoxIosApp, 0, 0);
            this.tableLayoutPanelAppDownloadLinks.Controls.Add(this.pictureBoxAndroidApp, 0, 2);
            this.tableLayoutPanelAppDownloadLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAppDownloadLinks.Location = new System.Drawing.Point(414, 61);
            this.tableLayoutPanelAppDownloadLinks.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAppDownloadLinks.Name = "tableLayoutPanelAppDownloadLinks";
            this.tableLayoutPanelAppDownloadLinks.RowCount = 3;
            this.tableLayoutPanelVersionUpdate.SetRowSpan(this.tableLayoutPanelAppDownloadLinks, 5);
            this.tableLayoutPanelAppDownloadLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelAppDownloadLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelAppDownloadLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanelAppDownloadLinks.Size = new System.Drawing.Size(135, 90);
            this.tableLayoutPanelAppDownloadLinks.TabIndex = 5;
            // 
            // pictureBoxIosApp
            // 
            this.pictureBoxIosApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxIosApp.Image = global::GameCapture.Properties.Resources.badge_ios_app_store;
            this.pictureBoxIosApp.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxIosApp.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxIosApp.Name = "pictureBoxIosApp";
            this.pictureBoxIosApp.Size = new System.Drawing.Size(135, 40);
            this.pictureBoxIosApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxIosApp.TabIndex = 0;
            this.pictureBoxIosApp.TabStop = false;
            // 
            // pictureBoxAndroidApp
            // 
            this.pictureBoxAndroidApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxAndroidApp.Image = global::GameCapture.Properties.Resources.badge_android_play_store;
            this.pictureBoxAndroidApp.Location = new System.Drawing.Point(0, 45);
            this.pictureBoxAndroidApp.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxAndroidApp.Name = "pictureBoxAndroidApp";
            this.pictureBoxAndroidApp.Size = new System.Drawing.Size(135, 45);
            this.pictureBoxAndroidApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxAndroidApp.TabIndex = 1;
            this.pictureBoxAndroidApp.TabStop = false;
            // 
            // buttonRemoteControlPin
            // 
            this.buttonRemoteControlPin.AutoSize = true;
            this.buttonRemoteControlPin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonRemoteControlPin.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonRemoteControlPin.Location = new System.Drawing.Point(38, 88);
            this.buttonRemoteControlPin.Margin = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.buttonRemoteControlPin.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonRemoteControlPin.Name = "buttonRemoteControlPin";
            this.buttonRemoteControlPin.Size = new System.Drawing.Size(100, 25);
            this.buttonRemoteControlPin.TabIndex = 3;
            this.buttonRemoteControlPin.Text = "Show PIN";
            this.buttonRemoteControlPin.UseVisualStyleBackColor = true;
            this.buttonRemoteControlPin.Click += new System.EventHandler(this.buttonRemoteControlPin_Click);
            // 
            // tabPageHotkeys
            // 
            this.tabPageHotkeys.Controls.Add(this.tableLayoutPanelHotkeys);
            this.tabPageHotkeys.Location = new System.Drawing.Point(4, 24);
            this.tabPageHotkeys.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHotkeys.Name = "tabPageHotkeys";
            this.tabPageHotkeys.Size = new System.Drawing.Size(569, 610);
            this.tabPageHotkeys.TabIndex = 1;
            this.tabPageHotkeys.Text = "General Settings";
            this.tabPageHotkeys.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelHotkeys
            // 
            this.tableLayoutPanelHotkeys.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelHotkeys.ColumnCount = 5;
            this.tableLayoutPanelHotkeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHotkeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.Controls.Add(this.checkboxEnableStreamCommand, 2, 8);
            this.tableLayoutPanelHotkeys.Controls.Add(this.hotkeysPanelSeparatorGeneral, 1, 2);
            this.tableLayoutPanelHotkeys.Controls.Add(this.advancedLabelGeneralHotkeys, 1, 1);
            this.tableLayoutPanelHotkeys.Controls.Add(this.labelHotkeysHead, 2, 19);
            this.tableLayoutPanelHotkeys.Controls.Add(this.checkBoxEnableTimeshift, 2, 7);
            this.tableLayoutPanelHotkeys.Controls.Add(this.tableLayoutPanelExportLocation, 2, 4);
            this.tableLayoutPanelHotkeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHotkeys.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelHotkeys.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelHotkeys.Name = "tableLayoutPanelHotkeys";
            this.tableLayoutPanelHotkeys.RowCount = 20;
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHotkeys.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelHotkeys.Size = new System.Drawing.Size(569, 610);
            this.tableLayoutPanelHotkeys.TabIndex = 0;
            // 
            // checkboxEnableStreamCommand
            // 
            this.checkboxEnableStreamCommand.AutoSize = true;
            this.checkboxEnableStreamCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkboxEnableStreamCommand.Location = new System.Drawing.Point(22, 265);
            this.checkboxEnableStreamCommand.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.checkboxEnableStreamCommand.Name = "checkboxEnableStreamCommand";
            this.checkboxEnableStreamCommand.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.checkboxEnableStreamCommand.Size = new System.Drawing.Size(527, 29);
            this.checkboxEnableStreamCommand.TabIndex = 7;
            this.checkboxEnableStreamCommand.Text = "Enable Instant Replay";
            this.checkboxEnableStreamCommand.UseVisualStyleBackColor = true;
            this.checkboxEnableStreamCommand.CheckedChanged += new System.EventHandler(this.checkboxEnableStreamCommand_CheckedChanged);
            // 
            // hotkeysPanelSeparatorGeneral
            // 
            this.hotkeysPanelSeparatorGeneral.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelHotkeys.SetColumnSpan(this.hotkeysPanelSeparatorGeneral, 2);
            this.hotkeysPanelSeparatorGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hotkeysPanelSeparatorGeneral.Location = new System.Drawing.Point(10, 50);
            this.hotkeysPanelSeparatorGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.hotkeysPanelSeparatorGeneral.Name = "hotkeysPanelSeparatorGeneral";
            this.hotkeysPanelSeparatorGeneral.Size = new System.Drawing.Size(539, 1);
            this.hotkeysPanelSeparatorGeneral.TabIndex = 1;
            // 
            // advancedLabelGeneralHotkeys
            // 
            this.advancedLabelGeneralHotkeys.AutoEllipsis = true;
            this.advancedLabelGeneralHotkeys.AutoSize = true;
            this.advancedLabelGeneralHotkeys.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelHotkeys.SetColumnSpan(this.advancedLabelGeneralHotkeys, 2);
            this.advancedLabelGeneralHotkeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelGeneralHotkeys.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelGeneralHotkeys.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelGeneralHotkeys.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelGeneralHotkeys.Location = new System.Drawing.Point(10, 20);
            this.advancedLabelGeneralHotkeys.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelGeneralHotkeys.Name = "advancedLabelGeneralHotkeys";
            this.advancedLabelGeneralHotkeys.Size = new System.Drawing.Size(539, 30);
            this.advancedLabelGeneralHotkeys.TabIndex = 0;
            this.advancedLabelGeneralHotkeys.Text = "General Settings";
            this.advancedLabelGeneralHotkeys.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelGeneralHotkeys.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelGeneralHotkeys.UseCompatibleTextRendering = true;
            // 
            // labelHotkeysHead
            // 
            this.labelHotkeysHead.AutoEllipsis = true;
            this.labelHotkeysHead.AutoSize = true;
            this.labelHotkeysHead.BackColor = System.Drawing.Color.White;
            this.labelHotkeysHead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHotkeysHead.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            this.labelHotkeysHead.ForeColor = System.Drawing.Color.Black;
            this.labelHotkeysHead.Location = new System.Drawing.Point(20, 589);
            this.labelHotkeysHead.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelHotkeysHead.Name = "labelHotkeysHead";
            this.labelHotkeysHead.Size = new System.Drawing.Size(529, 21);
            this.labelHotkeysHead.TabIndex = 9;
            this.labelHotkeysHead.Text = "There are no conflicts with other hotkeys.";
            this.labelHotkeysHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHotkeysHead.UseCompatibleTextRendering = true;
            // 
            // checkBoxEnableTimeshift
            // 
            this.checkBoxEnableTimeshift.AutoSize = true;
            this.checkBoxEnableTimeshift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnableTimeshift.Location = new System.Drawing.Point(22, 236);
            this.checkBoxEnableTimeshift.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.checkBoxEnableTimeshift.Name = "checkBoxEnableTimeshift";
            this.checkBoxEnableTimeshift.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.checkBoxEnableTimeshift.Size = new System.Drawing.Size(527, 29);
            this.checkBoxEnableTimeshift.TabIndex = 4;
            this.checkBoxEnableTimeshift.Text = "Enable Instant Replay buffering";
            this.checkBoxEnableTimeshift.UseVisualStyleBackColor = true;
            this.checkBoxEnableTimeshift.CheckedChanged += new System.EventHandler(this.checkBoxEnableTimeshift_CheckedChanged);
            // 
            // tableLayoutPanelExportLocation
            // 
            this.tableLayoutPanelExportLocation.AutoSize = true;
            this.tableLayoutPanelExportLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelExportLocation.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelExportLocation.ColumnCount = 2;
            this.tableLayoutPanelExportLocation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelExportLocation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanelExportLocation.Controls.Add(this.labelLibraryLocation, 0, 0);
            this.tableLayoutPanelExportLocation.Controls.Add(this.labelClipLocation, 0, 4);
            this.tableLayoutPanelExportLocation.Controls.Add(this.buttonChangeVideoExportLocation, 1, 6);
            this.tableLayoutPanelExportLocation.Controls.Add(this.textBoxLibraryLocation, 0, 6);
            this.tableLayoutPanelExportLocation.Controls.Add(this.buttonChangeLibraryLocation, 1, 2);
            this.tableLayoutPanelExportLocation.Controls.Add(this.labelScreenshotLocation, 0, 8);
            this.tableLayoutPanelExportLocation.Controls.Add(this.textBoxClipLocation, 0, 2);
            this.tableLayoutPanelExportLocation.Controls.Add(this.buttonChangeSnapshotLocation, 1, 10);
            this.tableLayoutPanelExportLocation.Controls.Add(this.textBoxScreenshotLocation, 0, 10);
            this.tableLayoutPanelExportLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelExportLocation.Location = new System.Drawing.Point(20, 61);
            this.tableLayoutPanelExportLocation.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelExportLocation.Name = "tableLayoutPanelExportLocation";
            this.tableLayoutPanelExportLocation.RowCount = 15;
            this.tableLayoutPanelHotkeys.SetRowSpan(this.tableLayoutPanelExportLocation, 2);
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExportLocation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelExportLocation.Size = new System.Drawing.Size(529, 165);
            this.tableLayoutPanelExportLocation.TabIndex = 31;
            // 
            // labelLibraryLocation
            // 
            this.labelLibraryLocation.AutoEllipsis = true;
            this.labelLibraryLocation.AutoSize = true;
            this.labelLibraryLocation.BackColor = System.Drawing.Color.White;
            this.labelLibraryLocation.Font = new System.Drawing.Font("Arial", 9F);
            this.labelLibraryLocation.ForeColor = System.Drawing.Color.Black;
            this.labelLibraryLocation.Location = new System.Drawing.Point(0, 0);
            this.labelLibraryLocation.Margin = new System.Windows.Forms.Padding(0);
            this.labelLibraryLocation.Name = "labelLibraryLocation";
            this.labelLibraryLocation.Size = new System.Drawing.Size(199, 20);
            this.labelLibraryLocation.TabIndex = 2;
            this.labelLibraryLocation.Text = "Library/ Video Export Location:";
            this.labelLibraryLocation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelLibraryLocation.UseCompatibleTextRendering = true;
            // 
            // labelClipLocation
            // 
            this.labelClipLocation.AutoEllipsis = true;
            this.labelClipLocation.AutoSize = true;
            this.labelClipLocation.Location = new System.Drawing.Point(0, 55);
            this.labelClipLocation.Margin = new System.Windows.Forms.Padding(0);
            this.labelClipLocation.Name = "labelClipLocation";
            this.labelClipLocation.Size = new System.Drawing.Size(232, 20);
            this.labelClipLocation.TabIndex = 25;
            this.labelClipLocation.Text = "Instant Replay clip Location (Temporary):";
            this.labelClipLocation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelClipLocation.UseCompatibleTextRendering = true;
            // 
            // buttonChangeVideoExportLocation
            // 
            this.buttonChangeVideoExportLocation.AutoSize = true;
            this.buttonChangeVideoExportLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChangeVideoExportLocation.Location = new System.Drawing.Point(444, 80);
            this.buttonChangeVideoExportLocation.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.buttonChangeVideoExportLocation.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonChangeVideoExportLocation.Name = "buttonChangeVideoExportLocation";
            this.buttonChangeVideoExportLocation.Size = new System.Drawing.Size(85, 25);
            this.buttonChangeVideoExportLocation.TabIndex = 23;
            this.buttonChangeVideoExportLocation.Text = "Change...";
            this.buttonChangeVideoExportLocation.UseVisualStyleBackColor = true;
            this.buttonChangeVideoExportLocation.Click += new System.EventHandler(this.buttonChangeVideoExportLocation_Click);
            // 
            // textBoxLibraryLocation
            // 
            this.textBoxLibraryLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLibraryLocation.Location = new System.Drawing.Point(2, 81);
            this.textBoxLibraryLocation.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.textBoxLibraryLocation.Name = "textBoxLibraryLocation";
            this.textBoxLibraryLocation.ReadOnly = true;
            this.textBoxLibraryLocation.Size = new System.Drawing.Size(435, 23);
            this.textBoxLibraryLocation.TabIndex = 21;
            this.textBoxLibraryLocation.TabStop = false;
            // 
            // buttonChangeLibraryLocation
            // 
            this.buttonChangeLibraryLocation.AutoSize = true;
            this.buttonChangeLibraryLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChangeLibraryLocation.Location = new System.Drawing.Point(444, 25);
            this.buttonChangeLibraryLocation.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.buttonChangeLibraryLocation.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonChangeLibraryLocation.Name = "buttonChangeLibraryLocation";
            this.buttonChangeLibraryLocation.Size = new System.Drawing.Size(85, 25);
            this.buttonChangeLibraryLocation.TabIndex = 1;
            this.buttonChangeLibraryLocation.Text = "Change...";
            this.buttonChangeLibraryLocation.UseVisualStyleBackColor = true;
            this.buttonChangeLibraryLocation.Click += new System.EventHandler(this.buttonChangeLibraryLocation_Click);
            // 
            // labelScreenshotLocation
            // 
            this.labelScreenshotLocation.AutoEllipsis = true;
            this.labelScreenshotLocation.AutoSize = true;
            this.labelScreenshotLocation.Location = new System.Drawing.Point(0, 110);
            this.labelScreenshotLocation.Margin = new System.Windows.Forms.Padding(0);
            this.labelScreenshotLocation.Name = "labelScreenshotLocation";
            this.labelScreenshotLocation.Size = new System.Drawing.Size(213, 20);
            this.labelScreenshotLocation.TabIndex = 26;
            this.labelScreenshotLocation.Text = "Screenshot Export Location:";
            this.labelScreenshotLocation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelScreenshotLocation.UseCompatibleTextRendering = true;
            // 
            // textBoxClipLocation
            // 
            this.textBoxClipLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxClipLocation.Location = new System.Drawing.Point(2, 26);
            this.textBoxClipLocation.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.textBoxClipLocation.Name = "textBoxClipLocation";
            this.textBoxClipLocation.ReadOnly = true;
            this.textBoxClipLocation.Size = new System.Drawing.Size(435, 23);
            this.textBoxClipLocation.TabIndex = 3;
            this.textBoxClipLocation.TabStop = false;
            // 
            // buttonChangeSnapshotLocation
            // 
            this.buttonChangeSnapshotLocation.AutoSize = true;
            this.buttonChangeSnapshotLocation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonChangeSnapshotLocation.Location = new System.Drawing.Point(444, 135);
            this.buttonChangeSnapshotLocation.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.buttonChangeSnapshotLocation.MinimumSize = new System.Drawing.Size(85, 25);
            this.buttonChangeSnapshotLocation.Name = "buttonChangeSnapshotLocation";
            this.buttonChangeSnapshotLocation.Size = new System.Drawing.Size(85, 25);
            this.buttonChangeSnapshotLocation.TabIndex = 24;
            this.buttonChangeSnapshotLocation.Text = "Change...";
            this.buttonChangeSnapshotLocation.UseVisualStyleBackColor = true;
            this.buttonChangeSnapshotLocation.Click += new System.EventHandler(this.buttonChangeSnapshotLocation_Click);
            // 
            // textBoxScreenshotLocation
            // 
            this.textBoxScreenshotLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxScreenshotLocation.Location = new System.Drawing.Point(2, 136);
            this.textBoxScreenshotLocation.Margin = new System.Windows.Forms.Padding(2, 1, 0, 0);
            this.textBoxScreenshotLocation.Name = "textBoxScreenshotLocation";
            this.textBoxScreenshotLocation.ReadOnly = true;
            this.textBoxScreenshotLocation.Size = new System.Drawing.Size(435, 23);
            this.textBoxScreenshotLocation.TabIndex = 22;
            this.textBoxScreenshotLocation.TabStop = false;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanelGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 24);
            this.tabPageGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(569, 610);
            this.tabPageGeneral.TabIndex = 2;
            this.tabPageGeneral.Text = "Audio & Export";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelGeneral
            // 
            this.tableLayoutPanelGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelGeneral.ColumnCount = 5;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxSoundCaptureExportToSeparateFile, 2, 22);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxSoundCaptureIncludeInVideo, 2, 18);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxWebcamExportToSeparateFile, 2, 20);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxOverlaysIncludeInVideo, 2, 15);
            this.tableLayoutPanelGeneral.Controls.Add(this.panelGeneralSeparatorExportSettings, 1, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.advancedLabelExportSettings, 1, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.panelGeneralSeparatorExport, 1, 11);
            this.tableLayoutPanelGeneral.Controls.Add(this.advancedLabelExport, 1, 10);
            this.tableLayoutPanelGeneral.Controls.Add(this.listViewShareActions, 2, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxAutoExport, 2, 13);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxEnable1080p, 2, 6);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxLiveCommentaryIncludeInVideo, 2, 17);
            this.tableLayoutPanelGeneral.Controls.Add(this.checkBoxLiveCommentaryExportToSeparateFile, 2, 21);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelShareActionsTitle, 1, 14);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelSharingTitle, 1, 19);
            this.tableLayoutPanelGeneral.Controls.Add(this.advancedFlowLayoutPanelMaxSimultaneousExports, 1, 8);
            this.tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 24;
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.Size = new System.Drawing.Size(569, 610);
            this.tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // checkBoxSoundCaptureExportToSeparateFile
            // 
            this.checkBoxSoundCaptureExportToSeparateFile.AutoSize = true;
            this.checkBoxSoundCaptureExportToSeparateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSoundCaptureExportToSeparateFile.Location = new System.Drawing.Point(39, 575);
            this.checkBoxSoundCaptureExportToSeparateFile.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxSoundCaptureExportToSeparateFile.Name = "checkBoxSoundCaptureExportToSeparateFile";
            this.checkBoxSoundCaptureExportToSeparateFile.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxSoundCaptureExportToSeparateFile.Size = new System.Drawing.Size(510, 30);
            this.checkBoxSoundCaptureExportToSeparateFile.TabIndex = 14;
            this.checkBoxSoundCaptureExportToSeparateFile.Text = "Include in video";
            this.checkBoxSoundCaptureExportToSeparateFile.UseVisualStyleBackColor = true;
            this.checkBoxSoundCaptureExportToSeparateFile.CheckedChanged += new System.EventHandler(this.checkBoxSoundCaptureExportToSeparateFile_CheckedChanged);
            // 
            // checkBoxSoundCaptureIncludeInVideo
            // 
            this.checkBoxSoundCaptureIncludeInVideo.AutoSize = true;
            this.checkBoxSoundCaptureIncludeInVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxSoundCaptureIncludeInVideo.Location = new System.Drawing.Point(39, 454);
            this.checkBoxSoundCaptureIncludeInVideo.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxSoundCaptureIncludeInVideo.Name = "checkBoxSoundCaptureIncludeInVideo";
            this.checkBoxSoundCaptureIncludeInVideo.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxSoundCaptureIncludeInVideo.Size = new System.Drawing.Size(510, 30);
            this.checkBoxSoundCaptureIncludeInVideo.TabIndex = 10;
            this.checkBoxSoundCaptureIncludeInVideo.Text = "Include in video";
            this.checkBoxSoundCaptureIncludeInVideo.UseVisualStyleBackColor = true;
            this.checkBoxSoundCaptureIncludeInVideo.CheckedChanged += new System.EventHandler(this.checkBoxSoundCaptureIncludeInVideo_CheckedChanged);
            // 
            // checkBoxWebcamExportToSeparateFile
            // 
            this.checkBoxWebcamExportToSeparateFile.AutoSize = true;
            this.checkBoxWebcamExportToSeparateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxWebcamExportToSeparateFile.Location = new System.Drawing.Point(39, 515);
            this.checkBoxWebcamExportToSeparateFile.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxWebcamExportToSeparateFile.Name = "checkBoxWebcamExportToSeparateFile";
            this.checkBoxWebcamExportToSeparateFile.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxWebcamExportToSeparateFile.Size = new System.Drawing.Size(510, 30);
            this.checkBoxWebcamExportToSeparateFile.TabIndex = 12;
            this.checkBoxWebcamExportToSeparateFile.Text = "Export as separate file";
            this.checkBoxWebcamExportToSeparateFile.UseVisualStyleBackColor = true;
            this.checkBoxWebcamExportToSeparateFile.CheckedChanged += new System.EventHandler(this.checkBoxWebcamExportToSeparateFile_CheckedChanged);
            // 
            // checkBoxOverlaysIncludeInVideo
            // 
            this.checkBoxOverlaysIncludeInVideo.AutoSize = true;
            this.checkBoxOverlaysIncludeInVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxOverlaysIncludeInVideo.Location = new System.Drawing.Point(39, 394);
            this.checkBoxOverlaysIncludeInVideo.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxOverlaysIncludeInVideo.Name = "checkBoxOverlaysIncludeInVideo";
            this.checkBoxOverlaysIncludeInVideo.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxOverlaysIncludeInVideo.Size = new System.Drawing.Size(510, 30);
            this.checkBoxOverlaysIncludeInVideo.TabIndex = 8;
            this.checkBoxOverlaysIncludeInVideo.Text = "Include in video";
            this.checkBoxOverlaysIncludeInVideo.UseVisualStyleBackColor = true;
            this.checkBoxOverlaysIncludeInVideo.CheckedChanged += new System.EventHandler(this.checkBoxOverlaysIncludeInVideo_CheckedChanged);
            // 
            // panelGeneralSeparatorExportSettings
            // 
            this.panelGeneralSeparatorExportSettings.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.panelGeneralSeparatorExportSettings, 3);
            this.panelGeneralSeparatorExportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneralSeparatorExportSettings.Location = new System.Drawing.Point(10, 50);
            this.panelGeneralSeparatorExportSettings.Margin = new System.Windows.Forms.Padding(0);
            this.panelGeneralSeparatorExportSettings.Name = "panelGeneralSeparatorExportSettings";
            this.panelGeneralSeparatorExportSettings.Size = new System.Drawing.Size(549, 1);
            this.panelGeneralSeparatorExportSettings.TabIndex = 1;
            // 
            // advancedLabelExportSettings
            // 
            this.advancedLabelExportSettings.AutoEllipsis = true;
            this.advancedLabelExportSettings.AutoSize = true;
            this.advancedLabelExportSettings.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.advancedLabelExportSettings, 3);
            this.advancedLabelExportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelExportSettings.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelExportSettings.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelExportSettings.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelExportSettings.Location = new System.Drawing.Point(10, 20);
            this.advancedLabelExportSettings.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelExportSettings.Name = "advancedLabelExportSettings";
            this.advancedLabelExportSettings.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelExportSettings.TabIndex = 0;
            this.advancedLabelExportSettings.Text = "Audio Settings";
            this.advancedLabelExportSettings.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelExportSettings.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelExportSettings.UseCompatibleTextRendering = true;
            // 
            // panelGeneralSeparatorExport
            // 
            this.panelGeneralSeparatorExport.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.panelGeneralSeparatorExport, 3);
            this.panelGeneralSeparatorExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneralSeparatorExport.Location = new System.Drawing.Point(10, 321);
            this.panelGeneralSeparatorExport.Margin = new System.Windows.Forms.Padding(0);
            this.panelGeneralSeparatorExport.Name = "panelGeneralSeparatorExport";
            this.panelGeneralSeparatorExport.Size = new System.Drawing.Size(549, 1);
            this.panelGeneralSeparatorExport.TabIndex = 5;
            // 
            // advancedLabelExport
            // 
            this.advancedLabelExport.AutoEllipsis = true;
            this.advancedLabelExport.AutoSize = true;
            this.advancedLabelExport.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.advancedLabelExport, 3);
            this.advancedLabelExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelExport.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelExport.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelExport.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelExport.Location = new System.Drawing.Point(10, 298);
            this.advancedLabelExport.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelExport.Name = "advancedLabelExport";
            this.advancedLabelExport.Size = new System.Drawing.Size(549, 23);
            this.advancedLabelExport.TabIndex = 4;
            this.advancedLabelExport.Text = "Export";
            this.advancedLabelExport.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelExport.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelExport.UseCompatibleTextRendering = true;
            // 
            // listViewShareActions
            // 
            this.listViewShareActions.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.listViewShareActions.CheckBoxes = true;
            this.listViewShareActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewShareActions.Location = new System.Drawing.Point(20, 65);
            this.listViewShareActions.Margin = new System.Windows.Forms.Padding(0);
            this.listViewShareActions.MultiSelect = false;
            this.listViewShareActions.Name = "listViewShareActions";
            this.listViewShareActions.Scrollable = false;
            this.listViewShareActions.Size = new System.Drawing.Size(529, 150);
            this.listViewShareActions.TabIndex = 2;
            this.listViewShareActions.UseCompatibleStateImageBehavior = false;
            this.listViewShareActions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewShareActions_ItemChecked);
            // 
            // checkBoxAutoExport
            // 
            this.checkBoxAutoExport.AutoSize = true;
            this.checkBoxAutoExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxAutoExport.Location = new System.Drawing.Point(20, 332);
            this.checkBoxAutoExport.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxAutoExport.Name = "checkBoxAutoExport";
            this.checkBoxAutoExport.Padding = new System.Windows.Forms.Padding(0, 2, 0, 10);
            this.checkBoxAutoExport.Size = new System.Drawing.Size(529, 31);
            this.checkBoxAutoExport.TabIndex = 6;
            this.checkBoxAutoExport.Text = "Export Instant Replay without asking";
            this.checkBoxAutoExport.UseVisualStyleBackColor = true;
            this.checkBoxAutoExport.CheckedChanged += new System.EventHandler(this.checkBoxAutoExport_CheckedChanged);
            // 
            // checkBoxEnable1080p
            // 
            this.checkBoxEnable1080p.AutoSize = true;
            this.checkBoxEnable1080p.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnable1080p.Location = new System.Drawing.Point(20, 225);
            this.checkBoxEnable1080p.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxEnable1080p.Name = "checkBoxEnable1080p";
            this.checkBoxEnable1080p.Size = new System.Drawing.Size(529, 23);
            this.checkBoxEnable1080p.TabIndex = 3;
            this.checkBoxEnable1080p.Text = "Enable 1080p";
            this.checkBoxEnable1080p.UseVisualStyleBackColor = true;
            this.checkBoxEnable1080p.CheckedChanged += new System.EventHandler(this.checkBoxEnable1080p_CheckedChanged);
            // 
            // checkBoxLiveCommentaryIncludeInVideo
            // 
            this.checkBoxLiveCommentaryIncludeInVideo.AutoSize = true;
            this.checkBoxLiveCommentaryIncludeInVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLiveCommentaryIncludeInVideo.Location = new System.Drawing.Point(39, 424);
            this.checkBoxLiveCommentaryIncludeInVideo.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxLiveCommentaryIncludeInVideo.Name = "checkBoxLiveCommentaryIncludeInVideo";
            this.checkBoxLiveCommentaryIncludeInVideo.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxLiveCommentaryIncludeInVideo.Size = new System.Drawing.Size(510, 30);
            this.checkBoxLiveCommentaryIncludeInVideo.TabIndex = 9;
            this.checkBoxLiveCommentaryIncludeInVideo.Text = "Include in Video";
            this.checkBoxLiveCommentaryIncludeInVideo.UseVisualStyleBackColor = true;
            this.checkBoxLiveCommentaryIncludeInVideo.CheckedChanged += new System.EventHandler(this.checkBoxLiveCommentaryIncludeInVideo_CheckedChanged);
            // 
            // checkBoxLiveCommentaryExportToSeparateFile
            // 
            this.checkBoxLiveCommentaryExportToSeparateFile.AutoSize = true;
            this.checkBoxLiveCommentaryExportToSeparateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLiveCommentaryExportToSeparateFile.Location = new System.Drawing.Point(39, 545);
            this.checkBoxLiveCommentaryExportToSeparateFile.Margin = new System.Windows.Forms.Padding(19, 0, 0, 0);
            this.checkBoxLiveCommentaryExportToSeparateFile.Name = "checkBoxLiveCommentaryExportToSeparateFile";
            this.checkBoxLiveCommentaryExportToSeparateFile.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxLiveCommentaryExportToSeparateFile.Size = new System.Drawing.Size(510, 30);
            this.checkBoxLiveCommentaryExportToSeparateFile.TabIndex = 13;
            this.checkBoxLiveCommentaryExportToSeparateFile.Text = "Include in Video";
            this.checkBoxLiveCommentaryExportToSeparateFile.UseVisualStyleBackColor = true;
            this.checkBoxLiveCommentaryExportToSeparateFile.CheckedChanged += new System.EventHandler(this.checkBoxLiveCommentaryExportToSeparateFile_CheckedChanged);
            // 
            // labelShareActionsTitle
            // 
            this.labelShareActionsTitle.AutoEllipsis = true;
            this.labelShareActionsTitle.AutoSize = true;
            this.labelShareActionsTitle.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.labelShareActionsTitle, 2);
            this.labelShareActionsTitle.Font = new System.Drawing.Font("Arial", 9F);
            this.labelShareActionsTitle.ForeColor = System.Drawing.Color.Black;
            this.labelShareActionsTitle.Location = new System.Drawing.Point(10, 363);
            this.labelShareActionsTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelShareActionsTitle.Name = "labelShareActionsTitle";
            this.labelShareActionsTitle.Padding = new System.Windows.Forms.Padding(7, 0, 0, 10);
            this.labelShareActionsTitle.Size = new System.Drawing.Size(208, 31);
            this.labelShareActionsTitle.TabIndex = 7;
            this.labelShareActionsTitle.Text = "Share Actions:";
            this.labelShareActionsTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelShareActionsTitle.UseCompatibleTextRendering = true;
            // 
            // labelSharingTitle
            // 
            this.labelSharingTitle.AutoEllipsis = true;
            this.labelSharingTitle.AutoSize = true;
            this.labelSharingTitle.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelGeneral.SetColumnSpan(this.labelSharingTitle, 2);
            this.labelSharingTitle.Font = new System.Drawing.Font("Arial", 9F);
            this.labelSharingTitle.ForeColor = System.Drawing.Color.Black;
            this.labelSharingTitle.Location = new System.Drawing.Point(10, 484);
            this.labelSharingTitle.Margin = new System.Windows.Forms.Padding(0);
            this.labelSharingTitle.Name = "labelSharingTitle";
            this.labelSharingTitle.Padding = new System.Windows.Forms.Padding(7, 0, 0, 10);
            this.labelSharingTitle.Size = new System.Drawing.Size(144, 31);
            this.labelSharingTitle.TabIndex = 11;
            this.labelSharingTitle.Text = "Sharing:";
            this.labelSharingTitle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelSharingTitle.UseCompatibleTextRendering = true;
            // 
            // advancedFlowLayoutPanelMaxSimultaneousExports
            // 
            this.tableLayoutPanelGeneral.SetColumnSpan(this.advancedFlowLayoutPanelMaxSimultaneousExports, 2);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Controls.Add(this.labelMaxSimultaneousExports);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Controls.Add(this.upDownMaxSimultaneousExports);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Location = new System.Drawing.Point(17, 253);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Name = "advancedFlowLayoutPanelMaxSimultaneousExports";
            this.advancedFlowLayoutPanelMaxSimultaneousExports.Size = new System.Drawing.Size(532, 25);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.TabIndex = 15;
            // 
            // labelMaxSimultaneousExports
            // 
            this.labelMaxSimultaneousExports.AutoSize = true;
            this.labelMaxSimultaneousExports.Location = new System.Drawing.Point(0, 4);
            this.labelMaxSimultaneousExports.Margin = new System.Windows.Forms.Padding(0, 4, 3, 0);
            this.labelMaxSimultaneousExports.Name = "labelMaxSimultaneousExports";
            this.labelMaxSimultaneousExports.Size = new System.Drawing.Size(243, 15);
            this.labelMaxSimultaneousExports.TabIndex = 0;
            this.labelMaxSimultaneousExports.Text = "Max Simultaneous Library Exports:";
            // 
            // upDownMaxSimultaneousExports
            // 
            this.upDownMaxSimultaneousExports.Location = new System.Drawing.Point(249, 1);
            this.upDownMaxSimultaneousExports.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.upDownMaxSimultaneousExports.Maximum = new decimal(new int[] {10, 0, 0, 0});
            this.upDownMaxSimultaneousExports.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.upDownMaxSimultaneousExports.Name = "upDownMaxSimultaneousExports";
            this.upDownMaxSimultaneousExports.Size = new System.Drawing.Size(34, 23);
            this.upDownMaxSimultaneousExports.TabIndex = 1;
            this.upDownMaxSimultaneousExports.Value = new decimal(new int[] {1, 0, 0, 0});
            this.upDownMaxSimultaneousExports.ValueChanged += new System.EventHandler(this.upDownMaxSimultaneousExports_ValueChanged);
            // 
            // tabPageEncoder
            // 
            this.tabPageEncoder.Controls.Add(this.tableLayoutPanelEncoder);
            this.tabPageEncoder.Location = new System.Drawing.Point(4, 24);
            this.tabPageEncoder.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEncoder.Name = "tabPageEncoder";
            this.tabPageEncoder.Size = new System.Drawing.Size(569, 610);
            this.tabPageEncoder.TabIndex = 3;
            this.tabPageEncoder.Text = "Encoder Settings";
            this.tabPageEncoder.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelEncoder
            // 
            this.tableLayoutPanelEncoder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelEncoder.ColumnCount = 5;
            this.tableLayoutPanelEncoder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEncoder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.Controls.Add(this.labelAudioSource, 2, 8);
            this.tableLayoutPanelEncoder.Controls.Add(this.comboBoxStreamingEncoder, 2, 9);
            this.tableLayoutPanelEncoder.Controls.Add(this.labelStreamingCodec, 2, 5);
            this.tableLayoutPanelEncoder.Controls.Add(this.comboBoxStreamingDecoder, 2, 6);
            this.tableLayoutPanelEncoder.Controls.Add(this.panelEncoderSeparatorAudio, 1, 10);
            this.tableLayoutPanelEncoder.Controls.Add(this.labelCodecDescription, 2, 4);
            this.tableLayoutPanelEncoder.Controls.Add(this.panelEncoderSeparatorVideo, 1, 2);
            this.tableLayoutPanelEncoder.Controls.Add(this.advancedLabelEncoderHeadline, 1, 1);
            this.tableLayoutPanelEncoder.Controls.Add(this.advancedLabelEncoderSecondHeadline, 1, 14);
            this.tableLayoutPanelEncoder.Controls.Add(this.panelSeparatorVideo2, 1, 15);
            this.tableLayoutPanelEncoder.Controls.Add(this.checkBoxEnableGopCache, 2, 17);
            this.tableLayoutPanelEncoder.Controls.Add(this.checkBoxVideoFrameCompensation, 2, 18);
            this.tableLayoutPanelEncoder.Controls.Add(this.checkBoxAudioFrameCompensation, 2, 19);
            this.tableLayoutPanelEncoder.Controls.Add(this.checkBoxLEDAnimations, 2, 24);
            this.tableLayoutPanelEncoder.Controls.Add(this.panelEncoderSeparatorAdvanced, 1, 22);
            this.tableLayoutPanelEncoder.Controls.Add(this.advancedLabelEncoderAdvanced, 1, 21);
            this.tableLayoutPanelEncoder.Controls.Add(this.checkBoxNvidiaMobileCompatibility, 2, 25);
            this.tableLayoutPanelEncoder.Controls.Add(this.labelStreamingCodecDescription, 2, 11);
            this.tableLayoutPanelEncoder.Controls.Add(this.textBoxNvidiaEncoderArguments, 2, 12);
            this.tableLayoutPanelEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEncoder.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEncoder.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEncoder.Name = "tableLayoutPanelEncoder";
            this.tableLayoutPanelEncoder.RowCount = 27;
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEncoder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEncoder.Size = new System.Drawing.Size(569, 610);
            this.tableLayoutPanelEncoder.TabIndex = 0;
            // 
            // labelAudioSource
            // 
            this.labelAudioSource.AutoEllipsis = true;
            this.labelAudioSource.BackColor = System.Drawing.Color.White;
            this.labelAudioSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAudioSource.Font = new System.Drawing.Font("Arial", 9F);
            this.labelAudioSource.ForeColor = System.Drawing.Color.Black;
            this.labelAudioSource.Location = new System.Drawing.Point(20, 180);
            this.labelAudioSource.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.labelAudioSource.Name = "labelAudioSource";
            this.labelAudioSource.Size = new System.Drawing.Size(529, 21);
            this.labelAudioSource.TabIndex = 5;
            this.labelAudioSource.Text = "Audio Source:";
            this.labelAudioSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAudioSource.UseCompatibleTextRendering = true;
            // 
            // comboBoxStreamingEncoder
            // 
            this.comboBoxStreamingEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStreamingEncoder.FormattingEnabled = true;
            this.comboBoxStreamingEncoder.Location = new System.Drawing.Point(20, 202);
            this.comboBoxStreamingEncoder.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxStreamingEncoder.Name = "comboBoxStreamingEncoder";
            this.comboBoxStreamingEncoder.Size = new System.Drawing.Size(350, 23);
            this.comboBoxStreamingEncoder.TabIndex = 6;
            this.comboBoxStreamingEncoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxStreamingEncoder_SelectedIndexChanged);
            // 
            // labelStreamingCodec
            // 
            this.labelStreamingCodec.AutoEllipsis = true;
            this.labelStreamingCodec.BackColor = System.Drawing.Color.White;
            this.labelStreamingCodec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStreamingCodec.Font = new System.Drawing.Font("Arial", 9F);
            this.labelStreamingCodec.ForeColor = System.Drawing.Color.Black;
            this.labelStreamingCodec.Location = new System.Drawing.Point(20, 123);
            this.labelStreamingCodec.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.labelStreamingCodec.Name = "labelStreamingCodec";
            this.labelStreamingCodec.Size = new System.Drawing.Size(529, 21);
            this.labelStreamingCodec.TabIndex = 3;
            this.labelStreamingCodec.Text = "Streaming Codec:";
            this.labelStreamingCodec.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStreamingCodec.UseCompatibleTextRendering = true;
            // 
            // comboBoxStreamingDecoder
            // 
            this.comboBoxStreamingDecoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStreamingDecoder.FormattingEnabled = true;
            this.comboBoxStreamingDecoder.Location = new System.Drawing.Point(20, 145);
            this.comboBoxStreamingDecoder.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxStreamingDecoder.Name = "comboBoxStreamingDecoder";
            this.comboBoxStreamingDecoder.Size = new System.Drawing.Size(350, 23);
            this.comboBoxStreamingDecoder.TabIndex = 4;
            this.comboBoxStreamingDecoder.SelectedIndexChanged += new System.EventHandler(this.control_DefaultHandler);
            // 
            // panelEncoderSeparatorAudio
            // 
            this.panelEncoderSeparatorAudio.AutoSize = true;
            this.panelEncoderSeparatorAudio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.panelEncoderSeparatorAudio, 2);
            this.panelEncoderSeparatorAudio.Controls.Add(this.tableLayoutPanelEncoderOptions);
            this.panelEncoderSeparatorAudio.Controls.Add(this.trackBarStreamingEncoderQuality);
            this.panelEncoderSeparatorAudio.Location = new System.Drawing.Point(12, 233);
            this.panelEncoderSeparatorAudio.Margin = new System.Windows.Forms.Padding(2, 8, 0, 0);
            this.panelEncoderSeparatorAudio.Name = "panelEncoderSeparatorAudio";
            this.panelEncoderSeparatorAudio.Size = new System.Drawing.Size(366, 45);
            this.panelEncoderSeparatorAudio.TabIndex = 29;
            // 
            // tableLayoutPanelEncoderOptions
            // 
            this.tableLayoutPanelEncoderOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanelEncoderOptions.ColumnCount = 3;
            this.tableLayoutPanelEncoderOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelEncoderOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelEncoderOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelEncoderOptions.Controls.Add(this.advancedLabelAudio, 0, 0);
            this.tableLayoutPanelEncoderOptions.Controls.Add(this.advancedLabelAudioSource, 0, 0);
            this.tableLayoutPanelEncoderOptions.Controls.Add(this.advancedLabelBitrate, 2, 0);
            this.tableLayoutPanelEncoderOptions.Location = new System.Drawing.Point(8, 29);
            this.tableLayoutPanelEncoderOptions.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelEncoderOptions.Name = "tableLayoutPanelEncoderOptions";
            this.tableLayoutPanelEncoderOptions.RowCount = 1;
            this.tableLayoutPanelEncoderOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEncoderOptions.Size = new System.Drawing.Size(350, 15);
            this.tableLayoutPanelEncoderOptions.TabIndex = 21;
            // 
            // advancedLabelAudio
            // 
            this.advancedLabelAudio.AutoEllipsis = true;
            this.advancedLabelAudio.BackColor = System.Drawing.Color.Transparent;
            this.advancedLabelAudio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelAudio.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.advancedLabelAudio.ForeColor = System.Drawing.Color.Black;
            this.advancedLabelAudio.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelAudio.Location = new System.Drawing.Point(116, 0);
            this.advancedLabelAudio.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelAudio.Name = "advancedLabelAudio";
            this.advancedLabelAudio.Size = new System.Drawing.Size(116, 15);
            this.advancedLabelAudio.TabIndex = 1;
            this.advancedLabelAudio.Text = "Audio";
            this.advancedLabelAudio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.advancedLabelAudio.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelAudio.UseCompatibleTextRendering = true;
            // 
            // advancedLabelAudioSource
            // 
            this.advancedLabelAudioSource.AutoEllipsis = true;
            this.advancedLabelAudioSource.BackColor = System.Drawing.Color.Transparent;
            this.advancedLabelAudioSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelAudioSource.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.advancedLabelAudioSource.ForeColor = System.Drawing.Color.Black;
            this.advancedLabelAudioSource.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelAudioSource.Location = new System.Drawing.Point(0, 0);
            this.advancedLabelAudioSource.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelAudioSource.Name = "advancedLabelAudioSource";
            this.advancedLabelAudioSource.Size = new System.Drawing.Size(116, 15);
            this.advancedLabelAudioSource.TabIndex = 0;
            this.advancedLabelAudioSource.Text = "High Quality";
            this.advancedLabelAudioSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.advancedLabelAudioSource.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelAudioSource.UseCompatibleTextRendering = true;
            // 
            // advancedLabelBitrate
            // 
            this.advancedLabelBitrate.AutoEllipsis = true;
            this.advancedLabelBitrate.BackColor = System.Drawing.Color.Transparent;
            this.advancedLabelBitrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelBitrate.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.advancedLabelBitrate.ForeColor = System.Drawing.Color.Black;
            this.advancedLabelBitrate.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelBitrate.Location = new System.Drawing.Point(232, 0);
            this.advancedLabelBitrate.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelBitrate.Name = "advancedLabelBitrate";
            this.advancedLabelBitrate.Size = new System.Drawing.Size(118, 15);
            this.advancedLabelBitrate.TabIndex = 2;
            this.advancedLabelBitrate.Text = "Low Latency";
            this.advancedLabelBitrate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.advancedLabelBitrate.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelBitrate.UseCompatibleTextRendering = true;
            // 
            // trackBarStreamingEncoderQuality
            // 
            this.trackBarStreamingEncoderQuality.BackColor = System.Drawing.Color.Transparent;
            this.trackBarStreamingEncoderQuality.LargeChange = 1;
            this.trackBarStreamingEncoderQuality.Location = new System.Drawing.Point(0, 0);
            this.trackBarStreamingEncoderQuality.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarStreamingEncoderQuality.Maximum = 16;
            this.trackBarStreamingEncoderQuality.Name = "trackBarStreamingEncoderQuality";
            this.trackBarStreamingEncoderQuality.Size = new System.Drawing.Size(366, 45);
            this.trackBarStreamingEncoderQuality.TabIndex = 0;
            this.trackBarStreamingEncoderQuality.Value = 8;
            this.trackBarStreamingEncoderQuality.ValueChanged += new System.EventHandler(this.trackBarStreamingEncoderQuality_ValueChanged);
            // 
            // labelCodecDescription
            // 
            this.labelCodecDescription.AutoEllipsis = true;
            this.labelCodecDescription.AutoSize = true;
            this.labelCodecDescription.BackColor = System.Drawing.Color.White;
            this.labelCodecDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCodecDescription.Font = new System.Drawing.Font("Arial", 9F);
            this.labelCodecDescription.ForeColor = System.Drawing.Color.Black;
            this.labelCodecDescription.LinkArea = new System.Windows.Forms.LinkArea(197, 11);
            this.labelCodecDescription.Location = new System.Drawing.Point(20, 64);
            this.labelCodecDescription.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.labelCodecDescription.Name = "labelCodecDescription";
            this.labelCodecDescription.Size = new System.Drawing.Size(529, 53);
            this.labelCodecDescription.TabIndex = 2;
            this.labelCodecDescription.TabStop = true;
            this.labelCodecDescription.Text = resources.GetString("labelCodecDescription.Text");
            this.labelCodecDescription.UseCompatibleTextRendering = true;
            this.labelCodecDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCodecDescription_LinkClicked);
            // 
            // panelEncoderSeparatorVideo
            // 
            this.panelEncoderSeparatorVideo.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.panelEncoderSeparatorVideo, 3);
            this.panelEncoderSeparatorVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEncoderSeparatorVideo.Location = new System.Drawing.Point(10, 50);
            this.panelEncoderSeparatorVideo.Margin = new System.Windows.Forms.Padding(0);
            this.panelEncoderSeparatorVideo.Name = "panelEncoderSeparatorVideo";
            this.panelEncoderSeparatorVideo.Size = new System.Drawing.Size(549, 1);
            this.panelEncoderSeparatorVideo.TabIndex = 1;
            // 
            // advancedLabelEncoderHeadline
            // 
            this.advancedLabelEncoderHeadline.AutoEllipsis = true;
            this.advancedLabelEncoderHeadline.AutoSize = true;
            this.advancedLabelEncoderHeadline.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.advancedLabelEncoderHeadline, 3);
            this.advancedLabelEncoderHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelEncoderHeadline.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelEncoderHeadline.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelEncoderHeadline.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelEncoderHeadline.Location = new System.Drawing.Point(10, 20);
            this.advancedLabelEncoderHeadline.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelEncoderHeadline.Name = "advancedLabelEncoderHeadline";
            this.advancedLabelEncoderHeadline.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelEncoderHeadline.TabIndex = 0;
            this.advancedLabelEncoderHeadline.Text = "Video";
            this.advancedLabelEncoderHeadline.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelEncoderHeadline.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelEncoderHeadline.UseCompatibleTextRendering = true;
            // 
            // advancedLabelEncoderSecondHeadline
            // 
            this.advancedLabelEncoderSecondHeadline.AutoEllipsis = true;
            this.advancedLabelEncoderSecondHeadline.AutoSize = true;
            this.advancedLabelEncoderSecondHeadline.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.advancedLabelEncoderSecondHeadline, 3);
            this.advancedLabelEncoderSecondHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelEncoderSecondHeadline.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelEncoderSecondHeadline.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelEncoderSecondHeadline.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelEncoderSecondHeadline.Location = new System.Drawing.Point(10, 347);
            this.advancedLabelEncoderSecondHeadline.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelEncoderSecondHeadline.Name = "advancedLabelEncoderSecondHeadline";
            this.advancedLabelEncoderSecondHeadline.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelEncoderSecondHeadline.TabIndex = 9;
            this.advancedLabelEncoderSecondHeadline.Text = "Smart Video Speed Boost";
            this.advancedLabelEncoderSecondHeadline.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelEncoderSecondHeadline.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelEncoderSecondHeadline.UseCompatibleTextRendering = true;
            // 
            // panelSeparatorVideo2
            // 
            this.panelSeparatorVideo2.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.panelSeparatorVideo2, 3);
            this.panelSeparatorVideo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSeparatorVideo2.Location = new System.Drawing.Point(10, 377);
            this.panelSeparatorVideo2.Margin = new System.Windows.Forms.Padding(0);
            this.panelSeparatorVideo2.Name = "panelSeparatorVideo2";
            this.panelSeparatorVideo2.Size = new System.Drawing.Size(549, 1);
            this.panelSeparatorVideo2.TabIndex = 10;
            // 
            // checkBoxEnableGopCache
            // 
            this.checkBoxEnableGopCache.AutoSize = true;
            this.checkBoxEnableGopCache.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxEnableGopCache.Location = new System.Drawing.Point(20, 388);
            this.checkBoxEnableGopCache.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxEnableGopCache.Name = "checkBoxEnableGopCache";
            this.checkBoxEnableGopCache.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxEnableGopCache.Size = new System.Drawing.Size(529, 30);
            this.checkBoxEnableGopCache.TabIndex = 11;
            this.checkBoxEnableGopCache.Text = "Smart Video Speed Boost";
            this.checkBoxEnableGopCache.UseVisualStyleBackColor = true;
            this.checkBoxEnableGopCache.CheckedChanged += new System.EventHandler(this.checkBoxEnableGopCache_CheckedChanged);
            // 
            // checkBoxVideoFrameCompensation
            // 
            this.checkBoxVideoFrameCompensation.AutoSize = true;
            this.checkBoxVideoFrameCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxVideoFrameCompensation.Location = new System.Drawing.Point(20, 418);
            this.checkBoxVideoFrameCompensation.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxVideoFrameCompensation.Name = "checkBoxVideoFrameCompensation";
            this.checkBoxVideoFrameCompensation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxVideoFrameCompensation.Size = new System.Drawing.Size(529, 30);
            this.checkBoxVideoFrameCompensation.TabIndex = 11;
            this.checkBoxVideoFrameCompensation.Text = "Video Frame Compensation";
            this.checkBoxVideoFrameCompensation.UseVisualStyleBackColor = true;
            this.checkBoxVideoFrameCompensation.CheckedChanged += new System.EventHandler(this.checkBoxVideoFrameCompensation_CheckedChanged);
            // 
            // checkBoxAudioFrameCompensation
            // 
            this.checkBoxAudioFrameCompensation.AutoSize = true;
            this.checkBoxAudioFrameCompensation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxAudioFrameCompensation.Location = new System.Drawing.Point(20, 448);
            this.checkBoxAudioFrameCompensation.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxAudioFrameCompensation.Name = "checkBoxAudioFrameCompensation";
            this.checkBoxAudioFrameCompensation.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxAudioFrameCompensation.Size = new System.Drawing.Size(529, 30);
            this.checkBoxAudioFrameCompensation.TabIndex = 11;
            this.checkBoxAudioFrameCompensation.Text = "Audio Frame Compensation";
            this.checkBoxAudioFrameCompensation.UseVisualStyleBackColor = true;
            this.checkBoxAudioFrameCompensation.CheckedChanged += new System.EventHandler(this.checkBoxAudioFrameCompensation_CheckedChanged);
            // 
            // checkBoxLEDAnimations
            // 
            this.checkBoxLEDAnimations.AutoSize = true;
            this.checkBoxLEDAnimations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxLEDAnimations.Location = new System.Drawing.Point(20, 539);
            this.checkBoxLEDAnimations.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxLEDAnimations.Name = "checkBoxLEDAnimations";
            this.checkBoxLEDAnimations.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxLEDAnimations.Size = new System.Drawing.Size(529, 30);
            this.checkBoxLEDAnimations.TabIndex = 14;
            this.checkBoxLEDAnimations.Text = "Live Commentary";
            this.checkBoxLEDAnimations.UseVisualStyleBackColor = true;
            this.checkBoxLEDAnimations.CheckedChanged += new System.EventHandler(this.checkBoxLEDAnimations_CheckedChanged);
            // 
            // panelEncoderSeparatorAdvanced
            // 
            this.panelEncoderSeparatorAdvanced.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.panelEncoderSeparatorAdvanced, 3);
            this.panelEncoderSeparatorAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEncoderSeparatorAdvanced.Location = new System.Drawing.Point(10, 528);
            this.panelEncoderSeparatorAdvanced.Margin = new System.Windows.Forms.Padding(0);
            this.panelEncoderSeparatorAdvanced.Name = "panelEncoderSeparatorAdvanced";
            this.panelEncoderSeparatorAdvanced.Size = new System.Drawing.Size(549, 1);
            this.panelEncoderSeparatorAdvanced.TabIndex = 13;
            // 
            // advancedLabelEncoderAdvanced
            // 
            this.advancedLabelEncoderAdvanced.AutoEllipsis = true;
            this.advancedLabelEncoderAdvanced.AutoSize = true;
            this.advancedLabelEncoderAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelEncoder.SetColumnSpan(this.advancedLabelEncoderAdvanced, 3);
            this.advancedLabelEncoderAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelEncoderAdvanced.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelEncoderAdvanced.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelEncoderAdvanced.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelEncoderAdvanced.Location = new System.Drawing.Point(10, 498);
            this.advancedLabelEncoderAdvanced.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelEncoderAdvanced.Name = "advancedLabelEncoderAdvanced";
            this.advancedLabelEncoderAdvanced.Size = new System.Drawing.Size(549, 30);
            this.advancedLabelEncoderAdvanced.TabIndex = 12;
            this.advancedLabelEncoderAdvanced.Text = "Encoder Settings";
            this.advancedLabelEncoderAdvanced.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelEncoderAdvanced.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelEncoderAdvanced.UseCompatibleTextRendering = true;
            // 
            // checkBoxNvidiaMobileCompatibility
            // 
            this.checkBoxNvidiaMobileCompatibility.AutoSize = true;
            this.checkBoxNvidiaMobileCompatibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxNvidiaMobileCompatibility.Location = new System.Drawing.Point(20, 569);
            this.checkBoxNvidiaMobileCompatibility.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxNvidiaMobileCompatibility.Name = "checkBoxNvidiaMobileCompatibility";
            this.checkBoxNvidiaMobileCompatibility.Padding = new System.Windows.Forms.Padding(0, 2, 0, 9);
            this.checkBoxNvidiaMobileCompatibility.Size = new System.Drawing.Size(529, 30);
            this.checkBoxNvidiaMobileCompatibility.TabIndex = 15;
            this.checkBoxNvidiaMobileCompatibility.Text = "NVIDIA mobile compatibility baseline profile";
            this.checkBoxNvidiaMobileCompatibility.UseVisualStyleBackColor = true;
            this.checkBoxNvidiaMobileCompatibility.CheckedChanged += new System.EventHandler(this.checkBoxNvidiaMobileCompatibility_CheckedChanged);
            // 
            // labelStreamingCodecDescription
            // 
            this.labelStreamingCodecDescription.AutoEllipsis = true;
            this.labelStreamingCodecDescription.BackColor = System.Drawing.Color.White;
            this.labelStreamingCodecDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStreamingCodecDescription.ForeColor = System.Drawing.Color.Black;
            this.labelStreamingCodecDescription.Location = new System.Drawing.Point(20, 284);
            this.labelStreamingCodecDescription.Margin = new System.Windows.Forms.Padding(0, 6, 0, 3);
            this.labelStreamingCodecDescription.Name = "labelStreamingCodecDescription";
            this.labelStreamingCodecDescription.Size = new System.Drawing.Size(529, 17);
            this.labelStreamingCodecDescription.TabIndex = 7;
            this.labelStreamingCodecDescription.Text = "ADVANCED USERS ONLY:";
            this.labelStreamingCodecDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStreamingCodecDescription.UseCompatibleTextRendering = true;
            // 
            // textBoxNvidiaEncoderArguments
            // 
            this.textBoxNvidiaEncoderArguments.Location = new System.Drawing.Point(20, 304);
            this.textBoxNvidiaEncoderArguments.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxNvidiaEncoderArguments.Name = "textBoxNvidiaEncoderArguments";
            this.textBoxNvidiaEncoderArguments.Size = new System.Drawing.Size(350, 23);
            this.textBoxNvidiaEncoderArguments.SuggestionText = "Enter arguments";
            this.textBoxNvidiaEncoderArguments.TabIndex = 8;
            this.textBoxNvidiaEncoderArguments.TextChanged += new System.EventHandler(this.control_DefaultHandler);
            // 
            // tabPageUsability
            // 
            this.tabPageUsability.Controls.Add(this.tableLayoutPanelUsability);
            this.tabPageUsability.Location = new System.Drawing.Point(4, 24);
            this.tabPageUsability.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageUsability.Name = "tabPageUsability";
            this.tabPageUsability.Size = new System.Drawing.Size(569, 610);
            this.tabPageUsability.TabIndex = 4;
            this.tabPageUsability.Text = "Expert Settings";
            this.tabPageUsability.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelUsability
            // 
            this.tableLayoutPanelUsability.ColumnCount = 8;
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.Controls.Add(this.textBoxHotkeyRecord, 4, 4);
            this.tableLayoutPanelUsability.Controls.Add(this.advancedLabelHotkeysHeadline, 1, 1);
            this.tableLayoutPanelUsability.Controls.Add(this.labelHotkeyRecord, 2, 4);
            this.tableLayoutPanelUsability.Controls.Add(this.panelHotkeysSeparator, 1, 2);
            this.tableLayoutPanelUsability.Controls.Add(this.labelHotkeyToggleLiveCommentary, 2, 6);
            this.tableLayoutPanelUsability.Controls.Add(this.textBoxHotkeyToggleLiveCommentary, 4, 6);
            this.tableLayoutPanelUsability.Controls.Add(this.labelHotkeyScreenshot, 2, 8);
            this.tableLayoutPanelUsability.Controls.Add(this.textBoxHotkeyScreenshot, 4, 8);
            this.tableLayoutPanelUsability.Controls.Add(this.textBoxHotkeyQuickCapture, 4, 10);
            this.tableLayoutPanelUsability.Controls.Add(this.labelHotkeyQuickCapture, 2, 10);
            this.tableLayoutPanelUsability.Controls.Add(this.comboBoxQuickCaptureDuration, 5, 10);
            this.tableLayoutPanelUsability.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUsability.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUsability.Name = "tableLayoutPanelUsability";
            this.tableLayoutPanelUsability.RowCount = 16;
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsability.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUsability.Size = new System.Drawing.Size(569, 520);
            this.tableLayoutPanelUsability.TabIndex = 0;
            this.tableLayoutPanelUsability.Click += new System.EventHandler(this.tableLayoutPanelHotkeys_Click);
            // 
            // textBoxHotkeyRecord
            // 
            this.tableLayoutPanelUsability.SetColumnSpan(this.textBoxHotkeyRecord, 2);
            this.textBoxHotkeyRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHotkeyRecord.Location = new System.Drawing.Point(157, 65);
            this.textBoxHotkeyRecord.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxHotkeyRecord.Name = "textBoxHotkeyRecord";
            this.textBoxHotkeyRecord.ReadOnly = true;
            this.textBoxHotkeyRecord.Size = new System.Drawing.Size(392, 23);
            this.textBoxHotkeyRecord.TabIndex = 33;
            this.textBoxHotkeyRecord.Enter += new System.EventHandler(this.textBoxHotkey_Enter);
            this.textBoxHotkeyRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkeyRecord_KeyDown);
            this.textBoxHotkeyRecord.Leave += new System.EventHandler(this.textBoxHotkey_Leave);
            // 
            // advancedLabelHotkeysHeadline
            // 
            this.advancedLabelHotkeysHeadline.AutoEllipsis = true;
            this.advancedLabelHotkeysHeadline.AutoSize = true;
            this.advancedLabelHotkeysHeadline.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUsability.SetColumnSpan(this.advancedLabelHotkeysHeadline, 5);
            this.advancedLabelHotkeysHeadline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedLabelHotkeysHeadline.Font = new System.Drawing.Font("Arial", 12F);
            this.advancedLabelHotkeysHeadline.ForeColor = System.Drawing.Color.FromArgb(0, 51, 153);
            this.advancedLabelHotkeysHeadline.ForeColorDisabled = System.Drawing.Color.FromArgb(100, 100, 100);
            this.advancedLabelHotkeysHeadline.Location = new System.Drawing.Point(10, 20);
            this.advancedLabelHotkeysHeadline.Margin = new System.Windows.Forms.Padding(0);
            this.advancedLabelHotkeysHeadline.Name = "advancedLabelHotkeysHeadline";
            this.advancedLabelHotkeysHeadline.Size = new System.Drawing.Size(539, 30);
            this.advancedLabelHotkeysHeadline.TabIndex = 0;
            this.advancedLabelHotkeysHeadline.Text = "Expert Settings";
            this.advancedLabelHotkeysHeadline.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.advancedLabelHotkeysHeadline.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.advancedLabelHotkeysHeadline.UseCompatibleTextRendering = true;
            // 
            // labelHotkeyRecord
            // 
            this.labelHotkeyRecord.AutoSize = true;
            this.labelHotkeyRecord.BackColor = System.Drawing.Color.White;
            this.labelHotkeyRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHotkeyRecord.ForeColor = System.Drawing.Color.Black;
            this.labelHotkeyRecord.Location = new System.Drawing.Point(20, 65);
            this.labelHotkeyRecord.Margin = new System.Windows.Forms.Padding(0);
            this.labelHotkeyRecord.Name = "labelHotkeyRecord";
            this.labelHotkeyRecord.Size = new System.Drawing.Size(127, 23);
            this.labelHotkeyRecord.TabIndex = 2;
            this.labelHotkeyRecord.Text = "Keyframe Time(in seconds):";
            this.labelHotkeyRecord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHotkeyRecord.UseCompatibleTextRendering = true;
            // 
            // panelHotkeysSeparator
            // 
            this.panelHotkeysSeparator.BackColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanelUsability.SetColumnSpan(this.panelHotkeysSeparator, 6);
            this.panelHotkeysSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHotkeysSeparator.Location = new System.Drawing.Point(10, 50);
            this.panelHotkeysSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.panelHotkeysSeparator.Name = "panelHotkeysSeparator";
            this.panelHotkeysSeparator.Size = new System.Drawing.Size(549, 1);
            this.panelHotkeysSeparator.TabIndex = 34;
            // 
            // labelHotkeyToggleLiveCommentary
            // 
            this.labelHotkeyToggleLiveCommentary.AutoSize = true;
            this.labelHotkeyToggleLiveCommentary.BackColor = System.Drawing.Color.White;
            this.labelHotkeyToggleLiveCommentary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHotkeyToggleLiveCommentary.ForeColor = System.Drawing.Color.Black;
            this.labelHotkeyToggleLiveCommentary.Location = new System.Drawing.Point(20, 98);
            this.labelHotkeyToggleLiveCommentary.Margin = new System.Windows.Forms.Padding(0);
            this.labelHotkeyToggleLiveCommentary.Name = "labelHotkeyToggleLiveCommentary";
            this.labelHotkeyToggleLiveCommentary.Size = new System.Drawing.Size(127, 23);
            this.labelHotkeyToggleLiveCommentary.TabIndex = 37;
            this.labelHotkeyToggleLiveCommentary.Text = "Export Codec Quality:";
            this.labelHotkeyToggleLiveCommentary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHotkeyToggleLiveCommentary.UseCompatibleTextRendering = true;
            // 
            // textBoxHotkeyToggleLiveCommentary
            // 
            this.tableLayoutPanelUsability.SetColumnSpan(this.textBoxHotkeyToggleLiveCommentary, 2);
            this.textBoxHotkeyToggleLiveCommentary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHotkeyToggleLiveCommentary.Location = new System.Drawing.Point(157, 98);
            this.textBoxHotkeyToggleLiveCommentary.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxHotkeyToggleLiveCommentary.Name = "textBoxHotkeyToggleLiveCommentary";
            this.textBoxHotkeyToggleLiveCommentary.ReadOnly = true;
            this.textBoxHotkeyToggleLiveCommentary.Size = new System.Drawing.Size(392, 23);
            this.textBoxHotkeyToggleLiveCommentary.TabIndex = 38;
            this.textBoxHotkeyToggleLiveCommentary.Enter += new System.EventHandler(this.textBoxHotkey_Enter);
            this.textBoxHotkeyToggleLiveCommentary.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkeyToggleLiveCommentary_KeyDown);
            this.textBoxHotkeyToggleLiveCommentary.Leave += new System.EventHandler(this.textBoxHotkey_Leave);
            // 
            // labelHotkeyScreenshot
            // 
            this.labelHotkeyScreenshot.AutoSize = true;
            this.labelHotkeyScreenshot.BackColor = System.Drawing.Color.White;
            this.labelHotkeyScreenshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHotkeyScreenshot.ForeColor = System.Drawing.Color.Black;
            this.labelHotkeyScreenshot.Location = new System.Drawing.Point(20, 131);
            this.labelHotkeyScreenshot.Margin = new System.Windows.Forms.Padding(0);
            this.labelHotkeyScreenshot.Name = "labelHotkeyScreenshot";
            this.labelHotkeyScreenshot.Size = new System.Drawing.Size(127, 23);
            this.labelHotkeyScreenshot.TabIndex = 35;
            this.labelHotkeyScreenshot.Text = "Export Codec Quality:";
            this.labelHotkeyScreenshot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHotkeyScreenshot.UseCompatibleTextRendering = true;
            // 
            // textBoxHotkeyScreenshot
            // 
            this.tableLayoutPanelUsability.SetColumnSpan(this.textBoxHotkeyScreenshot, 2);
            this.textBoxHotkeyScreenshot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHotkeyScreenshot.Location = new System.Drawing.Point(157, 131);
            this.textBoxHotkeyScreenshot.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxHotkeyScreenshot.Name = "textBoxHotkeyScreenshot";
            this.textBoxHotkeyScreenshot.ReadOnly = true;
            this.textBoxHotkeyScreenshot.Size = new System.Drawing.Size(392, 23);
            this.textBoxHotkeyScreenshot.TabIndex = 36;
            this.textBoxHotkeyScreenshot.Enter += new System.EventHandler(this.textBoxHotkey_Enter);
            this.textBoxHotkeyScreenshot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkeyScreenshot_KeyDown);
            this.textBoxHotkeyScreenshot.Leave += new System.EventHandler(this.textBoxHotkey_Leave);
            // 
            // textBoxHotkeyQuickCapture
            // 
            this.textBoxHotkeyQuickCapture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxHotkeyQuickCapture.Location = new System.Drawing.Point(157, 164);
            this.textBoxHotkeyQuickCapture.Margin = new System.Windows.Forms.Padding(0);
            this.textBoxHotkeyQuickCapture.Name = "textBoxHotkeyQuickCapture";
            this.textBoxHotkeyQuickCapture.ReadOnly = true;
            this.textBoxHotkeyQuickCapture.Size = new System.Drawing.Size(235, 23);
            this.textBoxHotkeyQuickCapture.TabIndex = 38;
            this.textBoxHotkeyQuickCapture.Enter += new System.EventHandler(this.textBoxHotkey_Enter);
            this.textBoxHotkeyQuickCapture.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHotkeyQuickCapture_KeyDown);
            this.textBoxHotkeyQuickCapture.Leave += new System.EventHandler(this.textBoxHotkey_Leave);
            // 
            // labelHotkeyQuickCapture
            // 
            this.labelHotkeyQuickCapture.AutoSize = true;
            this.labelHotkeyQuickCapture.BackColor = System.Drawing.Color.White;
            this.labelHotkeyQuickCapture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHotkeyQuickCapture.ForeColor = System.Drawing.Color.Black;
            this.labelHotkeyQuickCapture.Location = new System.Drawing.Point(20, 164);
            this.labelHotkeyQuickCapture.Margin = new System.Windows.Forms.Padding(0);
            this.labelHotkeyQuickCapture.Name = "labelHotkeyQuickCapture";
            this.labelHotkeyQuickCapture.Size = new System.Drawing.Size(127, 23);
            this.labelHotkeyQuickCapture.TabIndex = 37;
            this.labelHotkeyQuickCapture.Text = "Export Codec Quality:";
            this.labelHotkeyQuickCapture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelHotkeyQuickCapture.UseCompatibleTextRendering = true;
            // 
            // comboBoxQuickCaptureDuration
            // 
            this.comboBoxQuickCaptureDuration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxQuickCaptureDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuickCaptureDuration.FormattingEnabled = true;
            this.comboBoxQuickCaptureDuration.Location = new System.Drawing.Point(397, 164);
            this.comboBoxQuickCaptureDuration.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.comboBoxQuickCaptureDuration.Name = "comboBoxQuickCaptureDuration";
            this.comboBoxQuickCaptureDuration.Size = new System.Drawing.Size(152, 23);
            this.comboBoxQuickCaptureDuration.TabIndex = 39;
            this.comboBoxQuickCaptureDuration.SelectedIndexChanged += new System.EventHandler(this.comboBoxQuickCaptureDuration_SelectedIndexChanged);
            // 
            // GameCaptureFormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(591, 691);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GameCaptureFormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GameCaptureFormSettings_FormClosing);
            this.Load += new System.EventHandler(this.GameCaptureFormSettings_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelUi.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageBasics.ResumeLayout(false);
            this.tableLayoutPanelBasics.ResumeLayout(false);
            this.tableLayoutPanelBasics.PerformLayout();
            this.tableLayoutPanelVersionUpdate.ResumeLayout(false);
            this.tableLayoutPanelVersionUpdate.PerformLayout();
            this.tableLayoutPanelAppDownloadLinks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIosApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAndroidApp)).EndInit();
            this.tabPageHotkeys.ResumeLayout(false);
            this.tableLayoutPanelHotkeys.ResumeLayout(false);
            this.tableLayoutPanelHotkeys.PerformLayout();
            this.tableLayoutPanelExportLocation.ResumeLayout(false);
            this.tableLayoutPanelExportLocation.PerformLayout();
            this.tabPageGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            this.advancedFlowLayoutPanelMaxSimultaneousExports.ResumeLayout(false);
            this.advancedFlowLayoutPanelMaxSimultaneousExports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownMaxSimultaneousExports)).EndInit();
            this.tabPageEncoder.ResumeLayout(false);
            this.tableLayoutPanelEncoder.ResumeLayout(false);
            this.tableLayoutPanelEncoder.PerformLayout();
            this.panelEncoderSeparatorAudio.ResumeLayout(false);
            this.panelEncoderSeparatorAudio.PerformLayout();
            this.tableLayoutPanelEncoderOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarStreamingEncoderQuality)).EndInit();
            this.tabPageUsability.ResumeLayout(false);
            this.tableLayoutPanelUsability.ResumeLayout(false);
            this.tableLayoutPanelUsability.PerformLayout();
            this.ResumeLayout(false);
        }
    
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonResetDefaults;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelUi;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageBasics;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelBasics;
        private System.Windows.Forms.LinkLabel linkLabelUserStatisticsPrivacyPolicy;
        private System.Windows.Forms.Panel panelBasicsSeparatorUserStatistics;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelUserStatsHeadline;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelBasicsVersionUpdate;
        private System.Windows.Forms.Panel panelVersionUpdateSeparator;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelVersionUpdate;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelBasicRemoteControl;
        private System.Windows.Forms.CheckBox checkBoxEnableRemoteControl;
        private System.Windows.Forms.Panel panelBasicsSeparatorRemoteControl;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelAppDownloadLinks;
        private System.Windows.Forms.PictureBox pictureBoxIosApp;
        private System.Windows.Forms.PictureBox pictureBoxAndroidApp;
        private System.Windows.Forms.Button buttonRemoteControlPin;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelHotkeys;
        private System.Windows.Forms.CheckBox checkboxEnableStreamCommand;
        private System.Windows.Forms.Panel hotkeysPanelSeparatorGeneral;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelGeneralHotkeys;
        private System.Windows.Forms.Label labelHotkeysHead;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelExportLocation;
        private System.Windows.Forms.Label labelLibraryLocation;
        private System.Windows.Forms.Label labelClipLocation;
        private System.Windows.Forms.Button buttonChangeVideoExportLocation;
        private System.Windows.Forms.TextBox textBoxLibraryLocation;
        private System.Windows.Forms.Button buttonChangeLibraryLocation;
        private System.Windows.Forms.Label labelScreenshotLocation;
        private System.Windows.Forms.TextBox textBoxClipLocation;
        private System.Windows.Forms.Button buttonChangeSnapshotLocation;
        private System.Windows.Forms.TextBox textBoxScreenshotLocation;
        private System.Windows.Forms.CheckBox checkBoxSoundCaptureExportToSeparateFile;
        private System.Windows.Forms.CheckBox checkBoxSoundCaptureIncludeInVideo;
        private System.Windows.Forms.CheckBox checkBoxWebcamExportToSeparateFile;
        private System.Windows.Forms.CheckBox checkBoxOverlaysIncludeInVideo;
        private System.Windows.Forms.Panel panelGeneralSeparatorExportSettings;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelExportSettings;
        private System.Windows.Forms.Panel panelGeneralSeparatorExport;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelExport;
        private System.Windows.Forms.ListView listViewShareActions;
        private System.Windows.Forms.CheckBox checkBoxAutoExport;
        private System.Windows.Forms.CheckBox checkBoxEnable1080p;
        private System.Windows.Forms.CheckBox checkBoxLiveCommentaryIncludeInVideo;
        private System.Windows.Forms.CheckBox checkBoxLiveCommentaryExportToSeparateFile;
        private System.Windows.Forms.Label labelShareActionsTitle;
        private System.Windows.Forms.Label labelSharingTitle;
        private Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel advancedFlowLayoutPanelMaxSimultaneousExports;
        private System.Windows.Forms.TabPage tabPageEncoder;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelEncoder;
        private System.Windows.Forms.Label labelAudioSource;
        private System.Windows.Forms.ComboBox comboBoxStreamingEncoder;
        private System.Windows.Forms.Label labelStreamingCodec;
        private System.Windows.Forms.ComboBox comboBoxStreamingDecoder;
        private System.Windows.Forms.Panel panelEncoderSeparatorAudio;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel tableLayoutPanelEncoderOptions;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelAudio;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelAudioSource;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelBitrate;
        private System.Windows.Forms.LinkLabel labelCodecDescription;
        private System.Windows.Forms.Panel panelEncoderSeparatorVideo;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelEncoderHeadline;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelEncoderSecondHeadline;
        private System.Windows.Forms.Panel panelSeparatorVideo2;
        private System.Windows.Forms.CheckBox checkBoxEnableGopCache;
        private System.Windows.Forms.CheckBox checkBoxVideoFrameCompensation;
        private System.Windows.Forms.CheckBox checkBoxAudioFrameCompensation;
        private System.Windows.Forms.CheckBox checkBoxLEDAnimations;
        private System.Windows.Forms.Panel panelEncoderSeparatorAdvanced;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelEncoderAdvanced;
        private System.Windows.Forms.CheckBox checkBoxNvidiaMobileCompatibility;
        private System.Windows.Forms.Label labelStreamingCodecDescription;
        private Obvoto.BaseClasses.UI.TextBoxEx textBoxNvidiaEncoderArguments;
        private System.Windows.Forms.TabPage tabPageUsability;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUsability;
        private Obvoto.BaseClasses.UI.TextBoxEx textBoxHotkeyRecord;
        private Obvoto.BaseClasses.UI.AdvancedLabel advancedLabelHotkeysHeadline;
        private System.Windows.Forms.Label labelHotkeyRecord;
        private System.Windows.Forms.Panel panelHotkeysSeparator;
        private System.Windows.Forms.Label labelHotkeyToggleLiveCommentary;
        private Obvoto.BaseClasses.UI.TextBoxEx textBoxHotkeyToggleLiveCommentary;
        private System.Windows.Forms.Label labelHotkeyScreenshot;
        private Obvoto.BaseClasses.UI.TextBoxEx textBoxHotkeyScreenshot;
        private Obvoto.BaseClasses.UI.TextBoxEx textBoxHotkeyQuickCapture;
        private System.Windows.Forms.Label labelHotkeyQuickCapture;
        private System.Windows.Forms.ComboBox comboBoxQuickCaptureDuration;
    }
}
