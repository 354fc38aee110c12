/*
 * Hosts the control bar's playback, capture, streaming, scene and commentary controls, and ties
 * those areas together from one place. The constructor builds the child controls, applies
 * appearance colours and localization, and subscribes to capture state changes. On Load each
 * area's API is set up first and then its controls; every state change and resize then refreshes
 * all four areas and the sizing. When the main form closes, controls are released before their
 * APIs and the subscriptions are dropped. Key presses, close requests and page changes are checked
 * against the current capture state, sometimes after asking the user, and the control's height
 * locks to the first positive height it is given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// Summary description for GameCaptureControlBar.
	/// </summary>
	public partial class GameCaptureControlBar : UserControl, GameCapture.Controls.IDrawableControl
	{
		/// <summary>
		/// Designer-created child controls. They stay null when the constructor returns before
		/// InitializeComponent because no capture API exists, which is why Collapsed,
		/// CollapsedHeight, Height and DrawControlToBitmap check them for null.
		/// </summary>
		private TableLayoutPanel tableLayoutPanelBottom;
		private TableLayoutPanel tableLayoutPanelPlayback;
		private ImageButton buttonMute;
		private ImageTrackBar imageTrackBarTimeshift;
		private TableLayoutPanel tableLayoutPanel3;
		private ImageButton buttonFastRewind;
		private ImageButton buttonLive;
		private ImageButton buttonFastForward;
		private ImageButton buttonPlayPause;
		private ImageButton buttonSnapshot;
		private ImageButton buttonCapture;
		private ImageButton buttonStreamingToggle;
		private ImageProgressBar progressBarStreaming;
		private PictureBox pictureBoxStreamingLogo;
		private AdvancedPanel panelStreamingStatus;
		private AdvancedLabel labelStreamingViewers;
		private TableLayoutPanel tableLayoutPanelDisplay;
		private TableLayoutPanel tableLayoutPanelScenes;
		private AdvancedTableLayoutPanel advancedTableLayoutPanel1;
		private ScrollablePanel scrollablePanelScenes;
		private TableLayoutPanel tableLayoutPanel6;
		private ImageButton buttonAddOverlayToScene;
		private ImageButton buttonEditOverlaySet;
		private TableLayoutPanel tableLayoutPanelCommentary;
		private TableLayoutPanel tableLayoutPanelStreaming;
		private AdvancedPanel advancedPanel2;
		private ImageButton buttonTitleBarCollapse;
		private ImageButton buttonDubbingOnOff;
		private GameCapture.Controls.DisplayPanel displayPanel;
		private AdvancedPanel panelDisplaySpacerLeft;
		private AdvancedPanel panelDisplaySpacerRight;
		private AdvancedFlowLayoutPanel advancedFlowLayoutPanel1;
		private AdvancedLabel labelStreamingFormat;
		private AdvancedLabel advancedLabel3;
		private AdvancedLabel advancedLabel4;
		private AdvancedLabel advancedLabel5;
		private AdvancedLabel advancedLabel6;
		private TableLayoutPanel tableLayoutPanel9;
		private AdvancedPanel panelScenesSpacerLeft;
		private AdvancedPanel panelScenesSpacerRight;
		private AdvancedPanel advancedPanel7;
		private TableLayoutPanel tableLayoutPanelLogoBox;
		private AdvancedLabel labelEditMode;
		private ImageButton buttonTogglePreview;
		private AdvancedLabel labelStreamingProblem;
		private AdvancedFlowLayoutPanel flowLayoutPanelStreamingWarning;
		private ImageButton buttonStreamingWarningLed;
		private AdvancedPanel advancedPanel8;
		private Obvoto.BaseClasses.UI.AdvancedButton buttonNewScenes;

		/// <summary>
		/// Both start at -1,-1, set in the constructor, as a marker that no webcam overlay position
		/// or size has been stored yet.
		/// </summary>
		private EGCPoint webcamOverlayLocation;
		private EGCSize webcamOverlaySize;

		private static List<string> imageFileExtensions;
		private static List<string> webFileExtensions;
		private static List<string> textFileExtensions;
		private static List<string> videoFileExtensions;
		private static string staticText1;
		private static string webcamOverlayName;
		private static string gameCaptureOverlayName;
		private static string gameVideoWebcamOverlayName;
		private static uint staticUInt;
		private static int streamingStatisticsIntervalMs;

		public bool Collapsed
		{
			get
			{

				return collapsed;
			}
			set
			{
				// Check if our value has changed
				if (this.collapsed == value)
				{

					return;
				}

				// The new state is stored before any control is checked, so it is kept even when
				// the designer controls do not exist.
				this.collapsed = value;
				if (this.tableLayoutPanelScenes != null && this.advancedTableLayoutPanel1 != null)
				{
					// The row holding tableLayoutPanelScenes is searched for rather than fixed, so a
					// change to the designer layout does not break collapsing. A row outside
					// RowStyles is left alone.
					int row = ((TableLayoutPanel)this.advancedTableLayoutPanel1).GetRow(this.tableLayoutPanelScenes);
					// Collapsing turns the scenes row into a zero-height absolute row; expanding
					// gives it back a 100 percent share of the remaining space.
					if (row >= 0 && row < ((TableLayoutPanel)this.advancedTableLayoutPanel1).RowStyles.Count)
					{
						if (this.collapsed)
						{
							((TableLayoutPanel)this.advancedTableLayoutPanel1).RowStyles[row].Height = 0;
							((TableLayoutPanel)this.advancedTableLayoutPanel1).RowStyles[row].SizeType = SizeType.Absolute;
						}
						else
						{
							((TableLayoutPanel)this.advancedTableLayoutPanel1).RowStyles[row].Height = 100;
							((TableLayoutPanel)this.advancedTableLayoutPanel1).RowStyles[row].SizeType = SizeType.Percent;
						}
					}
				}
				// Without designer controls the edit overlay button and edit-mode label are not
				// touched.
				if (this.buttonEditOverlaySet == null)
				{
					return;
				}
				// Editing the overlay set is offered only while the bar is expanded.
				this.buttonEditOverlaySet.Visible = !this.collapsed;
				this.labelEditMode.Visible = !this.collapsed;
			}
		}

		/// <summary>
		/// Height of the parts that stay visible when collapsed: the sum of tableLayoutPanel9 and
		/// tableLayoutPanelBottom, for example 40 + 60 = 100. It returns -1 if either panel is
		/// missing, and every read writes a trace line.
		/// </summary>
		public int CollapsedHeight
		{
			get
			{
				int num = -1;
				if (this.tableLayoutPanel9 != null && this.tableLayoutPanelBottom != null)
				{
					num = this.tableLayoutPanel9.Height + this.tableLayoutPanelBottom.Height;
				}
				Log.Instance.TraceLine(TraceLevel.Info, gi.csi(44409) + num);
				return num;
			}
		}

		/// <summary>
		/// Hides the inherited Height, so only code that reads it through this type sees this
		/// value; a plain Control reference still gets base.Height. When the bar is collapsed or
		/// the stream command is disabled, it returns the same two-panel sum as CollapsedHeight,
		/// but 0 rather than -1 if the panels are missing.
		/// </summary>
		public int Height
		{
			get
			{
				int num = base.Height;
				if (Game.Settings.Application_ControlBarCollpased || !Game.Settings.Application_EnableStreamCommand)
				{
					num = 0;
					if (this.tableLayoutPanel9 != null && this.tableLayoutPanelBottom != null)
					{
						num = this.tableLayoutPanel9.Height + this.tableLayoutPanelBottom.Height;
					}
				}
				Log.Instance.TraceLine(TraceLevel.Info, gi.csi(44419) + num);
				return num;
			}
		}

		/// <summary>
		/// Moves the FormClosing subscription from the old form to the new one. Assigning the same
		/// form again returns early, so the handler is never attached twice.
		/// </summary>
		public GameCaptureFormMain MainForm
		{
			get
			{
				return this.mainForm;
			}
			set
			{
				if (this.mainForm == value)
				{
					return;
				}
				if (this.mainForm != null)
				{
					this.mainForm.FormClosing -= this.MainForm_FormClosing;
				}
				this.mainForm = value;
				if (this.mainForm != null)
				{
					this.mainForm.FormClosing += this.MainForm_FormClosing;
				}
			}
		}

		/// <summary>
		/// 0 until SetBoundsCore first receives a positive height; from then on it holds that
		/// height.
		/// </summary>
		private int fixedHeight = 0;
		private bool displayWidthLimited = false;
		private bool collapsed = false;
		private GameCaptureFormMain mainForm = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private bool timeshiftTrackBarHeld = false;
		private PreviewDecoding currentPreviewDecoding = PreviewDecoding.Uninitialized;
		private bool deactivateRecordingAfterStart = false;
		private int previewWindowUpdateRequests = 0;
		private int flashbackSeconds = 0;
		private RecordingStatistics recordingStatistics = new RecordingStatistics();
		private RecordingStatistics streamCopyStatistics = new RecordingStatistics();
		/// <summary>
		/// Set by TryCloseForm once the user confirms closing while recording, streaming or editing
		/// overlays.
		/// </summary>
		private bool closeRequested = false;
		private bool taskbarShowsRecording = false;
		private bool settingTrackBarFromPlayback = false;
		private bool lowDiskSpaceStopped = false;
		private bool isLive = false;
		private bool canCapture = false;
		private bool canPlayPause = false;
		private bool canMute = false;
		private bool canSnapshot = false;
		private bool canTogglePreview = false;
		private bool recordingIsMasterCopy = false;
		private System.Windows.Forms.Timer statusTimer = null;
		private System.Windows.Forms.Timer freeDiskSpaceTimer = null;
		private int currentSpeed = 10;
		private long overlayTimelineOffsetMs = -1;
		private long currentPositionMs = 0;
		private long maxPositionMs = 0;
		private bool initializingCommentaryControls = false;
		public bool ONEWEBCAMONLY = true;
		private bool overlayEditModeActive = false;

		protected OverlayWindowDelegate overlayWindowsCreated = null;
		protected VoidDelegate storeTimeLineDelegate = null;

		private bool streamCommandUIShown = true;
		private bool overlayEditingAllowed = true;
		private int savedSelectedScene = -1;

		private VideoCapture_Format outputFormat = new VideoCapture_Format();
		private List<OverlayPresenter> webcamPresenters = new List<OverlayPresenter>();
		private List<GameCapture.Controls.WPF.OverlayWindow> overlayWindows = new List<GameCapture.Controls.WPF.OverlayWindow>();
		private List<BrowserOverlaySourceInfo> browserOverlaySourceInfos = new List<BrowserOverlaySourceInfo>();

		/// <summary>
		/// -1 means no scene is selected; the discard path in TryCloseForm and TryLeavePage
		/// restores a scene only when this is 0 or more.
		/// </summary>
		private int selectedSceneIndex = -1;

		private bool previewStarted = false;
		private bool initialSceneLoaded = false;
		private bool selectingScene = false;
		private bool timelineEventPending = false;
		private bool revertingSceneSelection = false;
		private COverlaySet currentOverlaySet = null;

		private object overlaySetLock = new object();
		private object sceneLoadLock = new object();

		private COverlayTimeline overlayTimeline = null;
		private GameCapture.Controls.WPF.OverlayWindow webcamOverlayWindow = null;
		private double webcamOverlayAspectRatio = -1;
		/// <summary>
		/// Copy of the scene written back over the selected scene when the user discards edits; it
		/// is cleared after that write so a second prompt cannot write it again.
		/// </summary>
		private COverlaySet undoOverlaySet = null;
		private double lastRequestedAspectRatio = -1;

		public GameCapture_Cropping lastCropping = GameCapture_Cropping.None;

		private List<ToolStripMenuItem> pasteSceneMenuItems = new List<ToolStripMenuItem>();
		private List<ToolStripMenuItem> pasteOverlayMenuItems = new List<ToolStripMenuItem>();
		private bool sceneCopied = false;
		private COverlay copiedOverlay = null;
		/// <summary>
		/// All three ids start from staticUInt as it stands when the instance is created.
		/// </summary>
		private uint gameCaptureOverlayId = staticUInt;
		private uint gameVideoWebcamOverlayId = staticUInt;
		private uint webcamOverlayId = staticUInt;
		private System.Windows.Forms.Timer timerStreamingStatistics = null;
		private System.ComponentModel.BackgroundWorker backgroundWorkerStreamingTransition = null;
		private StreamingFrameRates streamingFrameRates = new StreamingFrameRates();
		private GameCapture.Controls.WPF.PopoverWindow popoverStreamingWarning = null;
		private System.Windows.Forms.Timer timerPulsingLed = null;
		private bool streamingWarningLedRed = true;
		private int maxConcurrentViewers = -1;
		private long concurrentViewersSum = 0;
		private int concurrentViewersSamples = 0;
		private string shareContentUrl = "";
		private string shareVideoId = "";
		private string m_presetOverlayCaption = "";
		private bool m_allowOverlayPositioning = false;

		//-------------------------------------------------------------------------------------
		//
		// Constructor
		//
		//-------------------------------------------------------------------------------------
		public GameCaptureControlBar()
		{
			// Without a capture API nothing is built, so every designer field stays null and no
			// state subscription is made.
			if (Game.VideoCaptureApi == null) { return; }
			Game.VideoCaptureApi.TraceIn(gi.csi(44450), gi.csi(44450));
			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(44504));
			this.InitializeComponent();
			// Detached again in MainForm_FormClosing.
			Game.CaptureStateManager.StateChanged += StateCapture_StateChanged;
			GameCaptureFormMain.UpdateControlColors(this);
			if (Game.Appearance != null)
			{
				// Areas inside the scenes section use the top stream-command colour; the playback,
				// display, streaming and commentary areas below use the bottom colour.
				this.BackColor = Game.Appearance.Application_BackColor;
				this.advancedTableLayoutPanel1.BackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.tableLayoutPanelScenes.BackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.scrollablePanelScenes.PrimaryBackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.scrollablePanelScenes.SecondaryBackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.panelScenesSpacerRight.BackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.panelScenesSpacerLeft.BackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.tableLayoutPanel6.BackColor = Game.Appearance.StreamCommand_BackColor_Top;
				this.tableLayoutPanelBottom.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.tableLayoutPanelPlayback.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.imageTrackBarTimeshift.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.imageTrackBarTimeshift.ForeColor = Game.Appearance.Label_TextColor_Active;
				this.imageTrackBarTimeshift.ForeColorDisabled = Game.Appearance.Label_TextColor_Disabled;
				this.tableLayoutPanelDisplay.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.displayPanel.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.tableLayoutPanelCommentary.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.tableLayoutPanelLogoBox.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.pictureBoxStreamingLogo.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.flowLayoutPanelStreamingWarning.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.panelStreamingStatus.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.progressBarStreaming.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.advancedFlowLayoutPanel1.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.tableLayoutPanelStreaming.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.panelDisplaySpacerRight.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
				this.panelDisplaySpacerLeft.BackColor = Game.Appearance.StreamCommand_BackColor_Bottom;
			}
			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(44535));
			// labelEditMode is set after LocalizeControls, so its explicit string replaces
			// whatever the bulk localization put there.
			Obvoto.BaseClasses.Localization.Loc.LocalizeControls(this);
			this.labelEditMode.Text = Obvoto.BaseClasses.Localization.Loc.GetString(gi.csi(44513));

			// The webcam location and size use -1 values as "not yet known".
			this.overlayTimeline = new COverlayTimeline();
			this.webcamOverlayLocation = new EGCPoint(-1, -1);
			this.webcamOverlaySize = new EGCSize(-1, -1);

			//Force the scrollpanel into LTR
			this.scrollablePanelScenes.RightToLeft = RightToLeft.No;
			// The display's first line uses a 24-pixel digital font, sized in pixels rather than
			// points.
			this.displayPanel.FontLine1 = new Font(Game.DigitalFontFamily, 24.0f, FontStyle.Regular, GraphicsUnit.Pixel);
			// Browser overlay size limits are passed as maximum X and Y, then minimum X and Y, all
			// taken from settings.
			Game.VideoCaptureApi.BrowserOverlay_SetSizeBoundaries(Game.Settings.BrowserOverlays_MaxSizeX, Game.Settings.BrowserOverlays_MaxSizeY, Game.Settings.BrowserOverlays_MinSizeX, Game.Settings.BrowserOverlays_MinSizeY);
			Game.VideoCaptureApi.Webcam_SetMaxHeight(Game.Settings.Webcam_MaxVideoHeight);
			Game.VideoCaptureApi.TraceOut(gi.csi(44450), gi.csi(44450));
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

		private void GameCaptureControlBar_Load(object sender, EventArgs e)
		{
			// Layout is suspended so the many control changes below cause a single layout pass at
			// ResumeLayout.
			this.SuspendLayout();
			// Each area's API is set up before any control is initialised, in the order overlays,
			// capture, streaming, commentary.
			this.InitApi_Overlays();
			this.InitApi_Capture();
			this.InitApi_Streaming();
			this.InitApi_Commentary();
			Game.ToolTips.SetToolTip(this.buttonEditOverlaySet, Loc.GetString(gi.csi(44513)));
			Game.ToolTips.SetToolTip(this.buttonAddOverlayToScene, Loc.GetString(gi.csi(44581)));
			// The collapse tooltip is chosen from the stored collapsed state, the same pair of
			// strings the click handler switches between.
			if (Game.Settings.Application_ControlBarCollpased)
				Game.ToolTips.SetToolTip(this.buttonTitleBarCollapse, Loc.GetString(gi.csi(44662)));
			else
				Game.ToolTips.SetToolTip(this.buttonTitleBarCollapse, Loc.GetString(gi.csi(44724)));
			Game.ToolTips.SetToolTip(this.buttonFastRewind, Loc.GetString(gi.csi(44746)));
			Game.ToolTips.SetToolTip(this.buttonPlayPause, Loc.GetString(gi.csi(44825)));
			Game.ToolTips.SetToolTip(this.buttonFastForward, Loc.GetString(gi.csi(44838)));
			Game.ToolTips.SetToolTip(this.buttonLive, Loc.GetString(gi.csi(44916)));
			Game.ToolTips.SetToolTip(this.buttonCapture, Loc.GetString(gi.csi(44957)));
			Game.ToolTips.SetToolTip(this.buttonSnapshot, Loc.GetString(gi.csi(44972)));
			Game.ToolTips.SetToolTip(this.buttonMute, Loc.GetString(gi.csi(44994)));
			Game.ToolTips.SetToolTip(this.buttonTogglePreview, Loc.GetString(gi.csi(45035)));
			// Applies the saved collapsed state through the property setter, so the scene row and
			// edit controls follow it.
			this.Collapsed = Game.Settings.Application_ControlBarCollpased;
			// Checked is changed with EnableBlend turned off and then on again, the same sequence
			// the collapse click handler uses.
			this.buttonTitleBarCollapse.EnableBlend = false;
			this.buttonTitleBarCollapse.Checked = Game.Settings.Application_ControlBarCollpased;
			this.buttonTitleBarCollapse.EnableBlend = true;
			this.InitControls_Overlays();
			this.InitControls_Capture();
			this.InitControls_Streaming();
			this.InitControls_Commentary();
			// Sizing runs last, after every area has its controls in place.
			this.UpdateDisplaySizing();
			this.UpdateScenesSizing();
			this.ResumeLayout();
		}

		//-------------------------------------------------------------------------------------
		//
		// State Capture StateChanged event
		//
		//-------------------------------------------------------------------------------------
		private void StateCapture_StateChanged(long state)
		{
			// Every capture state change refreshes all four areas and then recomputes display and
			// scenes sizing, whatever the new state is.
			this.UpdateControls_Capture();
			this.UpdateControls_Overlays();
			this.UpdateControls_Streaming();
			this.UpdateControls_Commentary();
			this.UpdateDisplaySizing();
			this.UpdateScenesSizing();
		}

		//-------------------------------------------------------------------------------------
		//
		// Catch Main Form closing to release controls and api
		//
		//-------------------------------------------------------------------------------------	
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// All controls are released before any API, each group in the order overlays, capture,
			// streaming, commentary.
			this.ReleaseControls_Overlays();
			this.ReleaseControls_Capture();
			this.ReleaseControls_Streaming();
			this.ReleaseControls_Commentary();
			this.ReleaseApi_Overlays();
			this.ReleaseApi_Capture();
			this.ReleaseApi_Streaming();
			this.ReleaseApi_Commentary();
			// The handler is removed from Game.UiManager.MainForm, which is not necessarily the
			// form held in mainForm.
			if (Game.UiManager.MainForm != null) { Game.UiManager.MainForm.FormClosing -= this.MainForm_FormClosing; }
			Game.CaptureStateManager.StateChanged -= StateCapture_StateChanged;
			// Runs after everything has been released.
			this.Library_DeleteInvalidRecordingFolders();
		}

		public void StopTimeshiftBeforeClosing()
		{
			// The speed handler is detached first, so a speed change raised while Timeshift_Stop
			// runs no longer reaches this control.
			Game.VideoCaptureApi.TimeshiftPlayer.OnSpeedChanged -= this.Api_PlayerSpeedChanged;
			this.Timeshift_Stop();
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Example: the first call with height 120 stores 120, and a later call asking for 300
			// is laid out at 120. A first call with height 0 stores nothing, so the next positive
			// height becomes the fixed one.
			if (this.fixedHeight > 0)
			{
				// keep the first height to disallow changing
				base.SetBoundsCore(x, y, width, this.fixedHeight, specified);
				return;
			}
			base.SetBoundsCore(x, y, width, height, specified);
			this.fixedHeight = height;
		}

		public void DrawControlToBitmap(Bitmap bitmap)
		{
			// Nothing is drawn when there is no target bitmap or when the designer controls were
			// never created.
			if (bitmap == null) { return; }
			if (this.advancedPanel2 == null) { return; }
			Rectangle rect = this.ClientRectangle;
			// When collapsed, or when the stream command is off, only the top CollapsedHeight
			// pixels of the control are captured.
			if (Game.Settings.Application_ControlBarCollpased || !Game.Settings.Application_EnableStreamCommand)
			{
				rect.Height = this.CollapsedHeight;
			}
			Graphics graphics = Graphics.FromImage(bitmap);
			// The control is rendered into a bitmap of the rectangle's size and then copied
			// unscaled to the target's top-left corner, so the target keeps its own size.
			Bitmap tmp = new Bitmap(rect.Width, rect.Height);
			this.DrawToBitmap(tmp, rect);
			graphics.DrawImageUnscaled(tmp, 0, 0);
			tmp.Dispose();
			graphics.Dispose();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Resizing reruns the same display and scenes sizing that Load and state changes use.
			base.OnSizeChanged(e);
			this.UpdateDisplaySizing();
			this.UpdateScenesSizing();
		}

		private void buttonTitleBarCollapse_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the left mouse button toggles; UiManager and its main form must exist, because
			// the collapse is carried out by the main form.
			if (e.Button != MouseButtons.Left) { return; }
			if (Game.UiManager == null) { return; }
			if (Game.UiManager.MainForm == null) { return; }
			// The new state is the opposite of what the button shows now. It is saved to settings
			// before the main form collapses or expands the bar.
			bool collapse = !this.buttonTitleBarCollapse.Checked;
			Game.Settings.Application_ControlBarCollpased = collapse;
			Game.UiManager.MainForm.CollapseControlBar(collapse);
			// If the button already shows the new state after CollapseControlBar, its Checked
			// state and tooltip are left as they are.
			if (collapse == this.buttonTitleBarCollapse.Checked) { return; }
			this.buttonTitleBarCollapse.EnableBlend = false;
			this.buttonTitleBarCollapse.Checked = collapse;
			this.buttonTitleBarCollapse.EnableBlend = true;
			if (collapse)
			{
				Game.ToolTips.SetToolTip(this.buttonTitleBarCollapse, Loc.GetString(gi.csi(44662)));
			}
			else
			{
				Game.ToolTips.SetToolTip(this.buttonTitleBarCollapse, Loc.GetString(gi.csi(44724)));
			}
		}

		/// <summary>
		/// Offers the key to capture, overlays, streaming and commentary in that order; the first
		/// handler that returns true ends the chain and the later ones never see the key.
		/// </summary>
		public bool HandleKey(Keys keyData)
		{
			bool handled = this.HandleKey_Capture(keyData);
			if (!handled)
			{
				handled = this.HandleKey_Overlays(keyData);
			}
			if (!handled)
			{
				handled = this.HandleKey_Streaming(keyData);
			}
			if (!handled)
			{
				handled = this.HandleKey_Commentary(keyData);
			}
			return handled;
		}

		/// <summary>
		/// Decides whether the main form may close now. The checks run in order of priority:
		/// recording first, then streaming, then overlay edit mode. At most one prompt is shown,
		/// and with none of these states active the form closes.
		/// </summary>
		public bool TryCloseForm()
		{
			bool shouldClose = true;
			if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
			{
				shouldClose = true;
				DialogResult dialogResult = Game.UiManager.ShowMessageBox(true, Loc.GetString(gi.csi(43066)), string.Format(Loc.GetString(gi.csi(43081)), GameCaptureGlobals.PRODUCT_NAME_LONG), Loc.GetString(gi.csi(36665)), Loc.GetString(gi.csi(43166)), MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Cancel)
				{
					shouldClose = false;
				}
				else
				{
					// Confirming stops recording but still returns false, so the form stays open
					// for now; closeRequested is set for the code that handles the end of
					// recording.
					this.closeRequested = true;
					this.ToggleRecording(false);
					shouldClose = false;
				}
			}
			else if ((Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning)) && !Game.CaptureStateManager.HasState(StateCapture.StreamingPending))
			{
				// Asked only while streaming or transitioning and not while the stream is still
				// pending; the message names the provider selected in the capture sidebar.
				DialogResult dialogResult = Game.UiManager.ShowMessageBox(true, Loc.GetString(gi.csi(43222)), string.Format(Loc.GetString(gi.csi(43237)), Game.UiManager.SidebarCapture.SelectedStreamingProviderName, GameCaptureGlobals.PRODUCT_NAME_LONG), Loc.GetString(gi.csi(36665)), Loc.GetString(gi.csi(43274)), MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Cancel)
				{
					shouldClose = false;
				}
				else
				{
					// As with recording, confirming stops streaming but returns false; closing is
					// left for later, with closeRequested set.
					this.closeRequested = true;
					this.ToggleStreaming(false);
					shouldClose = false;
				}
			}
			else if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
			{
				DialogResult alertResult = this.SceneUnsavedChangesAlert();
				if (alertResult == DialogResult.Cancel)
				{
					shouldClose = false;
				}
				else
				{
					// No means discard: the copy kept in undoOverlaySet is written back over the
					// scene at sceneIndex before edit mode ends. It is cleared afterwards so a
					// second prompt cannot restore it again.
					if (alertResult == DialogResult.No && this.undoOverlaySet != null && this.selectedSceneIndex >= 0)
					{
						this.Overlays_SaveScene(this.selectedSceneIndex, this.undoOverlaySet, false);
						this.undoOverlaySet = null;
					}
					this.closeRequested = true;
					// Edit mode ends either way; the last argument is true only when the user
					// chose Yes, and here the form is allowed to close at once.
					this.ActivateEditMode(false, false, alertResult == DialogResult.Yes);
					shouldClose = true;
				}
			}

			return shouldClose;
		}

		/// <summary>
		/// Edit-mode part of TryCloseForm without setting closeRequested: Cancel keeps the current
		/// page, No restores the saved copy, and with edit mode off the page can always be left.
		/// </summary>
		public bool TryLeavePage()
		{
			bool leave = true;
			if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode))
			{
				DialogResult alertResult = this.SceneUnsavedChangesAlert();
				if (alertResult == DialogResult.Cancel)
				{
					leave = false;
				}
				else
				{
					if (alertResult == DialogResult.No && this.undoOverlaySet != null && this.selectedSceneIndex >= 0)
					{
						this.Overlays_SaveScene(this.selectedSceneIndex, this.undoOverlaySet, false);
						this.undoOverlaySet = null;
					}
					// The edits are kept only when the user chose Yes; after Yes or No, leaving
					// the page is allowed.
					this.ActivateEditMode(false, false, alertResult == DialogResult.Yes);
					leave = true;
				}
			}
			return leave;
		}
	}
}
