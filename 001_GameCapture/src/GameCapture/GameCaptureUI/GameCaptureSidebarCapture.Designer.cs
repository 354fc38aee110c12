namespace GameCapture.GameCaptureUI
{
	partial class GameCaptureSidebarCapture
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.scrollablePanelWidgets = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.widgetVideo = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.widgetDevice = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.flowLayoutPanelDeviceSelection = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.comboBoxDeviceSelection = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.buttonDeviceSettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDeviceInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDeviceHelp = new Obvoto.BaseClasses.UI.ImageButton();
			this.pictureBoxDeviceLogo = new System.Windows.Forms.PictureBox();
			this.pictureBoxNoDevice = new System.Windows.Forms.PictureBox();
			this.labelNoDevice = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelDeviceName = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.panelDeviceStatus = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.labelDeviceStatus = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelHdcp = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.panelDeviceInfo = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.panelInputFormat = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.labelResolution = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedButtonDeviceFormatInfo = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.labelNoSignal = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelHdcpNotification = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
			this.labelFrameDrops = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedButtonLowFps = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.cursorCollapseControl4 = new Obvoto.BaseClasses.UI.CollapsiblePanel();
			this.panelScreenCaptureSource = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.ComboBoxCapturableTypes = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.comboBoxCapturableWindows = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.ButtonAddScreenCaptureSource = new Obvoto.BaseClasses.UI.ImageButton();
			this.ButtonRemoveScreenCaptureSource = new Obvoto.BaseClasses.UI.ImageButton();
			this.ButtonToggleScreenCaptureUseSection = new Obvoto.BaseClasses.UI.ImageButton();
			this.TextBoxRectangleLeft = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.TextBoxRectangleTop = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.TextBoxRectangleRight = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.TextBoxRectangleBottom = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.widgetLevels = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.Expander3 = new Obvoto.BaseClasses.UI.CollapsiblePanel();
			this.labelTitlePanelLayout1 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.panelContainerToPopulate = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.progressBarAudioLevelMicA = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioLevelMicB = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioLevel = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.trackBarAudioGain = new Obvoto.BaseClasses.UI.CircularImageTrackBar();
			this.labelDBAudioGain = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxGameAudioGain = new System.Windows.Forms.PictureBox();
			this.streamPanel1 = new Obvoto.BaseClasses.UI.CollapsiblePanel();
			this.rigidLabel5 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.cursorPlayButton1 = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonVolume = new System.Windows.Forms.PictureBox();
			this.audioControlButtonMute = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton24 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton25 = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageButton9 = new Obvoto.BaseClasses.UI.ImageButton();
			this.rigidLabel6 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.widgetDubbing = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.panelDubbing = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.comboBoxDubbingAudioInput = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.buttonLiveCommentarySettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonLiveCommentaryMonitoring = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDubbingInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.progressBarDubbingMeter = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarDubbingLevel = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.buttonDubbingDucking = new Obvoto.BaseClasses.UI.ImageButton();
			this.labelDubbingDucking = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.trackBarDubbingGain = new Obvoto.BaseClasses.UI.CircularImageTrackBar();
			this.labelDBDubbingGain = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxDubbingGain = new System.Windows.Forms.PictureBox();
			this.widgetVirtualAudio = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.buttonCaptureVirtualAudio = new Obvoto.BaseClasses.UI.ImageButton();
			this.labelCaptureVirtualAudio = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.buttonVirtualAudioSettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonSoundCaptureMonitoring = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonVirtualAudioInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.progressBarVirtualAudioLeft = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarVirtualAudioRight = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarVirtualAudioLevel = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.trackBarVAGain = new Obvoto.BaseClasses.UI.CircularImageTrackBar();
			this.labelDBVAGain = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxSoundCaptureGain = new System.Windows.Forms.PictureBox();
			this.labelSoundCaptureSource = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.warningSoundCapture = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxSoundCaptureHint = new System.Windows.Forms.PictureBox();
			this.soundCaptureHookIndicator = new System.Windows.Forms.PictureBox();
			this.soundCaptureNativeIndicator = new System.Windows.Forms.PictureBox();
			this.buttonAudioCaptureGameAudioRatio = new Obvoto.BaseClasses.UI.ImageButton();
			this.progressBarAudioCaptureMicLeft = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioCaptureMicMix = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioCapturePcLeft = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioCapturePcRight = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.progressBarAudioCapturePcMix = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.widgetPanelStreaming = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.panelStreaming = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.twitchAccountComboBox = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.pictureBoxStreamingAddAccount = new System.Windows.Forms.PictureBox();
			this.pictureBoxStreamingRemoveAccount = new System.Windows.Forms.PictureBox();
			this.pictureBoxStreamingDashboard = new System.Windows.Forms.PictureBox();
			this.panelStreamingServer = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.streamingTokenTextBox = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.buttonStreamingSettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.pictureBoxStreamingSetup = new System.Windows.Forms.PictureBox();
			this.textBoxStreamingStatus = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.pictureBoxStreamingLogo = new System.Windows.Forms.PictureBox();
			this.buttonStreamingStatus = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonStreamingCategory = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonBrowseYouTube = new Obvoto.BaseClasses.UI.ImageButton();
			this.streamingChannel = new Obvoto.BaseClasses.UI.ImageButton();
			this.panelStreamingCapture = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.labelStreamingBitrate = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.textBoxStreamingBitrate = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.trackBarStreamingBitrate = new Obvoto.BaseClasses.UI.AdvancedTrackBar();
			this.checkBoxStreamingRecord = new Obvoto.BaseClasses.UI.ImageButton();
			this.labelStreamingLiveStatus = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.pictureBoxOnAirIcon = new System.Windows.Forms.PictureBox();
			this.pictureBoxStreamingOnAir = new System.Windows.Forms.PictureBox();
			this.widgetTags = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.tableLayoutPanelTags = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.labelTagsTitle = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.textBoxTagsTitle = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.labelTagsGame = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.textBoxTagsGame = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.labelTagsDescription = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.textBoxTagsDescription = new Obvoto.BaseClasses.UI.AdvancedTextBox();
			this.labelTagsTags = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.textBoxTagsTags = new Obvoto.BaseClasses.UI.AdvancedTokenField();
			this.buttonStreamingSendTags = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonStreamingGame = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonStreamingDescription = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonMore = new Obvoto.BaseClasses.UI.ImageButton();
			this.scrollablePanelWidgets.SuspendLayout();
			this.widgetDevice.SuspendLayout();
			this.flowLayoutPanelDeviceSelection.SuspendLayout();
			this.panelDeviceStatus.SuspendLayout();
			this.panelDeviceInfo.SuspendLayout();
			this.panelInputFormat.SuspendLayout();
			this.panelScreenCaptureSource.SuspendLayout();
			this.widgetLevels.SuspendLayout();
			this.panelContainerToPopulate.SuspendLayout();
			this.trackBarAudioGain.SuspendLayout();
			this.streamPanel1.SuspendLayout();
			this.widgetDubbing.SuspendLayout();
			this.panelDubbing.SuspendLayout();
			this.trackBarDubbingGain.SuspendLayout();
			this.widgetVirtualAudio.SuspendLayout();
			this.trackBarVAGain.SuspendLayout();
			this.widgetPanelStreaming.SuspendLayout();
			this.panelStreaming.SuspendLayout();
			this.panelStreamingServer.SuspendLayout();
			this.textBoxStreamingStatus.SuspendLayout();
			this.panelStreamingCapture.SuspendLayout();
			this.widgetTags.SuspendLayout();
			this.tableLayoutPanelTags.SuspendLayout();
			this.textBoxTagsGame.SuspendLayout();
			this.textBoxTagsDescription.SuspendLayout();
			this.textBoxTagsTags.SuspendLayout();
			this.SuspendLayout();
			// 
			// scrollablePanelWidgets
			// 
			this.scrollablePanelWidgets.Controls.Add(this.widgetVideo);
			this.scrollablePanelWidgets.Controls.Add(this.widgetDevice);
			this.scrollablePanelWidgets.Controls.Add(this.widgetLevels);
			this.scrollablePanelWidgets.Controls.Add(this.widgetDubbing);
			this.scrollablePanelWidgets.Controls.Add(this.widgetVirtualAudio);
			this.scrollablePanelWidgets.Controls.Add(this.widgetPanelStreaming);
			this.scrollablePanelWidgets.Controls.Add(this.widgetTags);
			this.scrollablePanelWidgets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollablePanelWidgets.Location = new System.Drawing.Point(0, 0);
			this.scrollablePanelWidgets.Name = "scrollablePanelWidgets";
			this.scrollablePanelWidgets.Size = new System.Drawing.Size(300, 900);
			this.scrollablePanelWidgets.TabIndex = 0;
			// 
			// widgetPanelVideo
			// 
			this.widgetVideo.Location = new System.Drawing.Point(0, 0);
			this.widgetVideo.Name = "widgetVideo";
			this.widgetVideo.Size = new System.Drawing.Size(300, 40);
			this.widgetVideo.TabIndex = 0;
			// 
			// widgetPanelDevice
			// 
			this.widgetDevice.Controls.Add(this.flowLayoutPanelDeviceSelection);
			this.widgetDevice.Controls.Add(this.pictureBoxDeviceLogo);
			this.widgetDevice.Controls.Add(this.pictureBoxNoDevice);
			this.widgetDevice.Controls.Add(this.labelNoDevice);
			this.widgetDevice.Controls.Add(this.labelDeviceName);
			this.widgetDevice.Controls.Add(this.panelDeviceStatus);
			this.widgetDevice.Controls.Add(this.panelDeviceInfo);
			this.widgetDevice.Controls.Add(this.cursorCollapseControl4);
			this.widgetDevice.Controls.Add(this.panelScreenCaptureSource);
			this.widgetDevice.Location = new System.Drawing.Point(0, 40);
			this.widgetDevice.Name = "widgetDevice";
			this.widgetDevice.Size = new System.Drawing.Size(300, 150);
			this.widgetDevice.TabIndex = 1;
			// 
			// flowLayoutPanelDeviceSelection
			// 
			this.flowLayoutPanelDeviceSelection.Controls.Add(this.comboBoxDeviceSelection);
			this.flowLayoutPanelDeviceSelection.Controls.Add(this.buttonDeviceSettings);
			this.flowLayoutPanelDeviceSelection.Controls.Add(this.buttonDeviceInfo);
			this.flowLayoutPanelDeviceSelection.Controls.Add(this.buttonDeviceHelp);
			this.flowLayoutPanelDeviceSelection.Location = new System.Drawing.Point(0, 24);
			this.flowLayoutPanelDeviceSelection.Name = "flowLayoutPanelDeviceSelection";
			this.flowLayoutPanelDeviceSelection.Size = new System.Drawing.Size(300, 30);
			this.flowLayoutPanelDeviceSelection.TabIndex = 0;
			// 
			// comboBoxDeviceSelection
			// 
			this.comboBoxDeviceSelection.Location = new System.Drawing.Point(0, 0);
			this.comboBoxDeviceSelection.Name = "comboBoxDeviceSelection";
			this.comboBoxDeviceSelection.Size = new System.Drawing.Size(220, 26);
			this.comboBoxDeviceSelection.TabIndex = 0;
			this.comboBoxDeviceSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceSelection_SelectedIndexChanged);
			// 
			// buttonDeviceSettings
			// 
			this.buttonDeviceSettings.Location = new System.Drawing.Point(224, 0);
			this.buttonDeviceSettings.Name = "buttonDeviceSettings";
			this.buttonDeviceSettings.Size = new System.Drawing.Size(24, 24);
			this.buttonDeviceSettings.TabIndex = 1;
			this.buttonDeviceSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDeviceSettings_Click);
			// 
			// buttonDeviceInfo
			// 
			this.buttonDeviceInfo.Location = new System.Drawing.Point(250, 0);
			this.buttonDeviceInfo.Name = "buttonDeviceInfo";
			this.buttonDeviceInfo.Size = new System.Drawing.Size(24, 24);
			this.buttonDeviceInfo.TabIndex = 2;
			this.buttonDeviceInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDeviceInfo_Click);
			// 
			// buttonDeviceHelp
			// 
			this.buttonDeviceHelp.Location = new System.Drawing.Point(276, 0);
			this.buttonDeviceHelp.Name = "buttonDeviceHelp";
			this.buttonDeviceHelp.Size = new System.Drawing.Size(24, 24);
			this.buttonDeviceHelp.TabIndex = 3;
			this.buttonDeviceHelp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDeviceHelp_MouseClick);
			// 
			// pictureBoxDeviceLogo
			// 
			this.pictureBoxDeviceLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBoxDeviceLogo.Location = new System.Drawing.Point(6, 56);
			this.pictureBoxDeviceLogo.Name = "pictureBoxDeviceLogo";
			this.pictureBoxDeviceLogo.Size = new System.Drawing.Size(96, 54);
			this.pictureBoxDeviceLogo.TabIndex = 1;
			// 
			// pictureBoxNoDevice
			// 
			this.pictureBoxNoDevice.Location = new System.Drawing.Point(6, 56);
			this.pictureBoxNoDevice.Name = "pictureBoxNoDevice";
			this.pictureBoxNoDevice.Size = new System.Drawing.Size(96, 54);
			this.pictureBoxNoDevice.TabIndex = 2;
			this.pictureBoxNoDevice.Visible = false;
			// 
			// labelNoDevice
			// 
			this.labelNoDevice.Location = new System.Drawing.Point(108, 56);
			this.labelNoDevice.Name = "labelNoDevice";
			this.labelNoDevice.Size = new System.Drawing.Size(186, 20);
			this.labelNoDevice.TabIndex = 3;
			this.labelNoDevice.Visible = false;
			// 
			// labelDeviceName
			// 
			this.labelDeviceName.Location = new System.Drawing.Point(108, 56);
			this.labelDeviceName.Name = "labelDeviceName";
			this.labelDeviceName.Size = new System.Drawing.Size(186, 20);
			this.labelDeviceName.TabIndex = 4;
			// 
			// panelDeviceStatus
			// 
			this.panelDeviceStatus.Controls.Add(this.labelDeviceStatus);
			this.panelDeviceStatus.Controls.Add(this.labelHdcp);
			this.panelDeviceStatus.Location = new System.Drawing.Point(108, 76);
			this.panelDeviceStatus.Name = "panelDeviceStatus";
			this.panelDeviceStatus.Size = new System.Drawing.Size(186, 34);
			this.panelDeviceStatus.TabIndex = 5;
			// 
			// labelDeviceStatus
			// 
			this.labelDeviceStatus.Location = new System.Drawing.Point(0, 0);
			this.labelDeviceStatus.Name = "labelDeviceStatus";
			this.labelDeviceStatus.Size = new System.Drawing.Size(186, 17);
			this.labelDeviceStatus.TabIndex = 0;
			// 
			// labelHdcp
			// 
			this.labelHdcp.Location = new System.Drawing.Point(0, 17);
			this.labelHdcp.Name = "labelHdcp";
			this.labelHdcp.Size = new System.Drawing.Size(186, 17);
			this.labelHdcp.TabIndex = 1;
			// 
			// panelDeviceInfo
			// 
			this.panelDeviceInfo.Controls.Add(this.panelInputFormat);
			this.panelDeviceInfo.Controls.Add(this.labelNoSignal);
			this.panelDeviceInfo.Controls.Add(this.labelHdcpNotification);
			this.panelDeviceInfo.Controls.Add(this.pictureBoxWarning);
			this.panelDeviceInfo.Controls.Add(this.labelFrameDrops);
			this.panelDeviceInfo.Controls.Add(this.advancedButtonLowFps);
			this.panelDeviceInfo.Location = new System.Drawing.Point(6, 112);
			this.panelDeviceInfo.Name = "panelDeviceInfo";
			this.panelDeviceInfo.Size = new System.Drawing.Size(288, 36);
			this.panelDeviceInfo.TabIndex = 6;
			// 
			// panelInputFormat
			// 
			this.panelInputFormat.Controls.Add(this.labelResolution);
			this.panelInputFormat.Controls.Add(this.advancedButtonDeviceFormatInfo);
			this.panelInputFormat.Location = new System.Drawing.Point(0, 0);
			this.panelInputFormat.Name = "panelInputFormat";
			this.panelInputFormat.Size = new System.Drawing.Size(288, 18);
			this.panelInputFormat.TabIndex = 0;
			// 
			// labelResolution
			// 
			this.labelResolution.Location = new System.Drawing.Point(0, 0);
			this.labelResolution.Name = "labelResolution";
			this.labelResolution.Size = new System.Drawing.Size(200, 18);
			this.labelResolution.TabIndex = 0;
			// 
			// advancedButtonDeviceFormatInfo
			// 
			this.advancedButtonDeviceFormatInfo.Location = new System.Drawing.Point(264, 0);
			this.advancedButtonDeviceFormatInfo.Name = "advancedButtonDeviceFormatInfo";
			this.advancedButtonDeviceFormatInfo.Size = new System.Drawing.Size(24, 18);
			this.advancedButtonDeviceFormatInfo.TabIndex = 1;
			this.advancedButtonDeviceFormatInfo.Click += new System.EventHandler(this.advancedButtonDeviceFormatInfo_Click);
			// 
			// labelNoSignal
			// 
			this.labelNoSignal.Location = new System.Drawing.Point(0, 18);
			this.labelNoSignal.Name = "labelNoSignal";
			this.labelNoSignal.Size = new System.Drawing.Size(288, 18);
			this.labelNoSignal.TabIndex = 1;
			this.labelNoSignal.Visible = false;
			// 
			// labelHdcpNotification
			// 
			this.labelHdcpNotification.Location = new System.Drawing.Point(0, 18);
			this.labelHdcpNotification.Name = "labelHdcpNotification";
			this.labelHdcpNotification.Size = new System.Drawing.Size(288, 18);
			this.labelHdcpNotification.TabIndex = 2;
			this.labelHdcpNotification.Visible = false;
			// 
			// pictureBoxWarning
			// 
			this.pictureBoxWarning.Location = new System.Drawing.Point(0, 18);
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxWarning.TabIndex = 3;
			this.pictureBoxWarning.Visible = false;
			// 
			// labelFrameDrops
			// 
			this.labelFrameDrops.Location = new System.Drawing.Point(18, 18);
			this.labelFrameDrops.Name = "labelFrameDrops";
			this.labelFrameDrops.Size = new System.Drawing.Size(240, 18);
			this.labelFrameDrops.TabIndex = 4;
			this.labelFrameDrops.Visible = false;
			// 
			// advancedButtonLowFps
			// 
			this.advancedButtonLowFps.Location = new System.Drawing.Point(264, 18);
			this.advancedButtonLowFps.Name = "advancedButtonLowFps";
			this.advancedButtonLowFps.Size = new System.Drawing.Size(24, 18);
			this.advancedButtonLowFps.TabIndex = 5;
			this.advancedButtonLowFps.Visible = false;
			this.advancedButtonLowFps.MouseClick += new System.Windows.Forms.MouseEventHandler(this.advancedButtonLowFps_MouseClick);
			// 
			// cursorCollapseControl4
			// 
			this.cursorCollapseControl4.Location = new System.Drawing.Point(0, 0);
			this.cursorCollapseControl4.Name = "cursorCollapseControl4";
			this.cursorCollapseControl4.Size = new System.Drawing.Size(300, 24);
			this.cursorCollapseControl4.TabIndex = 7;
			// 
			// panelScreenCaptureSource
			// 
			this.panelScreenCaptureSource.Controls.Add(this.ComboBoxCapturableTypes);
			this.panelScreenCaptureSource.Controls.Add(this.comboBoxCapturableWindows);
			this.panelScreenCaptureSource.Controls.Add(this.ButtonAddScreenCaptureSource);
			this.panelScreenCaptureSource.Controls.Add(this.ButtonRemoveScreenCaptureSource);
			this.panelScreenCaptureSource.Controls.Add(this.ButtonToggleScreenCaptureUseSection);
			this.panelScreenCaptureSource.Controls.Add(this.TextBoxRectangleLeft);
			this.panelScreenCaptureSource.Controls.Add(this.TextBoxRectangleTop);
			this.panelScreenCaptureSource.Controls.Add(this.TextBoxRectangleRight);
			this.panelScreenCaptureSource.Controls.Add(this.TextBoxRectangleBottom);
			this.panelScreenCaptureSource.Location = new System.Drawing.Point(0, 112);
			this.panelScreenCaptureSource.Name = "panelScreenCaptureSource";
			this.panelScreenCaptureSource.Size = new System.Drawing.Size(300, 60);
			this.panelScreenCaptureSource.TabIndex = 8;
			this.panelScreenCaptureSource.Visible = false;
			// 
			// ComboBoxCapturableTypes
			// 
			this.ComboBoxCapturableTypes.Location = new System.Drawing.Point(6, 0);
			this.ComboBoxCapturableTypes.Name = "ComboBoxCapturableTypes";
			this.ComboBoxCapturableTypes.Size = new System.Drawing.Size(140, 26);
			this.ComboBoxCapturableTypes.TabIndex = 0;
			this.ComboBoxCapturableTypes.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCapturableTypes_SelectedIndexChanged);
			// 
			// comboBoxCapturableWindows
			// 
			this.comboBoxCapturableWindows.Location = new System.Drawing.Point(150, 0);
			this.comboBoxCapturableWindows.Name = "comboBoxCapturableWindows";
			this.comboBoxCapturableWindows.Size = new System.Drawing.Size(144, 26);
			this.comboBoxCapturableWindows.TabIndex = 1;
			this.comboBoxCapturableWindows.SelectedIndexChanged += new System.EventHandler(this.comboBoxCapturableWindows_SelectedIndexChanged);
			// 
			// ButtonAddScreenCaptureSource
			// 
			this.ButtonAddScreenCaptureSource.Location = new System.Drawing.Point(6, 30);
			this.ButtonAddScreenCaptureSource.Name = "ButtonAddScreenCaptureSource";
			this.ButtonAddScreenCaptureSource.Size = new System.Drawing.Size(24, 24);
			this.ButtonAddScreenCaptureSource.TabIndex = 2;
			this.ButtonAddScreenCaptureSource.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ButtonAddScreenCaptureSource_MouseClick);
			// 
			// ButtonRemoveScreenCaptureSource
			// 
			this.ButtonRemoveScreenCaptureSource.Location = new System.Drawing.Point(32, 30);
			this.ButtonRemoveScreenCaptureSource.Name = "ButtonRemoveScreenCaptureSource";
			this.ButtonRemoveScreenCaptureSource.Size = new System.Drawing.Size(24, 24);
			this.ButtonRemoveScreenCaptureSource.TabIndex = 3;
			this.ButtonRemoveScreenCaptureSource.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ButtonRemoveScreenCaptureSource_MouseClick);
			// 
			// ButtonToggleScreenCaptureUseSection
			// 
			this.ButtonToggleScreenCaptureUseSection.Location = new System.Drawing.Point(58, 30);
			this.ButtonToggleScreenCaptureUseSection.Name = "ButtonToggleScreenCaptureUseSection";
			this.ButtonToggleScreenCaptureUseSection.Size = new System.Drawing.Size(24, 24);
			this.ButtonToggleScreenCaptureUseSection.TabIndex = 4;
			this.ButtonToggleScreenCaptureUseSection.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ButtonToggleScreenCaptureUseSection_MouseClick);
			// 
			// TextBoxRectangleLeft
			// 
			this.TextBoxRectangleLeft.Location = new System.Drawing.Point(86, 30);
			this.TextBoxRectangleLeft.Name = "TextBoxRectangleLeft";
			this.TextBoxRectangleLeft.Size = new System.Drawing.Size(50, 24);
			this.TextBoxRectangleLeft.TabIndex = 5;
			this.TextBoxRectangleLeft.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.TextBoxRectangleLeft_AdvancedTextChanged);
			// 
			// TextBoxRectangleTop
			// 
			this.TextBoxRectangleTop.Location = new System.Drawing.Point(138, 30);
			this.TextBoxRectangleTop.Name = "TextBoxRectangleTop";
			this.TextBoxRectangleTop.Size = new System.Drawing.Size(50, 24);
			this.TextBoxRectangleTop.TabIndex = 6;
			this.TextBoxRectangleTop.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.TextBoxRectangleTop_AdvancedTextChanged);
			// 
			// TextBoxRectangleRight
			// 
			this.TextBoxRectangleRight.Location = new System.Drawing.Point(190, 30);
			this.TextBoxRectangleRight.Name = "TextBoxRectangleRight";
			this.TextBoxRectangleRight.Size = new System.Drawing.Size(50, 24);
			this.TextBoxRectangleRight.TabIndex = 7;
			this.TextBoxRectangleRight.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.TextBoxRectangleRight_AdvancedTextChanged);
			// 
			// TextBoxRectangleBottom
			// 
			this.TextBoxRectangleBottom.Location = new System.Drawing.Point(242, 30);
			this.TextBoxRectangleBottom.Name = "TextBoxRectangleBottom";
			this.TextBoxRectangleBottom.Size = new System.Drawing.Size(50, 24);
			this.TextBoxRectangleBottom.TabIndex = 8;
			this.TextBoxRectangleBottom.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.TextBoxRectangleBottom_AdvancedTextChanged);
			// 
			// widgetPanelLevels
			// 
			this.widgetLevels.Controls.Add(this.Expander3);
			this.widgetLevels.Controls.Add(this.labelTitlePanelLayout1);
			this.widgetLevels.Controls.Add(this.panelContainerToPopulate);
			this.widgetLevels.Controls.Add(this.trackBarAudioGain);
			this.widgetLevels.Controls.Add(this.streamPanel1);
			this.widgetLevels.Location = new System.Drawing.Point(0, 190);
			this.widgetLevels.Name = "widgetLevels";
			this.widgetLevels.Size = new System.Drawing.Size(300, 160);
			this.widgetLevels.TabIndex = 2;
			this.widgetLevels.OnCollapsed += new System.EventHandler(this.widgetPanelLevels_OnCollapsed);
			// 
			// Expander3
			// 
			this.Expander3.Location = new System.Drawing.Point(0, 0);
			this.Expander3.Name = "Expander3";
			this.Expander3.Size = new System.Drawing.Size(300, 24);
			this.Expander3.TabIndex = 0;
			// 
			// labelTitlePanelLayout1
			// 
			this.labelTitlePanelLayout1.Location = new System.Drawing.Point(6, 24);
			this.labelTitlePanelLayout1.Name = "labelTitlePanelLayout1";
			this.labelTitlePanelLayout1.Size = new System.Drawing.Size(200, 18);
			this.labelTitlePanelLayout1.TabIndex = 1;
			// 
			// panelContainerToPopulate
			// 
			this.panelContainerToPopulate.Controls.Add(this.progressBarAudioLevelMicA);
			this.panelContainerToPopulate.Controls.Add(this.progressBarAudioLevelMicB);
			this.panelContainerToPopulate.Controls.Add(this.progressBarAudioLevel);
			this.panelContainerToPopulate.Location = new System.Drawing.Point(6, 44);
			this.panelContainerToPopulate.Name = "panelContainerToPopulate";
			this.panelContainerToPopulate.Size = new System.Drawing.Size(200, 82);
			this.panelContainerToPopulate.TabIndex = 2;
			// 
			// progressBarAudioLevelMicA
			// 
			this.progressBarAudioLevelMicA.Location = new System.Drawing.Point(0, 0);
			this.progressBarAudioLevelMicA.Name = "progressBarAudioLevelMicA";
			this.progressBarAudioLevelMicA.Size = new System.Drawing.Size(200, 8);
			this.progressBarAudioLevelMicA.TabIndex = 0;
			// 
			// progressBarAudioLevelMicB
			// 
			this.progressBarAudioLevelMicB.Location = new System.Drawing.Point(0, 10);
			this.progressBarAudioLevelMicB.Name = "progressBarAudioLevelMicB";
			this.progressBarAudioLevelMicB.Size = new System.Drawing.Size(200, 8);
			this.progressBarAudioLevelMicB.TabIndex = 1;
			// 
			// progressBarAudioLevel
			// 
			this.progressBarAudioLevel.Location = new System.Drawing.Point(0, 20);
			this.progressBarAudioLevel.Name = "progressBarAudioLevel";
			this.progressBarAudioLevel.Size = new System.Drawing.Size(200, 8);
			this.progressBarAudioLevel.TabIndex = 2;
			// 
			// trackBarAudioGain
			// 
			this.trackBarAudioGain.Controls.Add(this.labelDBAudioGain);
			this.trackBarAudioGain.Controls.Add(this.pictureBoxGameAudioGain);
			this.trackBarAudioGain.Location = new System.Drawing.Point(214, 36);
			this.trackBarAudioGain.Name = "trackBarAudioGain";
			this.trackBarAudioGain.Size = new System.Drawing.Size(80, 80);
			this.trackBarAudioGain.AbsoluteValueTranslation += this.trackBarAudioGain_absoluteValueTranslation;
			this.trackBarAudioGain.TabIndex = 3;
			this.trackBarAudioGain.DisplayModeChanged += new System.EventHandler(this.trackBarAudioGain_DisplayModeChanged);
			this.trackBarAudioGain.ValueChanged += new System.EventHandler(this.trackBarAudioGain_ValueChanged);
			// 
			// labelDBAudioGain
			// 
			this.labelDBAudioGain.Location = new System.Drawing.Point(20, 30);
			this.labelDBAudioGain.Name = "labelDBAudioGain";
			this.labelDBAudioGain.Size = new System.Drawing.Size(40, 20);
			this.labelDBAudioGain.TabIndex = 0;
			this.labelDBAudioGain.Click += new System.EventHandler(this.labelDBAudioGain_Click);
			// 
			// pictureBoxGameAudioGain
			// 
			this.pictureBoxGameAudioGain.Location = new System.Drawing.Point(28, 28);
			this.pictureBoxGameAudioGain.Name = "pictureBoxGameAudioGain";
			this.pictureBoxGameAudioGain.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxGameAudioGain.TabIndex = 1;
			this.pictureBoxGameAudioGain.Click += new System.EventHandler(this.pictureBoxGameAudioGain_Click);
			// 
			// streamPanel1
			// 
			this.streamPanel1.Controls.Add(this.rigidLabel5);
			this.streamPanel1.Controls.Add(this.cursorPlayButton1);
			this.streamPanel1.Controls.Add(this.buttonVolume);
			this.streamPanel1.Controls.Add(this.audioControlButtonMute);
			this.streamPanel1.Controls.Add(this.imageButton24);
			this.streamPanel1.Controls.Add(this.imageButton25);
			this.streamPanel1.Controls.Add(this.imageButton9);
			this.streamPanel1.Controls.Add(this.rigidLabel6);
			this.streamPanel1.Location = new System.Drawing.Point(0, 128);
			this.streamPanel1.Name = "streamPanel1";
			this.streamPanel1.Size = new System.Drawing.Size(300, 30);
			this.streamPanel1.TabIndex = 4;
			// 
			// rigidLabel5
			// 
			this.rigidLabel5.Location = new System.Drawing.Point(6, 6);
			this.rigidLabel5.Name = "rigidLabel5";
			this.rigidLabel5.Size = new System.Drawing.Size(120, 18);
			this.rigidLabel5.TabIndex = 0;
			// 
			// cursorPlayButton1
			// 
			this.cursorPlayButton1.Location = new System.Drawing.Point(130, 4);
			this.cursorPlayButton1.Name = "cursorPlayButton1";
			this.cursorPlayButton1.Size = new System.Drawing.Size(24, 24);
			this.cursorPlayButton1.TabIndex = 1;
			// 
			// buttonVolume
			// 
			this.buttonVolume.Location = new System.Drawing.Point(160, 4);
			this.buttonVolume.Name = "buttonVolume";
			this.buttonVolume.Size = new System.Drawing.Size(24, 24);
			this.buttonVolume.TabIndex = 2;
			// 
			// audioControlButtonMute
			// 
			this.audioControlButtonMute.Location = new System.Drawing.Point(190, 4);
			this.audioControlButtonMute.Name = "audioControlButtonMute";
			this.audioControlButtonMute.Size = new System.Drawing.Size(24, 24);
			this.audioControlButtonMute.TabIndex = 3;
			// 
			// imageButton24
			// 
			this.imageButton24.Location = new System.Drawing.Point(220, 4);
			this.imageButton24.Name = "imageButton24";
			this.imageButton24.Size = new System.Drawing.Size(24, 24);
			this.imageButton24.TabIndex = 4;
			// 
			// imageButton25
			// 
			this.imageButton25.Location = new System.Drawing.Point(250, 4);
			this.imageButton25.Name = "imageButton25";
			this.imageButton25.Size = new System.Drawing.Size(24, 24);
			this.imageButton25.TabIndex = 5;
			// 
			// imageButton9
			// 
			this.imageButton9.Location = new System.Drawing.Point(276, 4);
			this.imageButton9.Name = "imageButton9";
			this.imageButton9.Size = new System.Drawing.Size(24, 24);
			this.imageButton9.TabIndex = 6;
			// 
			// rigidLabel6
			// 
			this.rigidLabel6.Location = new System.Drawing.Point(6, 24);
			this.rigidLabel6.Name = "rigidLabel6";
			this.rigidLabel6.Size = new System.Drawing.Size(120, 6);
			this.rigidLabel6.TabIndex = 7;
			// 
			// widgetPanelDubbing
			// 
			this.widgetDubbing.Controls.Add(this.panelDubbing);
			this.widgetDubbing.Location = new System.Drawing.Point(0, 350);
			this.widgetDubbing.Name = "widgetDubbing";
			this.widgetDubbing.Size = new System.Drawing.Size(300, 170);
			this.widgetDubbing.TabIndex = 3;
			this.widgetDubbing.OnCollapsed += new System.EventHandler(this.widgetPanelDubbing_OnCollapsed);
			// 
			// panelDubbing
			// 
			this.panelDubbing.Controls.Add(this.comboBoxDubbingAudioInput);
			this.panelDubbing.Controls.Add(this.buttonLiveCommentarySettings);
			this.panelDubbing.Controls.Add(this.buttonLiveCommentaryMonitoring);
			this.panelDubbing.Controls.Add(this.buttonDubbingInfo);
			this.panelDubbing.Controls.Add(this.progressBarDubbingMeter);
			this.panelDubbing.Controls.Add(this.progressBarDubbingLevel);
			this.panelDubbing.Controls.Add(this.buttonDubbingDucking);
			this.panelDubbing.Controls.Add(this.labelDubbingDucking);
			this.panelDubbing.Controls.Add(this.trackBarDubbingGain);
			this.panelDubbing.Location = new System.Drawing.Point(0, 24);
			this.panelDubbing.Name = "panelDubbing";
			this.panelDubbing.Size = new System.Drawing.Size(300, 146);
			this.panelDubbing.TabIndex = 0;
			// 
			// comboBoxDubbingAudioInput
			// 
			this.comboBoxDubbingAudioInput.Location = new System.Drawing.Point(6, 0);
			this.comboBoxDubbingAudioInput.Name = "comboBoxDubbingAudioInput";
			this.comboBoxDubbingAudioInput.Size = new System.Drawing.Size(210, 26);
			this.comboBoxDubbingAudioInput.TabIndex = 0;
			this.comboBoxDubbingAudioInput.SelectedIndexChanged += new System.EventHandler(this.comboBoxDubbingAudioInput_SelectedIndexChanged);
			// 
			// buttonLiveCommentarySettings
			// 
			this.buttonLiveCommentarySettings.Location = new System.Drawing.Point(220, 0);
			this.buttonLiveCommentarySettings.Name = "buttonLiveCommentarySettings";
			this.buttonLiveCommentarySettings.Size = new System.Drawing.Size(24, 24);
			this.buttonLiveCommentarySettings.TabIndex = 1;
			this.buttonLiveCommentarySettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLiveCommentarySettings_MouseClick);
			// 
			// buttonLiveCommentaryMonitoring
			// 
			this.buttonLiveCommentaryMonitoring.Location = new System.Drawing.Point(246, 0);
			this.buttonLiveCommentaryMonitoring.Name = "buttonLiveCommentaryMonitoring";
			this.buttonLiveCommentaryMonitoring.Size = new System.Drawing.Size(24, 24);
			this.buttonLiveCommentaryMonitoring.TabIndex = 2;
			this.buttonLiveCommentaryMonitoring.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLiveCommentaryMonitoring_MouseClick);
			// 
			// buttonDubbingInfo
			// 
			this.buttonDubbingInfo.Location = new System.Drawing.Point(272, 0);
			this.buttonDubbingInfo.Name = "buttonDubbingInfo";
			this.buttonDubbingInfo.Size = new System.Drawing.Size(24, 24);
			this.buttonDubbingInfo.TabIndex = 3;
			this.buttonDubbingInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingInfo_MouseClick);
			// 
			// progressBarDubbingMeter
			// 
			this.progressBarDubbingMeter.Location = new System.Drawing.Point(6, 34);
			this.progressBarDubbingMeter.Name = "progressBarDubbingMeter";
			this.progressBarDubbingMeter.Size = new System.Drawing.Size(200, 8);
			this.progressBarDubbingMeter.TabIndex = 4;
			// 
			// progressBarDubbingLevel
			// 
			this.progressBarDubbingLevel.Location = new System.Drawing.Point(6, 44);
			this.progressBarDubbingLevel.Name = "progressBarDubbingLevel";
			this.progressBarDubbingLevel.Size = new System.Drawing.Size(200, 8);
			this.progressBarDubbingLevel.TabIndex = 5;
			// 
			// buttonDubbingDucking
			// 
			this.buttonDubbingDucking.Location = new System.Drawing.Point(6, 64);
			this.buttonDubbingDucking.Name = "buttonDubbingDucking";
			this.buttonDubbingDucking.Size = new System.Drawing.Size(20, 20);
			this.buttonDubbingDucking.TabIndex = 6;
			this.buttonDubbingDucking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingDucking_MouseClick);
			// 
			// labelDubbingDucking
			// 
			this.labelDubbingDucking.Location = new System.Drawing.Point(30, 64);
			this.labelDubbingDucking.Name = "labelDubbingDucking";
			this.labelDubbingDucking.Size = new System.Drawing.Size(170, 20);
			this.labelDubbingDucking.TabIndex = 7;
			this.labelDubbingDucking.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelDubbingDucking_MouseClick);
			// 
			// trackBarDubbingGain
			// 
			this.trackBarDubbingGain.Controls.Add(this.labelDBDubbingGain);
			this.trackBarDubbingGain.Controls.Add(this.pictureBoxDubbingGain);
			this.trackBarDubbingGain.Location = new System.Drawing.Point(214, 30);
			this.trackBarDubbingGain.Name = "trackBarDubbingGain";
			this.trackBarDubbingGain.Size = new System.Drawing.Size(80, 80);
			this.trackBarDubbingGain.TabIndex = 8;
			this.trackBarDubbingGain.DisplayModeChanged += new System.EventHandler(this.trackBarDubbingGain_DisplayModeChanged);
			this.trackBarDubbingGain.ValueChanged += new System.EventHandler(this.trackBarDubbing_ValueChanged);
			// 
			// labelDBDubbingGain
			// 
			this.labelDBDubbingGain.Location = new System.Drawing.Point(20, 30);
			this.labelDBDubbingGain.Name = "labelDBDubbingGain";
			this.labelDBDubbingGain.Size = new System.Drawing.Size(40, 20);
			this.labelDBDubbingGain.TabIndex = 0;
			this.labelDBDubbingGain.Click += new System.EventHandler(this.labelDBDubbingGain_Click);
			// 
			// pictureBoxDubbingGain
			// 
			this.pictureBoxDubbingGain.Location = new System.Drawing.Point(28, 28);
			this.pictureBoxDubbingGain.Name = "pictureBoxDubbingGain";
			this.pictureBoxDubbingGain.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxDubbingGain.TabIndex = 1;
			this.pictureBoxDubbingGain.Click += new System.EventHandler(this.pictureBoxDubbingGain_Click);
			// 
			// widgetPanelVirtualAudio
			// 
			this.widgetVirtualAudio.Controls.Add(this.buttonCaptureVirtualAudio);
			this.widgetVirtualAudio.Controls.Add(this.labelCaptureVirtualAudio);
			this.widgetVirtualAudio.Controls.Add(this.buttonVirtualAudioSettings);
			this.widgetVirtualAudio.Controls.Add(this.buttonSoundCaptureMonitoring);
			this.widgetVirtualAudio.Controls.Add(this.buttonVirtualAudioInfo);
			this.widgetVirtualAudio.Controls.Add(this.progressBarVirtualAudioLeft);
			this.widgetVirtualAudio.Controls.Add(this.progressBarVirtualAudioRight);
			this.widgetVirtualAudio.Controls.Add(this.progressBarVirtualAudioLevel);
			this.widgetVirtualAudio.Controls.Add(this.trackBarVAGain);
			this.widgetVirtualAudio.Controls.Add(this.labelSoundCaptureSource);
			this.widgetVirtualAudio.Controls.Add(this.warningSoundCapture);
			this.widgetVirtualAudio.Controls.Add(this.pictureBoxSoundCaptureHint);
			this.widgetVirtualAudio.Controls.Add(this.soundCaptureHookIndicator);
			this.widgetVirtualAudio.Controls.Add(this.soundCaptureNativeIndicator);
			this.widgetVirtualAudio.Controls.Add(this.buttonAudioCaptureGameAudioRatio);
			this.widgetVirtualAudio.Controls.Add(this.progressBarAudioCaptureMicLeft);
			this.widgetVirtualAudio.Controls.Add(this.progressBarAudioCaptureMicMix);
			this.widgetVirtualAudio.Controls.Add(this.progressBarAudioCapturePcLeft);
			this.widgetVirtualAudio.Controls.Add(this.progressBarAudioCapturePcRight);
			this.widgetVirtualAudio.Controls.Add(this.progressBarAudioCapturePcMix);
			this.widgetVirtualAudio.Location = new System.Drawing.Point(0, 520);
			this.widgetVirtualAudio.Name = "widgetVirtualAudio";
			this.widgetVirtualAudio.Size = new System.Drawing.Size(300, 140);
			this.widgetVirtualAudio.TabIndex = 4;
			this.widgetVirtualAudio.OnCollapsed += new System.EventHandler(this.widgetPanelVirtualAudio_OnCollapsed);
			// 
			// buttonCaptureVirtualAudio
			// 
			this.buttonCaptureVirtualAudio.Location = new System.Drawing.Point(6, 30);
			this.buttonCaptureVirtualAudio.Name = "buttonCaptureVirtualAudio";
			this.buttonCaptureVirtualAudio.Size = new System.Drawing.Size(20, 20);
			this.buttonCaptureVirtualAudio.TabIndex = 0;
			this.buttonCaptureVirtualAudio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCaptureVirtualAudio_MouseClick);
			// 
			// labelCaptureVirtualAudio
			// 
			this.labelCaptureVirtualAudio.Location = new System.Drawing.Point(30, 30);
			this.labelCaptureVirtualAudio.Name = "labelCaptureVirtualAudio";
			this.labelCaptureVirtualAudio.Size = new System.Drawing.Size(150, 20);
			this.labelCaptureVirtualAudio.TabIndex = 1;
			this.labelCaptureVirtualAudio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelCaptureVirtualAudio_MouseClick);
			// 
			// buttonVirtualAudioSettings
			// 
			this.buttonVirtualAudioSettings.Location = new System.Drawing.Point(186, 28);
			this.buttonVirtualAudioSettings.Name = "buttonVirtualAudioSettings";
			this.buttonVirtualAudioSettings.Size = new System.Drawing.Size(24, 24);
			this.buttonVirtualAudioSettings.TabIndex = 2;
			this.buttonVirtualAudioSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonVirtualAudioSettings_MouseClick);
			// 
			// buttonSoundCaptureMonitoring
			// 
			this.buttonSoundCaptureMonitoring.Location = new System.Drawing.Point(212, 28);
			this.buttonSoundCaptureMonitoring.Name = "buttonSoundCaptureMonitoring";
			this.buttonSoundCaptureMonitoring.Size = new System.Drawing.Size(24, 24);
			this.buttonSoundCaptureMonitoring.TabIndex = 3;
			this.buttonSoundCaptureMonitoring.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSoundCaptureMonitoring_MouseClick);
			// 
			// buttonVirtualAudioInfo
			// 
			this.buttonVirtualAudioInfo.Location = new System.Drawing.Point(238, 28);
			this.buttonVirtualAudioInfo.Name = "buttonVirtualAudioInfo";
			this.buttonVirtualAudioInfo.Size = new System.Drawing.Size(24, 24);
			this.buttonVirtualAudioInfo.TabIndex = 4;
			this.buttonVirtualAudioInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonVirtualAudioInfo_MouseClick);
			// 
			// progressBarVirtualAudioLeft
			// 
			this.progressBarVirtualAudioLeft.Location = new System.Drawing.Point(6, 60);
			this.progressBarVirtualAudioLeft.Name = "progressBarVirtualAudioLeft";
			this.progressBarVirtualAudioLeft.Size = new System.Drawing.Size(200, 8);
			this.progressBarVirtualAudioLeft.TabIndex = 5;
			// 
			// progressBarVirtualAudioRight
			// 
			this.progressBarVirtualAudioRight.Location = new System.Drawing.Point(6, 70);
			this.progressBarVirtualAudioRight.Name = "progressBarVirtualAudioRight";
			this.progressBarVirtualAudioRight.Size = new System.Drawing.Size(200, 8);
			this.progressBarVirtualAudioRight.TabIndex = 6;
			// 
			// progressBarVirtualAudioLevel
			// 
			this.progressBarVirtualAudioLevel.Location = new System.Drawing.Point(6, 80);
			this.progressBarVirtualAudioLevel.Name = "progressBarVirtualAudioLevel";
			this.progressBarVirtualAudioLevel.Size = new System.Drawing.Size(200, 8);
			this.progressBarVirtualAudioLevel.TabIndex = 7;
			// 
			// trackBarVAGain
			// 
			this.trackBarVAGain.Controls.Add(this.labelDBVAGain);
			this.trackBarVAGain.Controls.Add(this.pictureBoxSoundCaptureGain);
			this.trackBarVAGain.Location = new System.Drawing.Point(214, 56);
			this.trackBarVAGain.Name = "trackBarVAGain";
			this.trackBarVAGain.Size = new System.Drawing.Size(80, 80);
			this.trackBarVAGain.TabIndex = 8;
			this.trackBarVAGain.DisplayModeChanged += new System.EventHandler(this.trackBarVAGain_DisplayModeChanged);
			this.trackBarVAGain.ValueChanged += new System.EventHandler(this.trackBarSoundCaptureGain_ValueChanged);
			// 
			// labelDBVAGain
			// 
			this.labelDBVAGain.Location = new System.Drawing.Point(20, 30);
			this.labelDBVAGain.Name = "labelDBVAGain";
			this.labelDBVAGain.Size = new System.Drawing.Size(40, 20);
			this.labelDBVAGain.TabIndex = 0;
			this.labelDBVAGain.Click += new System.EventHandler(this.labelDBVAGain_Click);
			// 
			// pictureBoxSoundCaptureGain
			// 
			this.pictureBoxSoundCaptureGain.Location = new System.Drawing.Point(28, 28);
			this.pictureBoxSoundCaptureGain.Name = "pictureBoxSoundCaptureGain";
			this.pictureBoxSoundCaptureGain.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxSoundCaptureGain.TabIndex = 1;
			this.pictureBoxSoundCaptureGain.Click += new System.EventHandler(this.pictureBoxSoundCaptureGain_Click);
			// 
			// labelSoundCaptureSource
			// 
			this.labelSoundCaptureSource.Location = new System.Drawing.Point(6, 96);
			this.labelSoundCaptureSource.Name = "labelSoundCaptureSource";
			this.labelSoundCaptureSource.Size = new System.Drawing.Size(200, 18);
			this.labelSoundCaptureSource.TabIndex = 9;
			this.labelSoundCaptureSource.Visible = false;
			// 
			// warningSoundCapture
			// 
			this.warningSoundCapture.Location = new System.Drawing.Point(6, 114);
			this.warningSoundCapture.Name = "warningSoundCapture";
			this.warningSoundCapture.Size = new System.Drawing.Size(200, 18);
			this.warningSoundCapture.TabIndex = 10;
			this.warningSoundCapture.Visible = false;
			// 
			// pictureBoxSoundCaptureHint
			// 
			this.pictureBoxSoundCaptureHint.Location = new System.Drawing.Point(210, 96);
			this.pictureBoxSoundCaptureHint.Name = "pictureBoxSoundCaptureHint";
			this.pictureBoxSoundCaptureHint.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxSoundCaptureHint.TabIndex = 11;
			this.pictureBoxSoundCaptureHint.Visible = false;
			// 
			// soundCaptureHookIndicator
			// 
			this.soundCaptureHookIndicator.Location = new System.Drawing.Point(230, 96);
			this.soundCaptureHookIndicator.Name = "soundCaptureHookIndicator";
			this.soundCaptureHookIndicator.Size = new System.Drawing.Size(16, 16);
			this.soundCaptureHookIndicator.TabIndex = 12;
			this.soundCaptureHookIndicator.Visible = false;
			// 
			// soundCaptureNativeIndicator
			// 
			this.soundCaptureNativeIndicator.Location = new System.Drawing.Point(250, 96);
			this.soundCaptureNativeIndicator.Name = "soundCaptureNativeIndicator";
			this.soundCaptureNativeIndicator.Size = new System.Drawing.Size(16, 16);
			this.soundCaptureNativeIndicator.TabIndex = 13;
			this.soundCaptureNativeIndicator.Visible = false;
			// 
			// buttonAudioCaptureGameAudioRatio
			// 
			this.buttonAudioCaptureGameAudioRatio.Location = new System.Drawing.Point(270, 96);
			this.buttonAudioCaptureGameAudioRatio.Name = "buttonAudioCaptureGameAudioRatio";
			this.buttonAudioCaptureGameAudioRatio.Size = new System.Drawing.Size(24, 24);
			this.buttonAudioCaptureGameAudioRatio.TabIndex = 14;
			this.buttonAudioCaptureGameAudioRatio.Visible = false;
			// 
			// progressBarAudioCaptureMicLeft
			// 
			this.progressBarAudioCaptureMicLeft.Location = new System.Drawing.Point(6, 130);
			this.progressBarAudioCaptureMicLeft.Name = "progressBarAudioCaptureMicLeft";
			this.progressBarAudioCaptureMicLeft.Size = new System.Drawing.Size(100, 4);
			this.progressBarAudioCaptureMicLeft.TabIndex = 15;
			this.progressBarAudioCaptureMicLeft.Visible = false;
			// 
			// progressBarAudioCaptureMicMix
			// 
			this.progressBarAudioCaptureMicMix.Location = new System.Drawing.Point(6, 130);
			this.progressBarAudioCaptureMicMix.Name = "progressBarAudioCaptureMicMix";
			this.progressBarAudioCaptureMicMix.Size = new System.Drawing.Size(100, 4);
			this.progressBarAudioCaptureMicMix.TabIndex = 16;
			this.progressBarAudioCaptureMicMix.Visible = false;
			// 
			// progressBarAudioCapturePcLeft
			// 
			this.progressBarAudioCapturePcLeft.Location = new System.Drawing.Point(110, 130);
			this.progressBarAudioCapturePcLeft.Name = "progressBarAudioCapturePcLeft";
			this.progressBarAudioCapturePcLeft.Size = new System.Drawing.Size(90, 4);
			this.progressBarAudioCapturePcLeft.TabIndex = 17;
			this.progressBarAudioCapturePcLeft.Visible = false;
			// 
			// progressBarAudioCapturePcRight
			// 
			this.progressBarAudioCapturePcRight.Location = new System.Drawing.Point(110, 134);
			this.progressBarAudioCapturePcRight.Name = "progressBarAudioCapturePcRight";
			this.progressBarAudioCapturePcRight.Size = new System.Drawing.Size(90, 4);
			this.progressBarAudioCapturePcRight.TabIndex = 18;
			this.progressBarAudioCapturePcRight.Visible = false;
			// 
			// progressBarAudioCapturePcMix
			// 
			this.progressBarAudioCapturePcMix.Location = new System.Drawing.Point(200, 130);
			this.progressBarAudioCapturePcMix.Name = "progressBarAudioCapturePcMix";
			this.progressBarAudioCapturePcMix.Size = new System.Drawing.Size(94, 4);
			this.progressBarAudioCapturePcMix.TabIndex = 19;
			this.progressBarAudioCapturePcMix.Visible = false;
			// 
			// widgetPanelStreaming
			// 
			this.widgetPanelStreaming.Controls.Add(this.panelStreaming);
			this.widgetPanelStreaming.Controls.Add(this.panelStreamingServer);
			this.widgetPanelStreaming.Controls.Add(this.textBoxStreamingStatus);
			this.widgetPanelStreaming.Controls.Add(this.buttonStreamingStatus);
			this.widgetPanelStreaming.Controls.Add(this.buttonStreamingCategory);
			this.widgetPanelStreaming.Controls.Add(this.buttonBrowseYouTube);
			this.widgetPanelStreaming.Controls.Add(this.streamingChannel);
			this.widgetPanelStreaming.Controls.Add(this.panelStreamingCapture);
			this.widgetPanelStreaming.Location = new System.Drawing.Point(0, 660);
			this.widgetPanelStreaming.Name = "widgetPanelStreaming";
			this.widgetPanelStreaming.Size = new System.Drawing.Size(300, 200);
			this.widgetPanelStreaming.TabIndex = 5;
			this.widgetPanelStreaming.MouseMove += new System.Windows.Forms.MouseEventHandler(this.widgetPanelStreaming_MouseMove);
			// 
			// panelStreaming
			// 
			this.panelStreaming.Controls.Add(this.twitchAccountComboBox);
			this.panelStreaming.Controls.Add(this.pictureBoxStreamingAddAccount);
			this.panelStreaming.Controls.Add(this.pictureBoxStreamingRemoveAccount);
			this.panelStreaming.Controls.Add(this.pictureBoxStreamingDashboard);
			this.panelStreaming.Location = new System.Drawing.Point(0, 24);
			this.panelStreaming.Name = "panelStreaming";
			this.panelStreaming.Size = new System.Drawing.Size(300, 34);
			this.panelStreaming.TabIndex = 0;
			// 
			// comboBoxStreamingAccount
			// 
			this.twitchAccountComboBox.Location = new System.Drawing.Point(6, 4);
			this.twitchAccountComboBox.Name = "twitchAccountComboBox";
			this.twitchAccountComboBox.Size = new System.Drawing.Size(200, 26);
			this.twitchAccountComboBox.TabIndex = 0;
			this.twitchAccountComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBoxStreamingAccount_SelectedIndexChanged);
			// 
			// pictureBoxStreamingAddAccount
			// 
			this.pictureBoxStreamingAddAccount.Location = new System.Drawing.Point(210, 6);
			this.pictureBoxStreamingAddAccount.Name = "pictureBoxStreamingAddAccount";
			this.pictureBoxStreamingAddAccount.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxStreamingAddAccount.TabIndex = 1;
			this.pictureBoxStreamingAddAccount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingAddAccount_MouseClick);
			// 
			// pictureBoxStreamingRemoveAccount
			// 
			this.pictureBoxStreamingRemoveAccount.Location = new System.Drawing.Point(234, 6);
			this.pictureBoxStreamingRemoveAccount.Name = "pictureBoxStreamingRemoveAccount";
			this.pictureBoxStreamingRemoveAccount.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxStreamingRemoveAccount.TabIndex = 2;
			this.pictureBoxStreamingRemoveAccount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingRemoveAccount_MouseClick);
			// 
			// pictureBoxStreamingDashboard
			// 
			this.pictureBoxStreamingDashboard.Location = new System.Drawing.Point(273, 6);
			this.pictureBoxStreamingDashboard.Name = "pictureBoxStreamingDashboard";
			this.pictureBoxStreamingDashboard.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxStreamingDashboard.TabIndex = 3;
			this.pictureBoxStreamingDashboard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingDashboard_MouseClick);
			// 
			// panelStreamingServer
			// 
			this.panelStreamingServer.Controls.Add(this.streamingTokenTextBox);
			this.panelStreamingServer.Controls.Add(this.buttonStreamingSettings);
			this.panelStreamingServer.Controls.Add(this.pictureBoxStreamingSetup);
			this.panelStreamingServer.Location = new System.Drawing.Point(0, 58);
			this.panelStreamingServer.Name = "panelStreamingServer";
			this.panelStreamingServer.Size = new System.Drawing.Size(300, 34);
			this.panelStreamingServer.TabIndex = 1;
			// 
			// streamingTokenTextBox
			// 
			this.streamingTokenTextBox.Location = new System.Drawing.Point(6, 4);
			this.streamingTokenTextBox.Name = "streamingTokenTextBox";
			this.streamingTokenTextBox.Size = new System.Drawing.Size(200, 26);
			this.streamingTokenTextBox.TabIndex = 0;
			this.streamingTokenTextBox.Visible = false;
			// 
			// buttonStreamingSettings
			// 
			this.buttonStreamingSettings.Location = new System.Drawing.Point(240, 5);
			this.buttonStreamingSettings.Name = "buttonStreamingSettings";
			this.buttonStreamingSettings.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingSettings.TabIndex = 1;
			this.buttonStreamingSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingSettings_MouseClick);
			// 
			// pictureBoxStreamingSetup
			// 
			this.pictureBoxStreamingSetup.Location = new System.Drawing.Point(273, 7);
			this.pictureBoxStreamingSetup.Name = "pictureBoxStreamingSetup";
			this.pictureBoxStreamingSetup.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxStreamingSetup.TabIndex = 2;
			// 
			// textBoxStreamingStatus
			// 
			this.textBoxStreamingStatus.Controls.Add(this.pictureBoxStreamingLogo);
			this.textBoxStreamingStatus.Location = new System.Drawing.Point(6, 96);
			this.textBoxStreamingStatus.Name = "textBoxStreamingStatus";
			this.textBoxStreamingStatus.Size = new System.Drawing.Size(288, 26);
			this.textBoxStreamingStatus.TabIndex = 2;
			this.textBoxStreamingStatus.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.textBoxStreamingStatus_AdvancedTextChanged);
			// 
			// pictureBoxStreamingLogo
			// 
			this.pictureBoxStreamingLogo.Location = new System.Drawing.Point(258, 1);
			this.pictureBoxStreamingLogo.Name = "pictureBoxStreamingLogo";
			this.pictureBoxStreamingLogo.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxStreamingLogo.TabIndex = 0;
			// 
			// buttonStreamingSendStatus
			// 
			this.buttonStreamingStatus.Location = new System.Drawing.Point(270, 124);
			this.buttonStreamingStatus.Name = "buttonStreamingStatus";
			this.buttonStreamingStatus.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingStatus.TabIndex = 3;
			this.buttonStreamingStatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingSendStatus_MouseClick);
			// 
			// buttonStreamingCategory
			// 
			this.buttonStreamingCategory.Location = new System.Drawing.Point(244, 124);
			this.buttonStreamingCategory.Name = "buttonStreamingCategory";
			this.buttonStreamingCategory.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingCategory.TabIndex = 4;
			// 
			// buttonBrowseYouTube
			// 
			this.buttonBrowseYouTube.Location = new System.Drawing.Point(218, 124);
			this.buttonBrowseYouTube.Name = "buttonBrowseYouTube";
			this.buttonBrowseYouTube.Size = new System.Drawing.Size(24, 24);
			this.buttonBrowseYouTube.TabIndex = 5;
			this.buttonBrowseYouTube.Visible = false;
			// 
			// streamingChannel
			// 
			this.streamingChannel.Location = new System.Drawing.Point(192, 124);
			this.streamingChannel.Name = "streamingChannel";
			this.streamingChannel.Size = new System.Drawing.Size(24, 24);
			this.streamingChannel.TabIndex = 6;
			// 
			// panelStreamingCapture
			// 
			this.panelStreamingCapture.Controls.Add(this.labelStreamingBitrate);
			this.panelStreamingCapture.Controls.Add(this.textBoxStreamingBitrate);
			this.panelStreamingCapture.Controls.Add(this.trackBarStreamingBitrate);
			this.panelStreamingCapture.Controls.Add(this.checkBoxStreamingRecord);
			this.panelStreamingCapture.Controls.Add(this.labelStreamingLiveStatus);
			this.panelStreamingCapture.Controls.Add(this.pictureBoxOnAirIcon);
			this.panelStreamingCapture.Controls.Add(this.pictureBoxStreamingOnAir);
			this.panelStreamingCapture.Location = new System.Drawing.Point(0, 150);
			this.panelStreamingCapture.Name = "panelStreamingCapture";
			this.panelStreamingCapture.Size = new System.Drawing.Size(300, 50);
			this.panelStreamingCapture.TabIndex = 7;
			// 
			// labelStreamingBitrate
			// 
			this.labelStreamingBitrate.Location = new System.Drawing.Point(6, 4);
			this.labelStreamingBitrate.Name = "labelStreamingBitrate";
			this.labelStreamingBitrate.Size = new System.Drawing.Size(120, 18);
			this.labelStreamingBitrate.TabIndex = 0;
			// 
			// textBoxStreamingBitrate
			// 
			this.textBoxStreamingBitrate.Location = new System.Drawing.Point(130, 0);
			this.textBoxStreamingBitrate.Name = "textBoxStreamingBitrate";
			this.textBoxStreamingBitrate.Size = new System.Drawing.Size(80, 22);
			this.textBoxStreamingBitrate.TabIndex = 1;
			// 
			// trackBarStreamingBitrate
			// 
			this.trackBarStreamingBitrate.AbsoluteValueTranslation = this.trackBarStreamingBitrate_AbsoluteValueTranslation;
			this.trackBarStreamingBitrate.Location = new System.Drawing.Point(6, 24);
			this.trackBarStreamingBitrate.Name = "trackBarStreamingBitrate";
			this.trackBarStreamingBitrate.Size = new System.Drawing.Size(240, 20);
			this.trackBarStreamingBitrate.TabIndex = 2;
			this.trackBarStreamingBitrate.ValueChanged += new System.EventHandler(this.trackBarStreamingBitrate_ValueChanged);
			// 
			// checkBoxStreamingRecord
			// 
			this.checkBoxStreamingRecord.Location = new System.Drawing.Point(214, 0);
			this.checkBoxStreamingRecord.Name = "checkBoxStreamingRecord";
			this.checkBoxStreamingRecord.Size = new System.Drawing.Size(20, 20);
			this.checkBoxStreamingRecord.TabIndex = 3;
			// 
			// labelStreamingLiveStatus
			// 
			this.labelStreamingLiveStatus.Location = new System.Drawing.Point(214, 24);
			this.labelStreamingLiveStatus.Name = "labelStreamingLiveStatus";
			this.labelStreamingLiveStatus.Size = new System.Drawing.Size(50, 18);
			this.labelStreamingLiveStatus.TabIndex = 4;
			this.labelStreamingLiveStatus.Visible = false;
			// 
			// pictureBoxOnAirIcon
			// 
			this.pictureBoxOnAirIcon.Location = new System.Drawing.Point(240, 24);
			this.pictureBoxOnAirIcon.Name = "pictureBoxOnAirIcon";
			this.pictureBoxOnAirIcon.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxOnAirIcon.TabIndex = 5;
			this.pictureBoxOnAirIcon.Visible = false;
			// 
			// pictureBoxStreamingOnAir
			// 
			this.pictureBoxStreamingOnAir.Location = new System.Drawing.Point(269, 23);
			this.pictureBoxStreamingOnAir.Name = "pictureBoxStreamingOnAir";
			this.pictureBoxStreamingOnAir.Size = new System.Drawing.Size(24, 20);
			this.pictureBoxStreamingOnAir.TabIndex = 6;
			this.pictureBoxStreamingOnAir.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxStreamingOnAir_MouseClick);
			// 
			// widgetPanelTags
			// 
			this.widgetTags.Controls.Add(this.tableLayoutPanelTags);
			this.widgetTags.Controls.Add(this.buttonMore);
			this.widgetTags.Location = new System.Drawing.Point(0, 860);
			this.widgetTags.Name = "widgetTags";
			this.widgetTags.Size = new System.Drawing.Size(300, 294);
			this.widgetTags.TabIndex = 6;
			// 
			// tableLayoutPanelTags
			// 
			this.tableLayoutPanelTags.ColumnCount = 1;
			this.tableLayoutPanelTags.Controls.Add(this.labelTagsTitle, 0, 0);
			this.tableLayoutPanelTags.Controls.Add(this.textBoxTagsTitle, 0, 1);
			this.tableLayoutPanelTags.Controls.Add(this.labelTagsGame, 0, 2);
			this.tableLayoutPanelTags.Controls.Add(this.textBoxTagsGame, 0, 3);
			this.tableLayoutPanelTags.Controls.Add(this.labelTagsDescription, 0, 4);
			this.tableLayoutPanelTags.Controls.Add(this.textBoxTagsDescription, 0, 5);
			this.tableLayoutPanelTags.Controls.Add(this.labelTagsTags, 0, 6);
			this.tableLayoutPanelTags.Controls.Add(this.textBoxTagsTags, 0, 7);
			this.tableLayoutPanelTags.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelTags.Location = new System.Drawing.Point(0, 24);
			this.tableLayoutPanelTags.Name = "tableLayoutPanelTags";
			this.tableLayoutPanelTags.RowCount = 8;
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelTags.Size = new System.Drawing.Size(300, 270);
			this.tableLayoutPanelTags.TabIndex = 0;
			this.tableLayoutPanelTags.SizeChanged += new System.EventHandler(this.tableLayoutPanelTags_SizeChanged);
			// 
			// labelTagsTitle
			// 
			this.labelTagsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTagsTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTagsTitle.Name = "labelTagsTitle";
			this.labelTagsTitle.Size = new System.Drawing.Size(300, 18);
			this.labelTagsTitle.TabIndex = 0;
			// 
			// textBoxTagsTitle
			// 
			this.textBoxTagsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTagsTitle.Location = new System.Drawing.Point(0, 30);
			this.textBoxTagsTitle.Name = "textBoxTagsTitle";
			this.textBoxTagsTitle.Size = new System.Drawing.Size(300, 26);
			this.textBoxTagsTitle.TabIndex = 1;
			this.textBoxTagsTitle.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.textBoxTagsTitle_AdvancedTextChanged);
			// 
			// labelTagsGame
			// 
			this.labelTagsGame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTagsGame.Location = new System.Drawing.Point(0, 60);
			this.labelTagsGame.Name = "labelTagsGame";
			this.labelTagsGame.Size = new System.Drawing.Size(300, 18);
			this.labelTagsGame.TabIndex = 2;
			// 
			// textBoxTagsGame
			// 
			this.textBoxTagsGame.Controls.Add(this.buttonStreamingGame);
			this.textBoxTagsGame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTagsGame.Location = new System.Drawing.Point(0, 90);
			this.textBoxTagsGame.Name = "textBoxTagsGame";
			this.textBoxTagsGame.Size = new System.Drawing.Size(300, 26);
			this.textBoxTagsGame.TabIndex = 3;
			this.textBoxTagsGame.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.textBoxTagsGame_AdvancedTextChanged);
			// 
			// labelTagsDescription
			// 
			this.labelTagsDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTagsDescription.Location = new System.Drawing.Point(0, 120);
			this.labelTagsDescription.Name = "labelTagsDescription";
			this.labelTagsDescription.Size = new System.Drawing.Size(300, 18);
			this.labelTagsDescription.TabIndex = 4;
			// 
			// textBoxTagsDescription
			// 
			this.textBoxTagsDescription.Controls.Add(this.buttonStreamingDescription);
			this.textBoxTagsDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTagsDescription.Location = new System.Drawing.Point(0, 150);
			this.textBoxTagsDescription.Name = "textBoxTagsDescription";
			this.textBoxTagsDescription.Size = new System.Drawing.Size(300, 26);
			this.textBoxTagsDescription.TabIndex = 5;
			this.textBoxTagsDescription.AdvancedTextChanged += new Obvoto.BaseClasses.UI.AdvancedTextBox.TextChangedDelegate(this.textBoxTagsDescription_AdvancedTextChanged);
			// 
			// labelTagsTags
			// 
			this.labelTagsTags.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelTagsTags.Location = new System.Drawing.Point(0, 180);
			this.labelTagsTags.Name = "labelTagsTags";
			this.labelTagsTags.Size = new System.Drawing.Size(300, 18);
			this.labelTagsTags.TabIndex = 6;
			// 
			// textBoxTagsTags
			// 
			this.textBoxTagsTags.Controls.Add(this.buttonStreamingSendTags);
			this.textBoxTagsTags.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxTagsTags.Location = new System.Drawing.Point(0, 210);
			this.textBoxTagsTags.Name = "textBoxTagsTags";
			this.textBoxTagsTags.Size = new System.Drawing.Size(300, 26);
			this.textBoxTagsTags.TabIndex = 7;
			this.textBoxTagsTags.TokenTextChanged += new System.EventHandler(this.textBoxTagsTags_TokenTextChanged);
			// 
			// buttonStreamingSendTags
			// 
			this.buttonStreamingSendTags.Location = new System.Drawing.Point(270, 1);
			this.buttonStreamingSendTags.Name = "buttonStreamingSendTags";
			this.buttonStreamingSendTags.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingSendTags.TabIndex = 0;
			this.buttonStreamingSendTags.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingSendTags_MouseClick);
			// 
			// buttonStreamingSendGame
			// 
			this.buttonStreamingGame.Location = new System.Drawing.Point(270, 1);
			this.buttonStreamingGame.Name = "buttonStreamingGame";
			this.buttonStreamingGame.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingGame.TabIndex = 0;
			this.buttonStreamingGame.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingSendGame_MouseClick);
			// 
			// buttonStreamingSendDescription
			// 
			this.buttonStreamingDescription.Location = new System.Drawing.Point(270, 1);
			this.buttonStreamingDescription.Name = "buttonStreamingDescription";
			this.buttonStreamingDescription.Size = new System.Drawing.Size(24, 24);
			this.buttonStreamingDescription.TabIndex = 0;
			this.buttonStreamingDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingSendDescription_MouseClick);
			// 
			// buttonMore
			// 
			this.buttonMore.Location = new System.Drawing.Point(270, 0);
			this.buttonMore.Name = "buttonMore";
			this.buttonMore.Size = new System.Drawing.Size(24, 24);
			this.buttonMore.TabIndex = 1;
			this.buttonMore.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMore_Click);
			// 
			// GameCaptureSidebarCapture
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.scrollablePanelWidgets);
			this.Name = "GameCaptureSidebarCapture";
			this.Size = new System.Drawing.Size(300, 900);
			this.Load += new System.EventHandler(this.GameCaptureSidebarCapture_Load);
			this.textBoxTagsTags.ResumeLayout(false);
			this.textBoxTagsDescription.ResumeLayout(false);
			this.textBoxTagsGame.ResumeLayout(false);
			this.tableLayoutPanelTags.ResumeLayout(false);
			this.widgetTags.ResumeLayout(false);
			this.panelStreamingCapture.ResumeLayout(false);
			this.textBoxStreamingStatus.ResumeLayout(false);
			this.panelStreamingServer.ResumeLayout(false);
			this.panelStreaming.ResumeLayout(false);
			this.widgetPanelStreaming.ResumeLayout(false);
			this.trackBarVAGain.ResumeLayout(false);
			this.widgetVirtualAudio.ResumeLayout(false);
			this.trackBarDubbingGain.ResumeLayout(false);
			this.panelDubbing.ResumeLayout(false);
			this.widgetDubbing.ResumeLayout(false);
			this.streamPanel1.ResumeLayout(false);
			this.trackBarAudioGain.ResumeLayout(false);
			this.panelContainerToPopulate.ResumeLayout(false);
			this.widgetLevels.ResumeLayout(false);
			this.panelScreenCaptureSource.ResumeLayout(false);
			this.panelInputFormat.ResumeLayout(false);
			this.panelDeviceInfo.ResumeLayout(false);
			this.panelDeviceStatus.ResumeLayout(false);
			this.flowLayoutPanelDeviceSelection.ResumeLayout(false);
			this.widgetDevice.ResumeLayout(false);
			this.scrollablePanelWidgets.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Obvoto.BaseClasses.UI.WidgetPanel widgetVideo;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetDevice;
		private Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel flowLayoutPanelDeviceSelection;
		private Obvoto.BaseClasses.UI.ImageComboBox comboBoxDeviceSelection;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceSettings;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceInfo;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceHelp;
		private System.Windows.Forms.PictureBox pictureBoxDeviceLogo;
		private System.Windows.Forms.PictureBox pictureBoxNoDevice;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelNoDevice;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelDeviceStatus;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelHdcp;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelDeviceInfo;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelInputFormat;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelResolution;
		private Obvoto.BaseClasses.UI.AdvancedButton advancedButtonDeviceFormatInfo;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelNoSignal;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelHdcpNotification;
		private System.Windows.Forms.PictureBox pictureBoxWarning;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelFrameDrops;
		private Obvoto.BaseClasses.UI.AdvancedButton advancedButtonLowFps;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelScreenCaptureSource;
		private Obvoto.BaseClasses.UI.ImageComboBox ComboBoxCapturableTypes;
		private Obvoto.BaseClasses.UI.ImageComboBox comboBoxCapturableWindows;
		private Obvoto.BaseClasses.UI.ImageButton ButtonAddScreenCaptureSource;
		private Obvoto.BaseClasses.UI.ImageButton ButtonRemoveScreenCaptureSource;
		private Obvoto.BaseClasses.UI.ImageButton ButtonToggleScreenCaptureUseSection;
		private Obvoto.BaseClasses.UI.AdvancedTextBox TextBoxRectangleLeft;
		private Obvoto.BaseClasses.UI.AdvancedTextBox TextBoxRectangleTop;
		private Obvoto.BaseClasses.UI.AdvancedTextBox TextBoxRectangleRight;
		private Obvoto.BaseClasses.UI.AdvancedTextBox TextBoxRectangleBottom;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetLevels;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelDBAudioGain;
		private System.Windows.Forms.PictureBox pictureBoxGameAudioGain;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetDubbing;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelDubbing;
		private Obvoto.BaseClasses.UI.ImageComboBox comboBoxDubbingAudioInput;
		private Obvoto.BaseClasses.UI.ImageButton buttonLiveCommentarySettings;
		private Obvoto.BaseClasses.UI.ImageButton buttonLiveCommentaryMonitoring;
		private Obvoto.BaseClasses.UI.ImageButton buttonDubbingInfo;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarDubbingMeter;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarDubbingLevel;
		private Obvoto.BaseClasses.UI.ImageButton buttonDubbingDucking;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelDubbingDucking;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelDBDubbingGain;
		private System.Windows.Forms.PictureBox pictureBoxDubbingGain;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetVirtualAudio;
		private Obvoto.BaseClasses.UI.ImageButton buttonCaptureVirtualAudio;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelCaptureVirtualAudio;
		private Obvoto.BaseClasses.UI.ImageButton buttonVirtualAudioSettings;
		private Obvoto.BaseClasses.UI.ImageButton buttonSoundCaptureMonitoring;
		private Obvoto.BaseClasses.UI.ImageButton buttonVirtualAudioInfo;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarVirtualAudioLeft;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarVirtualAudioRight;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarVirtualAudioLevel;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelDBVAGain;
		private System.Windows.Forms.PictureBox pictureBoxSoundCaptureGain;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelSoundCaptureSource;
		private Obvoto.BaseClasses.UI.AdvancedLabel warningSoundCapture;
		private System.Windows.Forms.PictureBox pictureBoxSoundCaptureHint;
		private System.Windows.Forms.PictureBox soundCaptureHookIndicator;
		private System.Windows.Forms.PictureBox soundCaptureNativeIndicator;
		private Obvoto.BaseClasses.UI.ImageButton buttonAudioCaptureGameAudioRatio;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarAudioCaptureMicLeft;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarAudioCaptureMicMix;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarAudioCapturePcLeft;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarAudioCapturePcRight;
		private Obvoto.BaseClasses.UI.ImageProgressBar progressBarAudioCapturePcMix;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetPanelStreaming;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelStreaming;
		private Obvoto.BaseClasses.UI.ImageComboBox twitchAccountComboBox;
		private System.Windows.Forms.PictureBox pictureBoxStreamingAddAccount;
		private System.Windows.Forms.PictureBox pictureBoxStreamingRemoveAccount;
		private System.Windows.Forms.PictureBox pictureBoxStreamingDashboard;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelStreamingServer;
		private Obvoto.BaseClasses.UI.AdvancedTextBox streamingTokenTextBox;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingSettings;
		private System.Windows.Forms.PictureBox pictureBoxStreamingSetup;
		private Obvoto.BaseClasses.UI.AdvancedTextBox textBoxStreamingStatus;
		private System.Windows.Forms.PictureBox pictureBoxStreamingLogo;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingStatus;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingCategory;
		private Obvoto.BaseClasses.UI.ImageButton buttonBrowseYouTube;
		private Obvoto.BaseClasses.UI.ImageButton streamingChannel;
		private Obvoto.BaseClasses.UI.AdvancedPanel panelStreamingCapture;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelStreamingBitrate;
		private Obvoto.BaseClasses.UI.AdvancedTextBox textBoxStreamingBitrate;
		private Obvoto.BaseClasses.UI.AdvancedTrackBar trackBarStreamingBitrate;
		private Obvoto.BaseClasses.UI.ImageButton checkBoxStreamingRecord;
		private Obvoto.BaseClasses.UI.AdvancedLabel labelStreamingLiveStatus;
		private System.Windows.Forms.PictureBox pictureBoxOnAirIcon;
		private System.Windows.Forms.PictureBox pictureBoxStreamingOnAir;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingSendTags;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingGame;
		private Obvoto.BaseClasses.UI.ImageButton buttonStreamingDescription;
		private Obvoto.BaseClasses.UI.ImageButton buttonMore;
	}
}
