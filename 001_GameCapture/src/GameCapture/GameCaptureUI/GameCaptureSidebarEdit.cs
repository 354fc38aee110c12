/*
 * Runs the edit sidebar: a clip library list with search and grouping, a player area, and a row of
 * sharing targets with upload progress. The constructor builds and themes the controls and sets
 * the splitter minimum sizes. The Load handler then attaches the video capture API events, asks
 * for the group-by menu, restores saved uploads into linked UploadManager objects and creates one
 * share box per provider. TryCloseForm asks before closing while uploads are running.
 * OnFormClosing persists the uploads and splitter positions, aborts multiplexing and detaches the
 * twelve API handlers that Load attached. Splitter positions are restored only once, on first
 * activation.
 */
namespace GameCapture.GameCaptureUI
{
	using Obvoto.BaseClasses;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.BaseClasses.Upload;
	using Obvoto.BaseClasses.UI;
	using Obvoto.VideoCapture;
	using GameCapture.Controls;
	using GameCapture.Controls.WPF;
	using GameCapture.Properties;
	using Microsoft.WindowsAPICodePack.Dialogs;
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Timers;
	using System.Windows.Forms;
	using System.Windows.Media;
	using System.ComponentModel;
	using System.Windows.Threading;
	using System.Web;
	using ImageButton = Obvoto.BaseClasses.UI.ImageButton;

	/// <summary>
	/// GameCaptureSidebarEdit.
	/// </summary>
	public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
	{
		#region Variables
		/// <summary>
		/// The switch to library event.
		/// </summary>
		private ManualResetEvent switchToLibraryEvent;

        /// <summary>
        /// The update browser overlay event.
        /// </summary>
        private ManualResetEvent updateBrowserOverlayEvent;
        
        /// <summary>
        /// Only hidden during closing here, and only when it has been set.
        /// </summary>
        private PopoverWindow uploadsPopover = null;
		private bool initialized = false;
		private bool paramsInitialized = false;
		/// <summary>
		/// Starts true. OnFormClosing sets it to false just before Mux_AbortAll and then polls it,
		/// so it must become true again from outside that loop for closing to stop waiting early.
		/// </summary>
		private bool canceled = true;
		private bool selectFirstClipOnReload = false;
		/// <summary>
		/// Both events start unsignaled.
		/// </summary>
		private ManualResetEvent playerClosedEvent = new ManualResetEvent(false);
		private ManualResetEvent thumbnailStoredEvent = new ManualResetEvent(false);

		private GameCapture.Controls.ShareItemBox itemYoutube = null;
		private GameCapture.Controls.ShareItemBox itemFacebook = null;
		private GameCapture.Controls.ShareItemBox itemTwitter = null;
		private GameCapture.Controls.ShareItemBox itemMail = null;
		private GameCapture.Controls.ShareItemBox itemAppleTV = null;
		private GameCapture.Controls.ShareItemBox itemIPhone = null;
		private GameCapture.Controls.ShareItemBox itemIPad = null;
		private GameCapture.Controls.ShareItemBox itemMMaker = null;
		private GameCapture.Controls.ShareItemBox itemFileExport = null;

		/// <summary>
		/// Stays null until the Load handler runs, so TryCloseForm and OnFormClosing check for null
		/// before counting or saving uploads.
		/// </summary>
		private List<UploadManager> uploadManagers = null;

		/// <summary>
		/// Each share box gets its own manager. Only progressManagerOverall is given handlers in
		/// this code.
		/// </summary>
		private MultipleProgressManager progressManagerYoutube = null;
		private MultipleProgressManager progressManagerFacebook = null;
		private MultipleProgressManager progressManagerTwitter = null;
		private MultipleProgressManager progressManagerMail = null;
		private MultipleProgressManager progressManagerAppleTV = null;
		private MultipleProgressManager progressManagerIPhone = null;
		private MultipleProgressManager progressManagerIPad = null;
		private MultipleProgressManager progressManagerMMaker = null;
		private MultipleProgressManager progressManagerTransmit1 = null;
		private MultipleProgressManager progressManagerTransmit2 = null;
		private MultipleProgressManager progressManagerTransmit3 = null;
		private MultipleProgressManager progressManagerTransmit4 = null;
		private MultipleProgressManager progressManagerOverall = null;
		private MultipleProgressManager progressManagerFileExport = null;

		/// <summary>
		/// The share items.
		/// </summary>
		private List<ShareItemBox> shareItems;

		private System.ComponentModel.IContainer components = null;
		private AdvancedSplitContainer advancedSplitContainer;
		private AdvancedSplitContainer advancedSplitContainerGroups;
		private WidgetPanel panelGroups;
		private WidgetPanel panelPlayerControllSpace;
		private AdvancedTreeView treeViewGroups;
		private WidgetPanel panelProperties;
		private ScrollablePanel scrollableClips;
		private ImageButton clipSearchButton;
		private AdvancedTextBox clipSearchTextBox;
		private ImageComboBox comboBoxGroupBy;
		private ScrollablePanel scrollableSharings;
		private ImageButton buttonSearch;
		private AdvancedLabel labelShare;
		private AdvancedLabel labelUploadPercent;
		private ImageProgressBar imageProgressBarExports;
		private ImageButton imageButtonCancelExports;
		private AdvancedLabel labelProgressBarExports;
		private AdvancedLabel labelUploadCount;
		private AdvancedLabel labelUploadTitle;
		#endregion

		#region Properties
        /// <summary>
        /// Single selection. Returns null when the clip list does not exist, nothing is selected,
        /// or the selected box carries no value. The selected item is cast straight to
        /// PropertyItemBox, so any other control type in the list would throw InvalidCastException.
        /// </summary>
        public VideoCapture_PropertyItemManaged? SelectedPropertyItem
        {
            get
            {
                if (this.scrollableClips == null)
                {
                    return null;
                }

                var selectedItem = this.scrollableClips.SelectedItem;

                if (selectedItem == null)
                {
                    return null;
                }
                else
                {
                    PropertyItemBox selectedPropertyItemBox = (PropertyItemBox)selectedItem;
                    if (selectedPropertyItemBox.Item == null || selectedPropertyItemBox.Item.HasValue == false) { return null; } 
                    return selectedPropertyItemBox.Item;
                }
            }
        }
        /// <summary>
        /// Multiple selection. Boxes without a value are dropped. An empty result is reported as
        /// null, never as an empty list, so callers only need a null check.
        /// </summary>
        public List<VideoCapture_PropertyItemManaged?> SelectedPropertyItems
        {
            get
            {
                if (this.scrollableClips == null)
                {
                    return null;
                }

                List<ISelectableUserControl> selectedItems = null;

                // SelectedItems may itself be null, which is treated the same as an empty
                // selection.
                selectedItems = this.scrollableClips.SelectedItems;

                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return null;
                }
                else
                {
                    var propertyItems = new List<VideoCapture_PropertyItemManaged?>();
                    foreach(ISelectableUserControl isuc in selectedItems)
                    {
                        PropertyItemBox selectedPropertyItemBox = (PropertyItemBox)isuc;
                        if (selectedPropertyItemBox.Item != null && selectedPropertyItemBox.Item.HasValue)
                            propertyItems.Add(selectedPropertyItemBox.Item.Value);
                    }
                    // For example, two selected boxes where one has no value gives a list with one
                    // entry; if neither has a value, the result is null.
                    return propertyItems.Count >= 1 ? propertyItems : null;
                }
            }
        }
        /// <summary>
        /// Same filtering as SelectedPropertyItems, but over every box in the clip list whether it
        /// is selected or not.
        /// </summary>
        public List<VideoCapture_PropertyItemManaged?> AllPropertyItems
        {
            get
            {
                if (this.scrollableClips == null)
                {
                    return null;
                }

                // ToList copies the items, so the loop below runs over a snapshot and is not
                // affected if the list changes while it runs.
                List<ISelectableUserControl> selectedItems = this.scrollableClips.Items.ToList();

                if (selectedItems == null || selectedItems.Count == 0)
                {
                    return null;
                }
                else
                {
                    var propertyItems = new List<VideoCapture_PropertyItemManaged?>();
                    foreach (ISelectableUserControl isuc in selectedItems)
                    {
                        PropertyItemBox selectedPropertyItemBox = (PropertyItemBox)isuc;
                        if (selectedPropertyItemBox.Item != null && selectedPropertyItemBox.Item.HasValue)
                            propertyItems.Add(selectedPropertyItemBox.Item.Value);
                    }
                    return propertyItems.Count >= 1 ? propertyItems : null;
                }
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Linear scan that returns the first box whose item handle equals handle, or null if there
        /// is none. It assumes scrollableClips already exists.
        /// </summary>
        public PropertyItemBox GetPropertyItemBox(long handle)
        {
            foreach(PropertyItemBox pib in scrollableClips.Items)
            {
                // Boxes without a value are skipped rather than dereferenced.
                if (pib.Item.HasValue && pib.Item.Value.propertyItem.handle == handle)
                    return pib;
            }

            return null;
        }
        #endregion

        /// <summary>
        /// The property id stored as ItemData on the chosen group-by combo entry. Returns an empty
        /// string, not null, when nothing is chosen or the entry has no data.
        /// </summary>
        private string SelectedMenuPropertyId
        {
            get
            {
                AdvancedComboBoxItem selectedComboItem = (AdvancedComboBoxItem)this.comboBoxGroupBy.SelectedItem;

                if (selectedComboItem == null || selectedComboItem.ItemData == null)
                {
                    return "";
                }

                return (string)selectedComboItem.ItemData;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GameCaptureSidebarEdit"/> class.
        /// </summary>
        public GameCaptureSidebarEdit()
		{
			// In the Visual Studio designer the constructor stops here, so no Game service,
			// tracing or localization is touched at design time.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}

			Game.VideoCaptureApi.TraceIn("GameCaptureSidebarEdit", "GameCaptureSidebarEdit");

            // Set before InitializeComponent so the child controls are created with the text
            // direction already known.
            this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "RightToLeft set");
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // Base colors are applied first. The Appearance block below then overrides the panel,
            // list and splitter colors when a theme is loaded.
            GameCaptureFormMain.UpdateControlColors(this);

            //
            // Apply theming
            //
            if (Game.Appearance != null)
            {
                this.BackColor = Game.Appearance.Application_BackColor;

                this.panelGroups.BackColor = Game.Appearance.Application_BackColor;
                this.panelPlayerControllSpace.BackColor = Game.Appearance.Application_BackColor;
                this.panelProperties.BackColor = Game.Appearance.Application_BackColor;

                this.scrollableClips.PrimaryBackColor = Game.Appearance.SidebarEdit_ClipList_BackColor_Primary;
                this.scrollableClips.SecondaryBackColor = Game.Appearance.SidebarEdit_ClipList_BackColor_Secondary;
                this.scrollableSharings.PrimaryBackColor = Game.Appearance.SidebarEdit_SharingList_BackColor;
                this.scrollableSharings.SecondaryBackColor = Game.Appearance.SidebarEdit_SharingList_BackColor;
                
                this.advancedSplitContainerGroups.BackColor = Game.Appearance.SidebarEdit_Splitter_BackColor;
                this.advancedSplitContainer.BackColor = Game.Appearance.SidebarEdit_Splitter_BackColor;
                
            }
            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Colors set");
            // Localization runs after theming and before the size calculations below, which read
            // control heights.
            Loc.LocalizeControls(this);
            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Localization done");

            
			// These two boxes are never shown. They exist only so their default heights can be
			// measured for the splitter minimums.
			ShareItemBox commonSubControl = new ShareItemBox(null);
			PropertyItemBox commonSubControlPropertyBox = new PropertyItemBox();

			// Keeps the chrome around the tree plus room for three tree rows. For example, a 200
			// px panel holding a 150 px tree with 20 px rows gives 50 + 60 = 110 px.
			this.advancedSplitContainerGroups.Panel1MinSize = this.panelGroups.Height - this.treeViewGroups.Height + (3 * this.treeViewGroups.ItemHeight);
			// The chrome around the clip list plus the height of one clip box, so at least one
			// clip always stays visible.
			this.advancedSplitContainerGroups.Panel2MinSize = this.panelProperties.Height - this.scrollableClips.Height + commonSubControlPropertyBox.Height;

			// The outer top pane must fit both inner minimums plus the inner splitter bar,
			// otherwise the inner container could not honour its own limits.
			this.advancedSplitContainer.Panel1MinSize = this.advancedSplitContainerGroups.Panel1MinSize + this.advancedSplitContainerGroups.Panel2MinSize + this.advancedSplitContainerGroups.SplitterWidth;
			// The chrome around the sharing list plus the height of one share box.
			this.advancedSplitContainer.Panel2MinSize = this.panelPlayerControllSpace.Height - this.scrollableSharings.Height + commonSubControl.Height;

            this.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            //
            // State machine update handling
            //
            Game.EditStateManager.StateChanged += new StateChangedDelegate(StateEdit_StateChanged);

			Game.VideoCaptureApi.TraceOut("GameCaptureSidebarEdit", "GameCaptureSidebarEdit");
		}

       
        
        #region GameCaptureSidebarEdit_Load
		/// <summary>
		/// GameCaptureSidebarEdit_Load.
		/// </summary>
		/// <param name="sender">
		/// The sender.
		/// </param>
		/// <param name="e">
		/// The e.
		/// </param>
		private void GameCaptureSidebarEdit_Load(object sender, EventArgs e)
		{
			// Load finishes the setup that needs the control to be created. The state manager
			// handler attached in the constructor is detached in OnFormClosing.
			Game.VideoCaptureApi.TraceIn(this.Name, "GameCaptureSidebarEdit_Load");

			// Places the magnifier button inside the search box.
			if (this.clipSearchButton != null && this.clipSearchTextBox != null)
			{
				int textBoxClearMargin;
				if (this.RightToLeft == RightToLeft.No)
				{
					// Left to right: the button sits against the right edge with a 6 px gap. For
					// example, a 200 px box and a 16 px button give x = 178.
					textBoxClearMargin = this.clipSearchTextBox.Width - this.clipSearchButton.Width - 6;
				}
				else
				{
					// Right to left: the button mirrors to a 6 px gap from the left edge.
					textBoxClearMargin = 6;
				}
				// Centres the button vertically. For example, a 24 px box and a 16 px button give
				// y = 4.
				int y = (this.clipSearchTextBox.Height - this.clipSearchButton.Height) / 2;

				this.clipSearchButton.Location = new Point(textBoxClearMargin, y);
			}

			// Batches the layout work of the many changes below. It is paired with ResumeLayout
			// near the end of this method.
			this.SuspendLayout();

            //
            // Library Events
            //
			Game.VideoCaptureApi.LibrarySetDirectoryPath += new BoolDelegate(Api_LibrarySetDirectoryPath);
			// The library, player and multiplexer results arrive through these events.
			// OnFormClosing removes the same handler set; removal with a new delegate works
			// because delegates compare equal by target and method.
			Game.VideoCaptureApi.LibraryGetGroupByMenuPropertyIds += new StringCollectionDelegate(Api_LibraryGetGroupByMenuPropertyIds);
			Game.VideoCaptureApi.LibraryGetGroups += new StringCollectionDelegate(Api_LibraryGetGroups);
			Game.VideoCaptureApi.LibraryGetPropertyItem += new VideoCaptureApiEx.PropertyItem_Delegate(Api_LibraryGetItem);
			Game.VideoCaptureApi.LibraryGetFilteredItems += new VideoCaptureApiEx.PropertyItemList_Delegate(Api_LibraryGetFilteredItems);
			Game.VideoCaptureApi.PlayerGetSnapshot += new BitmapDelegate(Api_PlayerGetSnapshot);

			Game.VideoCaptureApi.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
			Game.VideoCaptureApi.PlayerClosed += new BoolDelegate(Api_PlayerClosed);
			Game.VideoCaptureApi.PlayerClipExported += new VideoCaptureApiEx.PropertyItem_Delegate(Api_PlayerClipExported);
			Game.VideoCaptureApi.FilePlayer.OnSpeedChanged += new IntDelegate(Api_PlayerSpeedChanged);
			Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile += new BoolDelegate(FilePlayer_OnApi_PlayerStoreImageToFile);

			Game.VideoCaptureApi.MultiplexerStoppedAbortAll += new VoidDelegate(Api_MultiplexerStoppedAbortAll);

            this.clipSearchTextBox.AdvancedTextChanged += new AdvancedTextBox.TextChangedDelegate(advancedTextBoxTextChanged);

            // Resizing the clip viewport is reported to ScrollPanelClips_SizeChanged when the
            // inner scroll panel exists.
            if (this.scrollableClips != null && this.scrollableClips.ScrollPanel != null) this.scrollableClips.ScrollPanel.SizeChanged += new EventHandler(ScrollPanelClips_SizeChanged);

            // The request is made only after the handlers above are attached, so a reply through
            // LibraryGetGroupByMenuPropertyIds finds Api_LibraryGetGroupByMenuPropertyIds in
            // place.
            Game.VideoCaptureApi.Library_GetGroupByMenuPropertyIDs();

            //
            // Sharing
            //
			this.uploadManagers = new List<UploadManager>();
			// Rebuilds one UploadManager per upload that OnFormClosing saved. The stored numeric
			// status is cast back to UploadStatus.
			foreach (AppSettings_Upload dump in Game.Settings.Uploads)
			{
				UploadManager um = new UploadManager(dump.providerId);
				UploadSettings us = new UploadSettings();
				us.title = dump.title;
				us.description = dump.description;
				us.clipDir = dump.clipDir;

				um.SetUploadSettings(us);
				um.ClipId = dump.clipId;
				um.UploadGuid = dump.uploadGuid;
				um.ParentGuid = dump.parentGuid;
				um.UploadStatus = (UploadStatus)dump.uploadStatus;
				um.StatusMessage = dump.statusMsg;
				um.IsSubProcess = dump.isSubProcess;
				um.IsSelectedUpload = dump.isSelectedUpload;
				um.ShowProgress = dump.showProgress;
				this.uploadManagers.Add(um);
			}

			// Links parents and children by guid. For each manager m, the first manager whose
			// ParentGuid equals m.UploadGuid becomes its child. For example, A with guid 1 and B
			// with parent guid 1 give B.ParentManager = A and A.ChildManager = B.
			foreach (UploadManager m in this.uploadManagers)
			{
				foreach (UploadManager ms in this.uploadManagers)
				{
					if (ms.ParentGuid == m.UploadGuid)
					{
						ms.ParentManager = m;
						m.ChildManager = ms;
						// The break stops at the first match, so a parent is linked to only one
						// child even if several name it.
						break;
					}
				}
			}

			// Aggregates progress across uploads. It reports per-tick progress, each finished
			// upload, and completion of the whole batch to these three handlers.
			this.progressManagerOverall = new MultipleProgressManager();
			this.progressManagerOverall.UploadProgressHandler = new UploadEventHandler(this.OnProgressOverall);
			this.progressManagerOverall.UploadFinishedHandler = new UploadEventHandler(this.OnFinishedSingleUpload);
			this.progressManagerOverall.UploadFinishedHandlerOverall = new UploadEventHandler(this.OnFinishedOverall);

			this.progressManagerYoutube = new MultipleProgressManager();
			this.progressManagerFacebook = new MultipleProgressManager();
			this.progressManagerTwitter = new MultipleProgressManager();
			this.progressManagerMail = new MultipleProgressManager();
			this.progressManagerAppleTV = new MultipleProgressManager();
			this.progressManagerIPhone = new MultipleProgressManager();
			this.progressManagerIPad = new MultipleProgressManager();
			this.progressManagerMMaker = new MultipleProgressManager();
			this.progressManagerTransmit1 = new MultipleProgressManager();
			this.progressManagerTransmit2 = new MultipleProgressManager();
			this.progressManagerTransmit3 = new MultipleProgressManager();
			this.progressManagerTransmit4 = new MultipleProgressManager();
			this.progressManagerFileExport = new MultipleProgressManager();

			// Filled by UpdateShareView, if at all; nothing is added to it in this method.
			this.shareItems = new List<ShareItemBox>();

			this.itemYoutube = new GameCapture.Controls.ShareItemBox(this.progressManagerYoutube);
			this.itemFacebook = new GameCapture.Controls.ShareItemBox(this.progressManagerFacebook);
			this.itemTwitter = new GameCapture.Controls.ShareItemBox(this.progressManagerTwitter);
			this.itemMail = new GameCapture.Controls.ShareItemBox(this.progressManagerMail);
			this.itemAppleTV = new GameCapture.Controls.ShareItemBox(this.progressManagerAppleTV);
			this.itemIPhone = new GameCapture.Controls.ShareItemBox(this.progressManagerIPhone);
			this.itemIPad = new GameCapture.Controls.ShareItemBox(this.progressManagerIPad);
			this.itemMMaker = new GameCapture.Controls.ShareItemBox(this.progressManagerMMaker);
			this.itemFileExport = new GameCapture.Controls.ShareItemBox(this.progressManagerFileExport);

			this.itemYoutube.Image = Resources.btn_share_youtube;
			this.itemYoutube.Text = "YouTube";
			this.itemYoutube.ShareProvider = VideoCapture_ShareProvider.YouTube;

			this.itemFacebook.Image = Resources.btn_share_facebook;
			this.itemFacebook.Text = "Facebook";
			this.itemFacebook.ShareProvider = VideoCapture_ShareProvider.Facebook;

			this.itemTwitter.Image = Resources.btn_share_twitter;
			this.itemTwitter.Text = "Twitter";
			this.itemTwitter.ShareProvider = VideoCapture_ShareProvider.Twitter;

			this.itemMail.Image = Resources.btn_share_mail;
			// Mail and file export take localized captions; the other providers show their fixed
			// product names.
			this.itemMail.Text = Loc.GetString("BodyEMailCouldntBeDispatched3");
			this.itemMail.ShareProvider = VideoCapture_ShareProvider.EMail;

			this.itemAppleTV.Image = Resources.btn_share_appletv;
			this.itemAppleTV.Text = "Apple TV";
			this.itemAppleTV.ShareProvider = VideoCapture_ShareProvider.AppleTV;

			this.itemIPhone.Image = Resources.btn_share_iphone;
			this.itemIPhone.Text = "iPhone";
			this.itemIPhone.ShareProvider = VideoCapture_ShareProvider.IPhone;

			this.itemIPad.Image = Resources.btn_share_ipad;
			this.itemIPad.Text = "iPad";
			this.itemIPad.ShareProvider = VideoCapture_ShareProvider.IPad;

			this.itemMMaker.Image = Resources.btn_share_moviemaker;
			this.itemMMaker.Text = "Windows Movie Maker";
			this.itemMMaker.ShareProvider = VideoCapture_ShareProvider.MMaker;

			this.itemFileExport.Image = Resources.btn_share_disk_pro;
			// The caption template gets the MP4 format name inserted at its first placeholder.
			this.itemFileExport.Text = String.Format(Loc.GetString("BodyExportOption12"), GameCapture.GameCaptureGlobals.FILE_FORMAT_MP4);
			this.itemFileExport.ShareProvider = VideoCapture_ShareProvider.FileExportProgressive;

			// Called only after every share box has its provider, image and caption set.
			this.UpdateShareView();

			this.labelProgressBarExports.Text = "Speed: " + Loc.GetString("PublishSpeed");

			this.imageProgressBarExports.Value = 0;
			this.imageButtonCancelExports.EnableBlend = false;
			// Cancel-all is usable only when restored uploads exist.
			this.imageButtonCancelExports.Enabled = this.uploadManagers.Count > 0;
			this.imageButtonCancelExports.EnableBlend = true;
			this.imageProgressBarExports.Visible = false;
			this.labelProgressBarExports.Visible = false;

            Game.ToolTips.SetToolTip(this.buttonSearch, Loc.GetString("BodyTooltip_SearchClips"));
            Game.ToolTips.SetToolTip(this.imageButtonCancelExports, Loc.GetString("BodyCancelAll"));
            Game.ToolTips.SetToolTip(this.clipSearchTextBox, Loc.GetString("BodyTooltip_EditSearchClips"));

			
            // Tells the edit state machine the sidebar is ready; subscribers such as
            // StateEdit_StateChanged can react to it.
            Game.EditStateManager.SetState(StateEdit.SidebarInitialized, true, false);
			this.ResumeLayout();
            //
            // Create reset events
            //
            this.switchToLibraryEvent = new ManualResetEvent(false);
            // Both events are created unsignaled here, and OnFormClosing disposes them if they
            // exist.
            this.updateBrowserOverlayEvent = new ManualResetEvent(false);
            Game.VideoCaptureApi.TraceOut(this.Name, "GameCaptureSidebarEdit_Load");
		}
		#endregion

        #region CloseForm

        /// <summary>
        /// Returns false only when uploads are running and the user answers Cancel, which is the
        /// button labelled to continue uploading. In every other case it returns true and closing
        /// may go on.
        /// </summary>
        public override bool TryCloseForm()
		{
			int uploadingCount = 0;
			if (this.uploadManagers != null)
			{
				foreach (UploadManager m in this.uploadManagers)
				{
					if (UploadStatus.Uploading == m.UploadStatus)
					{
						uploadingCount++;
					}
				}
			}
			// The prompt is shown only when at least one upload is in the Uploading state.
			if (uploadingCount > 0)
			{
				// Fullscreen is turned off while the dialog is open and turned back on after it
				// returns, whatever the answer.
				this.mainForm.AllowFullscreen = false;
				string title = Loc.GetString("WindowUploadPostingCancelAllTitle");
				string messageHeadline = "";

				// Three uploads use the plural text with the count and product name. A single
				// upload uses the singular text with only the product name.
				if (uploadingCount > 1)
				{
					messageHeadline = String.Format(Loc.GetString("WindowUploadPostingCancelAllTextPrefix"), uploadingCount, GameCaptureGlobals.PRODUCT_NAME_LONG);
				}
				else
				{
					messageHeadline = String.Format(Loc.GetString("WindowUploadPostingCancelAllTextPrefix2"), GameCaptureGlobals.PRODUCT_NAME_LONG);
				}

                var result = AdvancedMessageBox.Show(
                    "",  // helpLinkUrl
                    title,  // title
                    messageHeadline,  // messageHeadline
                    Loc.GetString("HelpMessageBoxBodySetting"),  // link description
                    Loc.GetString("WindowUploadPostingCancelAllContinueWithUpload"),  // buttonTextCancel
					System.Windows.Forms.MessageBoxIcon.Question,  // messageBoxIcon
					true, // messageWrap
					"WindowUploadPostingCancelAllTitle",  // settingKeyDefaultDialogAnswer
					false  // save default dialog answer
				);

                this.mainForm.AllowFullscreen = true;
                // Any result other than Cancel lets the form close.
                if (DialogResult.Cancel == result)
                {
					return false;
                }
			}
			return true;
        }
        #endregion

        #region OnFormClosing
        /// <summary>
        /// Teardown order: hide the popover, stop the player, save the layout and uploads, abort
        /// multiplexing and wait, then detach the API and state handlers and dispose the reset
        /// events.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.uploadsPopover != null)
			{
				this.uploadsPopover.Hide();
			}

			// Muting first silences playback before the file is closed.
			Game.VideoCaptureApi.Player_MuteSound(true);
			Game.VideoCaptureApi.Player_CloseFile();

			// These values are read back in OnActiveChanged the next time the sidebar is shown.
			Game.Settings.Edit_SplitterDistanceClips = this.advancedSplitContainer.SplitterDistance;
			Game.Settings.Edit_SplitterDistanceGroups = this.advancedSplitContainerGroups.SplitterDistance;
			// Saved uploads are cleared and written again from the live managers, so the stored
			// list mirrors uploadManagers exactly.
			Game.Settings.ClearUploads();

			if (this.uploadManagers != null)
			{
				foreach (UploadManager m in this.uploadManagers)
				{
					// Running uploads are cancelled first, but every manager is saved whatever its
					// status, so Load can restore it with its guids and parent link.
					if (UploadStatus.Uploading == m.UploadStatus)
					{
						m.CancelUpload("");
					}
					Game.Settings.AddUpload(m);
				}
			}
			

			Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "SAVE CLOSE 1");
			// Reset just before the abort, so only a signal that arrives after this point ends the
			// wait below.
			this.canceled = false;
			Game.VideoCaptureApi.Mux_AbortAll();
			Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Waiting for multiplexer abort");
			// Polls up to 100 times at 20 ms, about 2 seconds at most, and stops as soon as
			// canceled is true.
			for (int i = 0; i < 100; i++)
			{
				Thread.Sleep(20);
				if (this.canceled)
				{
					Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Edit closed nicely after " + i + "/20 seconds.");
					break;
				}
			}

			// Handler removal runs after the wait, so the multiplexer abort notification is still
			// received while waiting.
			Game.VideoCaptureApi.LibrarySetDirectoryPath -= new BoolDelegate(Api_LibrarySetDirectoryPath);
			Game.VideoCaptureApi.LibraryGetGroupByMenuPropertyIds -= new StringCollectionDelegate(Api_LibraryGetGroupByMenuPropertyIds);
			Game.VideoCaptureApi.LibraryGetGroups -= new StringCollectionDelegate(Api_LibraryGetGroups);
			Game.VideoCaptureApi.LibraryGetPropertyItem -= new VideoCaptureApiEx.PropertyItem_Delegate(Api_LibraryGetItem);
			Game.VideoCaptureApi.LibraryGetFilteredItems -= new VideoCaptureApiEx.PropertyItemList_Delegate(Api_LibraryGetFilteredItems);
			Game.VideoCaptureApi.PlayerGetSnapshot -= new BitmapDelegate(Api_PlayerGetSnapshot);
			Game.VideoCaptureApi.PlayerOpened -= new VideoCaptureApiEx.PlayerOpenResponse_Delegate(Api_PlayerOpened);
			Game.VideoCaptureApi.PlayerClosed -= new BoolDelegate(Api_PlayerClosed);
			Game.VideoCaptureApi.PlayerClipExported -= new VideoCaptureApiEx.PropertyItem_Delegate(Api_PlayerClipExported);
			Game.VideoCaptureApi.FilePlayer.OnSpeedChanged -= new IntDelegate(Api_PlayerSpeedChanged);
			Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile -= new BoolDelegate(FilePlayer_OnApi_PlayerStoreImageToFile);
			Game.VideoCaptureApi.MultiplexerStoppedAbortAll -= new VoidDelegate(Api_MultiplexerStoppedAbortAll);

			Game.EditStateManager.StateChanged -= new StateChangedDelegate(StateEdit_StateChanged);

            // The null checks cover a close that happens before Load has created the events.
            if (this.switchToLibraryEvent != null) this.switchToLibraryEvent.Dispose();
            if (this.updateBrowserOverlayEvent != null) this.updateBrowserOverlayEvent.Dispose();
            base.OnFormClosing(e);
		}
		#endregion

        #region OnActiveChanged
        /// <summary>
        /// Restores the saved splitter positions once, then sets the player speed to zero whenever
        /// the sidebar loses activation while a clip is playing.
        /// </summary>
        protected override void OnActiveChanged(bool active)
		{
			base.OnActiveChanged(active);

			// Waits until the control is parented, created and active, so the saved distances are
			// applied to real sizes. paramsInitialized keeps this from running again.
			if (!this.paramsInitialized && this.Parent != null && this.Created && this.Active)
			{
				this.advancedSplitContainer.SplitterDistance = Game.Settings.Edit_SplitterDistanceClips;
				this.advancedSplitContainerGroups.SplitterDistance = Game.Settings.Edit_SplitterDistanceGroups;
				this.paramsInitialized = true;
			}

			// Activation needs nothing more; only deactivation goes on to the player check.
			if (active == true)
			{
				return;
			}

			// Speed 0 is sent only in the ClipPlaying state, so a closed or idle player is left
			// alone.
			if (Game.EditStateManager.HasState(StateEdit.ClipPlaying))
			{
				Game.VideoCaptureApi.Player_SetSpeed(0, 0);
			}
		}
        #endregion

        #region OnBeginResize
        /// <summary>
        /// Puts the search box into resizing mode until OnEndResizing turns it off.
        /// </summary>
        public override void OnBeginResizing()
		{
			this.clipSearchTextBox.SetResizing(true);
		}
        #endregion

        #region OnEndResize
        public override void OnEndResizing()
		{
			this.clipSearchTextBox.SetResizing(false);
		}
        #endregion

        #region Public Functions
        /// <summary>
        /// Returns true only when a clip is open and the request was sent; the bitmap arrives later
        /// through the PlayerGetSnapshot event, handled by Api_PlayerGetSnapshot.
        /// </summary>
        protected override bool RequestSnapshot(bool withOverlays, bool withBrowserOverlays)
		{
			if (Game.EditStateManager.HasState(StateEdit.ClipOpened))
			{
				// Only withOverlays is forwarded to the player.
				Game.VideoCaptureApi.Player_GetSnapshot(withOverlays);
                return true;
			}
			return false;
		}
        #endregion
    }
}
