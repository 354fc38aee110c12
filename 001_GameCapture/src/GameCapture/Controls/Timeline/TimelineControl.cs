/*
 * Implements the edit timeline for a recorded video: a ruler with a draggable playhead sits above
 * a horizontally scrolled strip of clip controls, and the user can split, delete, resize, reorder
 * and export those clips. Clip lists arrive from the video capture API when a player opens or
 * resets, and their stop times are shifted to inclusive values. SetClipListToUI turns them into
 * TimelineClip controls; after every edit GetClipListFromUI reads them back and Player_SetClipList
 * sends them to the player with exclusive stops, keeping an undo history with the newest list at
 * index 0. Pixel and millisecond positions are converted through the TimelineScrollPanel and
 * snapped to GOP start times: edits use the full GOP list, and playhead navigation uses only the
 * starts that lie inside clips. Mouse handlers, four WinForms timers and the flags isSelecting,
 * isResizing and isMovingClip form small state machines, which StopSelection, StopResizing and
 * StopMovingClip end before another gesture begins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.Controls.Timeline
{
	/// <summary>
	/// Hosts the ruler, playhead, clip strip and buttons built in InitializeComponent.
	/// OnCreateControl must run before most members do anything, because timelineScrollPanel stays
	/// null until it installs the scroll panel.
	/// </summary>
	public class TimelineControl : UserControl
	{
        /// <summary>
        /// Last playback speed reported by the player, with zero meaning paused.
        /// StopPlayheadCapture resumes playback at this speed after a playhead drag.
        /// </summary>
        public int CurrentSpeed
        {
            get
            {
                return currentSpeed;
            }
        }

        /// <summary>
        /// Total length of the clip strip as computed by the scroll panel; 0 before OnCreateControl
        /// has installed it.
        /// </summary>
        public ulong DurationMs
        {
            get
            {
                if (timelineScrollPanel == null) return 0;
                return timelineScrollPanel.DurationMs;
            }
        }

        /// <summary>
        /// Playhead position in source-recording milliseconds. It is changed only by SetPlayheadPos
        /// and reset to 0 when the player closes.
        /// </summary>
        public ulong CurrentPositionMs
        {
            get
            {
                return currentPositionMs;
            }
        }

        /// <summary>
        /// Start of the first clip in list order, the target of Jump(Begin); 0 when there are no
        /// clips.
        /// </summary>
        public ulong MinPositionMs
        {
            get
            {
                if (panelClips == null) return 0;

                // ItemsLock is taken around every access to panelClips.Items in this control,
                // including reads like this one.
                lock (panelClips.ItemsLock)
                {
                    if (panelClips.Items.Count > 0)
                    {
                        TimelineClip clip = panelClips.Items[0] as TimelineClip;
                        return clip.ClipInfo.startTimeMs;
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Inclusive stop of the last clip in list order, the target of Jump(End); with no clips it
        /// falls back to DurationMs.
        /// </summary>
        public ulong MaxPositionMs
        {
            get
            {
                if (panelClips == null) return 0;

                lock (panelClips.ItemsLock)
                {
                    if (panelClips.Items.Count > 0)
                    {
                        TimelineClip clip = panelClips.Items[panelClips.Items.Count - 1] as TimelineClip;
                        return clip.ClipInfo.stopTimeMs;
                    }
                }

                return DurationMs;
            }
        }

        /// <summary>
        /// Maps a source-time position to its offset in the edited output by walking the clips in
        /// their current order. Each clip that does not contain the position adds its whole
        /// DurationMs, and the first one that does adds only the part before the position. Example:
        /// with clips A 0..999 and B 5000..6999, position 5500 gives A.DurationMs plus 500. If no
        /// clip contains the position, the result is the sum of all clip durations.
        /// </summary>
        public ulong GetPositionForCurrentOrder(ulong positionMs)
        {
            if (timelineScrollPanel == null) return 0;
            if (tlPlayHead == null) return 0;

            ulong result = 0;

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    // The upper bound accepts stopTimeMs + 1 because the UI keeps stops inclusive
                    // while the player's end is exclusive, so a position on a clip's exclusive end
                    // still counts as inside that clip.
                    if ((positionMs >= clip.ClipInfo.startTimeMs) && !(positionMs > (clip.ClipInfo.stopTimeMs + 1)))
                    {
                        result += positionMs - clip.ClipInfo.startTimeMs;
                        break;
                    }
                    else
                    {
                        result += clip.DurationMs;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Controls whether playback updates may scroll the strip to keep the playhead visible. It
        /// is set when playback starts and when the playhead is released, and
        /// UpdatePlayHeadAutoScroll clears it when the user scrolls the playhead out of view.
        /// </summary>
        public bool EnableAutoScroll
        {
            get
            {
                return enableAutoScroll;
            }
            set
            {
                enableAutoScroll = value;
            }
        }

        /// <summary>
        /// Deletion is allowed when some but not all clips are selected. With no clip selected, it
        /// is allowed when a ruler range selection exists that is narrower than the usable strip
        /// width, so part of the recording always remains.
        /// </summary>
        public bool CanDeleteClip
        {
            get
            {
                if (panelClips == null) return false;

                int itemCount, selectionCount;
                lock (panelClips.ItemsLock)
                {
                    itemCount = panelClips.Items.Count;
                    selectionCount = 0;
                    foreach (TimelineClip clip in panelClips.Items)
                    {
                        if (clip.Selected) selectionCount++;
                    }

                    // Selecting every clip disables deletion. The range-selection branch below is
                    // reached only when no clip is selected.
                    if (selectionCount > 0)
                    {
                        if (selectionCount >= itemCount) return false;

                        return true;
                    }
                }

                if (timelineScrollPanel == null) return false;

                if (System.Drawing.Rectangle.Empty != timelineScrollPanel.SelectionRectangle)
                {
                    // Usable width leaves out the left and right offsets that pad the strip around
                    // the clips.
                    int selectionWidth = timelineScrollPanel.Size.Width - timelineScrollPanel.OffsetLeft - timelineScrollPanel.OffsetRight;
                    if (timelineScrollPanel.SelectionRectangle.Width < selectionWidth)
                    { 
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Exporting a single segment needs at least two clips with exactly one of them selected.
        /// </summary>
        public bool CanExportClip
        {
            get
            {
                if (panelClips == null) return false;

                lock (panelClips.ItemsLock)
                {
                    int itemCount = panelClips.Items.Count;
                    if (itemCount >= 2)
                    {
                        int selectionCount = 0;
                        foreach (TimelineClip clip in panelClips.Items)
                        {
                            if (clip.Selected) selectionCount++;
                        }

                        if (selectionCount == 1)
                        {

                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Splitting is refused when the playhead lies within one pixel of any clip's left or right
        /// edge, so no cut is placed on an existing boundary.
        /// </summary>
        public bool CanSplitClip
        {
            get
            {
                if (timelineScrollPanel == null) return false;
                if (panelClips.Items == null) return false;
                if (tlPlayHead == null) return false;
                if (panelRuler == null) return false;

                // Converts the playhead control's left edge into strip coordinates. Removing the
                // ruler's virtual scroll offset and adding the strip's left offset puts it in the
                // same space as clip Left and Right.
                int positionPx = tlPlayHead.Left + -panelRuler.VirtualLocation.X + timelineScrollPanel.OffsetLeft;
                lock (panelClips.ItemsLock)
                {
                    foreach (TimelineClip clipControl in panelClips.Items)
                    {
                        if ((Math.Abs(positionPx - clipControl.Left) <= 1) ||
                            (Math.Abs(positionPx - clipControl.Right) <= 1))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Smallest height the control can shrink to, which is the ruler row; 0 if the ruler is
        /// missing.
        /// </summary>
        public int MinHeight
        {
            get
            {
                if (panelRuler != null)
                { 
                    return panelRuler.Height;
                }

                return 0;
            }
        }

        /// <summary>
        /// The scroll panel that OnCreateControl installs into panelClips. It is null before then
        /// or if another panel type is set, which is why nearly every method checks it first.
        /// </summary>
        private TimelineScrollPanel timelineScrollPanel
        {
            get
            {
                if (panelClips == null) return null;
                if (panelClips.ScrollPanel == null) return null;
                if (!(panelClips.ScrollPanel is TimelineScrollPanel)) return null;

                return panelClips.ScrollPanel as TimelineScrollPanel;
            }
        }

        /// <summary>
        /// True between a successful OnPlayerOpened and the next OnPlayerClosed; OnPlayerClosed
        /// does nothing while it is false.
        /// </summary>
        bool isPlayerOpened = false;

        /// <summary>
        /// Current zoom in pixels per second, kept between the MIN and MAX constants by
        /// SetPixelsPerSecond. Clip widths are duration × zoom / 1000; for example, 4000 ms at 20
        /// px/s is 80 px.
        /// </summary>
        int currentPixelsPerSecond = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;
        int currentSpeed = 0;

        bool enableAutoScroll = false;

        ulong currentPositionMs = 0;

        /// <summary>
        /// All GOP start times reported when the player opened, in the order received. Resizing and
        /// range deletion snap to these.
        /// </summary>
        List<ulong> gopStartPositionsMs = new List<ulong>();
        /// <summary>
        /// The entries of gopStartPositionsMs that lie inside some current clip, rebuilt by
        /// UpdateValidGopStartPositions after every clip list change. Playhead movement snaps to
        /// these, so the playhead does not rest in a removed region.
        /// </summary>
        List<ulong> validGopStartPositionsMs = new List<ulong>();

        /// <summary>
        /// Set between BeginUpdateClipListUI and EndUpdateClipListUI, so that
        /// ScrollPanel_LocationChanged moves only the ruler, not the playhead, while the strip is
        /// rebuilt or resized.
        /// </summary>
        bool isUpdatingClipList = false;

        ContextMenuStrip contextMenu = null;

        /// <summary>
        /// Screen-space anchor for dragging the ruler's splitter strip to change the editor height.
        /// </summary>
        System.Drawing.Point rulerMousePosition = System.Drawing.Point.Empty;

        /// <summary>
        /// Client-space anchor of the last playhead drag step. It is shifted after snapping and
        /// clamping, so the next mouse move is measured from where the playhead actually ended up.
        /// </summary>
        System.Drawing.Point playheadMousePosition = System.Drawing.Point.Empty;
        bool isSelecting = false;
        /// <summary>
        /// Strip pixel position of the playhead when a Ctrl range selection began; -1 when there is
        /// none.
        /// </summary>
        int selectionStartPx = -1;
        /// <summary>
        /// Signed pixel distance past the edge zone during a playhead drag. movePlayHeadTimer uses
        /// it to scroll at a rate proportional to how far outside the zone the mouse is.
        /// </summary>
        int playheadScrollDistance = 0;

        Timer movePlayHeadTimer = null;

        /// <summary>
        /// Resize cursors. The last part of each name tells which directions the dragged edge can
        /// still move; scrollPanel_MouseMove picks one by comparing the clip with its original
        /// bounds.
        /// </summary>
        Cursor cursorLeftResizeLeft = null;
        Cursor cursorLeftResizeLeftRight = null;
        Cursor cursorLeftResizeRight = null;

        Cursor cursorRightResizeLeft = null;
        Cursor cursorRightResizeLeftRight = null;
        Cursor cursorRightResizeRight = null;

        /// <summary>
        /// Undo history of clip lists with the newest entry at index 0. clipListHistoryIndex points
        /// at the list currently shown, so Undo moves to higher indices and Redo to lower ones.
        /// </summary>
        List<List<VideoCapture_Clip>> clipListHistory = new List<List<VideoCapture_Clip>>();
        int clipListHistoryIndex = -1;

        /// <summary>
        /// Client-space mouse anchor during an edge resize, advanced by UpdateResizing by the
        /// distance it consumed.
        /// </summary>
        System.Drawing.Point resizeMousePosition = System.Drawing.Point.Empty;
        bool isResizing = false;
        TimelineClip resizeClip = null;
        
        /// <summary>
        /// Runs while the mouse is beyond the strip's edge zone during a resize, applying
        /// resizeScrollDistance on every tick.
        /// </summary>
        Timer resizeClipTimer = null;
        int resizeScrollDistance = 0;
        /// <summary>
        /// Pixels accumulated by timerResizeClip_Tick while each requested step is too small to
        /// reach the next GOP, so slow edge scrolling still moves the edge eventually.
        /// </summary>
        int resizeScrollOffset = 0;

        bool isMovingClip = false;

        /// <summary>
        /// Press-and-hold timer armed on mouse down; if the mouse has not moved when it fires, a
        /// clip drag starts.
        /// </summary>
        Timer startMoveClipTimer = null;
        System.Drawing.Point moveClipMousePosition = System.Drawing.Point.Empty;

        /// <summary>
        /// Clip being dragged. It stays in its list slot but is drawn shifted by
        /// LeftOffsetForMoving until it crosses a neighbour's midpoint.
        /// </summary>
        TimelineClip movingClip = null;

        Timer moveClipTimer = null;
        /// <summary>
        /// Signed pixel distance past the edge zone during a clip drag, used by timerMoveClip_Tick
        /// to scroll the strip.
        /// </summary>
        int moveScrollDistance = 0;

        /// <summary>
        /// Static, so every TimelineControl instance shares one value. OnPlayerGetPlaybackState
        /// reads its speed before replacing it.
        /// </summary>
        static VIDEO_CAPTURE_PLAYBACK_STATE lastPlaybackState;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TimelinePlayhead tlPlayHead;
        private ScrollablePanel panelClips;
        private TimelineRulerPanel panelRuler;
        private ImageButton btnZoomIn;
        private ImageButton btnZoomOut;
        private System.Windows.Forms.TableLayoutPanel panelButtons;
        private ImageButton btnCut;
        private ImageButton btnDelete;

        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Turns on double buffering, applies theme colours, loads the six resize cursors and
		/// creates the four timers disabled; the mouse handlers enable them later. Subscriptions to
		/// player events wait until OnCreateControl.
		/// </summary>
		public TimelineControl()
		{
			Obvoto.BaseClasses.Signature.SignatureCheck chk = new Obvoto.BaseClasses.Signature.SignatureCheck();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			InitializeComponent();

            if (Game.Appearance != null)
            {
                this.BackColor = Game.Appearance.Editor_BackColor_Top;
                tableLayoutPanel1.BackColor = Game.Appearance.Editor_BackColor_Top;
                panelClips.PrimaryBackColor = Game.Appearance.Editor_BackColor_Top;
                panelClips.SecondaryBackColor = Game.Appearance.Editor_BackColor_Top;
                panelButtons.BackColor = Game.Appearance.Editor_BackColor_Top;
                panelRuler.BackColor = Game.Appearance.Editor_BackColor_Top;
                tlPlayHead.TriangleColor = Game.Appearance.Editor_TimelineMarker_TriangleColor;
                tlPlayHead.LineColor1 = Game.Appearance.Editor_TimelineMarker_LeftLineColor;
                tlPlayHead.LineColor2 = Game.Appearance.Editor_TimelineMarker_RightLineColor;
            }

            cursorLeftResizeLeft = Common.GetCursorFromResource(Properties.Resources.cursor_left_resize_left);
            cursorLeftResizeLeftRight = Common.GetCursorFromResource(Properties.Resources.cursor_left_resize_leftright);
            cursorLeftResizeRight = Common.GetCursorFromResource(Properties.Resources.cursor_left_resize_right);
            cursorRightResizeLeft = Common.GetCursorFromResource(Properties.Resources.cursor_right_resize_left);
            cursorRightResizeLeftRight = Common.GetCursorFromResource(Properties.Resources.cursor_right_resize_leftright);
            cursorRightResizeRight = Common.GetCursorFromResource(Properties.Resources.cursor_right_resize_right);

            movePlayHeadTimer = new Timer();
            movePlayHeadTimer.Enabled = false;
            movePlayHeadTimer.Interval = (int)GameCapture.GameCaptureGlobals.TIMELINE_PLAYHEAD_SCROLL_TIMER_MS;
            movePlayHeadTimer.Tick += new EventHandler(movePlayHeadTimer_Tick);

            startMoveClipTimer = new Timer();
            startMoveClipTimer.Enabled = false;
            // This interval is the hold delay that separates a plain click from the start of a
            // clip drag.
            startMoveClipTimer.Interval = (int)GameCapture.GameCaptureGlobals.TIMELINE_MOVE_CLIPS_TIMER_MS;
            startMoveClipTimer.Tick += new EventHandler(timerStartMoveClip_Tick);

            moveClipTimer = new Timer();
            moveClipTimer.Enabled = false;
            // Clip-drag and resize scrolling share the playhead scroll interval, so all three
            // edge-scroll modes tick at the same rate.
            moveClipTimer.Interval = (int)GameCapture.GameCaptureGlobals.TIMELINE_PLAYHEAD_SCROLL_TIMER_MS;
            moveClipTimer.Tick += new EventHandler(timerMoveClip_Tick);

            resizeClipTimer = new Timer();
            resizeClipTimer.Enabled = false;
            resizeClipTimer.Interval = (int)GameCapture.GameCaptureGlobals.TIMELINE_PLAYHEAD_SCROLL_TIMER_MS;
            resizeClipTimer.Tick += new EventHandler(timerResizeClip_Tick);
		}

		#region UserControl events

        /// <summary>
        /// Runs once the window exists. It subscribes to player events, sets tooltips, and then
        /// creates the TimelineScrollPanel, aligning the strip and ruler offsets with the playhead
        /// so that pixel 0 of both sits under the playhead's centre line.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
                Game.VideoCaptureApi.PlayerClosed += new BoolDelegate(Api_PlayerClosed);

                Game.VideoCaptureApi.FilePlayer.OnApi_PlayerResetClipList += new VideoCaptureApiEx.PlayerResetClipList_Delegate(FilePlayer_OnApi_PlayerResetClipList);
                Game.VideoCaptureApi.FilePlayer.OnApi_PlayerGetPlaybackState += new VideoCaptureApiEx.PlayerStateResponse_Delegate(Api_PlayerGetPlaybackState);
                Game.VideoCaptureApi.FilePlayer.OnSpeedChanged += new IntDelegate(Api_PlayerSpeedChanged);
            }

            if (Game.ToolTips != null)
            {
                Game.ToolTips.SetToolTip(btnCut, Loc.GetString("EDIT_TIMELINE_BUTTON_SPLIT"));
                Game.ToolTips.SetToolTip(btnDelete, Loc.GetString("EDIT_TIMELINE_BUTTON_DELETE"));
                Game.ToolTips.SetToolTip(btnZoomIn, Loc.GetString("EDIT_TIMELINE_BUTTON_ZOOM_IN"));
                Game.ToolTips.SetToolTip(btnZoomOut, Loc.GetString("EDIT_TIMELINE_BUTTON_ZOOM_OUT"));
            }

            // The scroll panel is created here and not in InitializeComponent. Until it is
            // assigned below, timelineScrollPanel returns null and most public members do nothing.
            TimelineScrollPanel scrollPanel = new TimelineScrollPanel(panelClips);
            scrollPanel.Playhead = tlPlayHead;
            scrollPanel.SizeChanged += new EventHandler(ScrollPanel_SizeChanged);
            scrollPanel.LocationChanged += new EventHandler(ScrollPanel_LocationChanged);
            scrollPanel.MouseDown += new MouseEventHandler(scrollPanel_MouseDown);
            scrollPanel.MouseMove += new MouseEventHandler(scrollPanel_MouseMove);
            scrollPanel.MouseUp += new MouseEventHandler(scrollPanel_MouseUp);
            scrollPanel.LostFocus += new EventHandler(scrollPanel_LostFocus);

            if (tlPlayHead != null)
            {
                // OffsetLeft is half the playhead width, so the playhead's centre line rather than
                // its left edge marks position 0. OffsetRight adds the zoom button widths because
                // the ruler ends where the button column starts, while the strip spans both
                // columns.
                scrollPanel.OffsetLeft = tlPlayHead.Width / 2;
                scrollPanel.OffsetRight = btnZoomOut.Width + btnZoomIn.Width + (tlPlayHead.Width - scrollPanel.OffsetLeft);
            }

            panelClips.EnableKeyHandling = false;
            panelClips.EnableMouseWheelHandling = false;
            panelClips.ScrollPanel = scrollPanel;

            if ((panelRuler != null) && (tlPlayHead != null))
            {
                panelRuler.VirtualLocation = new System.Drawing.Point(0, 0);
                panelRuler.VirtualSize = panelRuler.Size;
                // The ruler splits the playhead width the same way as the strip, keeping ticks and
                // clips aligned; for the 11 px playhead that is 5 on the left and 6 on the right.
                panelRuler.OffsetLeft = tlPlayHead.Width / 2;
                panelRuler.OffsetRight = tlPlayHead.Width - panelRuler.OffsetLeft;
            }

            if (tlPlayHead != null)
            {
                tlPlayHead.LineParent = scrollPanel;
            }
        }

        /// <summary>
        /// Stops and disposes the timers so no Tick runs on a destroyed control, then unsubscribes
        /// from the API. Removing a newly created delegate works because delegate equality compares
        /// target and method.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (movePlayHeadTimer != null)
            {
                movePlayHeadTimer.Enabled = false;
                movePlayHeadTimer.Dispose();
                movePlayHeadTimer = null;
            }

            if (startMoveClipTimer != null)
            {
                startMoveClipTimer.Enabled = false;
                startMoveClipTimer.Dispose();
                startMoveClipTimer = null;
            }

            if (moveClipTimer != null)
            {
                moveClipTimer.Enabled = false;
                moveClipTimer.Dispose();
                moveClipTimer = null;
            }

            if (resizeClipTimer != null)
            {
                resizeClipTimer.Enabled = false;
                resizeClipTimer.Dispose();
                resizeClipTimer = null;
            }

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.PlayerOpened -= new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
                Game.VideoCaptureApi.PlayerClosed -= new BoolDelegate(Api_PlayerClosed);

                Game.VideoCaptureApi.FilePlayer.OnApi_PlayerResetClipList -= new VideoCaptureApiEx.PlayerResetClipList_Delegate(FilePlayer_OnApi_PlayerResetClipList);
                Game.VideoCaptureApi.FilePlayer.OnApi_PlayerGetPlaybackState -= new VideoCaptureApiEx.PlayerStateResponse_Delegate(Api_PlayerGetPlaybackState);
                Game.VideoCaptureApi.FilePlayer.OnSpeedChanged -= new IntDelegate(Api_PlayerSpeedChanged);
            }

            base.OnHandleDestroyed(e);
        }

		#endregion

		#region Buttons

        /// <summary>
        /// Only left clicks act. After splitting, the cut button is refreshed, because the playhead
        /// now sits on a clip boundary where CanSplitClip is false.
        /// </summary>
        private void buttonCut_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            SplitClip();

            if (btnCut == null) return;

            btnCut.Enabled = CanSplitClip;
        }

        /// <summary>
        /// The delete button's own state is refreshed through ItemSelectionChanged, which
        /// StopSelection calls during deletion.
        /// </summary>
        private void buttonDelete_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            DeleteClips();
        }

        /// <summary>
        /// Each wheel notch moves one GOP forward or back whatever the delta's size. During an edge
        /// resize, Jump moves the edge instead of the playhead.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (e.Delta == 0) return;

            int numGops = e.Delta > 0 ? 1 : -1;
            Jump(JumpType.Steps, numGops);
        }

        /// <summary>
        /// Button states are refreshed only while the control is visible; OnVisibleChanged does the
        /// refresh when it is shown again.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (!this.Visible) return;

            UpdateEnabledState();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (!this.Visible) return;

            UpdateEnabledState();
        }

		#endregion

		#region VideoCaptureApi events

        /// <summary>
        /// Player events are posted to the control's thread with BeginInvoke, so the On... handlers
        /// run later and asynchronously, possibly after other state has changed.
        /// </summary>
        void Api_PlayerOpened(VideoCapture_PlayerOpenResponseManaged response)
        {
            this.BeginInvoke(new VideoCaptureApiEx.PlayerOpenResponse_Delegate(OnPlayerOpened), new object[] { response });
        }

        /// <summary>
        /// Rebuilds everything for a newly opened recording. It resets through OnPlayerClosed,
        /// loads the GOP starts and clip list, seeds the undo history, picks a zoom that fills the
        /// control and puts the playhead at 0. Redraw stays suspended until the end, so
        /// intermediate states are not painted.
        /// </summary>
        void OnPlayerOpened(VideoCapture_PlayerOpenResponseManaged response)
        {
            if (!response.data.success) return;

            if (gopStartPositionsMs == null) return;
            if (validGopStartPositionsMs == null) return;
            if (clipListHistory == null) return;
            if (panelClips == null) return;
            if (tlPlayHead == null) return;
            if (panelRuler == null) return;
            if (timelineScrollPanel == null) return;
           
            panelClips.SetRedraw(false);

            // Clears state left by a previous recording; it does nothing when no player was open.
            OnPlayerClosed(true);

            foreach (ulong val in response.gopStartPositionsMs)
            {
                gopStartPositionsMs.Add(val);
            }

            List<VideoCapture_Clip> clipList = new List<VideoCapture_Clip>();
            for (int i = 0; i < response.clipList.Count; i++)
            { 
                VideoCapture_Clip clip = response.clipList[i];
                // The API reports exclusive stop times; subtracting 1 makes them inclusive for the
                // UI, so 0..10000 becomes 0..9999. Player_SetClipList adds the 1 back before
                // sending.
                clip.originalStopTimeMs--;
                clip.stopTimeMs--;
                clipList.Add(clip);
            }

            SetClipListToUI(ref clipList, false);

            // The loaded list becomes the only history entry, so Undo has nothing earlier to go
            // to.
            clipListHistory.Add(clipList);
            clipListHistoryIndex = 0;

            // Only when the strip is narrower than the control, zoom is doubled from the minimum
            // until the computed strip width first exceeds the control width; if no tried value
            // does, the maximum is used. Example with hypothetical steps 8 and 16, a 60 s
            // recording, zero offsets and a 700 px control: 8 gives 480 px and 16 gives 960 px, so
            // 16 is chosen.
            if (timelineScrollPanel.Size.Width < this.Width)
            {
                int pixelPerSecond = GameCaptureGlobals.TIMELINE_MAX_PIXELS_PER_SECOND;
                for (int i = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND; i < GameCaptureGlobals.TIMELINE_MAX_PIXELS_PER_SECOND; i *= 2)
                {
                    int calcSizeWidth = (int)((ulong)((long)timelineScrollPanel.DurationMs * i) / 1000) + timelineScrollPanel.OffsetLeft + timelineScrollPanel.OffsetRight;
                    if (calcSizeWidth > this.Width)
                    {
                        pixelPerSecond = i;
                        break;
                    }
                }

                SetPixelsPerSecond(pixelPerSecond);
            }

            // A positionMs of ulong.MaxValue tells SetPlayheadPos to derive the time from the
            // pixel position; onlyUpdateUI false lets it seek the player.
            SetPlayheadPos(0, false, true, ulong.MaxValue);

            timelineScrollPanel.Location = new System.Drawing.Point(0, timelineScrollPanel.Location.Y);

            panelClips.SetRedraw(true);
            
            isPlayerOpened = true;
        }

        void Api_PlayerClosed(bool success)
        {
            this.BeginInvoke(new BoolDelegate(OnPlayerClosed), new object[] { success });
        }

        /// <summary>
        /// Public so that OnPlayerOpened can reuse it as a reset. It stops thumbnails and the
        /// selection, clears clips, GOP lists and history, and returns zoom, ruler and playhead to
        /// their initial state.
        /// </summary>
        public void OnPlayerClosed(bool success)
        {
            if (!isPlayerOpened) return;

            if (panelClips == null) return;
            if (panelRuler == null) return;
            if (tlPlayHead == null) return;
            if (timelineScrollPanel == null) return;
            if (gopStartPositionsMs == null) return;
            if (validGopStartPositionsMs == null) return;

            timelineScrollPanel.StopThumbnailThread();

            StopSelection();

            currentPixelsPerSecond = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;

            lock (panelClips.ItemsLock)
            {
                panelClips.Items.Clear();
            }

            panelRuler.VirtualLocation = new System.Drawing.Point(0, 0);
            panelRuler.PixelsPerSecond = currentPixelsPerSecond;

            timelineScrollPanel.PixelsPerSecond = currentPixelsPerSecond;

            currentPositionMs = 0;
            tlPlayHead.Location = new System.Drawing.Point(0, tlPlayHead.Top);

            gopStartPositionsMs.Clear();
            validGopStartPositionsMs.Clear();

            clipListHistory.Clear();
            // Index 0 with an empty history; OnPlayerOpened adds the first entry straight after.
            clipListHistoryIndex = 0;

            isPlayerOpened = false;
        }

        void FilePlayer_OnApi_PlayerResetClipList(List<VideoCapture_Clip> clipList)
        {
            this.BeginInvoke(new VideoCaptureApiEx.PlayerResetClipList_Delegate(OnPlayerResetClipList), new object[] { clipList });
        }

        /// <summary>
        /// Applies a clip list pushed by the player, such as the result of the reset menu action.
        /// Stops are converted to inclusive, and Player_SetClipList(true) records it as a new undo
        /// entry and sends it back to the player.
        /// </summary>
        void OnPlayerResetClipList(List<VideoCapture_Clip> apiClipList)
        {
            if (apiClipList != null)
            {
                List<VideoCapture_Clip> clipList = new List<VideoCapture_Clip>();
                for (int i = 0; i < apiClipList.Count; i++)
                {
                    VideoCapture_Clip clip = apiClipList[i];
                    clip.originalStopTimeMs--;
                    clip.stopTimeMs--;
                    clipList.Add(clip);
                }

                SetClipListToUI(ref clipList, false);
                Player_SetClipList(true);
            }
        }

        /// <summary>
        /// Failed state responses are dropped before being marshalled to the control's thread.
        /// </summary>
        void Api_PlayerGetPlaybackState(VIDEO_CAPTURE_PLAYBACK_STATE response)
        {
            if (!response.Success) return;

            this.BeginInvoke(new VideoCaptureApiEx.PlayerStateResponse_Delegate(OnPlayerGetPlaybackState), new object[] { response }); 
        }

        /// <summary>
        /// Moves the playhead to the reported playback position without seeking. Nothing happens
        /// while both the previously stored state's speed and currentSpeed are zero. If the user
        /// holds the playhead or the ruler has no width, the state is stored but the playhead stays
        /// put. Auto-scroll is suppressed while the scrollbar thumb is held.
        /// </summary>
        void OnPlayerGetPlaybackState(VIDEO_CAPTURE_PLAYBACK_STATE response)
        {
            int speed = lastPlaybackState.Speed;

            if ((speed == 0) && (currentSpeed == 0)) return;

            lastPlaybackState = response;

            if ((tlPlayHead != null) && tlPlayHead.Capture) return;

            if (panelRuler == null) return;
            if (panelRuler.WidthWithoutOffset <= 0) return;

            bool autoScroll = EnableAutoScroll;
            if (panelClips.ThumbDown) autoScroll = false;
            SetPlayheadPos(PositionToPx((ulong)response.PosMsec), true, autoScroll, ulong.MaxValue);
        }

        void Api_PlayerSpeedChanged(int speed)
        {
            this.BeginInvoke(new IntDelegate(OnPlayerSpeedChanged), new object[] { speed });
        }

        /// <summary>
        /// Ignored while the user drags the playhead. Any speed change ends a range selection, and
        /// starting playback enables auto-scroll. Pausing snaps the playhead to the nearest valid
        /// GOP start, which makes the time a GOP start so that SetPlayheadPos seeks the player to
        /// it.
        /// </summary>
        void OnPlayerSpeedChanged(int speed)
        {
            if ((tlPlayHead != null) && tlPlayHead.Capture) return;

            if (currentSpeed == speed) return;

            StopSelection();
            currentSpeed = speed;
            if (currentSpeed != 0) enableAutoScroll = true;

            if (currentSpeed != 0) return;

            int playheadPos = GetNearestGOPStartPositionPx(ref validGopStartPositionsMs, tlPlayHead.Left + -panelRuler.VirtualLocation.X);
            SetPlayheadPos(playheadPos, true, false, ulong.MaxValue);
        }

		#endregion

		#region TimelineControl

        /// <summary>
        /// Steps one entry older in the history (a higher index) and shows it.
        /// Player_SetClipList(false) sends it to the player without touching the history. Returns
        /// false when the oldest entry is already shown.
        /// </summary>
        public bool Undo()
        {
            if (clipListHistory == null) return false;
            if (clipListHistory.Count <= 0) return false;
            if (clipListHistoryIndex + 1 < 0) return false;
            if (!(clipListHistoryIndex + 1 < clipListHistory.Count)) return false;
            
            clipListHistoryIndex++;

            List<VideoCapture_Clip> clipList = clipListHistory[clipListHistoryIndex];
            if (clipList == null) return false;

            SetClipListToUI(ref clipList, true);
            Player_SetClipList(false);

            return true;
        }

        /// <summary>
        /// Steps one entry newer (a lower index); returns false when index 0, the newest list, is
        /// already shown.
        /// </summary>
        public bool Redo()
        {
            if (clipListHistory == null) return false;
            if (clipListHistory.Count <= 0) return false;
            if (clipListHistoryIndex - 1 < 0) return false;
            if (!(clipListHistoryIndex - 1 < clipListHistory.Count)) return false;

            clipListHistoryIndex--;

            List<VideoCapture_Clip> clipList = clipListHistory[clipListHistoryIndex];
            if (clipList == null) return false;

            SetClipListToUI(ref clipList, true);
            Player_SetClipList(false);

            return true;
        }

        /// <summary>
        /// Starts an export of one separate track of the current clip through the edit sidebar.
        /// Throttling when not transcoding applies only if throttling for transcoding is also
        /// enabled.
        /// </summary>
        private bool ExportSeparateTrack(VideoCapture_ShareProvider trackType)
        {
            if (Game.UiManager?.SidebarEdit == null) return false;

            bool usePerfThrottleForTranscoding = Game.Settings.Edit_UsePerformanceThrottlingForManualExports;
            bool usePerfThrottleIfNotTranscoding = usePerfThrottleForTranscoding && Game.Settings.Edit_UsePerformanceThrottlingIfNotTranscoding;

            Game.UiManager.SidebarEdit.ExecuteAction_FileExport(Game.Settings.CurrentClip, trackType, false, true, usePerfThrottleForTranscoding, usePerfThrottleIfNotTranscoding, false, false);

            return true;
        }

		#endregion

		#region Control events

        /// <summary>
        /// Keeps the ruler's virtual width equal to the strip width minus the zoom button widths,
        /// matching the OffsetRight difference set in OnCreateControl.
        /// </summary>
        private void ScrollPanel_SizeChanged(object sender, EventArgs e)
        {
            if (panelClips == null) return;
            if (panelRuler == null) return;
            if (tlPlayHead == null) return;

            int rulerScrollWidth = timelineScrollPanel.Size.Width - btnZoomIn.Width - btnZoomOut.Width;
            if (rulerScrollWidth > 0)
            {
                panelRuler.VirtualSize = new System.Drawing.Size(rulerScrollWidth, panelRuler.Height);
            }
        }

        /// <summary>
        /// Keeps the playhead fixed on the content while the strip scrolls. playheadPosX is taken
        /// before the ruler's virtual location changes, so subtracting the new location gives the
        /// playhead's strip position under the old offset, and SetPlayheadPos redraws it at the new
        /// offset. During clip list updates only the ruler follows.
        /// </summary>
        private void ScrollPanel_LocationChanged(object sender, EventArgs e)
        {
            if (panelClips == null) return;
            if (panelRuler == null) return;
            if (tlPlayHead == null) return;

            int playheadPosX = tlPlayHead.Left + -panelRuler.VirtualLocation.X + timelineScrollPanel.Location.X;
            panelRuler.VirtualLocation = new System.Drawing.Point(timelineScrollPanel.Location.X, panelRuler.Top);

            if (isUpdatingClipList) return;

            SetPlayheadPos(playheadPosX + -timelineScrollPanel.Location.X, true, false, ulong.MaxValue);
            UpdatePlayHeadAutoScroll();

            if (isSelecting) UpdateSelection();
        }

        /// <summary>
        /// The top TIMELINE_RULER_SPLITTER_SIZE pixels act as a splitter for the editor height.
        /// Below that, a click seeks to the mouse position (as the playhead's centre) and starts a
        /// playhead drag, and Ctrl begins a range selection. Any edge resize in progress is
        /// finished first.
        /// </summary>
        private void panelRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (panelRuler == null) return;
            if (tlPlayHead == null) return;
            if (panelClips == null) return;

            if (timelineScrollPanel != null) timelineScrollPanel.Focus();

            StopResizing();

            if (e.Y > GameCaptureGlobals.TIMELINE_RULER_SPLITTER_SIZE)
            {
                // The cursor position is converted into this control's client space, which the
                // arithmetic below uses, rather than the ruler-relative event coordinates.
                System.Drawing.Point position = this.PointToClient(System.Windows.Forms.Cursor.Position);

                SetPlayheadPos(position.X + -panelRuler.VirtualLocation.X - tlPlayHead.Width / 2, false, false, ulong.MaxValue);

                if (System.Windows.Forms.Control.ModifierKeys == Keys.Control) StartSelection();
                else StopSelection();

                StartPlayheadCapture();
            }
            else
            {
                panelRuler.Capture = true;
                rulerMousePosition = System.Windows.Forms.Cursor.Position;
                return;
            }

            this.Invalidate();
        }

        /// <summary>
        /// While the splitter is captured, moving the mouse up by n pixels raises EditorHeight by
        /// n. If the main form clamps the height, the anchor is shifted by the clamped amount, so
        /// movement beyond the limit is not carried into later moves.
        /// </summary>
        private void panelRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (panelRuler == null) return;

            if (panelRuler.Capture)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int newHeight = Game.UiManager.MainForm.EditorHeight + (rulerMousePosition.Y - System.Windows.Forms.Cursor.Position.Y);
                    Game.UiManager.MainForm.EditorHeight = newHeight;

                    if (isSelecting) UpdateSelection();

                    rulerMousePosition = System.Windows.Forms.Cursor.Position;
                    if (newHeight != Game.UiManager.MainForm.EditorHeight) rulerMousePosition.Y -= Game.UiManager.MainForm.EditorHeight - newHeight;

                    return;
                }
            }

            // Outside a splitter drag, the cursor only shows which zone the mouse is over.
            if (e.Y <= GameCaptureGlobals.TIMELINE_RULER_SPLITTER_SIZE)
            {
                panelRuler.Cursor = Cursors.HSplit;
            }
            else
            {
                panelRuler.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Ends both a splitter drag and a playhead drag started from the ruler;
        /// StopPlayheadCapture resumes playback at currentSpeed.
        /// </summary>
        private void panelRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            panelRuler.Capture = false;

            StopPlayheadCapture();
        }

        /// <summary>
        /// The public zoom entry points respect the buttons' enabled state, so keyboard or menu
        /// zoom is blocked whenever the buttons are disabled.
        /// </summary>
        public void ZoomIn()
        {
            if (btnZoomIn == null) return;
            if (!btnZoomIn.Enabled) return;

            buttonZoomIn_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }

        public void ZoomOut()
        {
            if (btnZoomOut == null) return;
            if (!btnZoomOut.Enabled) return;

            buttonZoomOut_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
        }

        private void buttonZoomIn_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // SetPixelsPerSecond clamps the doubled or halved value to the allowed range, so a
            // click at a limit changes nothing.
            SetPixelsPerSecond(currentPixelsPerSecond * 2);
        }

        private void buttonZoomOut_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            SetPixelsPerSecond(currentPixelsPerSecond / 2);
        }

        /// <summary>
        /// Changes the zoom while keeping the same fraction of the strip scrolled off the left.
        /// Location.X is zero or negative when scrolled, so percent is negative: -500 on a 2000 px
        /// strip is -25 %, and after zooming to a 4000 px strip the location becomes -1000. The
        /// clips are rebuilt from their own ClipInfo at the new scale.
        /// </summary>
        private void SetPixelsPerSecond(int pixelsPerSecond)
        {
            if (panelClips == null) return;
            if (timelineScrollPanel == null) return;
            if (panelRuler == null) return;

            double percent = 0;
            if (timelineScrollPanel.Size.Width > 0)
            {
                percent = timelineScrollPanel.Location.X * 100.0 / timelineScrollPanel.Size.Width;
            }

            StopSelection();

            int newSize = pixelsPerSecond;
            if (newSize < GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND) newSize = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;
            else if (newSize > GameCaptureGlobals.TIMELINE_MAX_PIXELS_PER_SECOND) newSize = GameCaptureGlobals.TIMELINE_MAX_PIXELS_PER_SECOND;
            // The selection is cleared before this early return, so a zoom click at the limit
            // still ends a range selection.
            if (currentPixelsPerSecond == newSize) return;

            currentPixelsPerSecond = newSize;
            timelineScrollPanel.PixelsPerSecond = currentPixelsPerSecond;
            panelRuler.PixelsPerSecond = currentPixelsPerSecond;

            List<VideoCapture_Clip> clipList = GetClipListFromUI();
            SetClipListToUI(ref clipList, false);

            int scrollPanelLocationX = (int)(timelineScrollPanel.Size.Width * percent / 100.0);
            // Scrolling resets to 0 when the computed value is positive or Size.Width, the content
            // width set by EndUpdateClipListUI, does not exceed Width. Otherwise, if the strip's
            // right end would fall short of Width, the location is moved so that the two meet.
            if ((scrollPanelLocationX > 0) || !(timelineScrollPanel.Size.Width > timelineScrollPanel.Width))
            {
                scrollPanelLocationX = 0;
            }
            else if (scrollPanelLocationX + timelineScrollPanel.Size.Width < timelineScrollPanel.Width)
            {
                scrollPanelLocationX = timelineScrollPanel.Width - timelineScrollPanel.Size.Width;
            }

            timelineScrollPanel.Location = new System.Drawing.Point(scrollPanelLocationX, timelineScrollPanel.Location.Y);
        }

        #region user selection

        /// <summary>
        /// Sets every clip's Selected flag and repaints only if some flag actually changed.
        /// </summary>
        public void SelectAllSegments(bool select)
        {
            if (panelClips == null) return;

            bool invalidate = false;

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    if (clip.Selected != select)
                    {
                        clip.Selected = select;
                        invalidate = true;
                    }
                }
            }

            if (!invalidate) return;

            this.Invalidate();
        }

        /// <summary>
        /// Selects only the clip containing the playhead's time and clears all others; nothing
        /// changes when the playhead is in no clip.
        /// </summary>
        public void SelectSegmentAtPlayhead()
        {
            if (panelClips == null) return;

            TimelineClip newSelectedClip = GetClipControl(currentPositionMs);
            if (newSelectedClip == null) return;

            bool invalidate = false;

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    bool select = newSelectedClip == clip;
                    if (clip.Selected != select)
                    {
                        clip.Selected = select;
                        invalidate = true;
                    }
                }
            }

            if (!invalidate) return;

            this.Invalidate();
        }

        /// <summary>
        /// Moves the single selection to the next clip, wrapping from the last clip to the first;
        /// with no selection it selects the first clip. With three clips, index 2 selected leads to
        /// index 0.
        /// </summary>
        public void SelectNextSegment()
        {
            if (panelClips == null) return;

            lock (panelClips.ItemsLock)
            {
                int newSelectedIdx = -1;
                if (panelClips.Items.Count > 0) newSelectedIdx = 0;

                for (int i = 0; i < panelClips.Items.Count; i++)
                {
                    TimelineClip clip = panelClips.Items[i] as TimelineClip;
                    if (clip.Selected)
                    {
                        newSelectedIdx = i + 1;
                        if (newSelectedIdx >= panelClips.Items.Count) newSelectedIdx = 0;
                        break;
                    }
                }

                foreach (TimelineClip clip in panelClips.Items) clip.Selected = false;

                if (newSelectedIdx >= 0) panelClips.Items[newSelectedIdx].Selected = true;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Mirror of SelectNextSegment that wraps from the first clip to the last; with no
        /// selection it also selects the first clip, not the last.
        /// </summary>
        public void SelectPreviousSegment()
        {
            if (panelClips == null) return;

            lock (panelClips.ItemsLock)
            {
                int newSelectedIdx = -1;
                if (panelClips.Items.Count > 0) newSelectedIdx = 0;

                for (int i = 0; i < panelClips.Items.Count; i++)
                {
                    TimelineClip clip = panelClips.Items[i] as TimelineClip;
                    if (clip.Selected)
                    {
                        newSelectedIdx = i - 1;
                        if (newSelectedIdx < 0) newSelectedIdx = panelClips.Items.Count - 1;
                        break;
                    }
                }

                foreach (TimelineClip clip in panelClips.Items) clip.Selected = false;

                if (newSelectedIdx >= 0) panelClips.Items[newSelectedIdx].Selected = true;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Begins a range selection anchored at the playhead's current strip position. Clip
        /// selection is cleared because CanDeleteClip and DeleteClips use the range only when no
        /// clip is selected.
        /// </summary>
        private void StartSelection()
        {
            if (tlPlayHead == null) return;
            if (panelRuler == null) return;

            StopSelection();

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items) clip.Selected = false;
            }
            isSelecting = true;

            selectionStartPx = tlPlayHead.Left + -panelRuler.VirtualLocation.X;

            ItemSelectionChanged();
        }

        /// <summary>
        /// Builds the selection rectangle between the anchor and the playhead, whichever comes
        /// first. Both ends are shifted by the ruler's virtual offset and by half the playhead
        /// width, so the edges sit on the playhead's centre line; DeleteClips reverses exactly this
        /// conversion.
        /// </summary>
        private void UpdateSelection()
        {
            if (!isSelecting) return;
            if (tlPlayHead == null) return;
            if (panelRuler == null) return;
            if (timelineScrollPanel == null) return;

            int positionPx1 = selectionStartPx;
            int positionPx2 = tlPlayHead.Left + -panelRuler.VirtualLocation.X;
            if (positionPx1 > positionPx2)
            {
                positionPx1 = positionPx2;
                positionPx2 = selectionStartPx;
            }

            positionPx1 += panelRuler.VirtualLocation.X;
            positionPx2 += panelRuler.VirtualLocation.X;

            positionPx1 += tlPlayHead.Width / 2;
            positionPx2 += tlPlayHead.Width / 2;

            timelineScrollPanel.SelectionRectangle = new System.Drawing.Rectangle(positionPx1, 0, positionPx2 - positionPx1, timelineScrollPanel.Height);

            ItemSelectionChanged();
        }

        /// <summary>
        /// Clears the range and refreshes the delete button; does nothing when no selection is
        /// active.
        /// </summary>
        private void StopSelection()
        {
            if (!isSelecting) return;
            if (timelineScrollPanel == null) return;

            isSelecting = false;

            selectionStartPx = -1;

            timelineScrollPanel.SelectionRectangle = System.Drawing.Rectangle.Empty;

            ItemSelectionChanged();
        }

        #endregion

        #region timeline clips

        /// <summary>
        /// Creates a clip control sized duration × zoom / 1000 and placed after the clip at
        /// insertionIdx, with TIMELINE_CLIP_DISTANCE between them; an index of -1 places it at the
        /// strip's left offset. Returns null for an index at or beyond the item count. The control
        /// is not added to panelClips here.
        /// </summary>
        private TimelineClip CreateClipControl(int insertionIdx, ref VideoCapture_Clip clip, bool selected)
        {
            if (panelClips == null) return null;
            if (timelineScrollPanel == null) return null;
            lock (panelClips.ItemsLock)
            {
                if (!(insertionIdx < panelClips.Items.Count)) return null;
            }

            TimelineClip clipControl = new TimelineClip(ref clip);
            clipControl.Selected = selected;

            // The product is formed in 64 bits before dividing, so long durations at high zoom
            // stay exact; 90000 ms at 40 px/s gives 3600 px.
            int width = (int)((ulong)((long)clipControl.DurationMs * currentPixelsPerSecond) / 1000);
            // Clip height is the panel height minus the vertical padding on both sides and the
            // horizontal scrollbar.
            clipControl.Size = new System.Drawing.Size(width, panelClips.Height - 2 * GameCaptureGlobals.TIMELINE_CLIP_PADDING_VERTICAL - panelClips.ScrollBarSize);

            int positionX = timelineScrollPanel.OffsetLeft;
            if (insertionIdx >= 0)
            {
                lock (panelClips.ItemsLock)
                {
                    positionX = panelClips.Items[insertionIdx].Right + GameCaptureGlobals.TIMELINE_CLIP_DISTANCE;
                }
            }
            clipControl.Location = new System.Drawing.Point(positionX, (int)GameCaptureGlobals.TIMELINE_CLIP_PADDING_VERTICAL);

            return clipControl;
        }

        /// <summary>
        /// Cuts the clip under the playhead at the nearest valid GOP start. The clip keeps its
        /// start and now ends one millisecond before the cut. A new clip starts at the cut, takes
        /// the old stop, originalStop and UserData, and is inserted right after it. Example:
        /// 0..9999 cut at 4000 becomes 0..3999 and 4000..9999. The result is shown, sent to the
        /// player and added to the undo history.
        /// </summary>
        public bool SplitClip()
        {
            if (!CanSplitClip) return false;

            List<VideoCapture_Clip> clipList = GetClipListFromUI();

            ulong positionMs = GetNearestGOPStartPositionMs(ref validGopStartPositionsMs, currentPositionMs);
            for (int i = 0; i < clipList.Count; i++)
            {
                VideoCapture_Clip clip = clipList[i];
                // Inclusive range test against the UI's inclusive stop times; only the first clip
                // that contains the position is split.
                if (!(positionMs < clip.startTimeMs) && !(positionMs > clip.stopTimeMs))
                {
                    VideoCapture_Clip clipInserted = new VideoCapture_Clip(true);
                    clipInserted.originalStartTimeMs = clipInserted.startTimeMs = positionMs;
                    clipInserted.stopTimeMs = clip.stopTimeMs;
                    clipInserted.originalStopTimeMs = clip.originalStopTimeMs;
                    clipInserted.UserData = clip.UserData;

                    // originalStopTimeMs is cut as well, so resizing cannot stretch the left piece
                    // back over the right piece's range.
                    clip.originalStopTimeMs = clip.stopTimeMs = positionMs - 1;
                    clipList[i] = clip;

                    if (i + 1 < clipList.Count) clipList.Insert(i + 1, clipInserted);
                    else clipList.Add(clipInserted);
                    break;
                }
            }

            SetClipListToUI(ref clipList, true);
            Player_SetClipList(true);

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogRecordingEdited(CodeStrings._clippingactions_split);
                Game.UserStatistics.OnRecordingSplit();
            }

            return true;
        }

        /// <summary>
        /// Removes either the ruler range or the selected clips, then rebuilds the UI, sends the
        /// list to the player and records an undo entry. The range takes precedence whenever one
        /// exists.
        /// </summary>
        public bool DeleteClips()
        {
            if (!CanDeleteClip) return false;
            if (timelineScrollPanel == null) return false;
            if (panelRuler == null) return false;
            if (panelClips == null) return false;

            List<VideoCapture_Clip> clipList = null;

            if (System.Drawing.Rectangle.Empty != timelineScrollPanel.SelectionRectangle)
            {
                // Reverses UpdateSelection's conversion to get strip pixel positions, then
                // converts them to times snapped to the full GOP list, whose entries include times
                // outside the current clips.
                int selectionStartPosition = timelineScrollPanel.SelectionRectangle.Left + -panelRuler.VirtualLocation.X - tlPlayHead.Width / 2;
                int selectionStopPosition = timelineScrollPanel.SelectionRectangle.Right + -panelRuler.VirtualLocation.X - tlPlayHead.Width / 2;
                ulong selectionStartPositionMs = GetNearestGOPStartPositionMs(ref gopStartPositionsMs, PositionToMs(selectionStartPosition));
                ulong selectionStopPositionMs = GetNearestGOPStartPositionMs(ref gopStartPositionsMs, PositionToMs(selectionStopPosition));
              
                List<VideoCapture_Clip> clipListAll = GetClipListFromUI();
                clipList = new List<VideoCapture_Clip>();
                // Each clip is compared with the range [start, stop). A clip fully before it is
                // kept. One overlapping its start is cut to end at start - 1. One spanning it is
                // split into a part ending at start - 1, whose originalStop reaches stop - 1, and
                // a new part from stop. One starting inside and ending after it is trimmed to
                // begin at stop. One fully inside it is dropped. Example: 0..9999 with range
                // 3000..5000 becomes 0..2999 and 5000..9999.
                foreach (VideoCapture_Clip clip in clipListAll)
                {
                    if (clip.startTimeMs < selectionStartPositionMs)
                    {
                        if (clip.stopTimeMs < selectionStartPositionMs)
                        {
                            clipList.Add(clip);
                        }
                        else if (clip.stopTimeMs <= selectionStopPositionMs)
                        {
                            VideoCapture_Clip clip1 = clip;
                            clip1.stopTimeMs = selectionStartPositionMs - 1;
                            clipList.Add(clip1);
                        }
                        else
                        {
                            VideoCapture_Clip clip1 = clip;
                            clip1.stopTimeMs = selectionStartPositionMs - 1;
                            clip1.originalStopTimeMs = selectionStopPositionMs - 1;
                            clipList.Add(clip1);

                            VideoCapture_Clip clip2 = new VideoCapture_Clip(true);
                            clip2.originalStartTimeMs = clip2.startTimeMs = selectionStopPositionMs;
                            clip2.originalStopTimeMs = clip2.stopTimeMs = clip.stopTimeMs;
                            clip2.UserData = clip.UserData;

                            clipList.Add(clip2);
                        }
                    }
                    else
                    {
                        // Clips that start at or after the range start and end at or before its
                        // stop fall through here and are removed.
                        if (clip.stopTimeMs > selectionStopPositionMs)
                        {
                            if (clip.startTimeMs < selectionStopPositionMs)
                            {
                                VideoCapture_Clip clip1 = clip;
                                clip1.startTimeMs = selectionStopPositionMs;
                                clipList.Add(clip1);
                            }
                            else
                            {
                                clipList.Add(clip);
                            }
                        }
                    }
                }
            }

            else
            {
                // Without a range, the selected clips are dropped and their original extent is
                // handed to a neighbour, so resizing can bring the deleted part back. The previous
                // kept clip's originalStop is extended to the deleted clip's originalStop, and
                // deleted clips at the very start pass their originalStart to the first kept clip.
                // ulong.MaxValue marks that no start is waiting to be handed on.
                clipList = new List<VideoCapture_Clip>();
                lock (panelClips.ItemsLock)
                {
                    ulong originalStartTimeMs = ulong.MaxValue;
                    foreach (TimelineClip clip in panelClips.Items)
                    {
                        if (clip.Selected)
                        {
                            if (clipList.Count > 0)
                            {
                                VideoCapture_Clip tempClip = clipList[clipList.Count - 1];
                                tempClip.originalStopTimeMs = clip.ClipInfo.originalStopTimeMs;
                                clipList[clipList.Count - 1] = tempClip;
                            }
                            else
                            {
                                if (ulong.MaxValue == originalStartTimeMs) originalStartTimeMs = clip.ClipInfo.originalStartTimeMs;
                            }

                            continue;
                        }

                        VideoCapture_Clip tempClipInserted = clip.ClipInfo;
                        if (ulong.MaxValue != originalStartTimeMs)
                        {
                            tempClipInserted.originalStartTimeMs = originalStartTimeMs;
                            originalStartTimeMs = ulong.MaxValue;
                        }

                        clipList.Add(tempClipInserted);
                    }
                }
            }

            if (clipList == null) return false;

            StopSelection();

            SetClipListToUI(ref clipList, true);
            Player_SetClipList(true);

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogRecordingEdited(CodeStrings._clippingactions_delete);
            }

            return true;
        }

        /// <summary>
        /// Saves the current clip list in the player, then asks the player to export each selected
        /// clip to the library under the next free name derived from the recording's original path.
        /// </summary>
        private void ExportClip()
        {
            if (!CanExportClip) return;
            if (timelineScrollPanel == null) return;
            if (panelRuler == null) return;
            if (panelClips == null) return;
            if (!Game.Settings.CurrentClip.HasValue) return;

            Game.VideoCaptureApi.Player_SaveClipList();

            VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;

            List<VideoCapture_Clip> clipList = null;
            clipList = new List<VideoCapture_Clip>();

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clipControl in panelClips.Items)
                {
                    if (clipControl.Selected)
                    {
                        string libraryRoot = CodeStrings._librarystrings_library_file;
                        string fullFilePath = Game.Settings.Clip_GetFilePath(clip);
                        string originalFilePath = Game.Settings.Clip_GetOriginalFilePath(clip);
                        string nextPathName = Common.NextAvailablePathName(originalFilePath, true, libraryRoot);

                        VideoCapture_Clip clipInserted = clipControl.ClipInfo;
                        Game.VideoCaptureApi.Player_ExportClipToLibrary(clipInserted.clipId, fullFilePath, nextPathName);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// When no clip is being dragged, this either continues an edge resize or only hit-tests
        /// the edges. A resize scrolls through resizeClipTimer while the mouse is outside the edge
        /// zone and otherwise applies the mouse delta. It then sets a cursor that shows which ways
        /// the edge can move. During a clip drag it only forwards to UpdateMovingClips.
        /// </summary>
        private void scrollPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMovingClip == false)
            {
                TimelineClip tempClip = null;
                ResizeMode tempResizeMode = ResizeMode.None;
                if ((isResizing == true) && (e.Button == MouseButtons.Left))
                {
                    if (resizeClip != null)
                    {
                        tempClip = resizeClip;
                        tempResizeMode = resizeClip.ResizeMode;
                    }

                    if (timelineScrollPanel != null)
                    {
                        System.Drawing.Point clientPosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);

                        resizeScrollDistance = 0;
                        // The edge zone is OffsetLeft wide on both sides. The distance past it is
                        // negative on the left and positive on the right, and a distance of zero
                        // switches the resize timer off.
                        if (clientPosition.X < timelineScrollPanel.OffsetLeft) resizeScrollDistance = clientPosition.X - timelineScrollPanel.OffsetLeft;
                        else if (clientPosition.X > timelineScrollPanel.Width - timelineScrollPanel.OffsetLeft) resizeScrollDistance = clientPosition.X - (timelineScrollPanel.Width - timelineScrollPanel.OffsetLeft);

                        bool newState = (resizeScrollDistance != 0) ? true : false;
                        if (newState != resizeClipTimer.Enabled) resizeClipTimer.Enabled = newState;

                        if (!newState) UpdateResizing(clientPosition.X - resizeMousePosition.X, ulong.MaxValue);
                    }
                }
                else
                {
                    tempResizeMode = CheckResizing(out tempClip);
                }

                if (timelineScrollPanel != null)
                {
                    if (tempResizeMode == ResizeMode.Left)
                    {
                        if (tempClip != null)
                        {
                            // A left edge can move left only if its start was trimmed above the
                            // original start, and a right edge can move right only if its stop is
                            // below the original stop, because UpdateResizing clamps to the
                            // original bounds.
                            if (tempClip.ClipInfo.startTimeMs > tempClip.ClipInfo.originalStartTimeMs) timelineScrollPanel.Cursor = cursorLeftResizeLeftRight;
                            else timelineScrollPanel.Cursor = cursorLeftResizeRight;
                        }
                    }
                    else if (tempResizeMode == ResizeMode.Right)
                    {
                        if (tempClip != null)
                        {
                            if (tempClip.ClipInfo.stopTimeMs < tempClip.ClipInfo.originalStopTimeMs) timelineScrollPanel.Cursor = cursorRightResizeLeftRight;
                            else timelineScrollPanel.Cursor = cursorRightResizeLeft;
                        }
                    }
                    else
                        timelineScrollPanel.Cursor = Cursors.Default;
                }
            }
            else
            {
                UpdateMovingClips();
            }
        }

        /// <summary>
        /// Losing focus ends any edge resize and commits it to the player with an undo entry.
        /// </summary>
        private void scrollPanel_LostFocus(object sender, EventArgs e)
        {
            StopResizing();
        }

        private void panelClips_ItemSelectionChanged(ISelectableUserControl sender, bool selected)
        {
            ItemSelectionChanged();
        }

        /// <summary>
        /// First clip whose inclusive range contains the time; null when the time lies in a gap or
        /// a removed region.
        /// </summary>
        private TimelineClip GetClipControl(ulong positionMs)
        {
            if (panelClips == null) return null;

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clipControl in panelClips.Items)
                {
                    if ((positionMs < clipControl.ClipInfo.startTimeMs) || (positionMs > clipControl.ClipInfo.stopTimeMs)) continue;

                    return clipControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Next clip in list order, which is playback order; null after the last clip.
        /// </summary>
        private TimelineClip GetNextClipControl(TimelineClip clipControl)
        {
            if (panelClips == null) return null;

            lock (panelClips.ItemsLock)
            {
                int i = panelClips.Items.IndexOf(clipControl);
                if (!(i + 1 < panelClips.Items.Count)) return null;

                return panelClips.Items[i + 1] as TimelineClip;
            }
        }

        /// <summary>
        /// Previous clip in list order; null before the first clip.
        /// </summary>
        private TimelineClip GetPreviousClipControl(TimelineClip clipControl)
        {
            if (panelClips == null) return null;

            lock (panelClips.ItemsLock)
            {
                int i = panelClips.Items.IndexOf(clipControl);
                if (i - 1 < 0) return null;

                return panelClips.Items[i - 1] as TimelineClip;
            }
        }

        /// <summary>
        /// The delete button follows both the control's Enabled state and CanDeleteClip.
        /// </summary>
        private void ItemSelectionChanged()
        {
            if (btnDelete == null) return;

            btnDelete.Enabled = this.Enabled && CanDeleteClip;
        }

		#endregion

		#region TimelineClip Editing

        /// <summary>
        /// Hit-tests the mouse against a TIMELINE_SIZE_CLIP_AREA-wide zone at each clip's left and
        /// right edge, in strip coordinates (client X minus the strip's scroll location). The first
        /// matching clip wins, and its left zone wins if a narrow clip's two zones overlap.
        /// </summary>
        private ResizeMode CheckResizing(out TimelineClip resizeControl)
        {
            resizeControl = null;

            if (timelineScrollPanel == null) return ResizeMode.None;

            System.Drawing.Point clientPosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);
            ResizeMode result = ResizeMode.None;

            System.Drawing.Point curPosition = new System.Drawing.Point(clientPosition.X + -timelineScrollPanel.Location.X, clientPosition.Y);

            if (panelClips == null) return ResizeMode.None;
            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    System.Drawing.Rectangle leftRect = new System.Drawing.Rectangle(clip.Left, clip.Top, (int)GameCaptureGlobals.TIMELINE_SIZE_CLIP_AREA, clip.Height);
                    bool left = leftRect.Contains(curPosition);
                    System.Drawing.Rectangle rightRect = new System.Drawing.Rectangle(clip.Right - (int)GameCaptureGlobals.TIMELINE_SIZE_CLIP_AREA, clip.Top, (int)GameCaptureGlobals.TIMELINE_SIZE_CLIP_AREA, clip.Height);
                    bool right = rightRect.Contains(curPosition);

                    if (left || right)
                    {
                        resizeControl = clip;
                        result = left ? ResizeMode.Left : ResizeMode.Right;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Starts an edge resize: records the mouse anchor, pauses playback and puts the playhead
        /// on the edge being dragged, scrolling it into view.
        /// </summary>
        private void StartResizing()
        {
            if (resizeClip == null) return;
            if (timelineScrollPanel == null) return;

            isResizing = true;
            resizeMousePosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);

            Player_SetSpeed(0);

            if (resizeClip.ResizeMode == ResizeMode.Left) SetPlayheadPos(resizeClip.Left - timelineScrollPanel.OffsetLeft, false, true, ulong.MaxValue);
            else SetPlayheadPos(resizeClip.Right - timelineScrollPanel.OffsetLeft, false, true, ulong.MaxValue);
        }

        /// <summary>
        /// Moves resizeClip's dragged edge by a pixel distance, or to setPositionMs when that is
        /// not ulong.MaxValue, snapping to the full GOP list and clamping to the clip's original
        /// bounds. It then lays out all clips again, updates the player without a history entry and
        /// moves the playhead to the edge. Returns the width change in pixels, or 0 when nothing
        /// changed.
        /// </summary>
        private int UpdateResizing(int distance, ulong setPositionMs)
        {
            if (!isResizing) return 0;

            if (resizeClip == null) return 0;
            if (timelineScrollPanel == null) return 0;
            if (panelClips == null) return 0;

            if ((distance == 0) && (setPositionMs == ulong.MaxValue)) return 0;

            int distanceRet = 0;

            lock (panelClips.ItemsLock)
            {
                bool isLeftResize = (resizeClip.ResizeMode == ResizeMode.Left);

                int clipSize = resizeClip.Width;
                if (isLeftResize) clipSize -= distance;
                else clipSize += distance;

                int clipSizeNew = clipSize;

                ulong clipPositionNewMs = 0;
                if (setPositionMs != ulong.MaxValue) clipPositionNewMs = setPositionMs;

                if (isLeftResize)
                {
                    if (setPositionMs == ulong.MaxValue)
                    {
                        // For the left edge, the start moves by the width change converted to
                        // milliseconds. At 10 px/s a clip 10000..19999 is 99 px wide; dragging 20
                        // px right asks for 79 px and gives 10000 + 20 × 1000 / 10 = 12000 before
                        // snapping.
                        long calcTime = (long)resizeClip.ClipInfo.startTimeMs + (resizeClip.Width - clipSizeNew) * 1000L / currentPixelsPerSecond;
                        if (calcTime < 0) calcTime = 0;
                        clipPositionNewMs = (ulong)calcTime;
                        clipPositionNewMs = GetNearestGOPStartPositionMs(ref gopStartPositionsMs, clipPositionNewMs);
                    }

                    // The start may not move before the original start, and if it would reach or
                    // pass the stop, the current start is kept.
                    if (clipPositionNewMs < resizeClip.ClipInfo.originalStartTimeMs) clipPositionNewMs = resizeClip.ClipInfo.originalStartTimeMs;
                    if (!(clipPositionNewMs < resizeClip.ClipInfo.stopTimeMs)) clipPositionNewMs = resizeClip.ClipInfo.startTimeMs;
                    clipSizeNew = (int)((ulong)((long)(resizeClip.ClipInfo.stopTimeMs - clipPositionNewMs) * currentPixelsPerSecond) / 1000);
                }
                else
                {
                    if (setPositionMs == ulong.MaxValue)
                    {
                        // For the right edge, the candidate is an exclusive end: the start plus
                        // the requested width in milliseconds, snapped to a GOP start. It becomes
                        // an inclusive stop only when stored.
                        long calcTime = (long)resizeClip.ClipInfo.startTimeMs + clipSizeNew * 1000L / currentPixelsPerSecond;
                        if (calcTime < 0) calcTime = 0;
                        clipPositionNewMs = (ulong)calcTime;
                        clipPositionNewMs = GetNearestGOPStartPositionMs(ref gopStartPositionsMs, clipPositionNewMs);
                    }

                    // The exclusive end may reach originalStop + 1 at most, and if it would not be
                    // after the start, the current end (stop + 1) is kept.
                    if (clipPositionNewMs > resizeClip.ClipInfo.originalStopTimeMs) clipPositionNewMs = resizeClip.ClipInfo.originalStopTimeMs + 1;
                    if (!(clipPositionNewMs > resizeClip.ClipInfo.startTimeMs)) clipPositionNewMs = resizeClip.ClipInfo.stopTimeMs + 1;
                    clipSizeNew = (int)((ulong)((long)(clipPositionNewMs - resizeClip.ClipInfo.startTimeMs) * currentPixelsPerSecond) / 1000);
                }

                if ((clipSizeNew != resizeClip.Width) || (setPositionMs != ulong.MaxValue))
                {
                    // The anchor moves by the requested distance, corrected by how much snapping
                    // changed the width, so the next delta is measured from the edge's real
                    // position rather than the raw mouse.
                    resizeMousePosition.X += distance;
                    if (resizeMousePosition.X < timelineScrollPanel.OffsetLeft) resizeMousePosition.X = timelineScrollPanel.OffsetLeft;

                    if (setPositionMs == ulong.MaxValue)
                    {
                        if (isLeftResize) resizeMousePosition.X -= clipSizeNew - clipSize;
                        else resizeMousePosition.X += clipSizeNew - clipSize;
                    }

                    distanceRet = resizeClip.Width - clipSizeNew;

                    ulong clipPositionStart = resizeClip.ClipInfo.startTimeMs;
                    ulong clipPositionStop = resizeClip.ClipInfo.stopTimeMs;
                    if (isLeftResize) clipPositionStart = clipPositionNewMs;
                    else clipPositionStop = clipPositionNewMs - 1;

                    resizeClip.SetPositions(clipPositionStart, clipPositionStop);

                    // With forResizing true, EndUpdateClipListUI keeps the thumbnail thread
                    // running and skips the playhead range check and repositioning.
                    bool isUpdating = BeginUpdateClipListUI(true);

                    resizeClip.Size = new System.Drawing.Size(clipSizeNew, resizeClip.Height);
                    int positionX = timelineScrollPanel.OffsetLeft;
                    // All clips are laid out again from the left offset, since changing one width
                    // shifts every later clip.
                    foreach (TimelineClip clip in panelClips.Items)
                    {
                        clip.Location = new System.Drawing.Point(positionX, clip.Top);

                        positionX = clip.Right + GameCaptureGlobals.TIMELINE_CLIP_DISTANCE;
                    }

                    int playheadPos;
                    if (isLeftResize) playheadPos = resizeClip.Left - timelineScrollPanel.OffsetLeft;
                    else playheadPos = resizeClip.Right - timelineScrollPanel.OffsetLeft;

                    EndUpdateClipListUI(isUpdating, true, true);
                    // Passing false means each drag step updates the player, and only StopResizing
                    // records the result in the undo history.
                    Player_SetClipList(false);

                    // The playhead is moved to the exact new edge time, bypassing the
                    // pixel-to-time snapping.
                    if (currentPositionMs != clipPositionNewMs)
                    {
                        SetPlayheadPos(playheadPos, false, true, clipPositionNewMs);
                    }
                }
            }

            return distanceRet;
        }

        /// <summary>
        /// Ends an edge resize and commits the final list with a new undo entry; does nothing when
        /// no resize is active.
        /// </summary>
        private void StopResizing()
        {
            if (!isResizing) return;
            if (resizeClip != null)
            {
                resizeClip.ResizeMode = ResizeMode.None;
                this.Invalidate();
            }

            if (resizeClipTimer != null && resizeClipTimer.Enabled) resizeClipTimer.Enabled = false;

            isResizing = false;
            resizeMousePosition = System.Drawing.Point.Empty;
            resizeClip = null;
            resizeScrollDistance = 0;
            resizeScrollOffset = 0;

            Player_SetClipList(true);

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogRecordingEdited(CodeStrings._clippingactions_resize);
            }
        }

        /// <summary>
        /// Each tick tries to move the edge by the accumulated offset plus the scroll distance.
        /// When that is too small to reach another GOP, UpdateResizing returns 0 and the distance
        /// is added to the offset, so -3 px per tick grows to -6, then -9, until a GOP is reached
        /// and the offset resets.
        /// </summary>
        private void timerResizeClip_Tick(object sender, EventArgs e)
        {
            int distance = UpdateResizing(resizeScrollOffset + resizeScrollDistance, ulong.MaxValue);
            if (distance == 0)
            {
                resizeScrollOffset += resizeScrollDistance;
                return;
            }

            resizeScrollOffset = 0;
        }

        /// <summary>
        /// Fires after the hold delay and starts a clip drag only if the mouse is still where it
        /// was pressed; the timer is switched off either way. The loop with an immediate break acts
        /// as an if.
        /// </summary>
        private void timerStartMoveClip_Tick(object sender, EventArgs e)
        {
            System.Drawing.Point clientPosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);

            bool isCurrentPosition = clientPosition == moveClipMousePosition;

            while (isCurrentPosition)
            {
                StartMovingClip();
                break;
            }

            if (startMoveClipTimer != null) startMoveClipTimer.Enabled = false;
        }

        /// <summary>
        /// Ends any earlier drag and resize and releases playhead capture. It then captures the
        /// mouse on the strip and picks the clip under the press point as movingClip, which is
        /// selected.
        /// </summary>
        private void StartMovingClip()
        {
            if (timelineScrollPanel == null) return;
            if (tlPlayHead == null) return;
            if (panelClips == null) return;

            StopMovingClip();

            StopResizing();
            tlPlayHead.Capture = false;

            timelineScrollPanel.Capture = true;
            timelineScrollPanel.Cursor = System.Windows.Forms.Cursors.Hand;

            System.Drawing.Point clientPosition = new System.Drawing.Point(moveClipMousePosition.X + -timelineScrollPanel.Location.X, moveClipMousePosition.Y);

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    if ((clientPosition.X >= clip.Left) && (clientPosition.X <= clip.Right))
                    {
                        movingClip = clip;
                        break;
                    }
                }
            }

            if (movingClip == null) return;

            movingClip.Selected = true;

            isMovingClip = true;
        }

        /// <summary>
        /// Stops both move timers in every case, but only finishes an active drag: capture and
        /// cursor are restored, the drawing offset is cleared and the new order goes to the player
        /// with an undo entry.
        /// </summary>
        private void StopMovingClip()
        {
            if (timelineScrollPanel == null) return;

            if (startMoveClipTimer != null) startMoveClipTimer.Enabled = false;
            moveScrollDistance = 0;
            if (moveClipTimer != null) moveClipTimer.Enabled = false;

            if (!isMovingClip) return;

            timelineScrollPanel.Capture = false;
            timelineScrollPanel.Cursor = System.Windows.Forms.Cursors.Default;

            isMovingClip = false;
            moveClipMousePosition = System.Drawing.Point.Empty;
            if (movingClip != null)
            {
                movingClip.LeftOffsetForMoving = 0;
                timelineScrollPanel.Invalidate();
            }

            movingClip = null;

            Player_SetClipList(true);

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogRecordingEdited(CodeStrings._clippingactions_move);
            }
        }

        /// <summary>
        /// While the mouse is beyond the edge zone, moveClipTimer drives the drag instead.
        /// Otherwise the clip shifts by the mouse delta, and the anchor is corrected by whatever
        /// MoveClip could not apply. For example, asking for 30 px with 10 px applied leaves the
        /// anchor 20 px behind the mouse, so the clip follows again only once the mouse comes back
        /// over those 20 px.
        /// </summary>
        private void UpdateMovingClips()
        {
            if (!isMovingClip) return;

            if (movingClip == null) return;
            if (timelineScrollPanel == null) return;

            System.Drawing.Point clientPosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);

            moveScrollDistance = 0;
            if (clientPosition.X < timelineScrollPanel.OffsetLeft) moveScrollDistance = clientPosition.X - timelineScrollPanel.OffsetLeft;
            else if (clientPosition.X > timelineScrollPanel.Width - timelineScrollPanel.OffsetLeft) moveScrollDistance = clientPosition.X - (timelineScrollPanel.Width - timelineScrollPanel.OffsetLeft);

            bool newState = (moveScrollDistance != 0) ? true : false;
            if (newState != moveClipTimer.Enabled) moveClipTimer.Enabled = newState;

            if (newState == true) return;

            int distance1 = clientPosition.X - moveClipMousePosition.X;
            int distance2 = MoveClip(distance1);

            moveClipMousePosition = clientPosition;
            moveClipMousePosition.X += distance2 - distance1;
        }

        /// <summary>
        /// Shifts movingClip's drawing offset by distance, clamped to the strip's content area. The
        /// clip swaps places with a neighbour when its left edge passes the previous clip's
        /// midpoint or its right edge passes the next clip's midpoint. After a swap the clips are
        /// laid out again and the offset is recomputed from the new slot, so the clip stays where
        /// it is drawn. Returns the offset change actually applied.
        /// </summary>
        private int MoveClip(int distance)
        {
            if (movingClip == null) return 0;
            if (timelineScrollPanel == null) return 0;
            if (panelClips == null) return 0;

            int leftOffsetStart = movingClip.LeftOffsetForMoving;
            int leftOffsetNew = movingClip.LeftOffsetForMoving + distance;
            if (movingClip.Left + leftOffsetNew < timelineScrollPanel.OffsetLeft) leftOffsetNew = timelineScrollPanel.OffsetLeft - movingClip.Left;
            if (movingClip.Right + leftOffsetNew > timelineScrollPanel.Size.Width - timelineScrollPanel.OffsetRight) leftOffsetNew = timelineScrollPanel.Size.Width - timelineScrollPanel.OffsetRight - movingClip.Right;

            if (leftOffsetNew != leftOffsetStart)
            {
                movingClip.LeftOffsetForMoving = leftOffsetNew;

                lock (panelClips.ItemsLock)
                {
                    TimelineClip prevClip = null;
                    TimelineClip nextClip = null;
                    int index = panelClips.Items.IndexOf(movingClip);
                    if (index - 1 >= 0) prevClip = panelClips.Items[index - 1] as TimelineClip;
                    if (index + 1 < panelClips.Items.Count) nextClip = panelClips.Items[index + 1] as TimelineClip;

                    bool needsUpdate = false;

                    if (prevClip != null)
                    {
                        if (movingClip.Left + movingClip.LeftOffsetForMoving < prevClip.Left + prevClip.Width / 2)
                        {
                            // Removing the previous clip moves movingClip down to index - 1, so
                            // inserting at index puts the neighbour just after it.
                            panelClips.Items.Remove(prevClip);
                            panelClips.Items.Insert(index, prevClip);
                            needsUpdate = true;
                        }
                    }

                    if (nextClip != null)
                    {
                        if (movingClip.Right + movingClip.LeftOffsetForMoving > nextClip.Left + nextClip.Width / 2)
                        {
                            // Removing the next clip and inserting it at index puts it just before
                            // movingClip.
                            panelClips.Items.Remove(nextClip);
                            panelClips.Items.Insert(index, nextClip);
                            needsUpdate = true;
                        }
                    }

                    if (needsUpdate)
                    {
                        // Edge scrolling stops after a reorder; the next mouse move turns it back
                        // on if the mouse is still outside the edge zone.
                        if (moveClipTimer != null) moveClipTimer.Enabled = false;
                        
                        int positionX = timelineScrollPanel.OffsetLeft;
                        foreach (TimelineClip clip in panelClips.Items)
                        {
                            if (clip == movingClip) movingClip.LeftOffsetForMoving = movingClip.Left + movingClip.LeftOffsetForMoving - positionX;
                            clip.Location = new System.Drawing.Point(positionX, clip.Top);

                            positionX = clip.Right + GameCaptureGlobals.TIMELINE_CLIP_DISTANCE;
                        }
                    }
                }

                timelineScrollPanel.Invalidate();
            }

            return leftOffsetNew - leftOffsetStart;
        }

        /// <summary>
        /// Scrolls the strip by moveScrollDistance, limited between xMin (panel width minus content
        /// width, at most 0) and 0, and moves the dragged clip by the same amount so it stays under
        /// the mouse. A location of -100 with the mouse 15 px left of the zone scrolls to -85 and
        /// moves the clip 15 px left.
        /// </summary>
        private void timerMoveClip_Tick(object sender, EventArgs e)
        {
            int xMin = timelineScrollPanel.Width - timelineScrollPanel.Size.Width;
            if (xMin > 0) xMin = 0;

            int xMax = 0;
            int xCur = panelClips.ScrollPanel.Location.X;

            xCur = xCur - moveScrollDistance;
            if (xCur > xMax) xCur = xMax;
            if (xCur < xMin) xCur = xMin;

            if (xCur == timelineScrollPanel.Location.X) return;

            int curDistance = timelineScrollPanel.Location.X - xCur;
            timelineScrollPanel.Location = new System.Drawing.Point(xCur, panelClips.ScrollPanel.Location.Y);

            int curDistance2 = MoveClip(curDistance);
            // Any part of the move that MoveClip could not apply is taken off the anchor, as in
            // UpdateMovingClips.
            moveClipMousePosition.X += curDistance2 - curDistance;
        }

		#endregion

		#region TimelinePlayHead

        /// <summary>
        /// Capture routes later moves to playHead_MouseMove. It is set before pausing, so
        /// OnPlayerSpeedChanged ignores the resulting speed change and currentSpeed keeps the speed
        /// that StopPlayheadCapture resumes.
        /// </summary>
        private void StartPlayheadCapture()
        {
            if (tlPlayHead == null) return;
            
            tlPlayHead.Capture = true;

            playheadMousePosition = this.PointToClient(System.Windows.Forms.Cursor.Position);

            Player_SetSpeed(0);
        }

        private void StopPlayheadCapture()
        {
            if (tlPlayHead == null) return;

            tlPlayHead.Capture = false;

            Player_SetSpeed(currentSpeed);
        }

        /// <summary>
        /// Moves the playhead by a pixel distance from its current strip position, seeking the
        /// player and scrolling it into view.
        /// </summary>
        private void MovePlayHead(int distance)
        {
            if (tlPlayHead == null) return;
            if (panelRuler == null) return;

            int selectPositionPx = tlPlayHead.Left + -panelRuler.VirtualLocation.X + distance;
            SetPlayheadPos(selectPositionPx, false, true, ulong.MaxValue);
        }

        /// <summary>
        /// Moves the playhead to the first clip's start, the last clip's stop, or numGops valid GOP
        /// starts forward or back, crossing into neighbouring clips. During an edge resize only
        /// Steps acts, and it moves the dragged edge along the full GOP list within the clip's
        /// original bounds.
        /// </summary>
        public void Jump(JumpType type, int numGops)
        {
            if ((type == JumpType.Steps) && (numGops == 0)) return;

            if (!isResizing)
            {
                ulong minPositionMs = MinPositionMs;
                ulong maxPositionMs = MaxPositionMs;
                ulong positionMs = currentPositionMs;
                if (type == JumpType.Begin) positionMs = minPositionMs;
                else if (type == JumpType.End) positionMs = maxPositionMs;
                else
                {
                    if (numGops > 0) positionMs = GetNextGOPStartPositionMs(ref validGopStartPositionsMs, positionMs, numGops, true);
                    else positionMs = GetPreviousGOPStartPositionMs(ref validGopStartPositionsMs, positionMs, -numGops, true);
                }
                // The exact time is passed so that snapping in SetPlayheadPos cannot pull it off a
                // clip's stop time.
                SetPlayheadPos(PositionToPx(positionMs), false, true, positionMs);
            }
            else
            {
                if (type != JumpType.Steps) return;

                if (resizeClip != null)
                {
                    // The edge's current position: the inclusive start for a left edge, the
                    // inclusive stop for a right edge.
                    ulong clipPositionMs = resizeClip.ResizeMode == ResizeMode.Left ? resizeClip.ClipInfo.startTimeMs : resizeClip.ClipInfo.stopTimeMs;
                    if (numGops > 0) clipPositionMs = GetNextGOPStartPositionMs(ref gopStartPositionsMs, clipPositionMs, numGops, false);
                    else clipPositionMs = GetPreviousGOPStartPositionMs(ref gopStartPositionsMs, clipPositionMs, -numGops, false);
                    if (clipPositionMs < resizeClip.ClipInfo.originalStartTimeMs) clipPositionMs = resizeClip.ClipInfo.originalStartTimeMs;
                    if (clipPositionMs > (resizeClip.ClipInfo.originalStopTimeMs + 1)) clipPositionMs = (resizeClip.ClipInfo.originalStopTimeMs + 1);
                    // An unchanged inclusive stop becomes stop + 1, because UpdateResizing's
                    // right-edge path takes an exclusive end.
                    if (clipPositionMs == resizeClip.ClipInfo.stopTimeMs) clipPositionMs = resizeClip.ClipInfo.stopTimeMs + 1;
                    UpdateResizing(0, clipPositionMs);
                }
            }

            if (timelineScrollPanel != null) timelineScrollPanel.Focus();
        }

        /// <summary>
        /// Central playhead update. pos is a strip pixel (0 at the content start). It is clamped to
        /// the ruler's content width, and the playhead control is placed at pos plus the ruler's
        /// virtual offset; with autoScroll the strip scrolls just enough to show it. The time is
        /// positionMs if given, otherwise the pixel converted and snapped to a valid GOP start. A
        /// changed time updates currentPositionMs and, unless onlyUpdateUI, seeks the player when
        /// the time is an exact GOP start.
        /// </summary>
        private void SetPlayheadPos(int pos, bool onlyUpdateUI, bool autoScroll, ulong positionMs)
        {
            if (tlPlayHead == null) return;
            if (panelClips == null) return;
            if (timelineScrollPanel == null) return;
            if (panelRuler == null) return;

            if (panelRuler.WidthWithoutOffset <= 0) return;

            int playheadPositionNew = pos;
            int playheadPositionCur = tlPlayHead.Left + -panelRuler.VirtualLocation.X;
            ulong playheadPositionMsCur = currentPositionMs;

            if (playheadPositionNew < 0) playheadPositionNew = 0;
            if (playheadPositionNew + tlPlayHead.Width / 2 > panelRuler.VirtualSize.Width - panelRuler.OffsetRight) playheadPositionNew = panelRuler.VirtualSize.Width - panelRuler.OffsetRight - tlPlayHead.Width / 2;
            if (playheadPositionCur != playheadPositionNew)
            {
                tlPlayHead.Location = new System.Drawing.Point(playheadPositionNew + panelRuler.VirtualLocation.X, tlPlayHead.Top);

                if (autoScroll)
                {
                    // If the playhead is left of the visible area, the strip scrolls right by the
                    // shortfall. If it is right of it, the strip scrolls left until the playhead's
                    // right edge meets the ruler's right edge.
                    if (playheadPositionNew < -panelRuler.VirtualLocation.X)
                    {
                        int deltaX = -panelRuler.VirtualLocation.X - playheadPositionNew;
                        timelineScrollPanel.Location = new System.Drawing.Point(timelineScrollPanel.Location.X + deltaX, timelineScrollPanel.Location.Y);
                    }
                    else if (playheadPositionNew + tlPlayHead.Width > panelRuler.Width + -panelRuler.VirtualLocation.X)
                    {
                        int deltaX = panelRuler.Width + -panelRuler.VirtualLocation.X - (playheadPositionNew + tlPlayHead.Width);
                        timelineScrollPanel.Location = new System.Drawing.Point(timelineScrollPanel.Location.X + deltaX, timelineScrollPanel.Location.Y);
                    }
                }
            }

            ulong positionMsNew = 0;
            if (positionMs != ulong.MaxValue)
            {
                positionMsNew = positionMs;
            }
            else
            {
                positionMsNew = PositionToMs(playheadPositionNew);
                positionMsNew = GetNearestGOPStartPositionMs(ref validGopStartPositionsMs, positionMsNew);
            }
                                    
            if (playheadPositionMsCur != positionMsNew)
            {
                currentPositionMs = positionMsNew;
                
                if (!onlyUpdateUI)
                {
                    // Seeking happens only for times found in the full GOP list; any other time
                    // only moves the marker.
                    if (IsValidGopStart(currentPositionMs))
                    {
                        Game.VideoCaptureApi.Player_SetPosition(currentPositionMs);
                    }
                }
            }

            // Every playhead move refreshes the cut button, because CanSplitClip depends on the
            // playhead's pixel position.
            if (btnCut != null) btnCut.Enabled = this.Enabled && CanSplitClip;
        }

        /// <summary>
        /// If the current time lies in no clip after the list was rebuilt, moves the playhead to
        /// the nearest clip start or stop and seeks. The first candidate is 0, and earlier
        /// candidates win ties because the comparison is strict. Casting the unsigned difference to
        /// long turns a wrapped result back into the signed difference, so 1000 − 3000 becomes
        /// −2000.
        /// </summary>
        private void EnsurePlayHeadInRange()
        {
            if (panelClips == null)
                return;

            if (!IsValidPositionMs(currentPositionMs))
            {
                ulong positionMs = 0;

                lock (panelClips.ItemsLock)
                {
                    foreach (TimelineClip clipControl in panelClips.Items)
                    {
                        if (Math.Abs((long)(currentPositionMs - clipControl.ClipInfo.startTimeMs)) < Math.Abs((long)(currentPositionMs - positionMs)))
                        {
                            positionMs = clipControl.ClipInfo.startTimeMs;
                        }

                        if (Math.Abs((long)(currentPositionMs - clipControl.ClipInfo.stopTimeMs)) < Math.Abs((long)(currentPositionMs - positionMs)))
                        {
                            positionMs = clipControl.ClipInfo.stopTimeMs;
                        }
                    }
                }

                SetPlayheadPos(PositionToPx(positionMs), false, true, ulong.MaxValue);
            }
        }

		#endregion

		#region mouse events

        /// <summary>
        /// Left press on the strip. It finishes any selection, resize or drag and arms the
        /// press-and-hold timer for a clip drag. It then either starts an edge resize or updates
        /// the clip selection and seeks to the click.
        /// </summary>
        private void scrollPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (panelRuler == null) return;
            if (tlPlayHead == null) return;
            if (panelClips == null) return;
            if (timelineScrollPanel == null) return;

            if (timelineScrollPanel != null) timelineScrollPanel.Focus();

            StopSelection();
            StopResizing();
            StopMovingClip();

            if (startMoveClipTimer != null)
            {
                moveClipMousePosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);
                startMoveClipTimer.Enabled = true;
            }

            TimelineClip tempClip = null;
            ResizeMode tempResizeMode = CheckResizing(out tempClip);
            if (tempResizeMode != ResizeMode.None)
            {
                lock (panelClips.ItemsLock)
                {
                    foreach (TimelineClip clip in panelClips.Items)
                    {
                        clip.Selected = false;
                    }
                }

                // A resize clears the clip selection; the ResizeMode set on the clip tells
                // UpdateResizing which edge moves.
                resizeClip = tempClip;
                resizeClip.ResizeMode = tempResizeMode;
                this.Invalidate();

                StartResizing();
                return;
            }

            System.Drawing.Point clientPosition = timelineScrollPanel.PointToClient(System.Windows.Forms.Cursor.Position);
            bool invalidate = false;
            System.Drawing.Point curPosition = new System.Drawing.Point(clientPosition.X + -timelineScrollPanel.Location.X, clientPosition.Y);
            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clip in panelClips.Items)
                {
                    // Without Ctrl, only the clicked clip ends up selected. With Ctrl, a selected
                    // clip is turned off if clicked and kept otherwise, and an unselected clip is
                    // selected only if clicked.
                    bool selected = clip.Bounds.Contains(curPosition);

                    if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
                    {
                        if (clip.Selected)
                        {
                            if (selected) selected = false;
                            else selected = true;
                        }
                    }

                    if (selected != clip.Selected)
                    {
                        clip.Selected = selected;
                        invalidate = true;
                    }
                }
            }

            if (invalidate) this.Invalidate();

            // Clicks beyond the ruler's visible or content width do not move the playhead.
            if (clientPosition.X <= Math.Min(panelRuler.Right, panelRuler.VirtualSize.Width))
            {
                SetPlayheadPos(clientPosition.X + -panelRuler.VirtualLocation.X - tlPlayHead.Width / 2, false, false, ulong.MaxValue);

                StartPlayheadCapture();
            }
        }

        /// <summary>
        /// A left release ends a clip drag and stops resize scrolling, but the resize stays active
        /// until a later gesture or focus loss calls StopResizing. A right release rebuilds the
        /// context menu and shows it at the cursor.
        /// </summary>
        private void scrollPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                StopMovingClip();
                if (resizeClipTimer != null) resizeClipTimer.Enabled = false;
            }
            else if (e.Button == MouseButtons.Right)
            {
                UpdateContextMenu();
                if (contextMenu != null)
                {
                    contextMenu.Show(System.Windows.Forms.Cursor.Position);
                }
            }
        }

        /// <summary>
        /// A press on the playhead starts a drag. If the press lies within the ruler's bounds, clip
        /// selection is cleared, and Ctrl begins a range selection anchored at the current
        /// playhead.
        /// </summary>
        private void playHead_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (panelRuler == null) return;

            if (timelineScrollPanel != null) timelineScrollPanel.Focus();

            StopResizing();
            StartPlayheadCapture();

            if (panelRuler.Bounds.Contains(playheadMousePosition))
            {
                lock (panelClips.ItemsLock)
                {
                    foreach (TimelineClip clip in panelClips.Items) clip.Selected = false;
                }

                this.Invalidate();
            }

            if (System.Windows.Forms.Control.ModifierKeys == Keys.Control) StartSelection();
            else StopSelection();
        }

        /// <summary>
        /// Drags the playhead by the mouse delta. Near either ruler edge the scroll distance is
        /// set, and if the anchor is already past the allowed range, the timer takes over
        /// scrolling. Otherwise the anchor is clamped back into range when moving inward, and the
        /// target is clamped to the ruler content and snapped to a valid GOP start. The anchor
        /// absorbs both corrections so playhead and mouse stay in step.
        /// </summary>
        private void playHead_MouseMove(object sender, MouseEventArgs e)
        {
            if (!tlPlayHead.Capture) return;
            if (panelRuler == null) return;
            if (movePlayHeadTimer == null) return;
            if (timelineScrollPanel == null) return;

            if (isMovingClip) return;

            System.Drawing.Point clientPosition = this.PointToClient(System.Windows.Forms.Cursor.Position);

            if (!isSelecting)
            {
                // Holding Ctrl while dragging across the ruler row starts a selection in the
                // middle of the drag.
                if ((clientPosition.Y >= panelRuler.Top) && (clientPosition.Y <= panelRuler.Bottom))
                {
                    if (System.Windows.Forms.Control.ModifierKeys == Keys.Control) StartSelection();
                }
            }

            playheadScrollDistance = 0;
            if (clientPosition.X < tlPlayHead.Width) playheadScrollDistance = clientPosition.X - tlPlayHead.Width;
            else if (clientPosition.X > panelRuler.Width - tlPlayHead.Width) playheadScrollDistance = clientPosition.X - (panelRuler.Width - tlPlayHead.Width);

            int maxX = panelRuler.Width;
            // When the content is narrower than the ruler, the drag stops at the content's end
            // instead of the ruler's.
            if (panelRuler.VirtualSize.Width < panelRuler.Width) maxX = panelRuler.VirtualSize.Width - panelRuler.OffsetRight;
            int minX = panelRuler.OffsetLeft;

            bool nextInterval = false;
            if (playheadScrollDistance != 0)
            {
                if (playheadMousePosition.X > maxX) nextInterval = true;
                else if (playheadMousePosition.X < minX) nextInterval = true;
            }

            if (nextInterval)
            {
                movePlayHeadTimer.Enabled = true;
                return;
            }

            if ((playheadMousePosition.X > maxX) && ((clientPosition.X - playheadMousePosition.X) < 0)) playheadMousePosition.X = maxX;
            else if ((playheadMousePosition.X < minX) && ((clientPosition.X - playheadMousePosition.X) > 0)) playheadMousePosition.X = minX;

            if (movePlayHeadTimer.Enabled) movePlayHeadTimer.Enabled = false;

            int distance = clientPosition.X - playheadMousePosition.X;
            int positionPx1 = tlPlayHead.Left + -panelRuler.VirtualLocation.X;
            int positionPx2 = positionPx1 + distance;

            if (positionPx2 < 0) positionPx2 = 0;
            if (positionPx2 > panelRuler.WidthWithoutOffset) positionPx2 = panelRuler.WidthWithoutOffset;

            int positionPx3 = GetNearestGOPStartPositionPx(ref validGopStartPositionsMs, positionPx2);
            // The anchor absorbs clamping and snapping: a move to 205 px that snaps to 200 px
            // leaves the anchor 5 px behind the mouse, so the next move is measured from where the
            // playhead really is.
            clientPosition.X += positionPx2 - (positionPx1 + distance);
            clientPosition.X -= positionPx2 - positionPx3;

            MovePlayHead(positionPx3 - positionPx1);

            playheadMousePosition = clientPosition;

            if (isSelecting) UpdateSelection();
        }

        /// <summary>
        /// Release resumes playback at currentSpeed and enables auto-scroll. If the edge timer was
        /// scrolling, the final position is snapped to a valid GOP start and seeked, because timer
        /// steps move the playhead by unsnapped pixels.
        /// </summary>
        private void playHead_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            StopMovingClip();
            StopPlayheadCapture();

            enableAutoScroll = true;

            if (movePlayHeadTimer == null) return;

            if (movePlayHeadTimer.Enabled)
            {
                movePlayHeadTimer.Enabled = false;
                int playheadPositionNew = GetNearestGOPStartPositionPx(ref validGopStartPositionsMs, tlPlayHead.Left + -panelRuler.VirtualLocation.X);
                SetPlayheadPos(playheadPositionNew, false, false, ulong.MaxValue);
            }
        }

        /// <summary>
        /// Each tick moves the playhead by distance × Edit_TimelineScrollSpeedFactor + 0.5,
        /// truncated toward zero, and always by at least one pixel in the right direction. Distance
        /// 3 with factor 0.1 gives 0.8, which truncates to 0, so the step becomes 1. The loop runs
        /// once and uses break as an early exit.
        /// </summary>
        private void movePlayHeadTimer_Tick(object sender, EventArgs e)
        {
            while (true)
            {
                if (playheadScrollDistance == 0) break;

                int step = (int)(playheadScrollDistance * Game.Settings.Edit_TimelineScrollSpeedFactor + 0.5);
                if (step == 0)
                {
                    step = playheadScrollDistance > 0 ? 1 : -1;
                }

                MovePlayHead(step);
                break;
            }
        }

		#endregion

		#region TimelineScrollPanel events

        /// <summary>
        /// Grabbing the scrollbar thumb ends any edge resize.
        /// </summary>
        private void panelClips_OnThumbDown(object sender, EventArgs e)
        {
            StopResizing();
        }

        private void panelClips_OnThumbUp(object sender, EventArgs e)
        {
            if (tlPlayHead == null) return;
            if (panelRuler == null) return;

            UpdatePlayHeadAutoScroll();
        }

        /// <summary>
        /// Auto-scroll stays on only if the playhead still intersects the ruler area after the user
        /// scrolled. Scrolling it out of view turns auto-scroll off, so playback updates then leave
        /// the view where it is.
        /// </summary>
        private void UpdatePlayHeadAutoScroll()
        {
            System.Drawing.Rectangle areaRect = new System.Drawing.Rectangle(0, 0, panelRuler.Width, panelRuler.Height);
            while (true)
            {
                if (!areaRect.IntersectsWith(tlPlayHead.Bounds)) break;

                enableAutoScroll = true;
                return;
            }

            enableAutoScroll = false;
        }

        /// <summary>
        /// Rebuilds the context menu on every right-click, disposing the previous one. Each item is
        /// enabled from the current state: the edit checks, the zoom limits, the undo and redo
        /// positions, and the track flags of the current clip.
        /// </summary>
        private void UpdateContextMenu()
        {
            if (Game.Settings == null) return;

            VideoCapture_PropertyItemManaged? clip = Game.Settings.CurrentClip;
            if (clip == null) return;

            clip = Game.Settings.CurrentClip;
            if (!clip.HasValue) return;

            VideoCapture_PropertyItemManaged clipValue = Game.Settings.CurrentClip.Value;

            if (contextMenu != null)
            {
                contextMenu.Dispose();
                contextMenu = null;
            }

            contextMenu = new ContextMenuStrip();
            if (Loc.IsRightToLeftText) contextMenu.RightToLeft = RightToLeft.Yes;
            // If the skin font cannot be created, the menu keeps its default font.
            try { contextMenu.Font = new System.Drawing.Font(CodeStrings._skin_fontname, 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point); }
            catch { }

            // Whatever their names suggest, these are true while zooming in or out is still
            // possible, that is, below the maximum or above the minimum.
            bool nearMaxZoom = currentPixelsPerSecond < GameCaptureGlobals.TIMELINE_MAX_PIXELS_PER_SECOND;
            bool nearMinZoom = currentPixelsPerSecond > GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;

            // These are the same index checks as in Undo and Redo, so the items are enabled
            // exactly when those calls would succeed.
            bool canUndo = true;
            if ((clipListHistory.Count <= 0) || (clipListHistoryIndex + 1 < 0) || !(clipListHistoryIndex + 1 < clipListHistory.Count)) canUndo = false;

            bool canRedo = true;
            if ((clipListHistory.Count <= 0) || (clipListHistoryIndex - 1 < 0) || !(clipListHistoryIndex - 1 < clipListHistory.Count)) canRedo = false;

            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_SPLIT"), Keys.S | Keys.Shift | Keys.Control, CanSplitClip, ContextMenu_Split_Click);
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_DELETE"), Keys.Delete, CanDeleteClip, ContextMenu_Delete_Click);
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_EXPORT"), Keys.None, CanExportClip, ContextMenu_ExportClip_Click);
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_SNAPSHOT"), Keys.C | Keys.Shift | Keys.Control | Keys.Alt, true, ContextMenu_Snapshot_Click);
            contextMenu.Items.Add("-");
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_ZOOM_IN"), Keys.Add | Keys.Control, nearMaxZoom, ContextMenu_ZoomIn_Click);
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_ZOOM_OUT"), Keys.Subtract | Keys.Control, nearMinZoom, ContextMenu_ZoomOut_Click);
            contextMenu.Items.Add("-");
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_UNDO"), Keys.Z | Keys.Control, canUndo, ContextMenu_Undo_Click);
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_REDO"), Keys.Y | Keys.Control, canRedo, ContextMenu_Redo_Click);
            contextMenu.Items.Add("-");

            // The masks 1, 2 and 4 of separateAudioTracks and 2 of separateVideoTracks enable the
            // game audio, microphone, system audio and webcam export items.
            bool isGameAudioAvailable = (clipValue.propertyItem.separateAudioTracks & 1) != 0;
            AddContextMenuItem(ref contextMenu, Loc.GetString("SHARE_EXPORT_GAME_AUDIO"), Keys.None, isGameAudioAvailable, ContextMenu_ExportGameAudio_Click);
            bool isLiveCommentaryAvailable = (clipValue.propertyItem.separateAudioTracks & 2) != 0;
            AddContextMenuItem(ref contextMenu, Loc.GetString("SHARE_EXPORT_MICROPHONE_AUDIO"), Keys.None, isLiveCommentaryAvailable, ContextMenu_ExportLiveCommentary_Click);
            bool isSoundCaptureAudioAvailable = (clipValue.propertyItem.separateAudioTracks & 4) != 0;
            AddContextMenuItem(ref contextMenu, Loc.GetString("SHARE_EXPORT_SYSTEM_AUDIO"), Keys.None, isSoundCaptureAudioAvailable, ContextMenu_ExportSoundCapture_Click);
            bool isWebcamAvailable = (clipValue.propertyItem.separateVideoTracks & 2) != 0;
            AddContextMenuItem(ref contextMenu, Loc.GetString("SHARE_EXPORT_WEBCAM"), Keys.None, isWebcamAvailable, ContextMenu_ExportWebcam_Click);

            contextMenu.Items.Add("-");
            AddContextMenuItem(ref contextMenu, Loc.GetString("EDIT_CLIPPING_ACTION_RESET"), Keys.Z | Keys.Shift | Keys.Control | Keys.Alt, true, ContextMenu_ResetClipList_Click);
        }

        /// <summary>
        /// Adds an item with its shortcut shown beside the text, the given enabled state and the
        /// click handler.
        /// </summary>
        private void AddContextMenuItem(ref ContextMenuStrip menu, string text, Keys shortcutKeys, bool enabled, EventHandler eventHandler)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, eventHandler, shortcutKeys);
            item.ShowShortcutKeys = true;
            item.Enabled = enabled;
            menu.Items.Add(item);
        }

        private void ContextMenu_Split_Click(object sender, EventArgs e)
        {
            SplitClip();
        }

        private void ContextMenu_Delete_Click(object sender, EventArgs e)
        {
            DeleteClips();
        }

        private void ContextMenu_ExportClip_Click(object sender, EventArgs e)
        {
            ExportClip();
        }

        private void ContextMenu_Snapshot_Click(object sender, EventArgs e)
        {
            if (Game.UiManager?.MainForm == null) return;

            Game.UiManager.MainForm.SaveSnapshotToDesktop(true);
        }

        private void ContextMenu_ZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void ContextMenu_ZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void ContextMenu_Undo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void ContextMenu_Redo_Click(object sender, EventArgs e)
        {
            Redo();
        }

        private void ContextMenu_ExportGameAudio_Click(object sender, EventArgs e)
        {
            ExportSeparateTrack(VideoCapture_ShareProvider.SeparateFileExportGameAudio);
        }

        private void ContextMenu_ExportLiveCommentary_Click(object sender, EventArgs e)
        {
            ExportSeparateTrack(VideoCapture_ShareProvider.SeparateFileExportLiveCommentary);
        }

        private void ContextMenu_ExportSoundCapture_Click(object sender, EventArgs e)
        {
            ExportSeparateTrack(VideoCapture_ShareProvider.SeparateFileExportSoundCapture);
        }

        private void ContextMenu_ExportWebcam_Click(object sender, EventArgs e)
        {
            ExportSeparateTrack(VideoCapture_ShareProvider.SeparateFileExportWebcam);
        }

        /// <summary>
        /// Asks the player to reset; the reset list comes back through OnApi_PlayerResetClipList
        /// and becomes a new undo entry there.
        /// </summary>
        private void ContextMenu_ResetClipList_Click(object sender, EventArgs e)
        {
            Game.VideoCaptureApi.Player_ResetClipList();

            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogRecordingEdited(CodeStrings._clippingactions_reset);
            }
        }

        #endregion

        #region Player communication

        private void Player_SetSpeed(int speed)
        {
            Game.VideoCaptureApi.Player_SetSpeed(0, speed);
        }

        /// <summary>
        /// Sends the UI clip list to the player. With isNewList, entries newer than the one shown
        /// are discarded and the list is inserted as the newest: history [C, B, A] showing B at
        /// index 1 plus a new edit D becomes [D, B, A] at index 0. Stops are turned back into
        /// exclusive ends before sending, and the sidebar duration is refreshed.
        /// </summary>
        private void Player_SetClipList(bool isNewList)
        {
            if (panelClips == null) return;
            if (clipListHistory == null) return;

            List<VideoCapture_Clip> uiClipList = GetClipListFromUI();
            if (uiClipList == null) return;

            if (isNewList)
            {
                // Removing at index 0 clipListHistoryIndex times drops exactly the entries that
                // Redo could have reached.
                for (int i = 0; i < clipListHistoryIndex; i++) clipListHistory.RemoveAt(0);
                clipListHistory.Insert(0, uiClipList);
                clipListHistoryIndex = 0;
            }

            List<VideoCapture_Clip> clipList = new List<VideoCapture_Clip>();
            for (int i = 0; i < uiClipList.Count; i++)
            {
                VideoCapture_Clip uiClip = uiClipList[i];
                // Reverses the decrement applied when lists arrive, giving the player exclusive
                // stops again.
                uiClip.originalStopTimeMs++;
                uiClip.stopTimeMs++;
                clipList.Add(uiClip);
            }

            ValidateClipPositions(ref clipList);

            Game.VideoCaptureApi.Player_SetClipList(ref clipList);

            if (Game.UiManager?.SidebarEdit != null)
            {
                Game.UiManager.SidebarEdit.UpdateDuration(DurationMs);
            }
        }

        #endregion

        #region Gop start positions

        /// <summary>
        /// True when any clip's Contains accepts the time.
        /// </summary>
        private bool IsValidPositionMs(ulong positionMs)
        {
            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clipControl in panelClips.Items)
                {
                    if (clipControl.Contains(positionMs)) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Conversion is left to the scroll panel, so it uses the same zoom and offsets as the clip
        /// layout; both helpers return 0 before the panel exists.
        /// </summary>
        private ulong PositionToMs(int positionPx)
        {
            if (timelineScrollPanel == null) return 0;

            return timelineScrollPanel.PositionToMs(positionPx);
        }

        private int PositionToPx(ulong positionMs)
        {
            if (timelineScrollPanel == null) return 0;

            return timelineScrollPanel.PositionToPx(positionMs);
        }

        /// <summary>
        /// Rebuilds the list of GOP starts that fall inside current clips, keeping their order.
        /// EndUpdateClipListUI runs it after every layout change.
        /// </summary>
        private void UpdateValidGopStartPositions()
        {
            if (gopStartPositionsMs == null) return;
            if (validGopStartPositionsMs == null) return;

            validGopStartPositionsMs.Clear();
            foreach (ulong val in gopStartPositionsMs)
            {
                if (IsValidPositionMs(val))
                {
                    validGopStartPositionsMs.Add(val);
                }
            }
        }

        /// <summary>
        /// Snaps a time to the closest entry of an ascending GOP list, with ties going to the later
        /// entry. An empty list gives 0, and any time at or beyond the last entry gives that entry.
        /// With [0, 2000, 4000], 2900 gives 2000, 3000 gives 4000 and 9000 gives 4000.
        /// </summary>
        private ulong GetNearestGOPStartPositionMs(ref List<ulong> gopStartPosition, ulong positionMs)
        {
            if (gopStartPosition.Count <= 0) return 0;

            if (!(positionMs < gopStartPosition[gopStartPosition.Count - 1])) return gopStartPosition[gopStartPosition.Count - 1];

            for (int i = 0; i < gopStartPosition.Count; i++)
            {
                if (!(gopStartPosition[i] < positionMs))
                {
                    if (i > 0)
                    {
                        if (positionMs - gopStartPosition[i - 1] < gopStartPosition[i] - positionMs)
                        {
                            return gopStartPosition[i - 1];
                        }
                    }

                    return gopStartPosition[i];
                }
            }

            return 0;
        }

        /// <summary>
        /// Steps back `steps` entries from the GOP nearest positionMs. With gotoPreviousClip,
        /// leaving the clip that holds positionMs, or reaching the list's start, jumps to the
        /// previous clip's inclusive stop. That jump does not count as a step when the clips touch
        /// or when it lands on positionMs itself. In the first clip the result is its start. Times
        /// outside every clip are returned unchanged, and the single-pass loop makes its returns
        /// early exits.
        /// </summary>
        private ulong GetPreviousGOPStartPositionMs(ref List<ulong> gopStartPosition, ulong positionMs, int steps, bool gotoPreviousClip)
        {
            ulong positionGOP = GetNearestGOPStartPositionMs(ref gopStartPosition, positionMs);
            int idx = gopStartPosition.IndexOf(positionGOP);
            while (true)
            {
                if (idx < 0) return positionMs;

                TimelineClip clipControl = GetClipControl(positionMs);
                if (clipControl == null) return positionMs;

                for (int i = 0; i < steps; i++)
                {
                    idx--;
                    if (idx >= 0) positionGOP = gopStartPosition[idx];
                    else positionGOP = gopStartPosition[0];

                    if (gotoPreviousClip)
                    {
                        if (positionGOP < clipControl.ClipInfo.startTimeMs || idx <= 0)
                        {
                            TimelineClip prevClipControl = GetPreviousClipControl(clipControl);
                            if (prevClipControl == null) return clipControl.ClipInfo.startTimeMs;

                            positionGOP = prevClipControl.ClipInfo.stopTimeMs;
                            idx = gopStartPosition.IndexOf(positionGOP);
                            if ((prevClipControl.ClipInfo.stopTimeMs == clipControl.ClipInfo.startTimeMs) || (positionMs == positionGOP))
                            {
                                i--;
                            }

                            clipControl = prevClipControl;
                        }
                    }
                }
                break;
            }

            return positionGOP;
        }

        /// <summary>
        /// Forward counterpart: steps `steps` GOP entries ahead. With gotoNextClip, passing the
        /// current clip's exclusive end or the end of the list jumps to the next clip's start. That
        /// jump does not count as a step when the clips touch or it lands on positionMs. With no
        /// next clip, the current clip's stop is returned.
        /// </summary>
        private ulong GetNextGOPStartPositionMs(ref List<ulong> gopStartPosition, ulong positionMs, int steps, bool gotoNextClip)
        {
            ulong positionGOP = GetNearestGOPStartPositionMs(ref gopStartPosition, positionMs);
            int idx = gopStartPosition.IndexOf(positionGOP);

            if (idx < 0) return positionMs;

            TimelineClip clipControl = GetClipControl(positionMs);
            if (clipControl == null) return positionMs;

            for (int i = 0; i < steps; i++)
            {
                idx++;
                if (idx < gopStartPosition.Count) positionGOP = gopStartPosition[idx];
                else positionGOP = gopStartPosition[gopStartPosition.Count - 1];

                if (gotoNextClip)
                {
                    if ((positionGOP > clipControl.ClipInfo.stopTimeMs + 1) || !(idx < gopStartPosition.Count))
                    {
                        TimelineClip nextClipControl = GetNextClipControl(clipControl);
                        if (nextClipControl == null) return clipControl.ClipInfo.stopTimeMs;

                        positionGOP = nextClipControl.ClipInfo.startTimeMs;
                        idx = gopStartPosition.IndexOf(positionGOP);
                        if ((nextClipControl.ClipInfo.startTimeMs == (clipControl.ClipInfo.stopTimeMs + 1)) || (positionMs == positionGOP))
                        {
                            i--;
                        }

                        clipControl = nextClipControl;
                    }
                }
            }

            // A result on the clip's exclusive end is moved back one millisecond to its inclusive
            // stop, keeping the playhead inside the clip.
            if ((clipControl != null) && (positionGOP == (clipControl.ClipInfo.stopTimeMs + 1))) positionGOP--;
            return positionGOP;
        }

        /// <summary>
        /// Snaps a pixel position to the nearest GOP start in the given list and returns it in
        /// pixels. If snapping lands exactly on the exclusive end of the clip the pixel was in, so
        /// that the time belongs to another clip or none, that clip's inclusive stop is used
        /// instead.
        /// </summary>
        private int GetNearestGOPStartPositionPx(ref List<ulong> gopStartPosition, int pos)
        {
            ulong positionMs = PositionToMs(pos);

            TimelineClip tempClip = GetClipControl(positionMs);

            positionMs = GetNearestGOPStartPositionMs(ref gopStartPosition, positionMs);
            TimelineClip tempClip2 = GetClipControl(positionMs);
            if ((tempClip != null) && (tempClip != tempClip2))
            {
                if (positionMs == (tempClip.ClipInfo.stopTimeMs + 1)) positionMs = tempClip.ClipInfo.stopTimeMs;
            }

            return PositionToPx(positionMs);
        }

        /// <summary>
        /// Checks the full GOP list, so a time inside a removed region still counts as one the
        /// player can seek to.
        /// </summary>
        private bool IsValidGopStart(ulong positionMs)
        {
            return gopStartPositionsMs.Contains(positionMs);
        }

        #endregion

        #region Clip list

        /// <summary>
        /// Collects each clip's ClipInfo in list order, which is the playback order the player
        /// receives.
        /// </summary>
        private List<VideoCapture_Clip> GetClipListFromUI()
        {
            if (panelClips == null) return null;

            List<VideoCapture_Clip> result = new List<VideoCapture_Clip>();

            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clipControl in panelClips.Items) result.Add(clipControl.ClipInfo);
            }

            return result;
        }

        /// <summary>
        /// Replaces all clip controls with new ones built from clips. Each is placed after the
        /// previous one through CreateClipControl(Count - 1), so the first goes at the left offset.
        /// Begin/EndUpdateClipListUI around it resize the strip, refresh thumbnails and valid GOP
        /// starts, and put the playhead back inside a clip.
        /// </summary>
        private void SetClipListToUI(ref List<VideoCapture_Clip> clips, bool setFocus)
        {
            if (panelClips == null) return;
            if (timelineScrollPanel == null) return;

            bool isUpdating = BeginUpdateClipListUI(false);

            lock (panelClips.ItemsLock)
            {
                panelClips.Items.Clear();
            }

            lock (panelClips.ItemsLock)
            {
                for (int i = 0; i < clips.Count; i++)
                {
                    VideoCapture_Clip clip = clips[i];
                    TimelineClip clipControl = CreateClipControl(panelClips.Items.Count - 1, ref clip, false);
                    if (clipControl == null) continue;
                    panelClips.Items.Add(clipControl);
                }
            }

            EndUpdateClipListUI(isUpdating, false, setFocus);
        }

        /// <summary>
        /// Opens a clip list update: sets the flag, stops the thumbnail thread unless resizing, and
        /// suspends redraw. It returns whether redraw was on, so EndUpdateClipListUI restores only
        /// what this call turned off, and it returns true when the panels are missing.
        /// </summary>
        private bool BeginUpdateClipListUI(bool forResizing)
        {
            if (timelineScrollPanel == null) return true;
            if (panelClips == null) return true;

            isUpdatingClipList = true;

            if (!forResizing) timelineScrollPanel.StopThumbnailThread();

            bool redraw = panelClips.GetRedraw();
            if (redraw) panelClips.SetRedraw(false);

            return redraw;
        }

        /// <summary>
        /// Closes a Begin call. It sets the strip width to the rightmost clip edge plus
        /// OffsetRight, restores redraw, restarts thumbnails unless resizing, and rebuilds the
        /// valid GOP starts. Outside resizing it also moves the playhead into a clip and re-places
        /// it at its time without seeking. The flag is cleared last, so location changes caused by
        /// those playhead moves only shift the ruler.
        /// </summary>
        private void EndUpdateClipListUI(bool redraw, bool forResizing, bool setFocus)
        {
            if (timelineScrollPanel == null) return;
            if (panelClips == null) return;

            int width = 0;
            lock (panelClips.ItemsLock)
            {
                foreach (TimelineClip clipControl in panelClips.Items)
                {
                    if (clipControl.Right + timelineScrollPanel.OffsetRight > width) width = clipControl.Right + timelineScrollPanel.OffsetRight;
                }
            }
            timelineScrollPanel.Size = new System.Drawing.Size(width, timelineScrollPanel.Size.Height);

            if (redraw) panelClips.SetRedraw(true);

            if (!forResizing) timelineScrollPanel.StartThumbnailThread();
            timelineScrollPanel.UpdateThumbnails();
            UpdateValidGopStartPositions();

            if (setFocus) timelineScrollPanel.Focus();

            if (!forResizing)
            {
                EnsurePlayHeadInRange();
                // Applying the pixel for the stored time again realigns the playhead after clip
                // widths or positions changed.
                SetPlayheadPos(PositionToPx(currentPositionMs), true, false, ulong.MaxValue);

                DumpClipPositions();
            }

            isUpdatingClipList = false;
        }

		#endregion

        #region public views

        public void SetFocus()
        {
            if (timelineScrollPanel == null) return;
            timelineScrollPanel.Focus();
        }

        /// <summary>
        /// Refreshes all four buttons from Enabled and the edit checks, turning EnableBlend off
        /// around each change, and tells the main form whether the editor is enabled.
        /// </summary>
        public void UpdateEnabledState()
        {
            if (btnCut != null)
            {
                btnCut.EnableBlend = false;
                btnCut.Enabled = this.Enabled && CanSplitClip;
                btnCut.EnableBlend = true;
            }

            if (btnDelete != null)
            {
                btnDelete.EnableBlend = false;
                btnDelete.Enabled = this.Enabled && CanDeleteClip;
                btnDelete.EnableBlend = true;
            }

            if (btnZoomIn != null)
            {
                btnZoomIn.EnableBlend = false;
                btnZoomIn.Enabled = this.Enabled;
                btnZoomIn.EnableBlend = true;
            }

            if (btnZoomOut != null)
            {
                btnZoomOut.EnableBlend = false;
                btnZoomOut.Enabled = this.Enabled;
                btnZoomOut.EnableBlend = true;
            }

            if (Game.UiManager != null && Game.UiManager.MainForm != null)
            {
                Game.UiManager.MainForm.EditorEnabled = this.Enabled;
            }
        }

        #endregion

		private void DumpClipPositions()
		{
		}

        private void ValidateClipPositions(ref List<VideoCapture_Clip> clipList)
        {
		}

		/// <summary>
		/// Disposes the components container when disposing; the child controls are disposed by the
		/// base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Builds the layout: a two-row table whose top row holds the ruler, with the playhead as
        /// its child, beside an 80 px button column, and whose bottom row is the clip panel
        /// spanning both columns. It also wires the mouse and panel events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelRuler = new TimelineRulerPanel();
            this.tlPlayHead = new TimelinePlayhead();
            this.panelClips = new ScrollablePanel();
            this.panelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnDelete = new ImageButton();
            this.btnCut = new ImageButton();
            this.btnZoomIn = new ImageButton();
            this.btnZoomOut = new ImageButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelRuler.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.panelRuler, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelClips, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelButtons, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(433, 79);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelRuler
            // 
            this.panelRuler.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelRuler.BackgroundImage = global::GameCapture.Properties.Resources.widget_background_top;
            this.panelRuler.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelRuler.Controls.Add(this.tlPlayHead);
            this.panelRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRuler.Location = new System.Drawing.Point(0, 0);
            this.panelRuler.Margin = new System.Windows.Forms.Padding(0);
            this.panelRuler.Name = "panelRuler";
            this.panelRuler.OffsetLeft = 0;
            this.panelRuler.OffsetRight = 0;
            this.panelRuler.PixelsPerSecond = 5;
            this.panelRuler.Size = new System.Drawing.Size(353, 25);
            this.panelRuler.TabIndex = 4;
            this.panelRuler.VirtualLocation = new System.Drawing.Point(0, 0);
            this.panelRuler.VirtualSize = new System.Drawing.Size(0, 0);
            this.panelRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelRuler_MouseDown);
            this.panelRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelRuler_MouseMove);
            this.panelRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelRuler_MouseUp);
            // 
            // tlPlayHead
            // 
            this.tlPlayHead.BackColor = System.Drawing.Color.Transparent;
            this.tlPlayHead.LineColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(0)))), ((int)(((byte)(68)))), ((int)(((byte)(123)))));
            this.tlPlayHead.LineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.tlPlayHead.Location = new System.Drawing.Point(0, 14);
            this.tlPlayHead.Margin = new System.Windows.Forms.Padding(0);
            this.tlPlayHead.Name = "tlPlayHead";
            this.tlPlayHead.Size = new System.Drawing.Size(11, 10);
            this.tlPlayHead.TabIndex = 2;
            this.tlPlayHead.TriangleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(88)))), ((int)(((byte)(214)))));
            this.tlPlayHead.MouseDown += new System.Windows.Forms.MouseEventHandler(this.playHead_MouseDown);
            this.tlPlayHead.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playHead_MouseMove);
            this.tlPlayHead.MouseUp += new System.Windows.Forms.MouseEventHandler(this.playHead_MouseUp);
            // 
            // panelClips
            // 
            this.panelClips.AutoHideScrollBar = false;
            this.panelClips.BackgroundStripeSize = 10;
            this.tableLayoutPanel1.SetColumnSpan(this.panelClips, 2);
            this.panelClips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelClips.ImageButtonLeftOrUp_Active = global::GameCapture.Properties.Resources.scrollh_arrow_left_active;
            this.panelClips.ImageButtonLeftOrUp_Disabled = global::GameCapture.Properties.Resources.scrollh_arrow_left_disabled;
            this.panelClips.ImageButtonLeftOrUp_Mousedown = global::GameCapture.Properties.Resources.scrollh_arrow_left_mousedown;
            this.panelClips.ImageButtonRightOrDown_Active = global::GameCapture.Properties.Resources.scrollh_arrow_right_active;
            this.panelClips.ImageButtonRightOrDown_Disabled = global::GameCapture.Properties.Resources.scrollh_arrow_right_disabled;
            this.panelClips.ImageButtonRightOrDown_Mousedown = global::GameCapture.Properties.Resources.scrollh_arrow_right_mousedown;
            this.panelClips.ImageThumbLeftOrTop_Active = global::GameCapture.Properties.Resources.scrollh_thumb_left_active;
            this.panelClips.ImageThumbLeftOrTop_Disabled = global::GameCapture.Properties.Resources.scrollh_thumb_left_disabled;
            this.panelClips.ImageThumbLeftOrTop_Mousedown = global::GameCapture.Properties.Resources.scrollh_thumb_left_mousedown;
            this.panelClips.ImageThumbMiddle_Active = global::GameCapture.Properties.Resources.scrollh_thumb_center_active;
            this.panelClips.ImageThumbMiddle_Disabled = global::GameCapture.Properties.Resources.scrollh_thumb_center_disabled;
            this.panelClips.ImageThumbMiddle_Mousedown = global::GameCapture.Properties.Resources.scrollh_thumb_center_mousedown;
            this.panelClips.ImageThumbRightOrBottom_Active = global::GameCapture.Properties.Resources.scrollh_thumb_right_active;
            this.panelClips.ImageThumbRightOrBottom_Disabled = global::GameCapture.Properties.Resources.scrollh_thumb_right_disabled;
            this.panelClips.ImageThumbRightOrBottom_Mousedown = global::GameCapture.Properties.Resources.scrollh_thumb_right_mousedown;
            this.panelClips.ImageTrackMiddle_Active = global::GameCapture.Properties.Resources.scrollh_background;
            this.panelClips.ImageTrackMiddle_Disabled = global::GameCapture.Properties.Resources.scrollh_background;
            this.panelClips.Location = new System.Drawing.Point(0, 25);
            this.panelClips.Margin = new System.Windows.Forms.Padding(0);
            this.panelClips.Name = "panelClips";
            this.panelClips.PrimaryBackColor = System.Drawing.Color.Red;
            this.panelClips.ScrollToSelection = false;
            this.panelClips.SecondaryBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.panelClips.Size = new System.Drawing.Size(433, 54);
            this.panelClips.TabIndex = 3;
            this.panelClips.WrapContents = false;
            this.panelClips.ItemSelectionChanged += new Obvoto.BaseClasses.UI.ControlSelectionChanged(this.panelClips_ItemSelectionChanged);
            this.panelClips.OnThumbDown += new System.EventHandler(this.panelClips_OnThumbDown);
            this.panelClips.OnThumbUp += new System.EventHandler(this.panelClips_OnThumbUp);
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panelButtons.BackgroundImage = global::GameCapture.Properties.Resources.widget_background_top;
            this.panelButtons.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelButtons.ColumnCount = 4;
            this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelButtons.Controls.Add(this.btnDelete, 0, 0);
            this.panelButtons.Controls.Add(this.btnCut, 0, 0);
            this.panelButtons.Controls.Add(this.btnZoomIn, 3, 0);
            this.panelButtons.Controls.Add(this.btnZoomOut, 2, 0);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Location = new System.Drawing.Point(353, 0);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.RowCount = 1;
            this.panelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelButtons.Size = new System.Drawing.Size(80, 25);
            this.panelButtons.TabIndex = 5;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.ImageDisabled = global::GameCapture.Properties.Resources.btn_delete_disabled;
            this.btnDelete.ImagePushed = global::GameCapture.Properties.Resources.btn_delete_mousedown;
            this.btnDelete.ImageRegular = global::GameCapture.Properties.Resources.btn_delete_active;
            this.btnDelete.Location = new System.Drawing.Point(20, 3);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(20, 20);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.TabStop = false;
            this.btnDelete.MouseClick += new MouseEventHandler(this.buttonDelete_Click);
            // 
            // btnCut
            // 
            this.btnCut.BackColor = System.Drawing.Color.Transparent;
            this.btnCut.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCut.ImageDisabled = global::GameCapture.Properties.Resources.btn_cut_disabled;
            this.btnCut.ImagePushed = global::GameCapture.Properties.Resources.btn_cut_mousedown;
            this.btnCut.ImageRegular = global::GameCapture.Properties.Resources.btn_cut_active;
            this.btnCut.Location = new System.Drawing.Point(0, 3);
            this.btnCut.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(20, 20);
            this.btnCut.TabIndex = 3;
            this.btnCut.TabStop = false;
            this.btnCut.MouseClick += new MouseEventHandler(this.buttonCut_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomIn.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZoomIn.ImageDisabled = global::GameCapture.Properties.Resources.btn_zoom_in_disabled;
            this.btnZoomIn.ImagePushed = global::GameCapture.Properties.Resources.btn_zoom_in_mousedown;
            this.btnZoomIn.ImageRegular = global::GameCapture.Properties.Resources.btn_zoom_in_active;
            this.btnZoomIn.Location = new System.Drawing.Point(60, 3);
            this.btnZoomIn.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new System.Drawing.Size(20, 20);
            this.btnZoomIn.TabIndex = 2;
            this.btnZoomIn.TabStop = false;
            this.btnZoomIn.MouseClick += new MouseEventHandler(this.buttonZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomOut.ButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnZoomOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnZoomOut.ImageDisabled = global::GameCapture.Properties.Resources.btn_zoom_out_disabled;
            this.btnZoomOut.ImagePushed = global::GameCapture.Properties.Resources.btn_zoom_out_mousedown;
            this.btnZoomOut.ImageRegular = global::GameCapture.Properties.Resources.btn_zoom_out_active;
            this.btnZoomOut.Location = new System.Drawing.Point(40, 3);
            this.btnZoomOut.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Size = new System.Drawing.Size(20, 20);
            this.btnZoomOut.TabIndex = 2;
            this.btnZoomOut.TabStop = false;
            this.btnZoomOut.MouseClick += new MouseEventHandler(this.buttonZoomOut_Click);
            // 
            // TimelineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TimelineControl";
            this.Size = new System.Drawing.Size(433, 79);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelRuler.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnZoomOut)).EndInit();
            this.ResumeLayout(false);
        }
	}
}
