/*
 * Implements a popover for live-streaming settings, holding the user's choices in public
 * properties that the caller sets before display and reads back afterwards. The constructor
 * applies visible and enabled flags to each setting and stores the option lists. It also puts a
 * server combo box supplied by the caller into the grid cell of the XAML placeholder and wires the
 * caller's callbacks to it. UserControl_Loaded fills each list from the stored options, preselects
 * from the current property values, and raises isLoading so change handlers leave those values
 * alone during the fill. After loading, the selection handlers write the user's choices back into
 * the properties, and UserControl_Unloaded detaches the shared server combo box from its grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses.Streaming;
using System.Windows;
using Obvoto.BaseClasses.Signature;

using BaseClasses.UI;
using System.Drawing;
using GameCapture.GameCaptureUI;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Interaction logic for PopoverStreamingSettings.xaml
    /// </summary>
    public partial class PopoverStreamingSettings : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Has the same shape as EventHandler, so each stored instance can be wrapped in new
        /// EventHandler(...) and attached to the server combo box events.
        /// </summary>
        public delegate void ServerComboBoxDropDownDelegate(object sender, EventArgs e);

        /// <summary>
        /// Backing fields for the public settings: the constructor seeds them, UserControl_Loaded
        /// reads them to pick initial items, and the selection handlers overwrite them with what
        /// the user picks.
        /// </summary>
        private VideoCapture_VidEncProfile selectedMaximumResolution;
        private String selectedCategoryId;
        private StreamingPrivacy selectedPrivacy;
        private int selectedDelayMs;
        private VideoCapture_StreamingProtocol selectedProtocol;
        private bool archiveLiveStream;
        private bool archiveLiveStreamOnline;
        private bool allowFullFrameRate;

        /// <summary>
        /// Callbacks supplied by the caller for the server combo box; any of them may be null, and
        /// each use checks for null first.
        /// </summary>
        private ServerComboBoxDropDownDelegate serverDropDownOpenHandler = null;
        private ServerComboBoxDropDownDelegate serverDropDownCloseHandler = null;
        private ServerComboBoxDropDownDelegate serverSelectedIndexChangedHandler = null;
        /// <summary>
        /// True only while UserControl_Loaded runs. Each handler returns early then, so fallback
        /// selections don't leak into the properties: if SelectedMaximumResolution is Profile_720
        /// but no 720 item exists, index 0 is shown and the property stays Profile_720.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Set by the drop-down close handlers and never reset, so each flag is true once the user
        /// has opened and closed that list, even without picking another item.
        /// </summary>
        private bool categoryChanged = false;
        private bool privacyChanged = false;
        /// <summary>
        /// The constructor replaces these with the caller's lists; privacyModeList and categoryList
        /// must not be null, because the constructor reads their Count.
        /// </summary>
        private List<YouTubeVideoCategory> categoryList = new List<YouTubeVideoCategory>();
        private List<VideoCapture_StreamingProtocol> protocolList = new List<VideoCapture_StreamingProtocol>();
        private List<VideoCapture_VidEncProfile> profileList = new List<VideoCapture_VidEncProfile>();
        private List<StreamingPrivacy> privacyModeList = new List<StreamingPrivacy>();

        public VideoCapture_VidEncProfile SelectedMaximumResolution
        {
            get => selectedMaximumResolution;
            set => selectedMaximumResolution = value;
        }

        public String SelectedCategoryId
        {
            get => selectedCategoryId;
            set => selectedCategoryId = value;
        }

        public StreamingPrivacy SelectedPrivacy
        {
            get => selectedPrivacy;
            set => selectedPrivacy = value;
        }

        public int SelectedDelayMs
        {
            get => selectedDelayMs;
            set => selectedDelayMs = value;
        }

        public VideoCapture_StreamingProtocol SelectedProtocol
        {
            get => selectedProtocol;
            set => selectedProtocol = value;
        }

        public bool ArchiveLiveStream
        {
            get => archiveLiveStream;
            set => archiveLiveStream = value;
        }

        public bool ArchiveLiveStreamOnline
        {
            get => archiveLiveStreamOnline;
            set => archiveLiveStreamOnline = value;
        }

        public bool AllowFullFrameRate
        {
            get => allowFullFrameRate;
            set => allowFullFrameRate = value;
        }

        /// <summary>
        /// Read-only for callers; only comboBoxCategory_DropDownClosed sets it.
        /// </summary>
        public bool CategoryChanged
        {
            get
            {
                return this.categoryChanged;
            }
        }

        /// <summary>
        /// Read-only for callers; only comboBoxPrivacy_DropDownClosed sets it.
        /// </summary>
        public bool PrivacyChanged
        {
            get
            {
                return this.privacyChanged;
            }
        }

        /// <summary>
        /// After construction this returns the instance passed in as combobox, not the placeholder
        /// declared in XAML.
        /// </summary>
        public IImageComboBox ServerComboBox
        {
            get
            {
                return this.serversComboBox;
            }
        }

        /// <summary>
        /// Each visible/enabled flag goes to the matching label and control below, and the four
        /// lists become the options shown on load. The combobox argument must be a
        /// wpfImageComboBox, because the `as` cast yields null for any other type and the style
        /// assignments that follow would then throw.
        /// </summary>
        public PopoverStreamingSettings(bool resolutionVisible, bool allowFullFrameRateVisible, bool categoryVisible, bool privacyVisible, bool delayVisible, bool protocolVisible, bool useHardwareAccelerationVisible, bool archiveLiveStreamOnlineVisible,
                                        bool resolutionEnabled, bool allowFullFrameRateEnabled, bool categoryEnabled, bool privacyEnabled, bool delayEnabled, bool protocolEnabled, bool useHardwareAccelerationEnabled, bool archiveLiveStreamEnabled, bool archiveLiveStreamOnlineEnabled,
                                        List<YouTubeVideoCategory> availableCategories,
                                        List<VideoCapture_StreamingProtocol> availableProtocols,
                                        List<VideoCapture_VidEncProfile> availableProfiles,
                                        List<StreamingPrivacy> availablePrivacyModes,
                                        ServerComboBoxDropDownDelegate serverComboBox_OnDropDownOpen,
                                        ServerComboBoxDropDownDelegate serverComboBox_OnDropDownClose,
                                        ServerComboBoxDropDownDelegate serverComboBox_SelectedIndexChanged,
                                        IImageComboBox combobox)
        {
            var _sigCheck = new SignatureCheck();

            /** 
             *  Initialize variables 
             */

            SelectedMaximumResolution = VideoCapture_VidEncProfile.Profile_720;
            // Defaults that stand until the caller sets the properties; for them to affect
            // preselection, the caller must set the properties before the control loads.
            SelectedCategoryId = "";
            SelectedPrivacy = StreamingPrivacy.Public;
            SelectedDelayMs = 0;
            SelectedProtocol = VideoCapture_StreamingProtocol.RTMP;

            // Mirrors the whole layout when the active language reads right to left.
            if (Loc.IsRightToLeftText)
                this.FlowDirection = FlowDirection.RightToLeft;

            /**
             *  Initialize UI 
             */

            InitializeComponent();

            // Statistics are optional; when present, this page view is logged and PopUp_Unload
            // runs when the control unloads.
            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogPageFormLiveStreamingSettings();
                this.Unloaded += Game.UserStatistics.PopUp_Unload;
            }

            // Label text is looked up by string id in the current language.
            labelServer.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_SERVER");
            labelPrivacy.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_PRIVACY");
            labelCategory.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_CATEGORY");
            labelDelay.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_DELAY");
            labelMaxResolution.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_MAX_RESOLUTION");
            labelMaxFrameRate.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_MAX_FRAMERATE");
            labelProtocol.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_PROTOCOL");
            labelArchiveLiveStream.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_LIVESTREAM_ARCHIVE");
            labelArchiveLiveStreamOnline.Content = Loc.GetString("ID_STREAMING_SETTINGS_LABEL_LIVESTREAM_ARCHIVE_ONLINE");

            /*
             *  Create listings 
             */

            // Categories
            this.categoryList = availableCategories;

            // Protocols
            this.protocolList = availableProtocols;

            // Profiles 
            this.profileList = availableProfiles;

            // Privacies
            this.privacyModeList = availablePrivacyModes;

            /** 
             *  Set up UI 
             */

            labelMaxResolution.Visibility = (resolutionVisible) ? Visibility.Visible : Visibility.Collapsed;
            // Each label is collapsed together with its control, so a hidden setting leaves no
            // orphaned caption.
            comboBoxMaxResolution.Visibility = (resolutionVisible) ? Visibility.Visible : Visibility.Collapsed;
            comboBoxMaxResolution.IsEnabled = resolutionEnabled;

            labelMaxFrameRate.Visibility = (allowFullFrameRateVisible) ? Visibility.Visible : Visibility.Collapsed;
            comboBoxMaxFrameRate.Visibility = (allowFullFrameRateVisible) ? Visibility.Visible : Visibility.Collapsed;
            comboBoxMaxFrameRate.IsEnabled = allowFullFrameRateEnabled;

            labelDelay.Visibility = (delayVisible) ? Visibility.Visible : Visibility.Collapsed;
            comboBoxDelay.Visibility = (delayVisible) ? Visibility.Visible : Visibility.Collapsed;
            comboBoxDelay.IsEnabled = delayEnabled;

            // The archive checkbox and its caption are enabled together; the caption also toggles
            // the checkbox on click, and a disabled WPF element receives no mouse input.
            checkBoxArchiveLiveStream.IsEnabled = archiveLiveStreamEnabled;
            labelArchiveLiveStream.IsEnabled = archiveLiveStreamEnabled;

            checkBoxArchiveLiveStreamOnline.IsEnabled = archiveLiveStreamOnlineEnabled;
            labelArchiveLiveStreamOnline.IsEnabled = archiveLiveStreamOnlineEnabled;

            // An empty privacy list hides the setting whatever privacyVisible says; in that case
            // privacyEnabled is not applied.
            if (privacyModeList.Count > 0)
            {
                labelPrivacy.Visibility = (privacyVisible) ? Visibility.Visible : Visibility.Collapsed;
                comboBoxPrivacy.Visibility = (privacyVisible) ? Visibility.Visible : Visibility.Collapsed;
                comboBoxPrivacy.IsEnabled = privacyEnabled;
            }
            else
            {
                labelPrivacy.Visibility = Visibility.Collapsed;
                comboBoxPrivacy.Visibility = Visibility.Collapsed;
            }

            // Same rule as privacy: with no categories, the setting stays hidden regardless of
            // categoryVisible.
            if (categoryList.Count > 0)
            {
                labelCategory.Visibility = (categoryVisible) ? Visibility.Visible : Visibility.Collapsed;
                comboBoxCategory.Visibility = (categoryVisible) ? Visibility.Visible : Visibility.Collapsed;
                comboBoxCategory.IsEnabled = categoryEnabled;
            }
            else
            {
                labelCategory.Visibility = Visibility.Collapsed;
                comboBoxCategory.Visibility = Visibility.Collapsed;
            }

            // Never show protocol setting
            labelProtocol.Visibility = Visibility.Collapsed;
            // The protocol combo box is still filled on load, but collapsed here it never counts
            // as visible in comboBoxMaxResolution_SelectionChanged.
            comboBoxProtocol.Visibility = Visibility.Collapsed;

            // Only the online archive option has a visibility flag; the local archive checkbox
            // keeps its XAML visibility.
            labelArchiveLiveStreamOnline.Visibility = (archiveLiveStreamOnlineVisible) ? Visibility.Visible : Visibility.Collapsed;
            checkBoxArchiveLiveStreamOnline.Visibility = (archiveLiveStreamOnlineVisible) ? Visibility.Visible : Visibility.Collapsed;

            // Stored so that serversComboBox_SelectionChanged and UserControl_Unloaded can reach
            // the callbacks later.
            serverDropDownOpenHandler = serverComboBox_OnDropDownOpen;
            serverDropDownCloseHandler = serverComboBox_OnDropDownClose;
            serverSelectedIndexChangedHandler = serverComboBox_SelectedIndexChanged;

            // Replace the xaml combobox with the instance passed into this constructor.
            var gridParent = serversComboBox.Parent as Grid;
            // The grid cell must be read from the placeholder before the field is reassigned,
            // because afterwards serversComboBox refers to the new instance.
            int serversRow = Grid.GetRow(serversComboBox);
            int serversColumn = Grid.GetColumn(serversComboBox);

            // From here on the field refers to the caller's combo box; the XAML placeholder is not
            // removed, and the new box is added as another child of the same grid.
            serversComboBox = combobox as wpfImageComboBox;

            // If the placeholder's parent isn't a Grid, the caller's box is styled and wired but
            // never added to this control's layout.
            if (gridParent != null)
            {
                gridParent.Children.Add(serversComboBox);
                Grid.SetRow(serversComboBox, serversRow);
                Grid.SetColumn(serversComboBox, serversColumn);
                Grid.SetColumnSpan(serversComboBox, 2);
            }

            // Set visual properties
            serversComboBox.PrimaryBackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            serversComboBox.SecondaryBackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            serversComboBox.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            serversComboBox.DisabledTextColor = System.Drawing.Color.DimGray;
            serversComboBox.TextColor = System.Drawing.Color.FromArgb(0xEA, 0xEA, 0xEF);
            // Rows and icons are both 24 pixels; the text offsets that follow are in pixels as
            // well.
            serversComboBox.ItemHeight = 24;
            serversComboBox.IconWidth = 24;
            serversComboBox.SelectedTextColor = System.Drawing.Color.FromArgb(0xEA, 0xEA, 0xEF);
            // A font size of 13 in GraphicsUnit.Pixel, so the size does not scale with point-based
            // DPI conversion.
            serversComboBox.Font = new System.Drawing.Font("Open Sans", 13, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            serversComboBox.TextOffsetLeft = 4;
            serversComboBox.TextOffsetRight = 15;
            serversComboBox.TextOffsetTop = -5;
            serversComboBox.SnapsToDevicePixels = true;
            serversComboBox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            serversComboBox.Padding = new System.Windows.Thickness(8, 3, 8, 3);
            serversComboBox.Margin = new System.Windows.Thickness(0, 10, 0, 0);

            // Hook up new events
            if (serverComboBox_OnDropDownOpen != null)
                serversComboBox.OnDropDownOpen += new EventHandler(serverDropDownOpenHandler);
            // Each callback is attached only when supplied, so the null-checked fields never
            // produce an empty EventHandler wrapper.
            if (serverComboBox_OnDropDownClose != null)
                serversComboBox.OnDropDownClose += new EventHandler(serverDropDownCloseHandler);

            // Selection changes always go through serversComboBox_SelectionChanged, which forwards
            // them to the caller's callback when one exists.
            this.serversComboBox.SelectionChanged += serversComboBox_SelectionChanged;
            // The open handler is also attached to DropDownOpened when one was passed.
            if (serverDropDownOpenHandler != null)
                this.serversComboBox.DropDownOpened += new EventHandler(serverDropDownOpenHandler);

            // Passed by ref, so the helper can apply the shared style and may also assign the
            // field itself.
            PopoverWindow.SetStandardsIImageComboBox(ref comboBoxMaxResolution);
            PopoverWindow.SetStandardsIImageComboBox(ref comboBoxMaxFrameRate);

            PopoverWindow.SetStandardsIImageComboBox(ref comboBoxPrivacy);
            PopoverWindow.SetStandardsIImageComboBox(ref comboBoxCategory);
            PopoverWindow.SetStandardsIImageComboBox(ref comboBoxProtocol);
        }

        #region comboboxes

        /// <summary>
        /// Forwards with null EventArgs; when UserControl_Loaded calls this directly, the sender is
        /// null as well.
        /// </summary>
        private void serversComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (serverSelectedIndexChangedHandler != null)
                serverSelectedIndexChangedHandler(sender, null);
        }

        /// <summary>
        /// Each list is cleared before it is filled, so loading the control again does not
        /// duplicate entries.
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.isLoading = true;

            // Fill resolution options
            comboBoxMaxResolution.Items.Clear();
            // Preselection: the item matching SelectedMaximumResolution if one was added,
            // otherwise the first item.
            ComboboxItemVidEncProfile defaultResolutionSelection = null;

            // The fixed candidates, in ascending order, are filtered by profileList. Example: with
            // profiles {Profile_480, Profile_1080} and Profile_720 selected, only 480p and 1080p
            // are added, nothing matches, and 480p at index 0 is shown.
            ComboboxItemVidEncProfile[] resolutionItems = {
                new ComboboxItemVidEncProfile("360p", VideoCapture_VidEncProfile.Profile_360),
                new ComboboxItemVidEncProfile(Loc.GetString("ID_STREAMING_SETTINGS_RESOLUTION_480P"), VideoCapture_VidEncProfile.Profile_480),
                new ComboboxItemVidEncProfile("720p", VideoCapture_VidEncProfile.Profile_720),
                new ComboboxItemVidEncProfile("1080p", VideoCapture_VidEncProfile.Profile_1080),
            };

            foreach (var item in resolutionItems)
            {
                if (profileList.Contains(item.profile))
                {
                    comboBoxMaxResolution.Items.Add(item);

                    if (item.profile == SelectedMaximumResolution)
                        defaultResolutionSelection = item;
                }
            }

            if (comboBoxMaxResolution.Items.Count > 0)
            {
                if (defaultResolutionSelection != null)
                    comboBoxMaxResolution.SelectedItem = defaultResolutionSelection;
                else
                    comboBoxMaxResolution.SelectedIndex = 0;
            }

            // Fill frame rate options
            comboBoxMaxFrameRate.Items.Clear();
            // Both 30 and 60 are always offered; 60 is preselected when AllowFullFrameRate is
            // true, otherwise index 0 gives 30.
            ComboboxItemFrameRate defaultFrameRateSelection = null;

            ComboboxItemFrameRate[] frameRateItems = {
                new ComboboxItemFrameRate(30),
                new ComboboxItemFrameRate(60)
            };

            foreach (var item in frameRateItems)
            {
                comboBoxMaxFrameRate.Items.Add(item);

                if (item.frameRate == 60 && AllowFullFrameRate)
                    defaultFrameRateSelection = item;
            }

            if (comboBoxMaxFrameRate.Items.Count > 0)
            {
                if (defaultFrameRateSelection != null)
                    comboBoxMaxFrameRate.SelectedItem = defaultFrameRateSelection;
                else
                    comboBoxMaxFrameRate.SelectedIndex = 0;
            }

            // Fill category options
            comboBoxCategory.Items.Clear();
            // Category precedence is the item whose id equals SelectedCategoryId, then a platform
            // default id, then the first item. When both default ids appear, the one met later in
            // categoryList wins, because each match overwrites the variable.
            YouTubeVideoCategory currentCategorySelection = null;
            YouTubeVideoCategory defaultCategorySelection = null;
            foreach (YouTubeVideoCategory category in categoryList)
            {
                comboBoxCategory.Items.Add(category);

                if (category.id == SelectedCategoryId)
                    currentCategorySelection = category;

                if (category.id == GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY_ID)
                    defaultCategorySelection = category;
                else if (category.id == GameCaptureGlobals.DAILYMOTION_DEFAULT_CATEGORY_ID)
                    defaultCategorySelection = category;
            }

            if (comboBoxCategory.Items.Count > 0)
            {
                if (currentCategorySelection != null)
                    comboBoxCategory.SelectedItem = currentCategorySelection;
                else if (defaultCategorySelection != null)
                    comboBoxCategory.SelectedItem = defaultCategorySelection;
                else
                    comboBoxCategory.SelectedIndex = 0;
            }

            // Fill privacy options
            if (privacyModeList.Count > 0)
            {
                comboBoxPrivacy.Items.Clear();
                ComboboxItemStreamingPrivacy defaultPrivacySelection = null;
                // Privacy items are added in the order of privacyModeList, each labelled by its
                // localized name.
                foreach (StreamingPrivacy privacy in privacyModeList)
                {
                    string privacyString = "";
                    switch (privacy)
                    {
                        case StreamingPrivacy.Public:
                            privacyString = Loc.GetString("ID_PRIVACY_PUBLIC");
                            break;
                        case StreamingPrivacy.Unlisted:
                            privacyString = Loc.GetString("ID_PRIVACY_UNLISTED");
                            break;
                        case StreamingPrivacy.Private:
                            privacyString = Loc.GetString("ID_PRIVACY_PRIVATE");
                            break;
                        case StreamingPrivacy.Limited:
                            privacyString = Loc.GetString("ID_PRIVACY_LIMITED");
                            break;
                        case StreamingPrivacy.Friends:
                            privacyString = Loc.GetString("ID_PRIVACY_FRIENDS");
                            break;
                        case StreamingPrivacy.Subscribers:
                            privacyString = Loc.GetString("ID_PRIVACY_SUBSCRIBERS");
                            break;
                        case StreamingPrivacy.Fans:
                            privacyString = Loc.GetString("ID_PRIVACY_FANS");
                            break;
                    }

                    // Values with no case above keep an empty label and are skipped, so the combo
                    // box can end up with fewer items than privacyModeList, or none, in which case
                    // nothing is selected.
                    if (!String.IsNullOrEmpty(privacyString))
                    {
                        var newItem = new ComboboxItemStreamingPrivacy(privacyString, privacy);

                        comboBoxPrivacy.Items.Add(newItem);

                        if (newItem.privacy == SelectedPrivacy)
                            defaultPrivacySelection = newItem;
                    }
                }

                if (comboBoxPrivacy.Items.Count > 0)
                {
                    if (defaultPrivacySelection != null)
                        comboBoxPrivacy.SelectedItem = defaultPrivacySelection;
                    else
                        comboBoxPrivacy.SelectedIndex = 0;
                }
            }

            // Fill delay options
            if (comboBoxDelay.Visibility != Visibility.Collapsed)
            {
                // Filled only when the delay setting is shown; otherwise SelectedDelayMs keeps its
                // current value untouched.
                comboBoxDelay.Items.Clear();
                ComboboxItemStreamingDelay defaultDelaySelection = null;

                // Values are seconds and become milliseconds below. 0 shows the "off" text with 0
                // ms, 30 shows "30:00 " plus the minutes text with 30000 ms, and 60 shows "1:00 "
                // plus the singular minute text with 60000 ms.
                int[] delayTimesS = { 0, 30, 60 };

                foreach (int timeS in delayTimesS)
                {
                    string text = "";

                    if (timeS > 0)
                    {
                        if (timeS < 60)
                            text = timeS + ":00 " + Loc.GetString("ID_STREAMING_SETTINGS_DELAY_MINUTES");
                        else if (timeS == 60)
                            text = (timeS / 60) + ":00 " + Loc.GetString("ID_STREAMING_SETTINGS_DELAY_MINUTE");
                        else
                            text = (timeS / 60) + ":00 " + Loc.GetString("ID_STREAMING_SETTINGS_DELAY_MINUTES_PLURAL");
                    }
                    else
                        text = Loc.GetString("ID_STREAMING_SETTINGS_DELAY_OFF");

                    var newItem = new ComboboxItemStreamingDelay(text, timeS * 1000);

                    comboBoxDelay.Items.Add(newItem);

                    // Matching compares milliseconds exactly, so a SelectedDelayMs such as 45000
                    // finds no item and falls back to index 0, the "off" entry.
                    if (newItem.delayMs == SelectedDelayMs)
                        defaultDelaySelection = newItem;
                }

                if (comboBoxDelay.Items.Count > 0)
                {
                    if (defaultDelaySelection != null)
                        comboBoxDelay.SelectedItem = defaultDelaySelection;
                    else
                        comboBoxDelay.SelectedIndex = 0;
                }
            }

            // Fill protocol options
            if (protocolList.Count > 0)
            {
                // Filled even though the protocol control is always collapsed; items whose
                // protocol has no case above are skipped, just as with privacy.
                comboBoxProtocol.Items.Clear();
                ComboboxItemStreamingProtocol defaultProtocolSelection = null;
                foreach (VideoCapture_StreamingProtocol protocol in protocolList)
                {
                    string protocolString = "";
                    switch (protocol)
                    {
                        case VideoCapture_StreamingProtocol.HTTP:
                            protocolString = "HTTP";
                            break;
                        case VideoCapture_StreamingProtocol.RTMP:
                            protocolString = "RTMP";
                            break;
                        case VideoCapture_StreamingProtocol.RTMP_libRTMP:
                            // Loc.LRM is appended to this label only, after its closing
                            // parenthesis.
                            protocolString = "RTMP (libRTMP)" + Loc.LRM;
                            break;
                        case VideoCapture_StreamingProtocol.RTP:
                            protocolString = "RTP";
                            break;
                        case VideoCapture_StreamingProtocol.FTL:
                            protocolString = "FTL";
                            break;
                    }

                    if (!String.IsNullOrEmpty(protocolString))
                    {
                        var newItem = new ComboboxItemStreamingProtocol(protocolString, protocol);

                        comboBoxProtocol.Items.Add(newItem);

                        if (protocol == SelectedProtocol)
                            defaultProtocolSelection = newItem;
                    }
                }

                if (comboBoxProtocol.Items.Count > 0)
                {
                    if (defaultProtocolSelection != null)
                        comboBoxProtocol.SelectedItem = defaultProtocolSelection;
                    else
                        comboBoxProtocol.SelectedIndex = 0;
                }
            }

            // Set while isLoading is still true, so the checkbox handlers return early instead of
            // writing back.
            checkBoxArchiveLiveStream.IsChecked = ArchiveLiveStream;
            checkBoxArchiveLiveStreamOnline.IsChecked = ArchiveLiveStreamOnline;

            // Runs the caller's selection callback once at load time, so it sees the server
            // selection already present; this handler does not check isLoading.
            serversComboBox_SelectionChanged(null, null);
            this.isLoading = false;
        }

        /// <summary>
        /// The removal matches the earlier subscription, because both wrappers are built from the
        /// same stored delegate and therefore compare equal.
        /// </summary>
        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (serverDropDownOpenHandler != null)
                serversComboBox.DropDownOpened -= new EventHandler(serverDropDownOpenHandler);

            // A WPF element can have only one parent, so the caller's shared combo box must be
            // detached before another popover can add it to its own grid; the loop repeats until
            // the box no longer has a Grid parent.
            while (true)
            {
                Grid parent = serversComboBox.Parent as Grid;
                if (parent != null)
                    parent.Children.Remove(serversComboBox);
                else
                    break;
            }
        }

        /// <summary>
        /// Stores the chosen profile, and when this is the only visible setting among the five
        /// counted, closes the popover. With only resolution visible the count is 1 and
        /// PopoverWindow_Deactivated runs; with resolution and delay visible the count is 2 and the
        /// method returns.
        /// </summary>
        private void comboBoxMaxResolution_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxMaxResolution.SelectedItem == null)
                return;

            ComboboxItemVidEncProfile profileItem = comboBoxMaxResolution.SelectedItem as ComboboxItemVidEncProfile;

            if (profileItem == null)
                return;

            SelectedMaximumResolution = profileItem.profile;

            var visibleItems = 0;

            if (!(comboBoxMaxResolution.Visibility == Visibility.Collapsed))
                visibleItems += 1;
            if (!(comboBoxMaxFrameRate.Visibility == Visibility.Collapsed))
                visibleItems += 1;
            if (!(comboBoxPrivacy.Visibility == Visibility.Collapsed))
                visibleItems += 1;
            if (!(comboBoxDelay.Visibility == Visibility.Collapsed))
                visibleItems += 1;
            if (!(comboBoxProtocol.Visibility == Visibility.Collapsed))
                visibleItems += 1;

            // The category combo box is not counted, so a visible category list does not prevent
            // the popover from closing.
            if (visibleItems > 1)
                return;

            if (this.Parent != null)
            {
                // Closes only when the hosting window is a PopoverWindow; a window of any other
                // type leaves the popover open.
                PopoverWindow popoverWindow = System.Windows.Window.GetWindow(this) as PopoverWindow;
                if (popoverWindow != null)
                    popoverWindow.PopoverWindow_Deactivated(this, new EventArgs());
            }
            else
                return;
        }

        /// <summary>
        /// Stores the id of the chosen category; items that aren't YouTubeVideoCategory are
        /// ignored.
        /// </summary>
        private void comboBoxCategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxCategory.SelectedItem == null)
                return;

            YouTubeVideoCategory item = comboBoxCategory.SelectedItem as YouTubeVideoCategory;

            if (item != null)
                SelectedCategoryId = item.id;
        }

        /// <summary>
        /// Set on every close, including one where the user leaves the selection unchanged.
        /// </summary>
        private void comboBoxCategory_DropDownClosed(object sender, EventArgs e)
        {
            this.categoryChanged = true;
        }

        /// <summary>
        /// Stores the privacy value of the chosen item, ignoring load-time selections.
        /// </summary>
        private void comboBoxPrivacy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxPrivacy.SelectedItem == null)
                return;

            ComboboxItemStreamingPrivacy item = comboBoxPrivacy.SelectedItem as ComboboxItemStreamingPrivacy;

            if (item != null)
                SelectedPrivacy = item.privacy;
        }

        /// <summary>
        /// Marks privacy as touched whenever the list closes, whether or not the value changed.
        /// </summary>
        private void comboBoxPrivacy_DropDownClosed(object sender, EventArgs e)
        {
            this.privacyChanged = true;
        }

        /// <summary>
        /// Stores the chosen delay in milliseconds, as built by UserControl_Loaded.
        /// </summary>
        private void comboBoxDelay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxDelay.SelectedItem == null)
                return;

            ComboboxItemStreamingDelay item = comboBoxDelay.SelectedItem as ComboboxItemStreamingDelay;

            if (item != null)
                SelectedDelayMs = item.delayMs;
        }

        /// <summary>
        /// Stores the chosen protocol; the control is collapsed, so in practice only load-time
        /// selection reaches it, and that is suppressed.
        /// </summary>
        private void comboBoxProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxProtocol.SelectedItem == null)
                return;

            ComboboxItemStreamingProtocol item = comboBoxProtocol.SelectedItem as ComboboxItemStreamingProtocol;

            if (item != null)
                SelectedProtocol = item.protocol;
        }

        /// <summary>
        /// Copies the checkbox state into ArchiveLiveStream unless the control is still loading.
        /// </summary>
        private void checkBoxArchiveLiveStream_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (isLoading)
                return;

            ArchiveLiveStream = checkBoxArchiveLiveStream.IsChecked.Value;
        }

        /// <summary>
        /// Copies the online archive checkbox state into ArchiveLiveStreamOnline unless the control
        /// is still loading.
        /// </summary>
        private void checkBoxArchiveLiveStreamOnline_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (isLoading)
                return;

            ArchiveLiveStreamOnline = checkBoxArchiveLiveStreamOnline.IsChecked.Value;
        }

        /// <summary>
        /// Toggles the checkbox and leaves ArchiveLiveStream alone here; the property changes only
        /// through the checkbox's own handler.
        /// </summary>
        private void labelArchiveLiveStream_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            checkBoxArchiveLiveStream.IsChecked = !checkBoxArchiveLiveStream.IsChecked.Value;
        }

        /// <summary>
        /// Same caption toggle for the online archive checkbox.
        /// </summary>
        private void labelArchiveLiveStreamOnline_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            checkBoxArchiveLiveStreamOnline.IsChecked = !checkBoxArchiveLiveStreamOnline.IsChecked.Value;
        }

        /// <summary>
        /// Choosing 60 sets AllowFullFrameRate to true; choosing 30 sets it to false.
        /// </summary>
        private void comboBoxMaxFrameRate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isLoading)
                return;

            if (comboBoxMaxFrameRate.SelectedItem == null)
                return;

            ComboboxItemFrameRate item = comboBoxMaxFrameRate.SelectedItem as ComboboxItemFrameRate;

            if (item == null)
                return;

            AllowFullFrameRate = item.frameRate == 60;
        }

        #endregion
    }
}
