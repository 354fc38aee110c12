namespace GameCapture.GameCaptureUI
{
	partial class GameCaptureControlBar
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.advancedTableLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonTitleBarCollapse = new Obvoto.BaseClasses.UI.ImageButton();
			this.labelEditMode = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.buttonEditOverlaySet = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedPanel2 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel7 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.advancedPanel8 = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanelScenes = new System.Windows.Forms.TableLayoutPanel();
			this.panelScenesSpacerLeft = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.scrollablePanelScenes = new Obvoto.BaseClasses.UI.ScrollablePanel();
			this.panelScenesSpacerRight = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonAddOverlayToScene = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonNewScenes = new Obvoto.BaseClasses.UI.AdvancedButton();
			this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelPlayback = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonFastRewind = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonPlayPause = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonFastForward = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonLive = new Obvoto.BaseClasses.UI.ImageButton();
			this.imageTrackBarTimeshift = new Obvoto.BaseClasses.UI.ImageTrackBar();
			this.buttonMute = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonTogglePreview = new Obvoto.BaseClasses.UI.ImageButton();
			this.panelDisplaySpacerLeft = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanelDisplay = new System.Windows.Forms.TableLayoutPanel();
			this.buttonCapture = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel4 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.displayPanel = new GameCapture.Controls.DisplayPanel();
			this.buttonSnapshot = new Obvoto.BaseClasses.UI.ImageButton();
			this.panelDisplaySpacerRight = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanelCommentary = new System.Windows.Forms.TableLayoutPanel();
			this.buttonDubbingOnOff = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel6 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.tableLayoutPanelStreaming = new System.Windows.Forms.TableLayoutPanel();
			this.advancedFlowLayoutPanel1 = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.tableLayoutPanelLogoBox = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxStreamingLogo = new System.Windows.Forms.PictureBox();
			this.buttonStreamingToggle = new Obvoto.BaseClasses.UI.ImageButton();
			this.advancedLabel3 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.panelStreamingStatus = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.progressBarStreaming = new Obvoto.BaseClasses.UI.ImageProgressBar();
			this.labelStreamingViewers = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.labelStreamingFormat = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedLabel5 = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.flowLayoutPanelStreamingWarning = new Obvoto.BaseClasses.UI.AdvancedFlowLayoutPanel();
			this.buttonStreamingWarningLed = new Obvoto.BaseClasses.UI.ImageButton();
			this.labelStreamingProblem = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.advancedTableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanelScenes.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanelBottom.SuspendLayout();
			this.tableLayoutPanelPlayback.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanelDisplay.SuspendLayout();
			this.tableLayoutPanelCommentary.SuspendLayout();
			this.tableLayoutPanelStreaming.SuspendLayout();
			this.advancedFlowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanelLogoBox.SuspendLayout();
			this.panelStreamingStatus.SuspendLayout();
			this.flowLayoutPanelStreamingWarning.SuspendLayout();
			this.SuspendLayout();
			// 
			// advancedTableLayoutPanel1
			// 
			this.advancedTableLayoutPanel1.ColumnCount = 1;
			this.advancedTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanel9, 0, 0);
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanelScenes, 0, 1);
			this.advancedTableLayoutPanel1.Controls.Add(this.tableLayoutPanelBottom, 0, 2);
			this.advancedTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedTableLayoutPanel1.Name = "advancedTableLayoutPanel1";
			this.advancedTableLayoutPanel1.RowCount = 3;
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.advancedTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.advancedTableLayoutPanel1.Size = new System.Drawing.Size(1280, 200);
			this.advancedTableLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 6;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.Controls.Add(this.buttonTitleBarCollapse, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.labelEditMode, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.buttonEditOverlaySet, 2, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel2, 3, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel7, 4, 0);
			this.tableLayoutPanel9.Controls.Add(this.advancedPanel8, 5, 0);
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel9.Size = new System.Drawing.Size(1280, 32);
			this.tableLayoutPanel9.TabIndex = 0;
			// 
			// buttonTitleBarCollapse
			// 
			this.buttonTitleBarCollapse.Margin = new System.Windows.Forms.Padding(0);
			this.buttonTitleBarCollapse.Name = "buttonTitleBarCollapse";
			this.buttonTitleBarCollapse.Size = new System.Drawing.Size(32, 32);
			this.buttonTitleBarCollapse.TabIndex = 0;
			this.buttonTitleBarCollapse.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonTitleBarCollapse_MouseClick);
			// 
			// advancedLabel7
			// 
			this.labelEditMode.AutoSize = true;
			this.labelEditMode.Margin = new System.Windows.Forms.Padding(0);
			this.labelEditMode.Name = "aak";
			this.labelEditMode.Size = new System.Drawing.Size(120, 32);
			this.labelEditMode.TabIndex = 1;
			this.labelEditMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imageButton10
			// 
			this.buttonEditOverlaySet.Margin = new System.Windows.Forms.Padding(0);
			this.buttonEditOverlaySet.Name = "zq";
			this.buttonEditOverlaySet.Size = new System.Drawing.Size(32, 32);
			this.buttonEditOverlaySet.TabIndex = 2;
			this.buttonEditOverlaySet.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEditOverlaySet_MouseClick);
			// 
			// advancedPanel2
			// 
			this.advancedPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel2.Name = "advancedPanel2";
			this.advancedPanel2.Size = new System.Drawing.Size(1000, 32);
			this.advancedPanel2.TabIndex = 3;
			// 
			// advancedPanel7
			// 
			this.advancedPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel7.Name = "advancedPanel7";
			this.advancedPanel7.Size = new System.Drawing.Size(32, 32);
			this.advancedPanel7.TabIndex = 4;
			// 
			// advancedPanel8
			// 
			this.advancedPanel8.Margin = new System.Windows.Forms.Padding(0);
			this.advancedPanel8.Name = "advancedPanel8";
			this.advancedPanel8.Size = new System.Drawing.Size(32, 32);
			this.advancedPanel8.TabIndex = 5;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanelScenes.ColumnCount = 4;
			this.tableLayoutPanelScenes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelScenes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
			this.tableLayoutPanelScenes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelScenes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelScenes.Controls.Add(this.panelScenesSpacerLeft, 0, 0);
			this.tableLayoutPanelScenes.Controls.Add(this.scrollablePanelScenes, 1, 0);
			this.tableLayoutPanelScenes.Controls.Add(this.panelScenesSpacerRight, 2, 0);
			this.tableLayoutPanelScenes.Controls.Add(this.tableLayoutPanel6, 3, 0);
			this.tableLayoutPanelScenes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelScenes.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelScenes.Name = "zl";
			this.tableLayoutPanelScenes.RowCount = 1;
			this.tableLayoutPanelScenes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelScenes.Size = new System.Drawing.Size(1280, 96);
			this.tableLayoutPanelScenes.TabIndex = 1;
			// 
			// advancedPanel5
			// 
			this.panelScenesSpacerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScenesSpacerLeft.Margin = new System.Windows.Forms.Padding(0);
			this.panelScenesSpacerLeft.Name = "aag";
			this.panelScenesSpacerLeft.Size = new System.Drawing.Size(300, 96);
			this.panelScenesSpacerLeft.TabIndex = 0;
			// 
			// scrollablePanel1
			// 
			this.scrollablePanelScenes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollablePanelScenes.Margin = new System.Windows.Forms.Padding(0);
			this.scrollablePanelScenes.Name = "zn";
			this.scrollablePanelScenes.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.scrollablePanelScenes.Size = new System.Drawing.Size(600, 96);
			this.scrollablePanelScenes.TabIndex = 1;
			this.scrollablePanelScenes.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.scrollablePanelScenes_ItemSelectionChanged);
			// 
			// advancedPanel6
			// 
			this.panelScenesSpacerRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScenesSpacerRight.Margin = new System.Windows.Forms.Padding(0);
			this.panelScenesSpacerRight.Name = "aah";
			this.panelScenesSpacerRight.Size = new System.Drawing.Size(300, 96);
			this.panelScenesSpacerRight.TabIndex = 2;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 1;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.Controls.Add(this.buttonAddOverlayToScene, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.buttonNewScenes, 0, 1);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 2;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(80, 96);
			this.tableLayoutPanel6.TabIndex = 3;
			// 
			// imageButton9
			// 
			this.buttonAddOverlayToScene.Margin = new System.Windows.Forms.Padding(0);
			this.buttonAddOverlayToScene.Name = "zp";
			this.buttonAddOverlayToScene.Size = new System.Drawing.Size(32, 32);
			this.buttonAddOverlayToScene.TabIndex = 0;
			this.buttonAddOverlayToScene.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonAddOverlayToScene_MouseClick);
			// 
			// advancedButton1
			// 
			this.buttonNewScenes.Margin = new System.Windows.Forms.Padding(0);
			this.buttonNewScenes.Name = "aaq";
			this.buttonNewScenes.Size = new System.Drawing.Size(80, 24);
			this.buttonNewScenes.TabIndex = 1;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanelBottom.ColumnCount = 6;
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelPlayback, 0, 0);
			this.tableLayoutPanelBottom.Controls.Add(this.panelDisplaySpacerLeft, 1, 0);
			this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelDisplay, 2, 0);
			this.tableLayoutPanelBottom.Controls.Add(this.panelDisplaySpacerRight, 3, 0);
			this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelCommentary, 4, 0);
			this.tableLayoutPanelBottom.Controls.Add(this.tableLayoutPanelStreaming, 5, 0);
			this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelBottom.Name = "yu";
			this.tableLayoutPanelBottom.RowCount = 1;
			this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelBottom.Size = new System.Drawing.Size(1280, 72);
			this.tableLayoutPanelBottom.TabIndex = 2;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanelPlayback.ColumnCount = 4;
			this.tableLayoutPanelPlayback.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelPlayback.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
			this.tableLayoutPanelPlayback.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelPlayback.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelPlayback.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanelPlayback.Controls.Add(this.imageTrackBarTimeshift, 1, 0);
			this.tableLayoutPanelPlayback.Controls.Add(this.buttonMute, 2, 0);
			this.tableLayoutPanelPlayback.Controls.Add(this.buttonTogglePreview, 3, 0);
			this.tableLayoutPanelPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelPlayback.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelPlayback.Name = "yv";
			this.tableLayoutPanelPlayback.RowCount = 1;
			this.tableLayoutPanelPlayback.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelPlayback.Size = new System.Drawing.Size(400, 72);
			this.tableLayoutPanelPlayback.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.Controls.Add(this.buttonFastRewind, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.buttonPlayPause, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.buttonFastForward, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.buttonLive, 3, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(128, 72);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// imageButton2
			// 
			this.buttonFastRewind.Margin = new System.Windows.Forms.Padding(0);
			this.buttonFastRewind.Name = "yz";
			this.buttonFastRewind.Size = new System.Drawing.Size(32, 32);
			this.buttonFastRewind.TabIndex = 0;
			this.buttonFastRewind.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastRewind_Click);
			// 
			// imageButton5
			// 
			this.buttonPlayPause.Margin = new System.Windows.Forms.Padding(0);
			this.buttonPlayPause.Name = "zc";
			this.buttonPlayPause.Size = new System.Drawing.Size(32, 32);
			this.buttonPlayPause.TabIndex = 1;
			this.buttonPlayPause.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonPlayPause_Click);
			// 
			// imageButton4
			// 
			this.buttonFastForward.Margin = new System.Windows.Forms.Padding(0);
			this.buttonFastForward.Name = "zb";
			this.buttonFastForward.Size = new System.Drawing.Size(32, 32);
			this.buttonFastForward.TabIndex = 2;
			this.buttonFastForward.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFastForward_Click);
			// 
			// imageButton3
			// 
			this.buttonLive.Margin = new System.Windows.Forms.Padding(0);
			this.buttonLive.Name = "za";
			this.buttonLive.Size = new System.Drawing.Size(32, 32);
			this.buttonLive.TabIndex = 3;
			this.buttonLive.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonLive_Click);
			// 
			// imageTrackBar1
			// 
			this.imageTrackBarTimeshift.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageTrackBarTimeshift.Margin = new System.Windows.Forms.Padding(0);
			this.imageTrackBarTimeshift.Name = "yx";
			this.imageTrackBarTimeshift.Size = new System.Drawing.Size(240, 72);
			this.imageTrackBarTimeshift.TabIndex = 1;
			this.imageTrackBarTimeshift.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseDown);
			this.imageTrackBarTimeshift.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageTrackBarTimeshift_MouseUp);
			this.imageTrackBarTimeshift.ValueChanged += new System.EventHandler(this.imageTrackBarTimeshift_ValueChanged);
			// 
			// imageButton1
			// 
			this.buttonMute.Margin = new System.Windows.Forms.Padding(0);
			this.buttonMute.Name = "yw";
			this.buttonMute.Size = new System.Drawing.Size(32, 32);
			this.buttonMute.TabIndex = 2;
			this.buttonMute.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMute_Click);
			// 
			// imageButton12
			// 
			this.buttonTogglePreview.Margin = new System.Windows.Forms.Padding(0);
			this.buttonTogglePreview.Name = "aal";
			this.buttonTogglePreview.Size = new System.Drawing.Size(32, 32);
			this.buttonTogglePreview.TabIndex = 3;
			this.buttonTogglePreview.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonTogglePreview_Click);
			// 
			// advancedPanel3
			// 
			this.panelDisplaySpacerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDisplaySpacerLeft.Margin = new System.Windows.Forms.Padding(0);
			this.panelDisplaySpacerLeft.Name = "zx";
			this.panelDisplaySpacerLeft.Size = new System.Drawing.Size(100, 72);
			this.panelDisplaySpacerLeft.TabIndex = 1;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanelDisplay.ColumnCount = 3;
			this.tableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelDisplay.Controls.Add(this.buttonCapture, 0, 0);
			this.tableLayoutPanelDisplay.Controls.Add(this.advancedLabel4, 0, 1);
			this.tableLayoutPanelDisplay.Controls.Add(this.displayPanel, 1, 0);
			this.tableLayoutPanelDisplay.Controls.Add(this.buttonSnapshot, 2, 0);
			this.tableLayoutPanelDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDisplay.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelDisplay.Name = "zk";
			this.tableLayoutPanelDisplay.RowCount = 2;
			this.tableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanelDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelDisplay.Size = new System.Drawing.Size(300, 72);
			this.tableLayoutPanelDisplay.TabIndex = 2;
			// 
			// imageButton7
			// 
			this.buttonCapture.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCapture.Name = "ze";
			this.buttonCapture.Size = new System.Drawing.Size(48, 48);
			this.buttonCapture.TabIndex = 0;
			this.buttonCapture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCapture_Click);
			// 
			// advancedLabel4
			// 
			this.advancedLabel4.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel4.Name = "advancedLabel4";
			this.advancedLabel4.Size = new System.Drawing.Size(48, 22);
			this.advancedLabel4.TabIndex = 1;
			this.advancedLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// displayPanel1
			// 
			this.tableLayoutPanelDisplay.SetRowSpan(this.displayPanel, 2);
			this.displayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayPanel.Margin = new System.Windows.Forms.Padding(0);
			this.displayPanel.Name = "zw";
			this.displayPanel.Size = new System.Drawing.Size(204, 72);
			this.displayPanel.TabIndex = 2;
			// 
			// imageButton6
			// 
			this.buttonSnapshot.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSnapshot.Name = "zd";
			this.buttonSnapshot.Size = new System.Drawing.Size(48, 48);
			this.buttonSnapshot.TabIndex = 3;
			this.buttonSnapshot.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSnapshot_MouseClick);
			// 
			// advancedPanel4
			// 
			this.panelDisplaySpacerRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDisplaySpacerRight.Margin = new System.Windows.Forms.Padding(0);
			this.panelDisplaySpacerRight.Name = "zy";
			this.panelDisplaySpacerRight.Size = new System.Drawing.Size(100, 72);
			this.panelDisplaySpacerRight.TabIndex = 3;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanelCommentary.ColumnCount = 1;
			this.tableLayoutPanelCommentary.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelCommentary.Controls.Add(this.buttonDubbingOnOff, 0, 0);
			this.tableLayoutPanelCommentary.Controls.Add(this.advancedLabel6, 0, 1);
			this.tableLayoutPanelCommentary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelCommentary.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelCommentary.Name = "zr";
			this.tableLayoutPanelCommentary.RowCount = 2;
			this.tableLayoutPanelCommentary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanelCommentary.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelCommentary.Size = new System.Drawing.Size(80, 72);
			this.tableLayoutPanelCommentary.TabIndex = 4;
			// 
			// imageButton11
			// 
			this.buttonDubbingOnOff.Margin = new System.Windows.Forms.Padding(0);
			this.buttonDubbingOnOff.Name = "zv";
			this.buttonDubbingOnOff.Size = new System.Drawing.Size(48, 48);
			this.buttonDubbingOnOff.TabIndex = 0;
			this.buttonDubbingOnOff.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonDubbingOnOff_MouseClick);
			// 
			// advancedLabel6
			// 
			this.advancedLabel6.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel6.Name = "advancedLabel6";
			this.advancedLabel6.Size = new System.Drawing.Size(80, 22);
			this.advancedLabel6.TabIndex = 1;
			this.advancedLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanelStreaming.ColumnCount = 1;
			this.tableLayoutPanelStreaming.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelStreaming.Controls.Add(this.advancedFlowLayoutPanel1, 0, 0);
			this.tableLayoutPanelStreaming.Controls.Add(this.flowLayoutPanelStreamingWarning, 0, 1);
			this.tableLayoutPanelStreaming.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelStreaming.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelStreaming.Name = "zs";
			this.tableLayoutPanelStreaming.RowCount = 2;
			this.tableLayoutPanelStreaming.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanelStreaming.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanelStreaming.Size = new System.Drawing.Size(300, 72);
			this.tableLayoutPanelStreaming.TabIndex = 5;
			// 
			// advancedFlowLayoutPanel1
			// 
			this.advancedFlowLayoutPanel1.Controls.Add(this.tableLayoutPanelLogoBox);
			this.advancedFlowLayoutPanel1.Controls.Add(this.buttonStreamingToggle);
			this.advancedFlowLayoutPanel1.Controls.Add(this.advancedLabel3);
			this.advancedFlowLayoutPanel1.Controls.Add(this.panelStreamingStatus);
			this.advancedFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advancedFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.advancedFlowLayoutPanel1.Name = "advancedFlowLayoutPanel1";
			this.advancedFlowLayoutPanel1.Size = new System.Drawing.Size(300, 50);
			this.advancedFlowLayoutPanel1.TabIndex = 0;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanelLogoBox.ColumnCount = 1;
			this.tableLayoutPanelLogoBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanelLogoBox.Controls.Add(this.pictureBoxStreamingLogo, 0, 0);
			this.tableLayoutPanelLogoBox.Dock = System.Windows.Forms.DockStyle.None;
			this.tableLayoutPanelLogoBox.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelLogoBox.Name = "tableLayoutPanelLogoBox";
			this.tableLayoutPanelLogoBox.RowCount = 1;
			this.tableLayoutPanelLogoBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelLogoBox.Size = new System.Drawing.Size(48, 48);
			this.tableLayoutPanelLogoBox.TabIndex = 0;
			// 
			// pictureBox1
			// 
			this.pictureBoxStreamingLogo.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxStreamingLogo.Name = "pictureBoxStreamingLogo";
			this.pictureBoxStreamingLogo.Size = new System.Drawing.Size(48, 48);
			this.pictureBoxStreamingLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxStreamingLogo.TabIndex = 0;
			this.pictureBoxStreamingLogo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxStreamingLogo_MouseClick);
			// 
			// imageButton8
			// 
			this.buttonStreamingToggle.Margin = new System.Windows.Forms.Padding(0);
			this.buttonStreamingToggle.Name = "zf";
			this.buttonStreamingToggle.Size = new System.Drawing.Size(48, 48);
			this.buttonStreamingToggle.TabIndex = 1;
			this.buttonStreamingToggle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonStreamingToggle_Click);
			// 
			// advancedLabel3
			// 
			this.advancedLabel3.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel3.Name = "advancedLabel3";
			this.advancedLabel3.Size = new System.Drawing.Size(80, 48);
			this.advancedLabel3.TabIndex = 2;
			this.advancedLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// advancedPanel1
			// 
			this.panelStreamingStatus.Controls.Add(this.progressBarStreaming);
			this.panelStreamingStatus.Controls.Add(this.labelStreamingViewers);
			this.panelStreamingStatus.Controls.Add(this.labelStreamingFormat);
			this.panelStreamingStatus.Controls.Add(this.advancedLabel5);
			this.panelStreamingStatus.Margin = new System.Windows.Forms.Padding(0);
			this.panelStreamingStatus.Name = "zi";
			this.panelStreamingStatus.Size = new System.Drawing.Size(120, 48);
			this.panelStreamingStatus.TabIndex = 3;
			// 
			// imageProgressBar1
			// 
			this.progressBarStreaming.Dock = System.Windows.Forms.DockStyle.Top;
			this.progressBarStreaming.Margin = new System.Windows.Forms.Padding(0);
			this.progressBarStreaming.Name = "zg";
			this.progressBarStreaming.Size = new System.Drawing.Size(120, 8);
			this.progressBarStreaming.TabIndex = 0;
			// 
			// advancedLabel1
			// 
			this.labelStreamingViewers.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelStreamingViewers.Margin = new System.Windows.Forms.Padding(0);
			this.labelStreamingViewers.Name = "zj";
			this.labelStreamingViewers.Size = new System.Drawing.Size(120, 20);
			this.labelStreamingViewers.TabIndex = 1;
			// 
			// advancedLabel2
			// 
			this.labelStreamingFormat.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelStreamingFormat.Margin = new System.Windows.Forms.Padding(0);
			this.labelStreamingFormat.Name = "aaa";
			this.labelStreamingFormat.Size = new System.Drawing.Size(120, 20);
			this.labelStreamingFormat.TabIndex = 2;
			// 
			// advancedLabel5
			// 
			this.advancedLabel5.Margin = new System.Windows.Forms.Padding(0);
			this.advancedLabel5.Name = "advancedLabel5";
			this.advancedLabel5.Size = new System.Drawing.Size(120, 0);
			this.advancedLabel5.TabIndex = 3;
			this.advancedLabel5.Visible = false;
			// 
			// advancedFlowLayoutPanel2
			// 
			this.flowLayoutPanelStreamingWarning.Controls.Add(this.buttonStreamingWarningLed);
			this.flowLayoutPanelStreamingWarning.Controls.Add(this.labelStreamingProblem);
			this.flowLayoutPanelStreamingWarning.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelStreamingWarning.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanelStreamingWarning.Name = "aan";
			this.flowLayoutPanelStreamingWarning.Size = new System.Drawing.Size(300, 22);
			this.flowLayoutPanelStreamingWarning.TabIndex = 1;
			// 
			// imageButton13
			// 
			this.buttonStreamingWarningLed.Margin = new System.Windows.Forms.Padding(0);
			this.buttonStreamingWarningLed.Name = "aao";
			this.buttonStreamingWarningLed.Size = new System.Drawing.Size(16, 16);
			this.buttonStreamingWarningLed.TabIndex = 0;
			// 
			// advancedLabel8
			// 
			this.labelStreamingProblem.AutoSize = true;
			this.labelStreamingProblem.Margin = new System.Windows.Forms.Padding(0);
			this.labelStreamingProblem.Name = "aam";
			this.labelStreamingProblem.Size = new System.Drawing.Size(260, 22);
			this.labelStreamingProblem.TabIndex = 1;
			this.labelStreamingProblem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelStreamingProblem_MouseClick);
			// 
			// GameCaptureControlBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.advancedTableLayoutPanel1);
			this.Name = "GameCaptureControlBar";
			this.Size = new System.Drawing.Size(1280, 176);
			this.Load += new System.EventHandler(this.GameCaptureControlBar_Load);
			this.flowLayoutPanelStreamingWarning.ResumeLayout(false);
			this.panelStreamingStatus.ResumeLayout(false);
			this.tableLayoutPanelLogoBox.ResumeLayout(false);
			this.advancedFlowLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanelStreaming.ResumeLayout(false);
			this.tableLayoutPanelCommentary.ResumeLayout(false);
			this.tableLayoutPanelDisplay.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanelPlayback.ResumeLayout(false);
			this.tableLayoutPanelBottom.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanelScenes.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.advancedTableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
