using System;
using System.Windows.Forms;
using GameCapture.Properties;
using Obvoto.BaseClasses;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using System.Drawing;

namespace GameCapture.GameCaptureUI {
	public partial class GameCaptureFormMain : Form {
		/// <summary>
		/// Builds the borderless 1280x720 layout; both video windows and both sidebars share one
		/// cell each.
		/// </summary>
		private void InitializeComponent() {
			this.tableLayoutPanelOuterWrapper = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.tableLayoutPanelWindowControls = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.buttonAbout = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonSettings = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonClose = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonMinimize = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonMaximize = new Obvoto.BaseClasses.UI.ImageButton();
			this.tableLayoutPanelModeButtons = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.panelModeButtonWrapper = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.buttonCapture = new Obvoto.BaseClasses.UI.ImageButton();
			this.buttonEdit = new Obvoto.BaseClasses.UI.ImageButton();
			this.tableLayoutPanelTitleBar = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
			this.pictureBoxObvotoLogo = new System.Windows.Forms.PictureBox();
			this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
			this.labelAppTitle = new Obvoto.BaseClasses.UI.AdvancedLabel();
			this.buttonBetaLogo = new Obvoto.BaseClasses.UI.ImageButton();
			this.panelSidebar = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.panelSidebarScrolling = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.captureSidebar1 = new GameCaptureSidebarCapture();
			this.captureWindow = new GameCapture.Controls.AdvancedVideoWindow();
			this.editSidebar1 = new GameCaptureSidebarEdit();
			this.resultWindow = new GameCapture.Controls.AdvancedVideoWindow();
			this.panelVideoWrapper = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.panelEditorAndRecordWrapper = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.bottomBarControlBar = new GameCaptureControlBar();
			this.gameCaptureEditor1 = new GameCaptureEditor();
			this.panelTopLeftCorner = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.panelTopRightCorner = new Obvoto.BaseClasses.UI.AdvancedPanel();
			this.tableLayoutPanelOuterWrapper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonAbout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonMinimize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonMaximize)).BeginInit();
			this.tableLayoutPanelModeButtons.SuspendLayout();
			this.panelModeButtonWrapper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonCapture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
			this.tableLayoutPanelTitleBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxObvotoLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBetaLogo)).BeginInit();
			this.panelSidebar.SuspendLayout();
			this.panelSidebarScrolling.SuspendLayout();
			this.panelVideoWrapper.SuspendLayout();
			this.panelEditorAndRecordWrapper.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelOuterWrapper
			// 
			this.tableLayoutPanelOuterWrapper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.tableLayoutPanelOuterWrapper.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tableLayoutPanelOuterWrapper.ColumnCount = 4;
			this.tableLayoutPanelOuterWrapper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOuterWrapper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanelOuterWrapper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanelOuterWrapper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 418F));
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.tableLayoutPanelWindowControls, 2, 0);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.tableLayoutPanelTitleBar, 0, 0);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.panelSidebar, 3, 2);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.panelVideoWrapper, 0, 1);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.panelEditorAndRecordWrapper, 0, 3);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.panelTopLeftCorner, 2, 1);
			this.tableLayoutPanelOuterWrapper.Controls.Add(this.panelTopRightCorner, 1, 1);
			this.tableLayoutPanelOuterWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOuterWrapper.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelOuterWrapper.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelOuterWrapper.Name = "tableLayoutPanelOuterWrapper";
			this.tableLayoutPanelOuterWrapper.RowCount = 4;
			this.tableLayoutPanelOuterWrapper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanelOuterWrapper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.tableLayoutPanelOuterWrapper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOuterWrapper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 146F));
			this.tableLayoutPanelOuterWrapper.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.tableLayoutPanelOuterWrapper.Size = new System.Drawing.Size(1280, 720);
			this.tableLayoutPanelOuterWrapper.TabIndex = 0;
			// 
			// tableLayoutPanelWindowControls
			// 
			this.tableLayoutPanelWindowControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tableLayoutPanelWindowControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
			this.tableLayoutPanelWindowControls.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tableLayoutPanelWindowControls.ColumnCount = 12;
			this.tableLayoutPanelOuterWrapper.SetColumnSpan(this.tableLayoutPanelWindowControls, 2);
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonAbout, 4, 1);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonSettings, 2, 1);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonClose, 10, 2);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonMinimize, 6, 2);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonMaximize, 8, 2);
			this.tableLayoutPanelWindowControls.Controls.Add(this.tableLayoutPanelModeButtons, 1, 2);
			this.tableLayoutPanelWindowControls.Location = new System.Drawing.Point(861, 0);
			this.tableLayoutPanelWindowControls.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelWindowControls.Name = "tableLayoutPanelWindowControls";
			this.tableLayoutPanelWindowControls.RowCount = 6;
			this.tableLayoutPanelOuterWrapper.SetRowSpan(this.tableLayoutPanelWindowControls, 2);
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelWindowControls.Size = new System.Drawing.Size(419, 50);
			this.tableLayoutPanelWindowControls.TabIndex = 9;
			// 
			// buttonAbout
			// 
			this.buttonAbout.BackColor = System.Drawing.Color.Transparent;
			this.buttonAbout.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAbout.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonAbout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonAbout.ForeColor = System.Drawing.Color.White;
			this.buttonAbout.ImageDisabled = global::GameCapture.Properties.Resources.btn_info_disabled;
			this.buttonAbout.ImagePushed = global::GameCapture.Properties.Resources.btn_info_mousedown;
			this.buttonAbout.ImageRegular = global::GameCapture.Properties.Resources.btn_info_active;
			this.buttonAbout.Location = new System.Drawing.Point(289, 9);
			this.buttonAbout.Margin = new System.Windows.Forms.Padding(0);
			this.buttonAbout.Name = "buttonAbout";
			this.tableLayoutPanelWindowControls.SetRowSpan(this.buttonAbout, 4);
			this.buttonAbout.ShadowDistance = 2;
			this.buttonAbout.Size = new System.Drawing.Size(32, 32);
			this.buttonAbout.TabIndex = 13;
			this.buttonAbout.TabStop = false;
			this.buttonAbout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonAbout_MouseClick);
			// 
			// buttonSettings
			// 
			this.buttonSettings.BackColor = System.Drawing.Color.Transparent;
			this.buttonSettings.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSettings.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonSettings.ForeColor = System.Drawing.Color.White;
			this.buttonSettings.ImageDisabled = global::GameCapture.Properties.Resources.btn_settings_disabled;
			this.buttonSettings.ImagePushed = global::GameCapture.Properties.Resources.btn_settings_mousedown;
			this.buttonSettings.ImageRegular = global::GameCapture.Properties.Resources.btn_settings_active;
			this.buttonSettings.Location = new System.Drawing.Point(255, 9);
			this.buttonSettings.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSettings.Name = "buttonSettings";
			this.tableLayoutPanelWindowControls.SetRowSpan(this.buttonSettings, 4);
			this.buttonSettings.ShadowDistance = 2;
			this.buttonSettings.Size = new System.Drawing.Size(32, 32);
			this.buttonSettings.TabIndex = 12;
			this.buttonSettings.TabStop = false;
			this.buttonSettings.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonSettings_MouseClick);
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonClose.ImagePushed = global::GameCapture.Properties.Resources.win_close_mousedown;
			this.buttonClose.ImageRegular = global::GameCapture.Properties.Resources.win_close_active;
			this.buttonClose.Location = new System.Drawing.Point(391, 18);
			this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
			this.buttonClose.Name = "buttonClose";
			this.tableLayoutPanelWindowControls.SetRowSpan(this.buttonClose, 2);
			this.buttonClose.ShadowDistance = 2;
			this.buttonClose.Size = new System.Drawing.Size(14, 14);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.TabStop = false;
			this.buttonClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseClick);
			// 
			// buttonMinimize
			// 
			this.buttonMinimize.BackColor = System.Drawing.Color.Transparent;
			this.buttonMinimize.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMinimize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonMinimize.ImagePushed = global::GameCapture.Properties.Resources.win_minimize_mousedown;
			this.buttonMinimize.ImageRegular = global::GameCapture.Properties.Resources.win_minimize_active;
			this.buttonMinimize.Location = new System.Drawing.Point(335, 18);
			this.buttonMinimize.Margin = new System.Windows.Forms.Padding(0);
			this.buttonMinimize.Name = "buttonMinimize";
			this.tableLayoutPanelWindowControls.SetRowSpan(this.buttonMinimize, 2);
			this.buttonMinimize.ShadowDistance = 2;
			this.buttonMinimize.Size = new System.Drawing.Size(14, 14);
			this.buttonMinimize.TabIndex = 0;
			this.buttonMinimize.TabStop = false;
			this.buttonMinimize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMinimize_MouseClick);
			// 
			// buttonMaximize
			// 
			this.buttonMaximize.BackColor = System.Drawing.Color.Transparent;
			this.buttonMaximize.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonMaximize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonMaximize.ImagePushed = global::GameCapture.Properties.Resources.win_maximize_mousedown;
			this.buttonMaximize.ImageRegular = global::GameCapture.Properties.Resources.win_maximize_active;
			this.buttonMaximize.Location = new System.Drawing.Point(363, 18);
			this.buttonMaximize.Margin = new System.Windows.Forms.Padding(0);
			this.buttonMaximize.Name = "buttonMaximize";
			this.tableLayoutPanelWindowControls.SetRowSpan(this.buttonMaximize, 2);
			this.buttonMaximize.ShadowDistance = 2;
			this.buttonMaximize.Size = new System.Drawing.Size(14, 14);
			this.buttonMaximize.TabIndex = 7;
			this.buttonMaximize.TabStop = false;
			this.buttonMaximize.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonMaximize_MouseClick);
			// 
			// tableLayoutPanelModeButtons
			// 
			this.tableLayoutPanelModeButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tableLayoutPanelModeButtons.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanelModeButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tableLayoutPanelModeButtons.ColumnCount = 1;
			this.tableLayoutPanelModeButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tableLayoutPanelModeButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelModeButtons.Controls.Add(this.panelModeButtonWrapper, 0, 0);
			this.tableLayoutPanelModeButtons.Location = new System.Drawing.Point(1, 24);
			this.tableLayoutPanelModeButtons.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.tableLayoutPanelModeButtons.Name = "tableLayoutPanelModeButtons";
			this.tableLayoutPanelModeButtons.RowCount = 1;
			this.tableLayoutPanelWindowControls.SetRowSpan(this.tableLayoutPanelModeButtons, 4);
			this.tableLayoutPanelModeButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanelModeButtons.Size = new System.Drawing.Size(224, 25);
			this.tableLayoutPanelModeButtons.TabIndex = 8;
			// 
			// panelModeButtonWrapper
			// 
			this.panelModeButtonWrapper.BackColor = System.Drawing.Color.Transparent;
			this.panelModeButtonWrapper.Controls.Add(this.buttonCapture);
			this.panelModeButtonWrapper.Controls.Add(this.buttonEdit);
			this.panelModeButtonWrapper.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelModeButtonWrapper.Location = new System.Drawing.Point(0, 0);
			this.panelModeButtonWrapper.Margin = new System.Windows.Forms.Padding(0);
			this.panelModeButtonWrapper.Name = "panelModeButtonWrapper";
			this.panelModeButtonWrapper.Size = new System.Drawing.Size(180, 25);
			this.panelModeButtonWrapper.TabIndex = 8;
			// 
			// buttonCapture
			// 
			this.buttonCapture.BackColor = System.Drawing.Color.Transparent;
			this.buttonCapture.ButtonFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCapture.ButtonText = "CAPTURE";
			this.buttonCapture.Checked = true;
			this.buttonCapture.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonCapture.EnableShadow = false;
			this.buttonCapture.ForeColor = System.Drawing.Color.White;
			this.buttonCapture.ImageChecked = global::GameCapture.Properties.Resources.tab_empty_left_checked;
			this.buttonCapture.ImageRegular = global::GameCapture.Properties.Resources.tab_empty_left_active;
			this.buttonCapture.IsRadioButton = true;
			this.buttonCapture.Location = new System.Drawing.Point(0, 0);
			this.buttonCapture.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCapture.Name = "buttonCapture";
			this.buttonCapture.Size = new System.Drawing.Size(90, 26);
			this.buttonCapture.TabIndex = 0;
			this.buttonCapture.TabStop = false;
			this.buttonCapture.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonCapture.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonCapture.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonCapture.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonCapture.TextMargin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.buttonCapture.TextMarginChecked = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.buttonCapture.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			this.buttonCapture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonCapture_MouseClick);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = System.Drawing.Color.Transparent;
			this.buttonEdit.ButtonFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonEdit.ButtonText = "EDIT";
			this.buttonEdit.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonEdit.EnableShadow = false;
			this.buttonEdit.ForeColor = System.Drawing.Color.White;
			this.buttonEdit.IconMargin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.buttonEdit.ImageChecked = global::GameCapture.Properties.Resources.tab_empty_right_checked;
			this.buttonEdit.ImageRegular = global::GameCapture.Properties.Resources.tab_empty_right_active;
			this.buttonEdit.IsRadioButton = true;
			this.buttonEdit.Location = new System.Drawing.Point(89, 0);
			this.buttonEdit.Margin = new System.Windows.Forms.Padding(0);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(90, 26);
			this.buttonEdit.TabIndex = 1;
			this.buttonEdit.TabStop = false;
			this.buttonEdit.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonEdit.TextColorHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonEdit.TextColorPushed = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonEdit.TextColorRegular = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(193)))), ((int)(((byte)(193)))));
			this.buttonEdit.TextMargin = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.buttonEdit.TextMarginChecked = new System.Windows.Forms.Padding(-1, 1, 0, 0);
			this.buttonEdit.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			this.buttonEdit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEdit_MouseClick);
			// 
			// tableLayoutPanelTitleBar
			// 
			this.tableLayoutPanelTitleBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanelTitleBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
			this.tableLayoutPanelTitleBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tableLayoutPanelTitleBar.ColumnCount = 6;
			this.tableLayoutPanelOuterWrapper.SetColumnSpan(this.tableLayoutPanelTitleBar, 2);
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 238F));
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
			this.tableLayoutPanelTitleBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelTitleBar.Controls.Add(this.pictureBoxObvotoLogo, 4, 1);
			this.tableLayoutPanelTitleBar.Controls.Add(this.pictureBoxAppIcon, 1, 1);
			this.tableLayoutPanelTitleBar.Controls.Add(this.labelAppTitle, 0, 1);
			this.tableLayoutPanelTitleBar.Controls.Add(this.buttonBetaLogo, 2, 0);
			this.tableLayoutPanelTitleBar.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelTitleBar.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelTitleBar.Name = "tableLayoutPanelTitleBar";
			this.tableLayoutPanelTitleBar.RowCount = 6;
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanelTitleBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelTitleBar.Size = new System.Drawing.Size(861, 50);
			this.tableLayoutPanelTitleBar.TabIndex = 0;
			this.tableLayoutPanelTitleBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanelTitleBar_MouseDoubleClick);
			// 
			// pictureBoxObvotoLogo
			// 
			this.pictureBoxObvotoLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxObvotoLogo.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBoxObvotoLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxObvotoLogo.Image = global::GameCapture.Properties.Resources.GameCapture_Logo;
			this.pictureBoxObvotoLogo.Location = new System.Drawing.Point(496, 15);
			this.pictureBoxObvotoLogo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
			this.pictureBoxObvotoLogo.Name = "pictureBoxObvotoLogo";
			this.tableLayoutPanelTitleBar.SetRowSpan(this.pictureBoxObvotoLogo, 4);
			this.pictureBoxObvotoLogo.Size = new System.Drawing.Size(144, 21);
			this.pictureBoxObvotoLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxObvotoLogo.TabIndex = 15;
			this.pictureBoxObvotoLogo.TabStop = false;
			// 
			// pictureBoxAppIcon
			// 
			this.pictureBoxAppIcon.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxAppIcon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxAppIcon.Image = global::GameCapture.Properties.Resources.GameCaptureIcon;
			this.pictureBoxAppIcon.Location = new System.Drawing.Point(14, 14);
			this.pictureBoxAppIcon.Margin = new System.Windows.Forms.Padding(2);
			this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
			this.tableLayoutPanelTitleBar.SetRowSpan(this.pictureBoxAppIcon, 4);
			this.pictureBoxAppIcon.Size = new System.Drawing.Size(22, 22);
			this.pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxAppIcon.TabIndex = 8;
			this.pictureBoxAppIcon.TabStop = false;
			this.pictureBoxAppIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAppIcon_MouseDoubleClick);
			// 
			// labelAppTitle
			// 
			this.labelAppTitle.AutoEllipsis = true;
			this.labelAppTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelAppTitle.Font = new System.Drawing.Font("微軟正黑體", 13F);
			this.labelAppTitle.ForeColor = System.Drawing.Color.White;
			this.labelAppTitle.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.labelAppTitle.Location = new System.Drawing.Point(3, 12);
			this.labelAppTitle.Name = "labelAppTitle";
			this.labelAppTitle.Size = new System.Drawing.Size(1, 5);
			this.labelAppTitle.TabIndex = 16;
			this.labelAppTitle.UseCompatibleTextRendering = true;
			// 
			// buttonBetaLogo
			// 
			this.buttonBetaLogo.BackColor = System.Drawing.Color.Transparent;
			this.buttonBetaLogo.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBetaLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonBetaLogo.EnableBlend = false;
			this.buttonBetaLogo.ForeColor = System.Drawing.Color.White;
			this.buttonBetaLogo.ImagePushed = global::GameCapture.Properties.Resources.GameCapture_BetaBadge_mousedown;
			this.buttonBetaLogo.ImageRegular = global::GameCapture.Properties.Resources.GameCapture_BetaBadge_active;
			this.buttonBetaLogo.Location = new System.Drawing.Point(51, 13);
			this.buttonBetaLogo.Margin = new System.Windows.Forms.Padding(13, 13, 0, 13);
			this.buttonBetaLogo.Name = "buttonBetaLogo";
			this.tableLayoutPanelTitleBar.SetRowSpan(this.buttonBetaLogo, 6);
			this.buttonBetaLogo.ShadowDistance = 2;
			this.buttonBetaLogo.Size = new System.Drawing.Size(72, 24);
			this.buttonBetaLogo.TabIndex = 13;
			this.buttonBetaLogo.TabStop = false;
			this.buttonBetaLogo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonBetaLogo_MouseClick);
			// 
			// panelSidebar
			// 
			this.panelSidebar.AutoScroll = true;
			this.panelSidebar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.panelSidebar.Controls.Add(this.panelSidebarScrolling);
			this.panelSidebar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSidebar.Location = new System.Drawing.Point(862, 50);
			this.panelSidebar.Margin = new System.Windows.Forms.Padding(0);
			this.panelSidebar.Name = "panelSidebar";
			this.tableLayoutPanelOuterWrapper.SetRowSpan(this.panelSidebar, 2);
			this.panelSidebar.Size = new System.Drawing.Size(418, 670);
			this.panelSidebar.TabIndex = 6;
			// 
			// panelSidebarScrolling
			// 
			this.panelSidebarScrolling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.panelSidebarScrolling.AutoScroll = true;
			this.panelSidebarScrolling.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panelSidebarScrolling.Controls.Add(this.captureSidebar1);
			this.panelSidebarScrolling.Controls.Add(this.editSidebar1);
			this.panelSidebarScrolling.Location = new System.Drawing.Point(0, 0);
			this.panelSidebarScrolling.Margin = new System.Windows.Forms.Padding(0);
			this.panelSidebarScrolling.Name = "panelSidebarScrolling";
			this.panelSidebarScrolling.Size = new System.Drawing.Size(836, 670);
			this.panelSidebarScrolling.TabIndex = 0;
			// 
			// captureSidebar1
			// 
			this.captureSidebar1.Active = false;
			this.captureSidebar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.captureSidebar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.captureSidebar1.Location = new System.Drawing.Point(0, 0);
			this.captureSidebar1.MainForm = null;
			this.captureSidebar1.Margin = new System.Windows.Forms.Padding(0);
			this.captureSidebar1.Name = "captureSidebar1";
			this.captureSidebar1.Size = new System.Drawing.Size(418, 670);
			this.captureSidebar1.TabIndex = 0;
			this.captureSidebar1.VideoWindow = this.captureWindow;
			// 
			// captureWindow
			// 
			this.captureWindow.AspectRatio = Obvoto.VideoCapture.VideoCapture_AspectRatio.Format_16_9;
			this.captureWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.captureWindow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.captureWindow.InputFormatString = "";
			this.captureWindow.InstantGameviewWindow = null;
			this.captureWindow.Location = new System.Drawing.Point(0, 0);
			this.captureWindow.Margin = new System.Windows.Forms.Padding(0);
			this.captureWindow.MasterCopyWindow = null;
			this.captureWindow.Mode = GameCapture.Controls.VideoWindowMode.NoDevice;
			this.captureWindow.Name = "captureWindow";
			this.captureWindow.RecordingAndOnAirIndicator = null;
			this.captureWindow.Size = new System.Drawing.Size(860, 524);
			this.captureWindow.TabIndex = 0;
			this.captureWindow.Type = GameCapture.Controls.VideoWindowType.Device;
			// 
			// editSidebar1
			// 
			this.editSidebar1.Active = false;
			this.editSidebar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
			this.editSidebar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.editSidebar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.editSidebar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.editSidebar1.Location = new System.Drawing.Point(418, 0);
			this.editSidebar1.MainForm = null;
			this.editSidebar1.Margin = new System.Windows.Forms.Padding(0);
			this.editSidebar1.Name = "editSidebar1";
			this.editSidebar1.Size = new System.Drawing.Size(418, 670);
			this.editSidebar1.TabIndex = 1;
			this.editSidebar1.VideoWindow = this.resultWindow;
			// 
			// resultWindow
			// 
			this.resultWindow.AspectRatio = Obvoto.VideoCapture.VideoCapture_AspectRatio.Format_16_9;
			this.resultWindow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.resultWindow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resultWindow.InputFormatString = "";
			this.resultWindow.InstantGameviewWindow = null;
			this.resultWindow.Location = new System.Drawing.Point(0, 0);
			this.resultWindow.Margin = new System.Windows.Forms.Padding(0);
			this.resultWindow.MasterCopyWindow = null;
			this.resultWindow.Mode = GameCapture.Controls.VideoWindowMode.Waiting;
			this.resultWindow.Name = "resultWindow";
			this.resultWindow.RecordingAndOnAirIndicator = null;
			this.resultWindow.Size = new System.Drawing.Size(860, 524);
			this.resultWindow.TabIndex = 1;
			this.resultWindow.Type = GameCapture.Controls.VideoWindowType.FilePlayer;
			// 
			// panelVideoWrapper
			// 
			this.panelVideoWrapper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.panelVideoWrapper.Controls.Add(this.captureWindow);
			this.panelVideoWrapper.Controls.Add(this.resultWindow);
			this.panelVideoWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelVideoWrapper.Location = new System.Drawing.Point(0, 50);
			this.panelVideoWrapper.Margin = new System.Windows.Forms.Padding(0);
			this.panelVideoWrapper.Name = "panelVideoWrapper";
			this.tableLayoutPanelOuterWrapper.SetRowSpan(this.panelVideoWrapper, 2);
			this.panelVideoWrapper.Size = new System.Drawing.Size(860, 524);
			this.panelVideoWrapper.TabIndex = 1;
			// 
			// panelEditorAndRecordWrapper
			// 
			this.panelEditorAndRecordWrapper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.panelEditorAndRecordWrapper.Controls.Add(this.bottomBarControlBar);
			this.panelEditorAndRecordWrapper.Controls.Add(this.gameCaptureEditor1);
			this.panelEditorAndRecordWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEditorAndRecordWrapper.Location = new System.Drawing.Point(0, 574);
			this.panelEditorAndRecordWrapper.Margin = new System.Windows.Forms.Padding(0);
			this.panelEditorAndRecordWrapper.Name = "panelEditorAndRecordWrapper";
			this.panelEditorAndRecordWrapper.Size = new System.Drawing.Size(860, 146);
			this.panelEditorAndRecordWrapper.TabIndex = 2;
			// 
			// controlBar1
			// 
			this.bottomBarControlBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.bottomBarControlBar.Collapsed = false;
			this.bottomBarControlBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomBarControlBar.Location = new System.Drawing.Point(0, 0);
			this.bottomBarControlBar.MainForm = null;
			this.bottomBarControlBar.Margin = new System.Windows.Forms.Padding(0);
			this.bottomBarControlBar.Name = "controlBar1";
			this.bottomBarControlBar.Size = new System.Drawing.Size(860, 150);
			this.bottomBarControlBar.TabIndex = 1;
			// 
			// gameCaptureEditor1
			// 
			this.gameCaptureEditor1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));//#3C3C3C
			this.gameCaptureEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gameCaptureEditor1.Location = new System.Drawing.Point(0, 0);
			this.gameCaptureEditor1.Margin = new System.Windows.Forms.Padding(0);
			this.gameCaptureEditor1.Name = "gameCaptureEditor1";
			this.gameCaptureEditor1.Size = new System.Drawing.Size(860, 146);
			this.gameCaptureEditor1.TabIndex = 0;
			// 
			// panelTopLeftCorner
			// 
			this.panelTopLeftCorner.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
			this.panelTopLeftCorner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTopLeftCorner.Location = new System.Drawing.Point(861, 50);
			this.panelTopLeftCorner.Margin = new System.Windows.Forms.Padding(0);
			this.panelTopLeftCorner.Name = "panelTopLeftCorner";
			this.tableLayoutPanelOuterWrapper.SetRowSpan(this.panelTopLeftCorner, 3);
			this.panelTopLeftCorner.Size = new System.Drawing.Size(1, 670);
			this.panelTopLeftCorner.TabIndex = 7;
			// 
			// panelTopRightCorner
			// 
			this.panelTopRightCorner.BackColor = System.Drawing.Color.Black;
			this.panelTopRightCorner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTopRightCorner.Location = new System.Drawing.Point(860, 50);
			this.panelTopRightCorner.Margin = new System.Windows.Forms.Padding(0);
			this.panelTopRightCorner.Name = "panelTopRightCorner";
			this.tableLayoutPanelOuterWrapper.SetRowSpan(this.panelTopRightCorner, 3);
			this.panelTopRightCorner.Size = new System.Drawing.Size(1, 670);
			this.panelTopRightCorner.TabIndex = 8;
			// 
			// DRARORIXGameCapture
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
			this.ClientSize = new System.Drawing.Size(1280, 720);
			this.Controls.Add(this.tableLayoutPanelOuterWrapper);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(1280, 720);
			this.Name = "DRARORIXGameCapture";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DRARORIXGameCapture";
			this.Load += new System.EventHandler(this.GameCaptureFormMain_Load);
			this.LocationChanged += new System.EventHandler(this.GameCaptureFormMain_LocationChanged);
			this.SizeChanged += new System.EventHandler(this.GameCaptureFormMain_SizeChanged);
			this.tableLayoutPanelOuterWrapper.ResumeLayout(false);
			this.tableLayoutPanelWindowControls.ResumeLayout(false);
			this.tableLayoutPanelWindowControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonAbout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonMinimize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonMaximize)).EndInit();
			this.tableLayoutPanelModeButtons.ResumeLayout(false);
			this.panelModeButtonWrapper.ResumeLayout(false);
			this.panelModeButtonWrapper.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonCapture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
			this.tableLayoutPanelTitleBar.ResumeLayout(false);
			this.tableLayoutPanelTitleBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxObvotoLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBetaLogo)).EndInit();
			this.panelSidebar.ResumeLayout(false);
			this.panelSidebarScrolling.ResumeLayout(false);
			this.panelVideoWrapper.ResumeLayout(false);
			this.panelEditorAndRecordWrapper.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
