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
			this.ars = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.ari = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.widgetDevice = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.auj = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.atq = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.buttonDeviceSettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDeviceInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDeviceHelp = new Obvoto.BaseClasses.UI.ImageButton();
			this.ark = new System.Windows.Forms.PictureBox();
			this.auo = new System.Windows.Forms.PictureBox();
			this.auy = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.arl = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.atp = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.aun = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.arq = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.arn = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.aro = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.auk = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedButtonDeviceFormatInfo = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.aum = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.aul = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.avk = new System.Windows.Forms.PictureBox();
			this.avn = new Obvoto.BaseClasses.UI.AdvancedLabel();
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
			this.auz = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.ask = new System.Windows.Forms.PictureBox();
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
			this.auc = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.asd = new Obvoto.BaseClasses.UI.ImageComboBox();
			this.asl = new Obvoto.BaseClasses.UI.ImageButton();
			this.avi = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonDubbingInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.ase = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.asi = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.asf = new Obvoto.BaseClasses.UI.ImageButton();
			this.ass = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.ash = new Obvoto.BaseClasses.UI.CircularImageTrackBar();
			this.avb = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.avc = new System.Windows.Forms.PictureBox();
			this.widgetVirtualAudio = new Obvoto.BaseClasses.UI.WidgetPanel();
			this.atu = new Obvoto.BaseClasses.UI.ImageButton();
			this.att = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.asr = new Obvoto.BaseClasses.UI.ImageButton();
			this.avj = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonVirtualAudioInfo = new Obvoto.BaseClasses.UI.ImageButton();
			this.ats = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.auh = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.aty = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.atw = new Obvoto.BaseClasses.UI.CircularImageTrackBar();
			this.ava = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.atv = new System.Windows.Forms.PictureBox();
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
			this.ars.SuspendLayout();
			this.widgetDevice.SuspendLayout();
			this.auj.SuspendLayout();
			this.atp.SuspendLayout();
			this.arn.SuspendLayout();
			this.aro.SuspendLayout();
			this.panelScreenCaptureSource.SuspendLayout();
			this.widgetLevels.SuspendLayout();
			this.panelContainerToPopulate.SuspendLayout();
			this.trackBarAudioGain.SuspendLayout();
			this.streamPanel1.SuspendLayout();
			this.widgetDubbing.SuspendLayout();
			this.auc.SuspendLayout();
			this.ash.SuspendLayout();
			this.widgetVirtualAudio.SuspendLayout();
			this.atw.SuspendLayout();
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
			this.ars.Controls.Add(this.ari);
			this.ars.Controls.Add(this.widgetDevice);
			this.ars.Controls.Add(this.widgetLevels);
			this.ars.Controls.Add(this.widgetDubbing);
			this.ars.Controls.Add(this.widgetVirtualAudio);
			this.ars.Controls.Add(this.widgetPanelStreaming);
			this.ars.Controls.Add(this.widgetTags);
			this.ars.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ars.Location = new System.Drawing.Point(0, 0);
			this.ars.Name = "ars";
			this.ars.Size = new System.Drawing.Size(300, 900);
			this.ars.TabIndex = 0;
			// 
			// widgetPanelVideo
			// 
			this.ari.Location = new System.Drawing.Point(0, 0);
			this.ari.Name = "ari";
			this.ari.Size = new System.Drawing.Size(300, 40);
			this.ari.TabIndex = 0;
			// 
			// widgetPanelDevice
			// 
			this.widgetDevice.Controls.Add(this.auj);
			this.widgetDevice.Controls.Add(this.ark);
			this.widgetDevice.Controls.Add(this.auo);
			this.widgetDevice.Controls.Add(this.auy);
			this.widgetDevice.Controls.Add(this.arl);
			this.widgetDevice.Controls.Add(this.atp);
			this.widgetDevice.Controls.Add(this.arn);
			this.widgetDevice.Controls.Add(this.cursorCollapseControl4);
			this.widgetDevice.Controls.Add(this.panelScreenCaptureSource);
			this.widgetDevice.Location = new System.Drawing.Point(0, 40);
			this.widgetDevice.Name = "widgetDevice";
			this.widgetDevice.Size = new System.Drawing.Size(300, 150);
			this.widgetDevice.TabIndex = 1;
			// 
			// flowLayoutPanelDeviceSelection
			// 
			this.auj.Controls.Add(this.atq);
			this.auj.Controls.Add(this.buttonDeviceSettings);
			this.auj.Controls.Add(this.buttonDeviceInfo);
			this.auj.Controls.Add(this.buttonDeviceHelp);
			this.auj.Location = new System.Drawing.Point(0, 24);
			this.auj.Name = "auj";
			this.auj.Size = new System.Drawing.Size(300, 30);
			this.auj.TabIndex = 0;
			// 
			// comboBoxDeviceSelection
			// 
			this.atq.Location = new System.Drawing.Point(0, 0);
			this.atq.Name = "atq";
			this.atq.Size = new System.Drawing.Size(220, 26);
			this.atq.TabIndex = 0;
			this.atq.SelectedIndexChanged += new System.EventHandler(this.comboBoxDeviceSelection_SelectedIndexChanged);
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
			this.ark.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ark.Location = new System.Drawing.Point(6, 56);
			this.ark.Name = "ark";
			this.ark.Size = new System.Drawing.Size(96, 54);
			this.ark.TabIndex = 1;
			// 
			// pictureBoxNoDevice
			// 
			this.auo.Location = new System.Drawing.Point(6, 56);
			this.auo.Name = "auo";
			this.auo.Size = new System.Drawing.Size(96, 54);
			this.auo.TabIndex = 2;
			this.auo.Visible = false;
			// 
			// labelNoDevice
			// 
			this.auy.Location = new System.Drawing.Point(108, 56);
			this.auy.Name = "auy";
			this.auy.Size = new System.Drawing.Size(186, 20);
			this.auy.TabIndex = 3;
			this.auy.Visible = false;
			// 
			// labelDeviceName
			// 
			this.arl.Location = new System.Drawing.Point(108, 56);
			this.arl.Name = "arl";
			this.arl.Size = new System.Drawing.Size(186, 20);
			this.arl.TabIndex = 4;
			// 
			// panelDeviceStatus
			// 
			this.atp.Controls.Add(this.aun);
			this.atp.Controls.Add(this.arq);
			this.atp.Location = new System.Drawing.Point(108, 76);
			this.atp.Name = "atp";
			this.atp.Size = new System.Drawing.Size(186, 34);
			this.atp.TabIndex = 5;
			// 
			// labelDeviceStatus
			// 
			this.aun.Location = new System.Drawing.Point(0, 0);
			this.aun.Name = "aun";
			this.aun.Size = new System.Drawing.Size(186, 17);
			this.aun.TabIndex = 0;
			// 
			// labelHdcp
			// 
			this.arq.Location = new System.Drawing.Point(0, 17);
			this.arq.Name = "arq";
			this.arq.Size = new System.Drawing.Size(186, 17);
			this.arq.TabIndex = 1;
			// 
			// panelDeviceInfo
			// 
			this.arn.Controls.Add(this.aro);
			this.arn.Controls.Add(this.aum);
			this.arn.Controls.Add(this.aul);
			this.arn.Controls.Add(this.avk);
			this.arn.Controls.Add(this.avn);
			this.arn.Controls.Add(this.advancedButtonLowFps);
			this.arn.Location = new System.Drawing.Point(6, 112);
			this.arn.Name = "arn";
			this.arn.Size = new System.Drawing.Size(288, 36);
			this.arn.TabIndex = 6;
			// 
			// panelInputFormat
			// 
			this.aro.Controls.Add(this.auk);
			this.aro.Controls.Add(this.advancedButtonDeviceFormatInfo);
			this.aro.Location = new System.Drawing.Point(0, 0);
			this.aro.Name = "aro";
			this.aro.Size = new System.Drawing.Size(288, 18);
			this.aro.TabIndex = 0;
			// 
			// labelResolution
			// 
			this.auk.Location = new System.Drawing.Point(0, 0);
			this.auk.Name = "auk";
			this.auk.Size = new System.Drawing.Size(200, 18);
			this.auk.TabIndex = 0;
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
			this.aum.Location = new System.Drawing.Point(0, 18);
			this.aum.Name = "aum";
			this.aum.Size = new System.Drawing.Size(288, 18);
			this.aum.TabIndex = 1;
			this.aum.Visible = false;
			// 
			// labelHdcpNotification
			// 
			this.aul.Location = new System.Drawing.Point(0, 18);
			this.aul.Name = "aul";
			this.aul.Size = new System.Drawing.Size(288, 18);
			this.aul.TabIndex = 2;
			this.aul.Visible = false;
			// 
			// pictureBoxWarning
			// 
			this.avk.Location = new System.Drawing.Point(0, 18);
			this.avk.Name = "avk";
			this.avk.Size = new System.Drawing.Size(16, 16);
			this.avk.TabIndex = 3;
			this.avk.Visible = false;
			// 
			// labelFrameDrops
			// 
			this.avn.Location = new System.Drawing.Point(18, 18);
			this.avn.Name = "avn";
			this.avn.Size = new System.Drawing.Size(240, 18);
			this.avn.TabIndex = 4;
			this.avn.Visible = false;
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
			this.trackBarAudioGain.Controls.Add(this.auz);
			this.trackBarAudioGain.Controls.Add(this.ask);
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
			this.auz.Location = new System.Drawing.Point(20, 30);
			this.auz.Name = "auz";
			this.auz.Size = new System.Drawing.Size(40, 20);
			this.auz.TabIndex = 0;
			this.auz.Click += new System.EventHandler(this.labelDBAudioGain_Click);
			// 
			// pictureBoxGameAudioGain
			// 
			this.ask.Location = new System.Drawing.Point(28, 28);
			this.ask.Name = "ask";
			this.ask.Size = new System.Drawing.Size(24, 24);
			this.ask.TabIndex = 1;
			this.ask.Click += new System.EventHandler(this.pictureBoxGameAudioGain_Click);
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
			this.widgetDubbing.Controls.Add(this.auc);
			this.widgetDubbing.Location = new System.Drawing.Point(0, 350);
			this.widgetDubbing.Name = "widgetDubbing";
			this.widgetDubbing.Size = new System.Drawing.Size(300, 170);
			this.widgetDubbing.TabIndex = 3;
			this.widgetDubbing.OnCollapsed += new System.EventHandler(this.widgetPanelDubbing_OnCollapsed);
			// 
			// panelDubbing
			// 
			this.auc.Controls.Add(this.asd);
			this.auc.Controls.Add(this.asl);
			this.auc.Controls.Add(this.avi);
			this.auc.Controls.Add(this.buttonDubbingInfo);
			this.auc.Controls.Add(this.ase);
			this.auc.Controls.Add(this.asi);
			this.auc.Controls.Add(this.asf);
			this.auc.Controls.Add(this.ass);
			this.auc.Controls.Add(this.ash);
			this.auc.Location = new System.Drawing.Point(0, 24);
			this.auc.Name = "auc";
			this.auc.Size = new System.Drawing.Size(300, 146);
			this.auc.TabIndex = 0;
			// 
			// comboBoxDubbingAudioInput
			// 
			this.asd.Location = new System.Drawing.Point(6, 0);
			this.asd.Name = "asd";
			this.asd.Size = new System.Drawing.Size(210, 26);
			this.asd.TabIndex = 0;
			this.asd.SelectedIndexChanged += new System.EventHandler(this.comboBoxDubbingAudioInput_SelectedIndexChanged);
			// 
			// buttonLiveCommentarySettings
			// 
			this.asl.Location = new System.Drawing.Point(220, 0);
			this.asl.Name = "asl";
			this.asl.Size = new System.Drawing.Size(24, 24);
			this.asl.TabIndex = 1;
			this.asl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLiveCommentarySettings_MouseClick);
			// 
			// buttonLiveCommentaryMonitoring
			// 
			this.avi.Location = new System.Drawing.Point(246, 0);
			this.avi.Name = "avi";
			this.avi.Size = new System.Drawing.Size(24, 24);
			this.avi.TabIndex = 2;
			this.avi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLiveCommentaryMonitoring_MouseClick);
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
			this.ase.Location = new System.Drawing.Point(6, 34);
			this.ase.Name = "ase";
			this.ase.Size = new System.Drawing.Size(200, 8);
			this.ase.TabIndex = 4;
			// 
			// progressBarDubbingLevel
			// 
			this.asi.Location = new System.Drawing.Point(6, 44);
			this.asi.Name = "asi";
			this.asi.Size = new System.Drawing.Size(200, 8);
			this.asi.TabIndex = 5;
			// 
			// buttonDubbingDucking
			// 
			this.asf.Location = new System.Drawing.Point(6, 64);
			this.asf.Name = "asf";
			this.asf.Size = new System.Drawing.Size(20, 20);
			this.asf.TabIndex = 6;
			this.asf.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingDucking_MouseClick);
			// 
			// labelDubbingDucking
			// 
			this.ass.Location = new System.Drawing.Point(30, 64);
			this.ass.Name = "ass";
			this.ass.Size = new System.Drawing.Size(170, 20);
			this.ass.TabIndex = 7;
			this.ass.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelDubbingDucking_MouseClick);
			// 
			// trackBarDubbingGain
			// 
			this.ash.Controls.Add(this.avb);
			this.ash.Controls.Add(this.avc);
			this.ash.Location = new System.Drawing.Point(214, 30);
			this.ash.Name = "ash";
			this.ash.Size = new System.Drawing.Size(80, 80);
			this.ash.TabIndex = 8;
			this.ash.DisplayModeChanged += new System.EventHandler(this.trackBarDubbingGain_DisplayModeChanged);
			this.ash.ValueChanged += new System.EventHandler(this.trackBarDubbing_ValueChanged);
			// 
			// labelDBDubbingGain
			// 
			this.avb.Location = new System.Drawing.Point(20, 30);
			this.avb.Name = "avb";
			this.avb.Size = new System.Drawing.Size(40, 20);
			this.avb.TabIndex = 0;
			this.avb.Click += new System.EventHandler(this.labelDBDubbingGain_Click);
			// 
			// pictureBoxDubbingGain
			// 
			this.avc.Location = new System.Drawing.Point(28, 28);
			this.avc.Name = "avc";
			this.avc.Size = new System.Drawing.Size(24, 24);
			this.avc.TabIndex = 1;
			this.avc.Click += new System.EventHandler(this.pictureBoxDubbingGain_Click);
			// 
			// widgetPanelVirtualAudio
			// 
			this.widgetVirtualAudio.Controls.Add(this.atu);
			this.widgetVirtualAudio.Controls.Add(this.att);
			this.widgetVirtualAudio.Controls.Add(this.asr);
			this.widgetVirtualAudio.Controls.Add(this.avj);
			this.widgetVirtualAudio.Controls.Add(this.buttonVirtualAudioInfo);
			this.widgetVirtualAudio.Controls.Add(this.ats);
			this.widgetVirtualAudio.Controls.Add(this.auh);
			this.widgetVirtualAudio.Controls.Add(this.aty);
			this.widgetVirtualAudio.Controls.Add(this.atw);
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
			this.atu.Location = new System.Drawing.Point(6, 30);
			this.atu.Name = "atu";
			this.atu.Size = new System.Drawing.Size(20, 20);
			this.atu.TabIndex = 0;
			this.atu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCaptureVirtualAudio_MouseClick);
			// 
			// labelCaptureVirtualAudio
			// 
			this.att.Location = new System.Drawing.Point(30, 30);
			this.att.Name = "att";
			this.att.Size = new System.Drawing.Size(150, 20);
			this.att.TabIndex = 1;
			this.att.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelCaptureVirtualAudio_MouseClick);
			// 
			// buttonVirtualAudioSettings
			// 
			this.asr.Location = new System.Drawing.Point(186, 28);
			this.asr.Name = "asr";
			this.asr.Size = new System.Drawing.Size(24, 24);
			this.asr.TabIndex = 2;
			this.asr.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonVirtualAudioSettings_MouseClick);
			// 
			// buttonSoundCaptureMonitoring
			// 
			this.avj.Location = new System.Drawing.Point(212, 28);
			this.avj.Name = "avj";
			this.avj.Size = new System.Drawing.Size(24, 24);
			this.avj.TabIndex = 3;
			this.avj.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSoundCaptureMonitoring_MouseClick);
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
			this.ats.Location = new System.Drawing.Point(6, 60);
			this.ats.Name = "ats";
			this.ats.Size = new System.Drawing.Size(200, 8);
			this.ats.TabIndex = 5;
			// 
			// progressBarVirtualAudioRight
			// 
			this.auh.Location = new System.Drawing.Point(6, 70);
			this.auh.Name = "auh";
			this.auh.Size = new System.Drawing.Size(200, 8);
			this.auh.TabIndex = 6;
			// 
			// progressBarVirtualAudioLevel
			// 
			this.aty.Location = new System.Drawing.Point(6, 80);
			this.aty.Name = "aty";
			this.aty.Size = new System.Drawing.Size(200, 8);
			this.aty.TabIndex = 7;
			// 
			// trackBarVAGain
			// 
			this.atw.Controls.Add(this.ava);
			this.atw.Controls.Add(this.atv);
			this.atw.Location = new System.Drawing.Point(214, 56);
			this.atw.Name = "atw";
			this.atw.Size = new System.Drawing.Size(80, 80);
			this.atw.TabIndex = 8;
			this.atw.DisplayModeChanged += new System.EventHandler(this.trackBarVAGain_DisplayModeChanged);
			this.atw.ValueChanged += new System.EventHandler(this.trackBarSoundCaptureGain_ValueChanged);
			// 
			// labelDBVAGain
			// 
			this.ava.Location = new System.Drawing.Point(20, 30);
			this.ava.Name = "ava";
			this.ava.Size = new System.Drawing.Size(40, 20);
			this.ava.TabIndex = 0;
			this.ava.Click += new System.EventHandler(this.labelDBVAGain_Click);
			// 
			// pictureBoxSoundCaptureGain
			// 
			this.atv.Location = new System.Drawing.Point(28, 28);
			this.atv.Name = "atv";
			this.atv.Size = new System.Drawing.Size(24, 24);
			this.atv.TabIndex = 1;
			this.atv.Click += new System.EventHandler(this.pictureBoxSoundCaptureGain_Click);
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
			this.Controls.Add(this.ars);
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
			this.atw.ResumeLayout(false);
			this.widgetVirtualAudio.ResumeLayout(false);
			this.ash.ResumeLayout(false);
			this.auc.ResumeLayout(false);
			this.widgetDubbing.ResumeLayout(false);
			this.streamPanel1.ResumeLayout(false);
			this.trackBarAudioGain.ResumeLayout(false);
			this.panelContainerToPopulate.ResumeLayout(false);
			this.widgetLevels.ResumeLayout(false);
			this.panelScreenCaptureSource.ResumeLayout(false);
			this.aro.ResumeLayout(false);
			this.arn.ResumeLayout(false);
			this.atp.ResumeLayout(false);
			this.auj.ResumeLayout(false);
			this.widgetDevice.ResumeLayout(false);
			this.ars.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Obvoto.BaseClasses.UI.WidgetPanel ari;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetDevice;
		private Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel auj;
		private Obvoto.BaseClasses.UI.ImageComboBox atq;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceSettings;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceInfo;
		private Obvoto.BaseClasses.UI.ImageButton buttonDeviceHelp;
		private System.Windows.Forms.PictureBox ark;
		private System.Windows.Forms.PictureBox auo;
		private Obvoto.BaseClasses.UI.AdvancedLabel auy;
		private Obvoto.BaseClasses.UI.AdvancedPanel atp;
		private Obvoto.BaseClasses.UI.AdvancedLabel arq;
		private Obvoto.BaseClasses.UI.AdvancedPanel arn;
		private Obvoto.BaseClasses.UI.AdvancedPanel aro;
		private Obvoto.BaseClasses.UI.AdvancedLabel auk;
		private Obvoto.BaseClasses.UI.AdvancedButton advancedButtonDeviceFormatInfo;
		private Obvoto.BaseClasses.UI.AdvancedLabel aum;
		private Obvoto.BaseClasses.UI.AdvancedLabel aul;
		private System.Windows.Forms.PictureBox avk;
		private Obvoto.BaseClasses.UI.AdvancedLabel avn;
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
		private Obvoto.BaseClasses.UI.AdvancedLabel auz;
		private System.Windows.Forms.PictureBox ask;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetDubbing;
		private Obvoto.BaseClasses.UI.AdvancedPanel auc;
		private Obvoto.BaseClasses.UI.ImageComboBox asd;
		private Obvoto.BaseClasses.UI.ImageButton asl;
		private Obvoto.BaseClasses.UI.ImageButton avi;
		private Obvoto.BaseClasses.UI.ImageButton buttonDubbingInfo;
		private Obvoto.BaseClasses.UI.ImageProgressBar ase;
		private Obvoto.BaseClasses.UI.ImageProgressBar asi;
		private Obvoto.BaseClasses.UI.ImageButton asf;
		private Obvoto.BaseClasses.UI.AdvancedLabel ass;
		private Obvoto.BaseClasses.UI.AdvancedLabel avb;
		private System.Windows.Forms.PictureBox avc;
		private Obvoto.BaseClasses.UI.WidgetPanel widgetVirtualAudio;
		private Obvoto.BaseClasses.UI.ImageButton atu;
		private Obvoto.BaseClasses.UI.AdvancedLabel att;
		private Obvoto.BaseClasses.UI.ImageButton asr;
		private Obvoto.BaseClasses.UI.ImageButton avj;
		private Obvoto.BaseClasses.UI.ImageButton buttonVirtualAudioInfo;
		private Obvoto.BaseClasses.UI.ImageProgressBar ats;
		private Obvoto.BaseClasses.UI.ImageProgressBar auh;
		private Obvoto.BaseClasses.UI.ImageProgressBar aty;
		private Obvoto.BaseClasses.UI.AdvancedLabel ava;
		private System.Windows.Forms.PictureBox atv;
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
