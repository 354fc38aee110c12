/*
 * Displays one capture item as a selectable list row: a thumbnail, title, game name, a date or
 * game-level line, a duration badge and small share-provider buttons. A constructor stores the
 * item, and OnCreateControl calls UpdateContent, which fills the labels and starts a background
 * worker. The worker takes the thumbnail from a static cache shared by all rows, or loads it from
 * disk, and builds the share buttons; each result reaches the UI thread through BeginInvoke. The
 * inherited selection state controls the background painting and whether the share buttons are
 * enabled. A left-button drag exports the clip or drags its exported file, and a right click opens
 * a one-item context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using GameCapture.Properties;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;

using Obvoto.VideoCapture;

using System.IO;

namespace GameCapture.Controls
{
    public partial class PropertyItemBox : SelectableUserControl, ISelectableUserControl
    {
        #region Member vars

        /// <summary>
        /// Changing selection repaints the row colour and enables the share buttons only on the
        /// selected row, the same rule AddShareProviderButton uses for new buttons.
        /// </summary>
        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                // Setting the same value again does nothing, so the buttons are not toggled
                // without need.
                if (base.Selected == value) return;
                if (base.Selected != value) base.Selected = value;

                // Row background follows the state: SelectedBackColor when selected,
                // UnselectedBackColor otherwise. OnPaintBackground then draws over it.
                BackColor = (base.Selected) ? SelectedBackColor : UnselectedBackColor;

                // Only ImageButton children of shareProviderSpace are touched; these are the
                // buttons added by AddShareProviderButton. EnableBlend is off while Enabled
                // changes and back on afterwards.
                foreach (Control control in shareProviderSpace.Controls)
                {
                    if (control is ImageButton)
                    {
                        ImageButton button = (ImageButton)control;
                        button.EnableBlend = false;
                        button.Enabled = value;
                        button.EnableBlend = true;
                    }
                }
            }
        }

        private VideoCapture_PropertyItemManaged? item = null;
        /// <summary>
        /// The setter only stores the value; labels, thumbnail and buttons change only when
        /// UpdateContent runs again.
        /// </summary>
        public VideoCapture_PropertyItemManaged? Item
        {
            get { return item; }
            set { item = value; }
        }

        /// <summary>
        /// Thumbnail cache shared by every row, keyed by the item's baseFilename. The worker thread
        /// reads it and the UI thread writes it, so each access takes a lock on the dictionary.
        /// SetThumbnail caps it at 500 entries.
        /// </summary>
        private static Dictionary<string, Image> thumbnailDictionary = new Dictionary<string, Image>();

        /// <summary>
        /// Returns an empty string when there are no settings or no item.
        /// </summary>
        public string RecordingFilename
        {
            get 
            {
                if (Game.Settings == null) return "";

                string filename = ""; 
                if (!item.HasValue) return "";
                if (!item.HasValue) return "";

                // The item path under the library directory has its item-file name part replaced
                // by the recording file name, and its extension set to EXTENSION_TS.
                filename = System.IO.Path.Combine(Game.Settings.LibraryDirectory, item.Value.propertyItem.baseFilename);
                filename = filename.Replace(GameCaptureGlobals.CAPTURE_ITEM_FILENAME, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME);
                filename = System.IO.Path.ChangeExtension(filename, GameCaptureGlobals.EXTENSION_TS);

                return filename;
            }
        }

        private Color selectedBackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
        /// <summary>
        /// A new colour is shown at once only while the row is selected; otherwise it is kept for
        /// the next selection.
        /// </summary>
        public Color SelectedBackColor
        {
            get { return selectedBackColor; }
            set {
                // An equal value returns early and leaves BackColor alone.
                if (selectedBackColor == value) return;
                {
                    selectedBackColor = value;
                    if (base.Selected) BackColor = selectedBackColor;
                }
            }
        }

        private Color unselectedBackColor = Color.Gray;
        /// <summary>
        /// Mirror of SelectedBackColor: applied at once only while the row is unselected. The
        /// second constructor and OnPaintBackground also use this field.
        /// </summary>
        public Color UnselectedBackColor
        {
            get { return unselectedBackColor; }
            set {
                if (unselectedBackColor == value) return;
                {
                    unselectedBackColor = value;
                    if (!base.Selected) BackColor = unselectedBackColor;
                }
            }
        }

        /// <summary>
        /// Callback raised by ShareProviderBotton_MouseClick with the share item whose provider
        /// matches the clicked button. Left null, clicks on those buttons do nothing.
        /// </summary>
        public ShareProviderClicked shareProviderClicked = null;

        /// <summary>
        /// Gates the right-click menu in PropertyItemBox_MouseClick.
        /// </summary>
        private bool contextMenuEnabled = true;
        /// <summary>
        /// Rebuilt on every right click by UpdateContextMenu, which disposes the previous instance
        /// first.
        /// </summary>
        private ContextMenuStrip contextMenu = null;

        /// <summary>
        /// Where the left button went down, in the coordinates of the control that raised the
        /// event. MouseMove measures the drag distance from this point.
        /// </summary>
        private Point mouseDownPoint = Point.Empty;

        /// <summary>
        /// Gives outside code direct access to the title and game labels.
        /// </summary>
        public System.Windows.Forms.Label Label_Title { get { return lblTitle; } }
        public System.Windows.Forms.Label Label_Game { get { return lblGameTag; } }

        #endregion // Member vars

        #region Constructor

        /// <summary>
        /// Designer constructor with no item. UpdateContent does nothing until Item is set.
        /// </summary>
        public PropertyItemBox()
        {
            // Right-to-left layout is set before InitializeComponent, so child controls are
            // created under it.
            if (Loc.IsRightToLeftText) RightToLeft = RightToLeft.Yes;

            // Double buffering with all painting in WM_PAINT and user painting reduces flicker
            // when the custom background is drawn.
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            InitializeComponent();

            // Theme colours, when available, replace the fixed text and badge colours set in the
            // designer.
            if (Game.Appearance != null)
            {
                lblTitle.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblGameTag.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblDate.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblDurationValue.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                durationbackground.RectangleColor = Game.Appearance.SidebarEdit_ClipList_Duration_BackColor;
            }

            // Tooltips live on the shared Game.ToolTips component; OnHandleDestroyed clears them
            // so it drops these buttons.
            Game.ToolTips.SetToolTip(shareProviderMasterCopy, Loc.GetString("Tooltip_ShareProviderMasterCopy"));
            Game.ToolTips.SetToolTip(shareProviderStreamCopy, Loc.GetString("Tooltip_ShareProviderStreamCopy"));

            if ((controlsTopPanel != null) && (this.Parent != null))
            {
                this.Width = this.Parent.Width;
                controlsTopPanel.Width = this.Width;
                UpdateSize();
            }
        }

        /// <summary>
        /// Main constructor. The item is stored before InitializeComponent, but labels are only
        /// filled later, when OnCreateControl calls UpdateContent.
        /// </summary>
        public PropertyItemBox(VideoCapture_PropertyItemManaged item)
        {
            if (Loc.IsRightToLeftText) RightToLeft = RightToLeft.Yes;

            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            this.item = item;

            InitializeComponent();

            if (Game.Appearance != null)
            {
                lblTitle.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblGameTag.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblDate.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                lblDurationValue.ForeColor = Game.Appearance.TextBox_TextColor_Active;
                durationbackground.RectangleColor = Game.Appearance.SidebarEdit_ClipList_Duration_BackColor;
            }

            Game.ToolTips.SetToolTip(shareProviderMasterCopy, Loc.GetString("Tooltip_ShareProviderMasterCopy"));
            Game.ToolTips.SetToolTip(shareProviderStreamCopy, Loc.GetString("Tooltip_ShareProviderStreamCopy"));

            // Starts with the unselected colour and docks to the top, so rows placed in a parent
            // stack vertically with no gaps.
            this.BackColor = this.unselectedBackColor;
            this.Dock = System.Windows.Forms.DockStyle.Top;
            this.Margin = new Padding(0);
        }

        #endregion // Constructor

        #region Methods

        /// <summary>
        /// When the handle is created, the row takes its parent's width and fills its content
        /// before the base handler runs.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (Parent != null) Size = new System.Drawing.Size(Parent.Width, Height);
            UpdateContent();
            base.OnCreateControl();
        }

        /// <summary>
        /// Clears both tooltips before the handle goes away so the shared tooltip component keeps
        /// no reference to these buttons.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Game.ToolTips.SetToolTip(shareProviderMasterCopy, null);
            Game.ToolTips.SetToolTip(shareProviderStreamCopy, null);

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Paints the background itself: a full unselected fill first, then a selection highlight
        /// drawn on top when selected.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The fill uses unselectedBackColor even when the row is selected, so the selection
            // images are drawn over the plain row colour.
            Brush backBrush = new SolidBrush(unselectedBackColor);
            e.Graphics.FillRectangle(backBrush, ClientRectangle);
            backBrush.Dispose();
            
            if (!Selected) return;

            Image leftImage = Resources.selection_large_left;
            Image rightImage = Resources.selection_large_right;
            Image centerImage = Resources.selection_large_center;
            // Three-slice highlight: a fixed left cap, a stretched centre and a fixed right cap.
            // If any image is missing, a solid selectedBackColor fill is used instead.
            if ((leftImage != null) && (centerImage != null) && (rightImage != null))
            {
                int left = 0;
                // Centre width is what the two caps leave. For example, a 375-pixel row with
                // 10-pixel caps gives a 355-pixel centre.
                int center = this.Width - leftImage.Width - rightImage.Width;

                // Each call returns the next x position, which feeds the following call, so the
                // slices sit end to end.
                left = GraphicsHelper.DrawImageHorizontal(e.Graphics, leftImage, left, 0, leftImage.Width, 0, false, false, 0.8f);
                left = GraphicsHelper.DrawImageHorizontal(e.Graphics, centerImage, left, 0, center, 0, true, false, 0.8f);
                left = GraphicsHelper.DrawImageHorizontal(e.Graphics, rightImage, left, 0, rightImage.Width, 0, false, false, 0.8f);
            }
            else
            {
                Brush selectedBrush = new SolidBrush(selectedBackColor);
                e.Graphics.FillRectangle(selectedBrush, ClientRectangle);
                selectedBrush.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// The designer wires this handler to the row and to every child, so a click anywhere on
        /// the row reaches it.
        /// </summary>
        private void PropertyItemBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A left click goes to the base class's ControlClicked. Other buttons count only when
            // the menu is enabled, and only the right button opens it.
            if (e.Button == MouseButtons.Left)
                base.ControlClicked(sender, e);
            else if (contextMenuEnabled == true)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The menu is rebuilt just before showing and opens at the screen cursor
                    // position, not at the event's local coordinates.
                    UpdateContextMenu();
                    if (contextMenu != null) contextMenu.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Only a left double click is passed on to the base class.
        /// </summary>
        private void PropertyItemBox_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            base.ControlDoubleClicked(sender, e);
        }

        private void PropertyItemBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Other buttons do not move the drag origin.
            mouseDownPoint = e.Location;
        }

        /// <summary>
        /// Dragging with the left button exports the clip through the edit sidebar and, if an
        /// exported file is on disk, starts a file drag-and-drop of that file.
        /// </summary>
        private void PropertyItemBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Each service used below must exist, and there must be an item; if any is missing the
            // move is ignored.
            if (Game.UiManager?.MainForm == null) return;
            if (Game.UiManager.MainForm.SidebarEdit == null) return;
            if (Game.VideoCaptureApi == null) return;
            if (!item.HasValue) return;
            if (!item.HasValue) return;

            try
            {
                Size dragSize = SystemInformation.DragSize;
                // A drag starts once the pointer moves more than half the system drag size on
                // either axis. With a drag size of 4 by 4, a move of 3 pixels starts it and a move
                // of 2 does not.
                if ((Math.Abs(e.X - mouseDownPoint.X) > (dragSize.Width / 2)) || (Math.Abs(e.Y - mouseDownPoint.Y) > (dragSize.Height / 2)))
                {
                    VideoCapture_ShareProvider shareProvider = VideoCapture_ShareProvider.FileExportProgressive;

                    // Read before the new export request, so it reports an export that was already
                    // running.
                    bool isExporting = Game.UiManager.MainForm.SidebarEdit.FileExport_IsClipExporting(item, shareProvider);

                    // Save clip and give chance for the video thumbnail to be updated
                    Game.VideoCaptureApi.Player_SaveClipList();
                    Thread.Sleep(100);

                    // The returned flag is used only to decide whether to search the item's share
                    // list for an existing file.
                    bool exportSuccessful = Game.UiManager.MainForm.SidebarEdit.exportNewFile(item, shareProvider, false, false);

                    string filename = "";
                    // The search runs only when no export was running and exportNewFile returned
                    // false. It takes the first share item for this provider whose file exists on
                    // disk.
                    if ((!isExporting) && (!exportSuccessful) && (item.Value.shareItemList != null))
                    {
                        foreach (VideoCapture_ShareItem shareItem in item.Value.shareItemList)
                        {
                            if (shareItem.provider == (int)shareProvider)
                            {
                                if (File.Exists(shareItem.contentUrl))
                                {
                                    filename = shareItem.contentUrl;
                                    break;
                                }
                            }
                        }
                    }

                    // A found file is offered as a FileDrop for copying; DoDragDrop blocks until
                    // the drop ends.
                    if (!String.IsNullOrEmpty(filename))
                    {
                        string[] filenames = { filename };
                        DataObject dataObject = new DataObject(DataFormats.FileDrop, filenames);
                        base.DoDragDrop(dataObject, DragDropEffects.Copy);
                    }
                    else if (isExporting)
                    {
                        // Fullscreen is switched off while the message box is open and back on
                        // after it closes.
                        Game.UiManager.MainForm.AllowFullscreen = false;
                        // Another export for this clip is already in progress.
                        AdvancedMessageBox.Show("", Loc.GetString("ShareToMasterCopyTitle"), Loc.GetString("ShareToMasterCopyFailTitle"), Loc.GetString("ShareToMasterCopyAlreadyExporting"), MessageBoxIcon.Warning);
                        Game.UiManager.MainForm.AllowFullscreen = true;
                    }
                    else
                    {
                        Game.UiManager.MainForm.AllowFullscreen = false;
                        // Asks whether to start a new export. Only an OK result starts it.
                        DialogResult result = AdvancedMessageBox.Show("", Loc.GetString("ShareToMasterCopyTitle"), Loc.GetString("ShareToMasterCopyFailCaption"), Loc.GetString("Button_Cancel"), Loc.GetString("Button_OK"), MessageBoxIcon.Question, true, "ShareToMasterCopyFailCaption", false);
                        Game.UiManager.MainForm.AllowFullscreen = true;
                        if (System.Windows.Forms.DialogResult.OK == result)
                        {
                            bool UsePerformanceThrottling = (Game.Settings.Edit_UsePerformanceThrottlingForManualExports);
                            // The second throttling flag is true only when both the manual-export
                            // setting and the not-transcoding setting are on.
                            bool UsePerformanceThrottlingIfNotTranscoding = (Game.Settings.Edit_UsePerformanceThrottlingForManualExports) && (Game.Settings.Edit_UsePerformanceThrottlingIfNotTranscoding);

                            Game.UiManager.MainForm.SidebarEdit.ExecuteAction_FileExport(item.Value, 
                                shareProvider, false, false, UsePerformanceThrottling, UsePerformanceThrottlingIfNotTranscoding, 
                                false, false);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the drag or export path is passed to Game.DumpException rather
                // than thrown out of the mouse event.
                Game.DumpException(ex, false, true);
            }
        }

        /// <summary>
        /// Handler for buttons made by AddShareProviderButton. Each button's Tag holds its
        /// provider, which is matched against the item's share list.
        /// </summary>
        private void ShareProviderBotton_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            
            ImageButton shareProviderButton = (ImageButton)sender;
            if (!item.HasValue) return;

            foreach (VideoCapture_ShareItem shareItem in item.Value.shareItemList)
            {
                // Only the first share item with the button's provider is passed to the callback;
                // the loop then stops.
                int senderProvider = (int)shareProviderButton.Tag;
                if (senderProvider == shareItem.provider)
                {
                    if (shareProviderClicked != null)
                    {
                        shareProviderClicked(shareItem);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. UI changes are passed to the UI thread with BeginInvoke, and
        /// BeginInvoke throws when the control has no handle, so those failures are swallowed.
        /// </summary>
        private void backgroundWorkerThumbnail_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!item.HasValue) return;
            if (!item.HasValue) return;

            Image cachedThumbnail = null;
            // The lock guards the static cache against SetThumbnail writing it on the UI thread.
            lock (thumbnailDictionary)
            {
                thumbnailDictionary.TryGetValue(item.Value.propertyItem.baseFilename, out cachedThumbnail);
            }
            // A cache hit skips disk access and goes straight to SetThumbnail on the UI thread.
            if (cachedThumbnail != null)
            {
                try
                {
                    BeginInvoke(new ThumbnailDelegate(SetThumbnail), new object[] { item.Value.propertyItem.baseFilename, cachedThumbnail });
                }
                catch (Exception) { }
            }
            else
            {
                // A cache miss reads and scales the snapshot on this worker thread.
                LoadThumbnail();
            }
            // Share buttons are built after the thumbnail on every run, hit or miss.
            UpdateShareProviderButton();
        }

        private void PropertyItemBox_Resize(object sender, EventArgs e)
        {
            UpdateSize();
        }

        /// <summary>
        /// Resizes the row to its parent's width and shares the remaining width among the layout
        /// columns; it does nothing without a parent.
        /// </summary>
        public void UpdateSize()
        {
            if (Parent != null)
            {
                Size = new System.Drawing.Size(Parent.Width, Height);

                if (controlsTopPanel != null)
                {
                    controlsTopPanel.Width = Size.Width;
                    // The share-button column is capped at 23 pixels, even when shareProviderSpace
                    // has grown wider.
                    this.controlsTopPanel.ColumnStyles[4].Width = Math.Min(shareProviderSpace.Width, 23);
                    // The text column takes what the other four leave. With the designer widths 7,
                    // 85 and 5, a 375-pixel row and a 23-pixel share column give 375 - 120 = 255.
                    this.controlsTopPanel.ColumnStyles[3].Width = Size.Width - (this.controlsTopPanel.ColumnStyles[0].Width + this.controlsTopPanel.ColumnStyles[1].Width + this.controlsTopPanel.ColumnStyles[2].Width + this.controlsTopPanel.ColumnStyles[4].Width);
                }
                // The date label is 2 pixels narrower than the text column.
                lblDate.Size = new System.Drawing.Size((int)(this.controlsTopPanel.ColumnStyles[3].Width - 2), lblDate.Height);

                // The title width is the container width minus 2, minus the width of each share
                // icon that is shown. With the designer sizes, 278 - 2 - 18 gives 258 when only
                // the master-copy icon is visible.
                int titleWidth = ((lblContainer.Width - 2));

                if (shareProviderMasterCopy.Visible) titleWidth -= shareProviderMasterCopy.Width;
                if (shareProviderStreamCopy.Visible) titleWidth -= shareProviderStreamCopy.Width;
                // The title auto-sizes with ellipsis, so capping its maximum width keeps the icon
                // that follows it in the flow panel on the same line.
                lblTitle.MaximumSize = new System.Drawing.Size(titleWidth, lblTitle.Height);
            }
        }

        /// <summary>
        /// Builds a new menu on each right click, disposing any earlier one first.
        /// </summary>
        private void UpdateContextMenu()
        {
            if (contextMenu != null)
            {
                contextMenu.Dispose();
                contextMenu = null;
            }
            contextMenu = new ContextMenuStrip();

            // Font setup is wrapped so that a failure leaves the menu on its default font.
            try
            {
                contextMenu.Font = new System.Drawing.Font("Font_Apercu", 9, FontStyle.Regular, GraphicsUnit.Point);
            }
            catch { }

            AddContextMenuItem(ref contextMenu, Loc.GetString("Button_OpenFolder"), Keys.None, true, new System.EventHandler(this.ContextMenu_OpenFolder_Click));
        }

        /// <summary>
        /// Adds one menu item with the given text, shortcut, enabled state and click handler.
        /// </summary>
        private void AddContextMenuItem(ref ContextMenuStrip menu, string text, Keys shortcutKeys, bool enabled, System.EventHandler eventHandler)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text, null, eventHandler, shortcutKeys);
            menuItem.ShowShortcutKeys = true;
            menuItem.Enabled = enabled;
            menu.Items.Add(menuItem);
        }

        /// <summary>
        /// Opens the item's folder through the shell; a folder that does not exist does nothing.
        /// </summary>
        private void ContextMenu_OpenFolder_Click(object sender, EventArgs e)
        {
            if (!item.HasValue) return;
            if (!item.HasValue) return;

            string path = System.IO.Path.Combine(Game.Settings.LibraryDirectory, item.Value.propertyItem.baseFilename);
            // Removing the item-file name part from the item path leaves its folder.
            path = path.Replace(GameCaptureGlobals.CAPTURE_ITEM_FILENAME, "");
            if (!System.IO.Directory.Exists(path)) return;
            System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Fills the row from the item and starts the background worker that loads the thumbnail
        /// and share buttons. RunWorkerAsync throws while that worker is still busy, so this must
        /// not be called again until the worker finishes.
        /// </summary>
        public void UpdateContent()
        {
            if (item.HasValue)
            {
                backgroundWorkerThumbnail.RunWorkerAsync();
                
                lblTitle.Text = item.Value.propertyItem.itemTitle;
                lblGameTag.Text = item.Value.propertyItem.gameTitle;

                // When the edit menu is grouped by game level, the third line shows the level
                // instead of the creation date.
                if (Game.Settings.Edit_SelectedMenuPropertyId == "GameLevel")
                {
                    lblDate.Text = item.Value.propertyItem.gameLevel;
                }
                else if (item.Value.propertyItem.utcDateCreation > 0)
                {
                    // The creation value is divided by 1000 into seconds for
                    // Common.UnixEpochToDateTime. A value of 0 or below leaves the line empty.
                    long epochSeconds = item.Value.propertyItem.utcDateCreation / 1000;
                    DateTime epochTime = Common.UnixEpochToDateTime(epochSeconds);
                    lblDate.Text = epochTime.ToString();
                }
                else lblDate.Text = "";

                // Only one copy icon is shown. A master copy takes precedence over a stream copy,
                // and with neither, both icons are hidden.
                if (!String.IsNullOrEmpty(item.Value.propertyItem.masterCopy))
                {
                    this.shareProviderMasterCopy.Visible = true;
                    this.shareProviderStreamCopy.Visible = false;
                }
                else if (!String.IsNullOrEmpty(item.Value.propertyItem.streamCopy))
                {
                    this.shareProviderMasterCopy.Visible = false;
                    this.shareProviderStreamCopy.Visible = true;
                }
                else 
                {
                    this.shareProviderMasterCopy.Visible = false;
                    this.shareProviderStreamCopy.Visible = false;
                }

                UpdateDuration();
            }
        }

        /// <summary>
        /// Shows the duration badge only for a positive duration and widens it when hours are
        /// shown.
        /// </summary>
        public void UpdateDuration()
        {
            if (item.HasValue)
            {
                if (item.Value.propertyItem.currentDurationMs > 0)
                {
                    // The millisecond count is converted to int before it becomes a TimeSpan.
                    TimeSpan duration = new TimeSpan(0, 0, 0, 0, (int)(item.Value.propertyItem.currentDurationMs));
                    // Examples: 3,725,000 ms gives "1:02:05" on a 48-pixel badge; 125,000 ms gives
                    // "2:05" on a 36-pixel badge. Minutes and seconds are always two digits after
                    // the first field.
                    if ((int)duration.TotalHours > 0)
                    {
                        durationbackground.Size = new System.Drawing.Size(48, durationbackground.Height);
                        lblDurationValue.Text = String.Format("{0}:{1:00}:{2:00}", (int)duration.TotalHours, duration.Minutes, duration.Seconds);
                    }
                    else
                    {
                        durationbackground.Size = new System.Drawing.Size(36, durationbackground.Height);
                        lblDurationValue.Text = String.Format("{0}:{1:00}", duration.Minutes, duration.Seconds);
                    }

                    durationbackground.Visible = true;
                }
                else
                {
                    durationbackground.Visible = false;
                }
            }
        }

        /// <summary>
        /// Forces a reload from disk: the cached entry for this item is dropped, then the snapshot
        /// is read on the calling thread. Item must be set, because item.Value is read before any
        /// check.
        /// </summary>
        public void UpdateThumbnail()
        {
            // Removal happens under the cache lock, so it cannot overlap a worker read or a
            // UI-thread insert.
            lock (thumbnailDictionary) thumbnailDictionary.Remove(item.Value.propertyItem.baseFilename);
            LoadThumbnail();
        }

        /// <summary>
        /// Loads the item's snapshot PNG from the item's folder, scales it to the picture box
        /// height, and hands it to SetThumbnail on the UI thread.
        /// </summary>
        private void LoadThumbnail()
        {
            if (item.HasValue)
            {
                string fullpath = System.IO.Path.Combine(Game.Settings.LibraryDirectory, item.Value.propertyItem.baseFilename);

                // The snapshot sits next to the item file, using the snapshot file name with the
                // PNG extension.
                string thumbnailPath = System.IO.Path.GetDirectoryName(fullpath);
                thumbnailPath = System.IO.Path.Combine(thumbnailPath, GameCaptureGlobals.CAPTURE_SNAPSHOT_FILENAME);
                thumbnailPath = System.IO.Path.ChangeExtension(thumbnailPath, GameCaptureGlobals.EXTENSION_PNG);

                // Without a snapshot, the picture box keeps its designer icon.
                if (!File.Exists(thumbnailPath)) return;
                Image fullsize = Image.FromFile(thumbnailPath);
                if (fullsize == null) return;
                // Width follows the image's aspect ratio at the box height. A 1920 by 1080 image
                // in a 48-pixel-high box gives 48 * 1920 / 1080 = 85 with integer division.
                int width = pictureBox1.Height * fullsize.Width / fullsize.Height;
                int height = pictureBox1.Height;
                Image thumbnail = GraphicsHelper.ResizeImage(fullsize, width, height, true);
                fullsize.Dispose();

                // After this point, the scaled image is owned by the picture box and the cache.
                try
                {
                    BeginInvoke(new ThumbnailDelegate(SetThumbnail), new object[] { item.Value.propertyItem.baseFilename, thumbnail });
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It shows the image, then caches it unless the key is already
        /// present.
        /// </summary>
        private void SetThumbnail(string key, Image thumbnail)
        {
            if (thumbnail != null)
            {
                this.pictureBox1.Image = thumbnail;
                lock (thumbnailDictionary)
                if (!thumbnailDictionary.ContainsKey(key))
                {
                    // At 500 entries, one entry is dropped before adding: whichever key the
                    // dictionary enumeration yields first.
                    if (thumbnailDictionary.Count >= 500)
                    {
                        string firstKey = "";
                        foreach (string dictionaryKey in thumbnailDictionary.Keys)
                        {
                            firstKey = dictionaryKey;
                            break;
                        }
                        if (firstKey != "") thumbnailDictionary.Remove(firstKey);
                    }

                    thumbnailDictionary.Add(key, thumbnail);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. For each share item with a known icon, it builds a darkened
        /// copy of the icon and queues a button to be added on the UI thread.
        /// </summary>
        private void UpdateShareProviderButton()
        {
            if (!item.HasValue) return;
            if (item.Value.shareItemList == null) return;

            // Positions start 16 pixels before the current space width. With the designer width of
            // 23, the first position is 7.
            int xPosition = shareProviderSpace.Width - 16;
            
            foreach (VideoCapture_ShareItem shareItem in item.Value.shareItemList)
            {
                VideoCapture_ShareProvider provider = (VideoCapture_ShareProvider)shareItem.provider;
                
                System.Drawing.Image imageRegular = null;
                switch (provider)
                {
                    case VideoCapture_ShareProvider.YouTube:
                        // The YouTube icon is shown only when the share item has a non-blank
                        // content URL. Providers not listed here get no button.
                        if (!String.IsNullOrWhiteSpace(shareItem.contentUrl))
                            imageRegular = global::GameCapture.Properties.Resources.btn_share_youtube_small;
                        break;
                    case VideoCapture_ShareProvider.Facebook:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_facebook_small;
                        break;
                    case VideoCapture_ShareProvider.Twitter:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_twitter_small;
                        break;

                    case VideoCapture_ShareProvider.AppleTV:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_appletv_small;
                        break;
                    case VideoCapture_ShareProvider.IPhone:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_iphone_small;
                        break;
                    case VideoCapture_ShareProvider.IPad:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_ipad_small;
                        break;

                    case VideoCapture_ShareProvider.SonyVegasPro:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_sonyvegaspro_small;
                        break;
                    case VideoCapture_ShareProvider.AdobePremiere:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_adobepremiere_small;
                        break;
                    case VideoCapture_ShareProvider.MMaker:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_moviemaker_small;
                        break;
                    
                    case VideoCapture_ShareProvider.FileExportProgressive:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_disk_pro_small;
                        break;

                    case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_gameaudio_small;
                        break;
                    case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_livecommentary_small;
                        break;
                    case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_webcam_small;
                        break;
                    case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                        imageRegular = global::GameCapture.Properties.Resources.btn_share_soundcapture_small;
                        break;
                }

                if (imageRegular != null)
                {
                    // The matrix scales red, green and blue by 0.5 and leaves alpha unchanged, so
                    // the copy is half as bright with the same transparency.
                    float alphaMultiplier = 0.5f;
                    ColorMatrix matrix = new ColorMatrix()
                    {
                        Matrix00 = alphaMultiplier,
                        Matrix11 = alphaMultiplier,
                        Matrix22 = alphaMultiplier
                    };

                    System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                    // The darkened bitmap becomes the pushed and disabled image of the button.
                    Image imagePushed = new Bitmap(imageRegular.Width, imageRegular.Height);
                    imageAttributes.SetColorMatrix(matrix);

                    Rectangle rect = new Rectangle(0, 0, imageRegular.Width, imageRegular.Height);
                    Graphics g = Graphics.FromImage(imagePushed);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    // The regular image is drawn through the matrix onto a blank bitmap, which
                    // gives the darkened copy.
                    g.DrawImage(imageRegular, rect, 0, 0, imageRegular.Width, imageRegular.Height, GraphicsUnit.Pixel, imageAttributes);
                    imageAttributes.Dispose();
                    g.Dispose();

                    // The position passed on is after this icon's width, and 5 pixels follow. A
                    // 16-pixel icon starting at 7 is placed at 23, and the next icon then starts
                    // from 28.
                    xPosition += imageRegular.Width;
                    try
                    {
                        BeginInvoke(new AddShareProviderButtonDelegate(AddShareProviderButton), new object[] { provider, imageRegular, imagePushed, xPosition });
                    }
                    catch (Exception) { }
                    xPosition += 5;
                }
            }
        }

        /// <summary>
        /// Lets UpdateShareProviderButton pass button data from the worker thread to
        /// AddShareProviderButton through BeginInvoke.
        /// </summary>
        private delegate void AddShareProviderButtonDelegate(VideoCapture_ShareProvider provider, Image imageRegular, Image imagePushed, int xPosition);

        /// <summary>
        /// Runs on the UI thread and creates one share button at the given x position inside
        /// shareProviderSpace.
        /// </summary>
        private void AddShareProviderButton(VideoCapture_ShareProvider provider, Image imageRegular, Image imagePushed, int xPosition)
        {
            // Tag carries the provider that ShareProviderBotton_MouseClick compares with the share
            // items.
            ImageButton button = new ImageButton()
            {
                BackColor = Color.Transparent,
                EnableBlend = false,
                Tag = provider
            };
            button.ImageRegular = imageRegular;
            button.ImagePushed = imagePushed;
            // Disabled buttons show the darkened image, so unselected rows show dimmed icons.
            button.ImageDisabled = imagePushed;
            // New buttons follow the current selection, in line with the Selected setter.
            button.Enabled = this.Selected;
            button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShareProviderBotton_MouseClick);

            button.Location = new Point(xPosition, 0);

            // The space grows by each button's width plus a 5-pixel gap. UpdateSize still caps its
            // layout column at 23 pixels.
            shareProviderSpace.Width += button.Width + 5;
            shareProviderSpace.Controls.Add(button);

            // The date label is shrunk to end 2 pixels before the share space, so the two do not
            // overlap.
            lblDate.Size = new System.Drawing.Size(shareProviderSpace.Left - lblDate.Left - 2, lblDate.Height);
            // Recomputes the column widths and title limit now that the space is wider.
            UpdateSize();

            button.EnableBlend = false;
        }

        #endregion // Methods
    }
}
