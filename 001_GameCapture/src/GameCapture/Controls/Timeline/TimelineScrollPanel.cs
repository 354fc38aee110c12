/*
 * Draws a horizontal strip of video thumbnails for the clips of its parent ScrollablePanel,
 * together with a selection band and a playhead line. It also keeps a cache of thumbnail bitmaps
 * keyed by the GOP start times the player reports when a file opens. Thumbnails are fetched
 * asynchronously: a background thread requests batches across the whole duration whenever no
 * request is outstanding, and a one-shot timer started by scrolling or resizing requests the
 * visible ones at high priority. Replies arrive through the API's PlayerGetThumbnail event and are
 * marshalled to the UI thread before being stored, and older bitmaps are evicted once the cache
 * exceeds its memory cap. The Location and Size properties describe a virtual content area that
 * the parent scrolls, not the control's own bounds, and only the height reaches the real control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.Controls.Timeline
{
    public class TimelineScrollPanel : AdvancedPanel, IScrollPanel
    {
        // public
        public event EventHandler SizeChanged = null;
        /// <summary>
        /// Raised by the Location and Size setters below; together with those properties, these
        /// declarations hide the Control members of the same names, so callers typed as this class
        /// get the virtual content notifications.
        /// </summary>
        public event EventHandler LocationChanged = null;

        // private
        private int pixelsPerSecond = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;

        /// <summary>
        /// Milliseconds of video covered by one thumbnail width at the current zoom, set by
        /// UpdateThumbnailDuration; while it is 0, UpdateThumbnails requests nothing.
        /// </summary>
        private ulong thumbnailSpacingMs = 0;

        /// <summary>
        /// True while the file player's speed is nonzero; it changes how the Location setter
        /// restarts the thumbnail timer.
        /// </summary>
        private bool DrawLine = false;

        /// <summary>
        /// Scroll offset of the virtual content; -location.X is used as the left edge of the
        /// visible window in content coordinates, and the Size setter keeps X at 0 or below.
        /// </summary>
        private Point location = new Point();

        /// <summary>
        /// Virtual content size set through the Size property; only its height is copied to the
        /// real control, while its width drives scroll clamping and WidthWithoutOffset.
        /// </summary>
        private Size size = new Size();

        /// <summary>
        /// Pixels reserved at the left before the first thumbnail; painting and both position
        /// conversions subtract it.
        /// </summary>
        private int offsetLeft = 0;

        /// <summary>
        /// Pixels reserved on the right, used only by WidthWithoutOffset.
        /// </summary>
        private int offsetRight = 0;

        /// <summary>
        /// Default until a player opens and reports its own, possibly cropped, ratio;
        /// UpdateThumbnailWidth derives the thumbnail width from it.
        /// </summary>
        private Size thumbnailAspectRatio = new Size(16, 9);

        /// <summary>
        /// Keyed by GOP start position in ms, one entry per position reported when the player
        /// opens; entries are added nowhere else, so requests and replies for other keys are
        /// dropped.
        /// </summary>
        private Dictionary<ulong, ThumbnailEntry> thumbnails = new Dictionary<ulong, ThumbnailEntry>();

        /// <summary>
        /// Guards the dictionary and every entry's bitmap and flag across the UI thread, the
        /// request thread and painting.
        /// </summary>
        private object thumbnailsLock = new object();

        /// <summary>
        /// Cap on the bytes of all cached bitmaps, 262,144,000; AddThumbnail frees bitmaps when it
        /// is exceeded.
        /// </summary>
        private ulong thumbnailMemoryMaxSize = 1024 * 1024 * 250; // 250 MB

        /// <summary>
        /// Thumbnail width in pixels, a multiple of 8 derived from the padded height and the aspect
        /// ratio.
        /// </summary>
        private int thumbnailsWidth = 0;

        /// <summary>
        /// Both gradient ends start equal and the constructor sets both from the editor appearance,
        /// so the background is a flat fill.
        /// </summary>
        private Color colorGradientTop = Color.FromArgb(51, 51, 51);

        private Color colorGradientBottom = Color.FromArgb(51, 51, 51);

        /// <summary>
        /// Rectangle.Empty means no selection; the setter uses that to choose between a full and a
        /// partial repaint.
        /// </summary>
        private Rectangle selectionRectangle = Rectangle.Empty;

        private TimelinePlayhead playhead = null;


        /// <summary>
        /// One-shot debounce timer: scrolling or resizing enables it, and its tick requests the
        /// visible thumbnails and disables it again. It is created on player open and disposed on
        /// close, so it is null while no file is open.
        /// </summary>
        private System.Windows.Forms.Timer updateThumbnailsTimer = null;

        /// <summary>
        /// Held wherever the timer is created, disposed or toggled.
        /// </summary>
        private object updateThumbnailsTimerLock = new object();

        /// <summary>
        /// Delay in ms between the last scroll or resize and the high-priority request.
        /// </summary>
        private int updateThumbnailsTimerInterval = 50;

        /// <summary>
        /// Floor for the number of requests the background thread sends per batch.
        /// </summary>
        private const int thumbnailsWidthMin = 1;

        /// <summary>
        /// Cache slot for one GOP position: the bitmap stays null until a reply arrives, and
        /// isRequested is true from the moment a request is sent until AddThumbnail stores the
        /// reply, which blocks duplicate requests.
        /// </summary>
        private class ThumbnailEntry
        {
            public Bitmap bitmap = null;

            public bool isRequested = false;
        }


        /// <summary>
        /// Background request loop; the loop sets this back to null when it leaves normally, which
        /// StopThumbnailThread polls for.
        /// </summary>
        private Thread thumbnailUpdateThread = null;

        /// <summary>
        /// Set by StopThumbnailThread; the loop checks it between steps and inside its scans.
        /// </summary>
        private bool thumbnailUpdateThreadExitFlag = false;


        /// <summary>
        /// Number of new requests the background thread sends per batch; it starts at the floor and
        /// is recomputed from the average processing time in AddThumbnail.
        /// </summary>
        private int numberOfRequestesForNextThumnailUpdate = thumbnailsWidthMin;


        /// <summary>
        /// A running total, not an average, of the processing times reported with each reply;
        /// AddThumbnail divides it by numOfProcessedThumnails. Both are reset when a player opens.
        /// </summary>
        private ulong avgThumbnailProcessingTimeMs = 0;

        private ulong numOfProcessedThumnails = 0;


        /// <summary>
        /// Signature used to marshal a reply from the API event onto the UI thread.
        /// </summary>
        private delegate void AddThumbnailDelegate(ulong requestedPositionMs, ulong originalPositionMs, uint processingTimeMs, Bitmap bitmap);

        /// <summary>
        /// Without a parent the panel is left unattached; otherwise it takes the parent's size,
        /// stretches horizontally with it and adds itself to the parent's controls.
        /// </summary>
        public TimelineScrollPanel(Control scrollablePanel)
        {
            if (Game.Appearance != null)
                colorGradientTop = colorGradientBottom = Game.Appearance.Editor_BackColor_Top;

            // Runs while Parent is still null, so the parent's ScrollSize is not updated by this
            // call.
            UpdateThumbnailWidth();

            if (scrollablePanel == null)
                return;

            this.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;

            base.Size = new Size(scrollablePanel.Width, scrollablePanel.Height);

            scrollablePanel.Controls.Add(this);
        }

        /// <summary>
        /// BeginInvoke in Api_PlayerGetThumbnail needs a window handle; subscribing here means
        /// player events, and through them thumbnail replies, are only handled once a handle
        /// exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
                Game.VideoCaptureApi.PlayerClosed += new BoolDelegate(Api_PlayerClosed);
                Game.VideoCaptureApi.FilePlayer.OnSpeedChanged += new IntDelegate(FilePlayer_OnSpeedChanged);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Runs the close path first, so the request thread stops, the timer is disposed and
            // the cache is cleared before the events are detached. Removing a freshly created
            // delegate works because delegates compare equal by target and method.
            Api_PlayerClosed(true);

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.PlayerOpened -= new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
                Game.VideoCaptureApi.PlayerClosed -= new BoolDelegate(Api_PlayerClosed);
                Game.VideoCaptureApi.FilePlayer.OnSpeedChanged -= new IntDelegate(FilePlayer_OnSpeedChanged);
            }
        }

        /// <summary>
        /// All drawing happens here into an off-screen bitmap the size of the control, and only the
        /// invalidated clip rectangle is copied to the screen at the end. Nothing beyond the base
        /// background is drawn unless the parent is a ScrollablePanel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (timelineScrollablePanel == null)
            {
                return;
            }

            Bitmap bitmap = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(bitmap);

            // Hintergrund
            Rectangle rectChanged = new Rectangle(e.ClipRectangle.Left, 0, e.ClipRectangle.Width, Height);
            // The background is filled only across the invalidated columns, at full height.
            var gradientBrush = new LinearGradientBrush(rectChanged, colorGradientTop, colorGradientBottom, 90);
            gradientBrush.GammaCorrection = false;
            g.FillRectangle(gradientBrush, rectChanged);
            gradientBrush.Dispose();

            // Two passes, so clips being dragged (nonzero LeftOffsetForMoving) are drawn after,
            // and therefore on top of, the clips that stay in place.
            for (int drawPass = 0; drawPass < 2; drawPass++)
            {
                // Thumbnails

                int thumbnailOffsetLeft = 0;
                // When the view is scrolled by less than the left offset, the first thumbnail
                // starts after the part of the offset still visible; e.g. offsetLeft 20 and
                // location.X -5 give a start at 15. Once the view is scrolled past it, thumbnails
                // start at 0.
                if (-location.X <= offsetLeft)
                    thumbnailOffsetLeft = offsetLeft - (-location.X);

                Boolean drawMovingThumbnails = drawPass == 1;
                lock (timelineScrollablePanel.ItemsLock)
                {
                    foreach (TimelineClip clip in timelineScrollablePanel.Items)
                    {

                        Boolean Clip_IsMoved = clip.LeftOffsetForMoving != 0;

                        Rectangle originalThumbnailRectangle = Rectangle.Empty;
                        Rectangle targetThumbnailRectangle = Rectangle.Empty;

                        Boolean Clip_IsVisible = Clip_IsMoved == drawMovingThumbnails;

                        if (!drawMovingThumbnails)
                        {
                            Rectangle clipRectangle = clip.Bounds;
                            Rectangle clippingBounds = e.ClipRectangle;
                            clippingBounds.X += -location.X;

                            // The part of the clip inside the visible window, moved into
                            // clip-local coordinates; a clip outside the window yields an empty
                            // rectangle.
                            originalThumbnailRectangle = clipRectangle;
                            originalThumbnailRectangle.Intersect(UnmovedClip_VisibleRectangle);
                            originalThumbnailRectangle.Location = new Point(originalThumbnailRectangle.Left - clip.Left, originalThumbnailRectangle.Top);

                            // The target area on this control starts at the running offset and is
                            // capped to the width of the clip's visible part.
                            targetThumbnailRectangle = new Rectangle(thumbnailOffsetLeft, clip.Top, Width - thumbnailOffsetLeft, clip.Height);
                            if (targetThumbnailRectangle.Width > originalThumbnailRectangle.Width)
                                targetThumbnailRectangle.Width = originalThumbnailRectangle.Width;

                            // The offset advances for every clip in the first pass, including a
                            // dragged one, whose slot is therefore left as a gap; a clip outside
                            // the window adds only the clip distance.
                            thumbnailOffsetLeft += targetThumbnailRectangle.Width;

                            // Abstandsbreite der Clips
                            thumbnailOffsetLeft += GameCaptureGlobals.TIMELINE_CLIP_DISTANCE;

                            // A dragged clip is skipped in this pass, and an unmoved one is drawn
                            // only if its bounds meet the invalidated rectangle shifted into
                            // content coordinates.
                            Clip_IsVisible = !Clip_IsMoved;
                            if (Clip_IsVisible)
                                Clip_IsVisible = clipRectangle.IntersectsWith(clippingBounds);
                        }
                        else
                        {
                            if (Clip_IsMoved)
                            {
                                originalThumbnailRectangle = clip.ClientRectangle;

                                // Content x plus the drag offset, converted to control x by adding
                                // the scroll offset; the whole clip is drawn at full size there.
                                int left = clip.Left + clip.LeftOffsetForMoving + location.X;
                                targetThumbnailRectangle = new Rectangle(left, clip.Top, clip.Width, clip.Height);

                                Clip_IsVisible = true;
                            }
                        }

                        if (Clip_IsVisible)
                        {
                            // The cache lock is held for the whole draw because Draw calls back
                            // into GetThumbnail, which locks it again on the same thread; Monitor
                            // locks are re-entrant, so this does not block.
                            lock (thumbnailsLock)
                            {
                                clip.Draw(g, location.X, originalThumbnailRectangle, targetThumbnailRectangle, GetThumbnail, thumbnailsWidth, thumbnailSpacingMs);
                            }
                        }
                    }
                }
            }

            // Overlays
            g.SetClip(new Rectangle(0, 0, Width, Height));

            if (selectionRectangle != Rectangle.Empty)
            {
                LinearGradientBrush backBrush = TimelineClip.CreateSelectionBrush(selectionRectangle);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillRectangle(backBrush, selectionRectangle);
                backBrush.Dispose();
            }

            if (playhead != null)
            {
                playhead.DrawLine(g, Height);
            }

            // Only the invalidated region is copied, pixel for pixel, from the off-screen bitmap.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            e.Graphics.DrawImage(bitmap, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            bitmap.Dispose();

            g.Dispose();
        }

        #region event handler

        /// <summary>
        /// On a successful open this rebuilds the cache with one empty entry per reported GOP
        /// start, resets the statistics and batch size, starts listening for replies, derives the
        /// thumbnail width from the file's aspect ratio and creates a disabled debounce timer. A
        /// failed open leaves everything unchanged.
        /// </summary>
        private void Api_PlayerOpened(VideoCapture_PlayerOpenResponseManaged response)
        {
            if (!response.data.success)
                return;


            avgThumbnailProcessingTimeMs = 0;
            numOfProcessedThumnails = 0;


            numberOfRequestesForNextThumnailUpdate = thumbnailsWidthMin;

            lock (thumbnailsLock)
            {
                thumbnails.Clear();

                try
                {
                    foreach (ulong gopPositionMs in response.gopStartPositionsMs)
                    {
                        // Duplicate positions are stored once; insertion follows the response
                        // order, and GetThumbnailPosition walks the keys in enumeration order.
                        if (thumbnails.ContainsKey(gopPositionMs) == false)
                            thumbnails.Add(gopPositionMs, new ThumbnailEntry());
                    }
                }
                catch (Exception ex)
                {
                    // An exception while reading the positions leaves a partial cache and is only
                    // traced.
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "TimelineScrollPanel::Api_PlayerOpened() " + ex.Message);

                }
            }

            Game.VideoCaptureApi.PlayerGetThumbnail += new VideoCaptureApiEx.PlayerGetThumbnailResponse_Delegate(Api_PlayerGetThumbnail);

            // Settings may replace the reported ratio with the cropped clip's ratio.
            Size calculatedAspectRatio = new Size(response.data.aspectRatioX, response.data.aspectRatioY);
            if (Game.Settings != null)
                calculatedAspectRatio = Game.Settings.GetCurrentClipCroppedAspectRatio(calculatedAspectRatio.Width, calculatedAspectRatio.Height);

            thumbnailAspectRatio = calculatedAspectRatio;
            UpdateThumbnailWidth();

            lock (updateThumbnailsTimerLock)
            {
                updateThumbnailsTimer = new System.Windows.Forms.Timer();
                updateThumbnailsTimer.Enabled = false;
                updateThumbnailsTimer.Interval = updateThumbnailsTimerInterval;
                updateThumbnailsTimer.Tick += new EventHandler(updateThumbnailsTimer_Tick);
            }
        }

        /// <summary>
        /// Also called from OnHandleDestroyed. It stops replies and the request thread before
        /// clearing the cache; a reply already queued with BeginInvoke finds no entry afterwards
        /// and is dropped by AddThumbnail. pixelsPerSecond is reset through the field, so
        /// thumbnailSpacingMs keeps its last value.
        /// </summary>
        private void Api_PlayerClosed(bool value)
        {
            if (Game.VideoCaptureApi != null)
                Game.VideoCaptureApi.PlayerGetThumbnail -= new VideoCaptureApiEx.PlayerGetThumbnailResponse_Delegate(Api_PlayerGetThumbnail);

            StopThumbnailThread();


            lock (updateThumbnailsTimerLock)
            {
                if (updateThumbnailsTimer != null)
                {
                    updateThumbnailsTimer.Enabled = false;
                    updateThumbnailsTimer.Dispose();
                    updateThumbnailsTimer = null;
                }
            }

            lock (thumbnailsLock)
            {
                thumbnails.Clear();
                GC.Collect();
            }


            pixelsPerSecond = GameCaptureGlobals.TIMELINE_MIN_PIXELS_PER_SECOND;
        }

        /// <summary>
        /// Nonzero speed means playback is running; see the timer handling in the Location setter.
        /// </summary>
        private void FilePlayer_OnSpeedChanged(int value)
        {
            DrawLine = value != 0;
        }

        #endregion

        #region IScrollPanel

        public void AddControl(Control control)
        {

        }

        public void RemoveControl(Control control)
        {

        }

        public void RemoveAllControls()
        {

        }

        #endregion

        #region methods

        public bool WrapContents { get { return false; } set { } }

        /// <summary>
        /// Raises LocationChanged and restarts the debounce timer only on an actual change.
        /// </summary>
        public Point Location
        {
            get { return location; }
            set
            {
                if (location == value)
                    return;

                this.location = value;

                if (LocationChanged != null)
                    LocationChanged(this, new EventArgs());

                lock (updateThumbnailsTimerLock)
                {
                    if (updateThumbnailsTimer != null)
                    {
                        // Enabling a Windows Forms timer that is already running does not restart
                        // it. So while the player is stopped, the disable/enable pair pushes the
                        // tick back a full interval on each scroll; during playback the pending
                        // tick is kept, letting thumbnails be requested while the view keeps
                        // moving.
                        if (DrawLine == false)
                            updateThumbnailsTimer.Enabled = false;

                        updateThumbnailsTimer.Enabled = true;
                    }
                }

                Invalidate();
            }
        }

        /// <summary>
        /// Stores the virtual content size; it is ignored until the panel sits in a
        /// ScrollablePanel.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set
            {
                if (size == value)
                    return;

                if (timelineScrollablePanel == null)
                    return;

                size = value;

                // Only the height is applied to the real control, which is also pinned to the
                // parent's top.
                if (size.Height != Height)
                {
                    base.Size = new Size(Width, size.Height);
                    base.Location = new Point(Left, 0);
                }

                // Content that fits the parent is scrolled back to 0. Wider content keeps its
                // scroll unless its right edge would end left of the parent's right edge; e.g.
                // parent 800, width 1000 and location.X -500 give 500 < 800, so X becomes -200.
                // The field is set directly, so LocationChanged is raised here by hand and the
                // Location setter's timer logic is skipped.
                if (size.Width <= Parent.Width)
                {
                    // Das Control ist nicht breiter als die Parent-Breite
                    location.X = 0;

                    if (LocationChanged != null)
                        LocationChanged(this, new EventArgs());
                }
                else if (Parent != null && size.Width > 0)
                {
                    // die rechte Kante des Controls ausserhalb des sichtbaren Bereichs "einrasten"
                    if (location.X + size.Width < Parent.Width)
                    {
                        location.X = Parent.Width - size.Width;

                        if (LocationChanged != null)
                            LocationChanged(this, new EventArgs());
                    }
                }


                // SelectableUserControls nach unten anpassen

                lock (timelineScrollablePanel.ItemsLock)
                {
                    foreach (TimelineClip clip in timelineScrollablePanel.Items)
                    {
                        // Every clip gets the control height minus the vertical padding at top and
                        // bottom.
                        int newHeight = Height - GameCaptureGlobals.TIMELINE_CLIP_PADDING_VERTICAL * 2;
                        if (newHeight != clip.Height)
                            clip.Size = new Size(clip.Width, newHeight);
                    }
                }


                // The height may have changed, so the thumbnail width and spacing are recalculated
                // before listeners hear of the new size.
                UpdateThumbnailWidth();

                if (SizeChanged != null)
                    SizeChanged(this, new EventArgs());

                lock (updateThumbnailsTimerLock)
                {
                    if (updateThumbnailsTimer != null)
                    {
                        // Disabling and then enabling restarts the countdown, so the visible
                        // thumbnails are requested one interval after the last resize.
                        updateThumbnailsTimer.Enabled = false;
                        updateThumbnailsTimer.Enabled = true;
                    }
                }

                Invalidate();
            }
        }

        /// <summary>
        /// The parent as a ScrollablePanel, or null when there is no parent or it is of another
        /// type; most members do nothing while this is null.
        /// </summary>
        private ScrollablePanel timelineScrollablePanel
        {
            get
            {
                if (Parent == null)
                    return null;

                if (!(Parent is ScrollablePanel))
                    return null;

                return (ScrollablePanel)Parent;
            }
        }

        public Control Control { get { return null; } }

        public int OffsetLeft
        {
            get { return offsetLeft; }
            set
            {
                if (offsetLeft == value)
                    return;

                offsetLeft = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Content width usable for thumbnails; the request thread divides the duration by it, and
        /// GetThumbnailPosition returns 0 while it is 0.
        /// </summary>
        public int WidthWithoutOffset
        {
            get { return size.Width - offsetLeft - offsetRight; }
        }

        public int OffsetRight
        {
            get { return offsetRight; }
            set
            {
                if (offsetRight == value)
                    return;

                offsetRight = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Changing the zoom recalculates thumbnailSpacingMs but neither requests thumbnails nor
        /// repaints.
        /// </summary>
        public int PixelsPerSecond
        {
            get { return pixelsPerSecond; }
            set
            {
                if (pixelsPerSecond == value)
                    return;

                pixelsPerSecond = value;

                UpdateThumbnailDuration();
            }
        }

        /// <summary>
        /// Sum of all clip durations, skipping null items, or 0 without a ScrollablePanel parent; a
        /// sum of exactly ulong.MaxValue is reported as 1.
        /// </summary>
        public ulong DurationMs
        {
            get
            {
                if (timelineScrollablePanel == null)
                    return 0;

                ulong duration = 0;
                lock (timelineScrollablePanel.ItemsLock)
                {
                    foreach (TimelineClip item in timelineScrollablePanel.Items)
                    {
                        if (item != null)
                            duration += item.DurationMs;
                    }
                }
                return duration == ulong.MaxValue ? 1 : duration;
            }
        }

        public TimelinePlayhead Playhead
        {
            get { return playhead; }
            set
            {
                playhead = value;
                Invalidate();
            }
        }

        public Rectangle SelectionRectangle
        {
            get { return selectionRectangle; }
            set
            {

                if (selectionRectangle == value)
                    return;

                // A selection that appears or vanishes repaints everything; one that moves
                // repaints only the union of the old and new rectangles, one pixel wider on each
                // side.
                if (Rectangle.Empty == selectionRectangle)
                {
                    selectionRectangle = value;
                    Invalidate();
                }
                else if (Rectangle.Empty == value)
                {
                    selectionRectangle = value;
                    Invalidate();
                }
                else
                {
                    Rectangle updateRectangle = Rectangle.Union(selectionRectangle, value);
                    updateRectangle.Inflate(1, 0);     // eins breiter um auch die Randbereiche zu aktualisieren
                    selectionRectangle = value;

                    Invalidate(updateRectangle);
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The visible window in content coordinates: left edge at -location.X, with the control's
        /// own width and height.
        /// </summary>
        private Rectangle UnmovedClip_VisibleRectangle
        {
            get { return new Rectangle(-location.X, 0, Width, Height); }
        }

        /// <summary>
        /// Requests, at high priority, each thumbnail position in the visible part of every clip
        /// that meets the window, stepping by thumbnailSpacingMs from the clip's first position up
        /// to, but excluding, its last. Called by the debounce timer tick; it does nothing until a
        /// width, a spacing and a ScrollablePanel parent exist.
        /// </summary>
        public void UpdateThumbnails()
        {
            if (size.Width == 0)
                return;

            if (thumbnailsWidth <= 0)
                return;

            if (thumbnailSpacingMs == 0)
                return;

            if (timelineScrollablePanel == null)
                return;

            lock (timelineScrollablePanel.ItemsLock)
            {
                foreach (TimelineClip clip in timelineScrollablePanel.Items)
                {
                    // client panel muss den clip auch beruehren
                    if (UnmovedClip_VisibleRectangle.IntersectsWith(clip.Bounds) == false)
                    {
                        continue;
                    }

                    int viewLeft = Math.Max(UnmovedClip_VisibleRectangle.Left, clip.Left);
                    int viewRight = Math.Min(UnmovedClip_VisibleRectangle.Right, clip.Right);

                    ulong first = clip.GetFirstThumbnailPosition(viewLeft, thumbnailsWidth, thumbnailSpacingMs);
                    ulong last = clip.GetLastThumbnailPosition(viewRight, thumbnailsWidth, thumbnailSpacingMs);

                    const ulong millisecondsPerDay = 1000UL * 60 * 60 * 24;

                    // A last position beyond two days (172,800,000 ms) aborts the whole update,
                    // including clips not yet visited, which bounds the loop below.
                    if (last > millisecondsPerDay * 2)
                    {
                        Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Warning, "updateThumbnails too large range");
                        return;
                    }

                    for (ulong time = first; time < last; time += thumbnailSpacingMs)
                        RequestThumbnail(time, true);
                }
            }
        }

        /// <summary>
        /// Makes the timer one-shot: after one update it stays off until the next scroll or resize
        /// enables it.
        /// </summary>
        private void updateThumbnailsTimer_Tick(object sender, EventArgs e)
        {
            lock (updateThumbnailsTimerLock)
            {
                UpdateThumbnails();

                if (updateThumbnailsTimer != null)
                    updateThumbnailsTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Does nothing while a thread is already recorded; the exit flag is cleared before Start
        /// so the new loop does not leave at once.
        /// </summary>
        public void StartThumbnailThread()
        {
            if (thumbnailUpdateThread != null)
                return;

            ThreadStart threadDelegate = new ThreadStart(UpdateThumbnailsThread);
            thumbnailUpdateThread = new Thread(threadDelegate);
            thumbnailUpdateThreadExitFlag = false;
            thumbnailUpdateThread.Start();
        }

        /// <summary>
        /// Signals the loop and waits about 100 sleeps of 1 ms for the loop to clear
        /// thumbnailUpdateThread itself, then clears the field whether or not the loop has ended.
        /// </summary>
        public void StopThumbnailThread()
        {
            if (thumbnailUpdateThread == null)
                return;

            thumbnailUpdateThreadExitFlag = true;
            // warten bis Thread beendet worden ist, ohne diese Warteschleife bleibt das Programm häufig hängen
            int threadCounter = 0;
            while (threadCounter < 100)
            {
                if (thumbnailUpdateThread == null)
                    break;

                Thread.Sleep(1);

                threadCounter++;
            }
            thumbnailUpdateThread = null;
        }

        /// <summary>
        /// Sends a new batch only when no entry is still waiting for a reply: it walks from 0 to
        /// the total duration in steps of one thumbnail width of time, and stops once
        /// numberOfRequestesForNextThumnailUpdate requests were actually sent. RequestThumbnail
        /// skips positions that are pending or already hold a tall enough bitmap, so successive
        /// batches reach further along the file. E.g. duration 600,000 ms, WidthWithoutOffset 1200
        /// and thumbnailsWidth 96 give 500 ms per pixel and a 48,000 ms step, so 13 positions from
        /// 0 to 576,000.
        /// </summary>
        private void UpdateThumbnailsThread()
        {
            Obvoto.VideoCapture.VideoCaptureApiEx Api = Game.VideoCaptureApi;
            // Tracing is set up for this thread and torn down when the loop ends.
            Api.TraceInit();

            try
            {
                while (thumbnailUpdateThreadExitFlag == false)
                {
                    bool anyIsRequested = false;
                    lock(thumbnailsLock)
                    {
                        foreach(ThumbnailEntry thumbnail in thumbnails.Values)
                        {
                            if (thumbnail.isRequested)
                            {
                                anyIsRequested= true;
                                break;
                            }
                            if (thumbnailUpdateThreadExitFlag)
                                break;
                        }
                    }

                    if (anyIsRequested == false)
                    {
                        if (thumbnailUpdateThreadExitFlag == false)
                        {
                            if (thumbnailsWidth > 0)
                            {
                                // Anzahl der Thumbnails bestimmen, die in die gegebende Breite des Dateiinhalts-Panels passen
                                ulong duration = DurationMs;
                                // This spreads requests over the whole duration at the spacing of
                                // one thumbnail width when the entire duration fits the unoffset
                                // width. A spacing that rounds to 0 is raised to 1 ms so the loop
                                // always advances.
                                double thumbnailScaleFactor = (double)duration / (double)WidthWithoutOffset;
                                ulong thumbnailDistanceMs = Math.Max(1UL, (ulong)(thumbnailScaleFactor * thumbnailsWidth + 0.5));

                                int numberOfRequestes = 0;

                                for (ulong position = 0; position < duration; position += thumbnailDistanceMs)
                                {
                                    if (thumbnailUpdateThreadExitFlag)
                                        break;

                                    bool requestResult = RequestThumbnail(position, false);
                                    if (requestResult == true)
                                        numberOfRequestes++;

                                    if (numberOfRequestes >= numberOfRequestesForNextThumnailUpdate)
                                        break;
                                }
                            }
                        }
                    }

                    // The 1 ms sleep keeps the loop from spinning while replies are pending.
                    Thread.Sleep(1);
                }

                thumbnailUpdateThread = null;
            }
            catch (System.Exception ex)
            {
                // Aborts are not reported; any other exception ends the loop and is dumped, and in
                // that case the loop does not clear thumbnailUpdateThread.
                if (ex.GetType() != typeof(ThreadAbortException))
                    Game.DumpException(ex, false, true);
            }

            Game.VideoCaptureApi.TraceTerminate();
        }

        /// <summary>
        /// Snaps the time to the nearest cached GOP position and sends one request for it,
        /// returning true only if a request was sent. It returns false without a ScrollablePanel
        /// parent, with an empty cache, for an entry already pending, or when the cached bitmap is
        /// at least as tall as the control. Marking the entry and calling the API happen under the
        /// cache lock, so two callers cannot request the same entry.
        /// </summary>
        private bool RequestThumbnail(ulong positionMs, bool highPriority)
        {
            if (Parent == null)
                return false;

            if (!(Parent is ScrollablePanel))
                return false;

            // The request asks for the control's full height, not the padded clip height.
            int thumbnailHeightRequest = Height;

            ulong gopPositionMs = GetThumbnailPosition(positionMs);
            if (gopPositionMs == ulong.MaxValue)
                return false;


            lock (thumbnailsLock)
            {
                if (thumbnails.ContainsKey(gopPositionMs) == false)
                {
                    return false;
                }


                if (thumbnails[gopPositionMs].isRequested)
                    return false;

                if (thumbnails[gopPositionMs].bitmap != null)
                {
                    try
                    {
                        // A smaller cached bitmap, e.g. after the control grew taller, is
                        // requested again.
                        if (thumbnails[gopPositionMs].bitmap.Height >= thumbnailHeightRequest)
                            return false;
                    }
                    catch (System.Exception ex)
                    {
                        Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "TimelineScrollPanel::RequestThumbnail() " + ex.Message);
                        return false;
                    }
                }

                thumbnails[gopPositionMs].isRequested = true;
                Game.VideoCaptureApi.Player_GetThumbnail(gopPositionMs, thumbnailHeightRequest, highPriority);
            }

            return true;
        }

        /// <summary>
        /// Width = padded height × ratio width ÷ ratio height in integer math, rounded to the
        /// nearest multiple of 8, with a remainder of exactly 4 rounding down. E.g. a padded height
        /// of 60 at 16:9 gives 106, remainder 2, so 104; a raw width of 100 has remainder 4 and
        /// becomes 96. Nothing changes for a non-positive ratio.
        /// </summary>
        private void UpdateThumbnailWidth()
        {
            if (thumbnailAspectRatio.Width <= 0)
                return;
            if (thumbnailAspectRatio.Height <= 0)
                return;

            int heightWithPadding = (Height - GameCaptureGlobals.TIMELINE_CLIP_PADDING_VERTICAL * 2);

            int newThumbnailWidth = heightWithPadding * thumbnailAspectRatio.Width / thumbnailAspectRatio.Height;

            int remainder = newThumbnailWidth % 8;
            if (remainder != 0)
            {
                newThumbnailWidth = newThumbnailWidth - remainder;
                if (remainder > 0.5 * 8)
                    newThumbnailWidth += 8;
            }

            // wenn die Thumbnailbreite gleich bleibt, nicht scrollen. Ansonsten verursacht das Scrollen ein wiederholtes Aktualisieren der Thumbnails
            if (newThumbnailWidth != thumbnailsWidth)
            {
                thumbnailsWidth = newThumbnailWidth;

                // The parent scrolls by one thumbnail width per step, and it is told only when the
                // width changes.
                if (Parent != null && Parent is ScrollablePanel)
                    ((ScrollablePanel)Parent).ScrollSize = thumbnailsWidth;
            }

            // The spacing is recalculated even when the width is unchanged.
            UpdateThumbnailDuration();
        }

        /// <summary>
        /// Runs on whichever thread the API raises the event on, so the bitmap is converted here
        /// and handed to the UI thread through BeginInvoke. The GDI bitmap is copied into a managed
        /// 24-bit RGB bitmap and the intermediate one is disposed; a zero handle is ignored.
        /// </summary>
        private void Api_PlayerGetThumbnail(VideoCapture_PlayerGetThumbnailResponse response)
        {
            Bitmap bitmapClone = null;

            if (response.bitmap == IntPtr.Zero)
                return;

            Bitmap bitmap = System.Drawing.Image.FromHbitmap(response.bitmap);
            bitmapClone = bitmap.Clone(
                    new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bitmap.Dispose();

            BeginInvoke(new AddThumbnailDelegate(AddThumbnail), response.requestedPositionMs, response.originalPositionMs, response.processingTimeMs, bitmapClone);
        }

        /// <summary>
        /// Runs on the UI thread. Each reply first updates the average processing time and the
        /// batch size, 200 divided by the average in ms: an average of 40 ms gives 5 requests per
        /// batch, 0 gives 200, and above 200 ms the result 0 is raised to 1. This happens even if
        /// the reply is then dropped.
        /// </summary>
        private void AddThumbnail(ulong requestedPositionMs, ulong originalPositionMs, uint processingTimeMs, Bitmap bitmap)
        {
            if (bitmap == null)
                return;

            avgThumbnailProcessingTimeMs += processingTimeMs;
            numOfProcessedThumnails++;

            ulong averageMs = avgThumbnailProcessingTimeMs / numOfProcessedThumnails;
            numberOfRequestesForNextThumnailUpdate = averageMs > 0 ? (int)(200 / averageMs) : 200;
            if (numberOfRequestesForNextThumnailUpdate < thumbnailsWidthMin)
                numberOfRequestesForNextThumnailUpdate = thumbnailsWidthMin;

            bool draw = false;
            lock (thumbnailsLock)
            {
                // A reply for an entry that no longer exists or is no longer pending, e.g. after
                // the player reopened, is discarded and its bitmap is not stored.
                if (thumbnails.ContainsKey(requestedPositionMs) == false ||
                    thumbnails[requestedPositionMs].isRequested == false)
                {
                    return;
                }

                // Verfügbarer Speicher (ohne neuen Bitmaps)
                ulong occupied = 0;
                // Bytes held by all cached bitmaps, with the incoming one not counted.
                foreach (ThumbnailEntry listitem in thumbnails.Values)
                {
                    if (listitem.bitmap != null)
                        occupied += CalculateBitmapSize(ref listitem.bitmap);
                }

                // Wenn der verfügbare Speicher überschritten ist
                if (occupied > thumbnailMemoryMaxSize)
                {
                    // freie Speicher wiedergewinnen
                    foreach (ulong listkey in thumbnails.Keys)
                    {
                        // Over the cap, bitmaps are freed in key enumeration order until the total
                        // is back within it, whether or not they are visible.
                        if (thumbnails[listkey].bitmap != null)
                        {
                            occupied -= CalculateBitmapSize(ref thumbnails[listkey].bitmap);
                            thumbnails[listkey].bitmap.Dispose();
                            thumbnails[listkey].bitmap = null;

                            // if all garbage is collected go on
                            if (occupied <= thumbnailMemoryMaxSize)
                                break;
                        }
                    }
                }

                // Any older bitmap for this position is replaced.
                if (thumbnails[requestedPositionMs].bitmap != null)
                {
                    thumbnails[requestedPositionMs].bitmap.Dispose();
                    thumbnails[requestedPositionMs].bitmap = null;
                }

                draw = true;
                // Clearing the flag lets the background thread send its next batch once no other
                // entry is pending.
                thumbnails[requestedPositionMs].isRequested = false;
                thumbnails[requestedPositionMs].bitmap = bitmap;
            }

            if (draw == false)
                return;

            Invalidate();
        }

        /// <summary>
        /// Finds the cached GOP position nearest to a time, walking the keys in enumeration order
        /// and treating them as ascending. The first key at or after the time is compared with the
        /// previous key, and the nearer one wins, with ties going to the later key. E.g. with keys
        /// 0, 2000 and 4000, a time of 2900 gives 2000 and 3000 gives 4000. A time past every key
        /// gives the last key, and an empty cache gives ulong.MaxValue; without a ScrollablePanel
        /// parent or a width the result is 0.
        /// </summary>
        private ulong GetThumbnailPosition(ulong positionMs)
        {
            if (timelineScrollablePanel == null)
                return 0;

            if (size.Width <= 0)
                return 0;

            if (WidthWithoutOffset == 0)
                return 0;

            ulong item = ulong.MaxValue;

            lock (thumbnailsLock)
            {
                ulong lastFoundPositionMs = ulong.MaxValue;
                foreach (ulong currentGopPositionMs in thumbnails.Keys)
                {
                    item = currentGopPositionMs;

                    if (positionMs <= currentGopPositionMs)
                    {
                        if (ulong.MaxValue != lastFoundPositionMs)
                        {
                            if (Math.Abs((decimal)(positionMs - lastFoundPositionMs)) < Math.Abs((decimal)(currentGopPositionMs - positionMs)))
                                item = lastFoundPositionMs;
                        }
                        break;
                    }

                    lastFoundPositionMs = currentGopPositionMs;
                }
            }

            return item;
        }

        /// <summary>
        /// Thumbnail lookup passed to clip drawing; returns null when the snapped entry has no
        /// bitmap yet.
        /// </summary>
        private Bitmap GetThumbnail(ulong positionMs)
        {
            ulong thumbnailPos = GetThumbnailPosition(positionMs);

            lock (thumbnailsLock)
            {
                if (thumbnails.ContainsKey(thumbnailPos))
                    return thumbnails[thumbnailPos].bitmap;
            }

            return null;
        }

        /// <summary>
        /// Bytes of raw pixel data, width × height × bytes per pixel; e.g. 160 × 90 at 24 bits is
        /// 43,200.
        /// </summary>
        private ulong CalculateBitmapSize(ref Bitmap bitmap)
        {
            int size = bitmap.Width * bitmap.Height * (Image.GetPixelFormatSize(bitmap.PixelFormat) / 8);
            return (ulong)size;
        }

        /// <summary>
        /// Converts an x position, measured without the left offset, into a time. The first clip
        /// whose span contains it supplies its start time plus the pixel distance scaled by
        /// duration per pixel, rounded. E.g. Left 100, OffsetLeft 20, Width 400, DurationMs 20,000
        /// and start 60,000: x 180 is 100 px in at 50 ms/px, giving 65,000. Outside every clip the
        /// result is 0.
        /// </summary>
        public ulong PositionToMs(int positionPx)
        {
            if (timelineScrollablePanel == null)
                return 0;

            lock (timelineScrollablePanel.ItemsLock)
            {
                foreach (TimelineClip clip in timelineScrollablePanel.Items)
                {
                    if ((positionPx >= clip.Left - OffsetLeft) && (positionPx <= clip.Right - OffsetLeft))
                    {
                        double positionScale = clip.DurationMs / (double)clip.Width;

                        int pxToBorder = positionPx - (clip.Left - OffsetLeft);

                        ulong positionMs = clip.ClipInfo.startTimeMs;
                        positionMs += (ulong)(pxToBorder * positionScale + 0.5);
                        return positionMs;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of PositionToMs for times between a clip's start and stop; with the example
        /// above, 65,000 maps back to 180.
        /// </summary>
        public int PositionToPx(ulong positionMs)
        {
            if (timelineScrollablePanel == null)
                return 0;

            lock (timelineScrollablePanel.ItemsLock)
            {
                foreach (TimelineClip clip in timelineScrollablePanel.Items)
                {
                    if ((positionMs >= clip.ClipInfo.startTimeMs  && (positionMs <= clip.ClipInfo.stopTimeMs)))
                    {
                        double positionScale = clip.DurationMs / (double)clip.Width;

                        ulong msToBorder = positionMs - clip.ClipInfo.startTimeMs;

                        int timelinePos = clip.Left - OffsetLeft;
                        timelinePos += (int)(msToBorder / positionScale + 0.5);

                        return timelinePos;
                    }
                }

                // A positive time outside every clip maps to the right end of the last item,
                // measured from that item's start and stop times.
                if (positionMs > 0 && timelineScrollablePanel.Items.Count > 0)
                {

                    TimelineClip lastClip = timelineScrollablePanel.Items[timelineScrollablePanel.Items.Count - 1] as TimelineClip;
                    double positionScale = lastClip.DurationMs / (double)lastClip.Width;

                    ulong msToBorder = lastClip.ClipInfo.stopTimeMs - lastClip.ClipInfo.startTimeMs;
                    int timelinePos = lastClip.Left - OffsetLeft;
                    timelinePos += (int)(msToBorder / positionScale + 0.5);

                    return timelinePos;
                }
            }

            return 0;
        }

        /// <summary>
        /// Time per thumbnail = ms per pixel × thumbnail width, rounded; e.g. 100 px/s and a width
        /// of 96 give 960 ms. A zero zoom leaves the old spacing.
        /// </summary>
        private void UpdateThumbnailDuration()
        {
            if (pixelsPerSecond == 0)
                return;

            thumbnailSpacingMs = (ulong)((1000.0 / pixelsPerSecond) * thumbnailsWidth + 0.5);
        }

        #endregion
    }
}
