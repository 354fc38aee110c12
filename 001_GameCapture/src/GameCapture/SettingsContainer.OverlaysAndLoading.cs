/*
 * Exposes the loaded application settings as typed properties and handles loading, upgrading and
 * saving them. Initialize finds the settings path, deserializes the XML file through LoadSettings
 * or falls back to fresh defaults, then applies the registry-driven decoder reset and copies the
 * webcam cache flags into the registry before validating. Most properties read or write one field
 * of the shared settings object and raise the public settingsChanged flag only when the stored
 * value actually differs; Dispose(true) writes the file back and clears the flag. Initialize must
 * succeed before any settings-backed property is touched, because they all dereference settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Newtonsoft.Json;
using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;

namespace GameCapture {
    public partial class SettingsContainer
    {
		#region Save LED Animations Settings
		/// <summary>
		/// Play LED Animations
		/// </summary>
		public bool LEDAnimations_PlayApplicationAnimations
		{
			// The getter passes the stored field through; the setter writes and raises
			// settingsChanged only on a real change, so assigning the current value again leaves
			// the container unchanged. The same shape repeats for the properties below.
			get { return settings.LEDAnimations.playApplicationAnimations; }
			set { if (value != settings.LEDAnimations.playApplicationAnimations) { settings.LEDAnimations.playApplicationAnimations = value; settingsChanged = true; } }
		}
		#endregion

        #region Webcam Settings
        public string Webcam_SelectedDeviceId
        {
            get { return settings.Webcam.selectedDeviceId; }
            // String inequality compares contents, so an equal string built elsewhere is not a
            // change, while null and an empty string count as different values.
            set { if (value != settings.Webcam.selectedDeviceId) { settings.Webcam.selectedDeviceId = value; settingsChanged = true; } }
        }
        public float Webcam_Height
        {
            get { return settings.Webcam.height; }
            // The float comparison is exact, so 1.0f replaced by 1.0000001f counts as a change and
            // is flagged.
            set { if (value != settings.Webcam.height) { settings.Webcam.height = value; settingsChanged = true; } }
        }
        public int Webcam_DelayOffsetMs
        {
            get { return settings.Webcam.delayOffsetMs; }
            set { if (value != settings.Webcam.delayOffsetMs) { settings.Webcam.delayOffsetMs = value; settingsChanged = true; } }
        }
        public bool Webcam_EnableSoftwareDevices
        {
            get { return settings.Webcam.enableSoftwareDevices; }
            set { if (value != settings.Webcam.enableSoftwareDevices) { settings.Webcam.enableSoftwareDevices = value; settingsChanged = true; } }
        }
        public uint Webcam_MaxVideoHeight
        {
            get { return settings.Webcam.maxVideoHeight; }
            set { if (value != settings.Webcam.maxVideoHeight) { settings.Webcam.maxVideoHeight = value; settingsChanged = true; } }
        }
        #endregion

        #region Browser Overlays
        public string BrowserOverlays_LastDirectory
        {
            get { return settings.BrowserOverlays.lastDirectory; }
            set { if (value != settings.BrowserOverlays.lastDirectory) { settings.BrowserOverlays.lastDirectory = value; settingsChanged = true; } }
        }
        public string[] BrowserOverlays_AutoCompleteUrls
        {
            get { return settings.BrowserOverlays.autoCompleteUrls; }
            // Arrays are compared by reference: a new array with identical contents is flagged as
            // a change, while editing the stored array in place and assigning the same instance
            // back is not.
            set { if (value != settings.BrowserOverlays.autoCompleteUrls) { settings.BrowserOverlays.autoCompleteUrls = value; settingsChanged = true; } }
        }
		public uint BrowserOverlays_MaxSizeX
		{
			get { return settings.BrowserOverlays.maxSizeX; }
			set { if (value != settings.BrowserOverlays.maxSizeX) { settings.BrowserOverlays.maxSizeX = value; settingsChanged = true; } }
		}
		public uint BrowserOverlays_MaxSizeY
		{
			get { return settings.BrowserOverlays.maxSizeY; }
			set { if (value != settings.BrowserOverlays.maxSizeY) { settings.BrowserOverlays.maxSizeY = value; settingsChanged = true; } }
		}
		public uint BrowserOverlays_MinSizeX
		{
			get { return settings.BrowserOverlays.minSizeX; }
			set { if (value != settings.BrowserOverlays.minSizeX) { settings.BrowserOverlays.minSizeX = value; settingsChanged = true; } }
		}
		public uint BrowserOverlays_MinSizeY
		{
			get { return settings.BrowserOverlays.minSizeY; }
			set { if (value != settings.BrowserOverlays.minSizeY) { settings.BrowserOverlays.minSizeY = value; settingsChanged = true; } }
		}
        #endregion

        #region Text Overlays
        public string TextOverlays_LastDirectory
        {
            get { return settings.TextOverlays.lastDirectory; }
            set { if (value != settings.TextOverlays.lastDirectory) { settings.TextOverlays.lastDirectory = value; settingsChanged = true; } }
        }
        public string[] TextOverlays_HistoryTextOverlays
        {
            get { return settings.TextOverlays.historyTextOverlays; }
            // Same reference comparison as the browser overlay URL array, so in-place edits to the
            // history array are not flagged.
            set { if (value != settings.TextOverlays.historyTextOverlays) { settings.TextOverlays.historyTextOverlays = value; settingsChanged = true; } }
        }
        #endregion

        #region Video Overlays
        public string VideoOverlays_LastDirectory
        {
            get { return settings.VideoOverlays.lastDirectory; }
            set { if (value != settings.VideoOverlays.lastDirectory) { settings.VideoOverlays.lastDirectory = value; settingsChanged = true; } }
        }
        public string[] VideoOverlays_HistoryVideoOverlays
        {
            get { return settings.VideoOverlays.historyVideoOverlays; }
            // Reference comparison again; a caller must assign a new array for the change to be
            // flagged.
            set { if (value != settings.VideoOverlays.historyVideoOverlays) { settings.VideoOverlays.historyVideoOverlays = value; settingsChanged = true; } }
        }
        public bool VideoOverlays_LoopVideo
        {
            get { return settings.VideoOverlays.loopVideo; }
            set { if (value != settings.VideoOverlays.loopVideo) { settings.VideoOverlays.loopVideo = value; settingsChanged = true; } }
        }
        #endregion

        #region Overlay Images
        public string OverlayImages_LastDirectory
        {
            get { return settings.OverlayImages.lastDirectory; }
            set { if (value != settings.OverlayImages.lastDirectory) { settings.OverlayImages.lastDirectory = value; settingsChanged = true; } }
        }
        public int OverlayImages_SelectedScene
        {
            get { return settings.OverlayImages.selectedScene; }
            // Besides flagging the change, a new scene index makes the main form refresh its
            // state; the null check allows the value to be set while no UI manager exists.
            set { if (value != settings.OverlayImages.selectedScene) { settings.OverlayImages.selectedScene = value; settingsChanged = true; if (Game.UiManager != null) Game.UiManager.MainForm.UpdateState(); } }
        }
        public string[] OverlayImages_AutoCompletePaths
        {
            get { return settings.OverlayImages.autoCompletePaths; }
            // Reference comparison on the array, as for the other path and URL lists.
            set { if (value != settings.OverlayImages.autoCompletePaths) { settings.OverlayImages.autoCompletePaths = value; settingsChanged = true; } }
        }
        #endregion

        #region Overlay Import
        public string OverlayImport_SelectedCategory
        {
            get { return settings.OverlayImport.selectedCategory; }
            set { if (value != settings.OverlayImport.selectedCategory) { settings.OverlayImport.selectedCategory = value; settingsChanged = true; } }
        }
        public bool OverlayImport_AddWebcamFrame
        {
            get { return settings.OverlayImport.addWebcamFrame; }
            set { if (value != settings.OverlayImport.addWebcamFrame) { settings.OverlayImport.addWebcamFrame = value; settingsChanged = true; } }
        }
        public List<AppSettings_OverlayImportScene> OverlayImport_KnownScenes
        {
            get { return settings.OverlayImport.KnownScenes; }
            // The list is compared by reference, so adding or removing scenes on the list returned
            // by the getter changes the settings without raising settingsChanged.
            set { if (value != settings.OverlayImport.KnownScenes) { settings.OverlayImport.KnownScenes = value; settingsChanged = true; } }
        }
        #endregion

        #region Uploads
        public List<AppSettings_Upload> Uploads
        {
            // Read-only property returning the live list; edits made through it go straight into
            // the settings and do not raise settingsChanged.
            get { return settings.Uploads; }
        }
		#endregion

        #region Picture Settings
        public string[] PSProfiles
        {
            get { return settings.PSProfiles.profiles; }
            set
            {
                // The reference check only filters out re-assigning the same array; the loop below
                // then compares contents so that an equal copy is not flagged as a change.
                if (settings.PSProfiles.profiles != value)
                {
                    // isEqual becomes true only when both arrays exist, have the same length and
                    // every element pair is Equal. For example, old {"a","b"} and new {"a","b"}
                    // match and nothing is written, while a null on either side, or old {"a"}
                    // against new {"a","b"}, counts as different.
                    bool isEqual = false;
                    if ((settings.PSProfiles.profiles != null) && (value != null))
                    {
                        if (settings.PSProfiles.profiles.Length == value.Length)
                        {
                            isEqual = true;
                            for (int index = 0; index < settings.PSProfiles.profiles.Length; index++)
                            {
                                if (!settings.PSProfiles.profiles[index].Equals(value[index]))
                                {
                                    isEqual = false;
                                    break;
                                }
                            }
                        }
                    }

                    if (!isEqual)
                    {
                        settings.PSProfiles.profiles = value;
                        // Validate runs right after the new array is stored, so the profile list
                        // is checked against the settings rules before anything else reads it.
                        settings.PSProfiles.Validate();
						settingsChanged = true;
                    }
                }
            }
        }
        public PictureSettingsProfile LastSelectedProfile
        {
            get
            {
                // With no cached profile, the getter rebuilds one from the stored string on each
                // call without caching it, so two calls return different instances until the
                // setter assigns one.
                if (lastSelectedProfile == null)
                {
                    if (!String.IsNullOrEmpty(settings.PSProfiles.lastProfile))
                    {
                        return new PictureSettingsProfile(settings.PSProfiles.lastProfile, true);
                    }
                }

                return lastSelectedProfile;
            }
            set
            {
                // A null assignment is ignored, so the last profile can be replaced but never
                // cleared through this setter.
                if (value != null)
                {
                    // Equals decides whether the profile changed; an equal profile leaves the
                    // cache, the stored string and the flag as they are.
                    if ((lastSelectedProfile == null) || (!lastSelectedProfile.Equals(value)))
                    {
                        lastSelectedProfile = value;
                        // Only the string form is written to the settings; the getter turns it
                        // back into a profile when nothing is cached.
                        settings.PSProfiles.lastProfile = value.ToString();
						settingsChanged = true;
					}
                }
            }
        }
		#endregion

        #region Overlays
        public GameCapture.Controls.OverlayDisplayMode FullscreenStateOverlayDisplayMode
        {
            get { return settings.FullscreenStateOverlay.DisplayMode; }
            // Enum values are compared directly, so only switching to a different mode is flagged.
            set { if (settings.FullscreenStateOverlay.DisplayMode != value) { settings.FullscreenStateOverlay.DisplayMode = value; settingsChanged = true; } }
        }
        #endregion

		#region Gain Controls
		public Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode GainControls_GameAudioGainMode
		{
			get { return settings.GainControls.GameVolumeMode; }
			// The three gain display modes below follow the same pattern, one per audio source,
			// each flagged independently.
			set { if (settings.GainControls.GameVolumeMode != value) { settings.GainControls.GameVolumeMode = value; settingsChanged = true; } }
		}

		public Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode GainControls_DubbingGainMode
		{
			get { return settings.GainControls.DubbingVolumeMode; }
			set { if (settings.GainControls.DubbingVolumeMode != value) { settings.GainControls.DubbingVolumeMode = value; settingsChanged = true; } }
		}

		public Obvoto.BaseClasses.UI.CircularImageTrackBar.CenterDisplayMode GainControls_VAGainMode
		{
			get { return settings.GainControls.VAVolumeMode; }
			set { if (settings.GainControls.VAVolumeMode != value) { settings.GainControls.VAVolumeMode = value; settingsChanged = true; } }
		}
        #endregion

		#region Audio Track Monitoring
		public UInt32 AudioTrackMonitoring_TrackMask
		{
			get { return settings.AudioTrackMonitoring.monitoringMask; }
			// The mask is stored as one 32-bit value, so all track selections change together
			// through this property.
			set { if (settings.AudioTrackMonitoring.monitoringMask != value) { settings.AudioTrackMonitoring.monitoringMask = value; settingsChanged = true; } }
        }

		/// <summary>
		/// The track argument is a bit value that is OR-ed in, not a track index. For example, mask
		/// 0b0101 with track 0b0010 gives 0b0111. The stored setting is not touched; the caller
		/// must assign the result to AudioTrackMonitoring_TrackMask.
		/// </summary>
		public UInt32 AudioTrackMonitoring_AddTrackToTrackMask(UInt32 newTrack, UInt32 trackMask)
        {
			UInt32 result = trackMask | newTrack;
			return result;
        }

		public UInt32 AudioTrackMonitoring_RemoveTrackToTrackMask(UInt32 track, UInt32 trackMask)
        {
			// Clears the given bits with AND NOT, so 0b0111 with track 0b0100 gives 0b0011;
			// removing a bit that is not set leaves the mask unchanged. Like the add helper, it
			// only returns the new mask.
			UInt32 result = trackMask & ~track;
			return result;
        }
		#endregion

        private String settingsPath = "";
        private String settingsParentPath = "";
        private String selectedLanguageFilePath = "";
        private String selectedUiInfoFilePath = "";
        /// <summary>
        /// Null until Initialize succeeds; every settings-backed property dereferences it and
        /// throws a NullReferenceException before then.
        /// </summary>
        private AppSettings settings = null;
        private AppSettings_Device device = null;
        private VideoCapture_PropertyItemManaged? devicePropertyItem = null;
        private VideoCapture_AspectRatio deviceResolution = VideoCapture_AspectRatio.Invalid;
        private VideoCapture_VideoInput deviceVideoInput = VideoCapture_VideoInput.Invalid;
        private VideoCapture_AudioInput deviceAudioInput = VideoCapture_AudioInput.Invalid;
        private String deviceAudioInputId = "";
        private GameCapture_DeviceInput deviceDeviceInput = GameCapture_DeviceInput.Xbox_Series_X;
        private GameCapture_Cropping deviceCropping = GameCapture_Cropping.None;
        private int deviceCurrentSubsamplingMode = -1;
        private int currentDeviceIndex = -1; // current device index (-1: none yet)
        private int lastSelectedDeviceIndex = 0; // last selected device index
        private Boolean checkForBetaVersions = false; // check for beta versions
        private UInt64 captureTrimDurationMs = 0; // capture trim duration (ms)
        private String lastRecordingFilePath = ""; // recording file path
        private String lastStreamRecordingFilePath = ""; // stream recording file path
        // Registry key of the application's own values (decoder crash flags, webcam cache flags)
        private static String applicationRegistryPath = @"Software\" + GameCaptureGlobals.COMPANY_NAME_SHORT + @"\" + GameCaptureGlobals.PRODUCT_NAME_SHORT + @"\";
        private int deviceProposedSubsamplingMode = -1;
		/// <summary>
		/// Raised by the property setters on a real change and cleared by Initialize and Dispose;
		/// direct writes to the settings object in the load helpers do not touch it.
		/// </summary>
		public Boolean settingsChanged = false;

        private Boolean initInterlacedLogging = false;
        private UInt64 totalInterlacedFramesStartTime = 0;

        /// <summary>
        /// Holds one completion list per capture option string, with the keys added in the
        /// constructor.
        /// </summary>
        private Dictionary<string, AutoCompleteStringCollection> autoCompleteCollections = new Dictionary<string, AutoCompleteStringCollection>();

        /// <summary>
        /// Cache for LastSelectedProfile; it stays null until that setter receives a profile.
        /// </summary>
        private PictureSettingsProfile lastSelectedProfile = null;
        #region Constructors/Deconstructors
        /// <summary>
        /// Dictionary.Add throws if two of the option constants are equal, so the four keys must
        /// stay distinct.
        /// </summary>
        public SettingsContainer()
        {
            autoCompleteCollections.Add(GameCaptureGlobals.CAPTURE_OPTION_STRING_TITLE, new AutoCompleteStringCollection());
            autoCompleteCollections.Add(GameCaptureGlobals.CAPTURE_OPTION_STRING_GAME, new AutoCompleteStringCollection());
            autoCompleteCollections.Add(GameCaptureGlobals.CAPTURE_OPTION_STRING_CONFIGURATION, new AutoCompleteStringCollection());
            autoCompleteCollections.Add(GameCaptureGlobals.CAPTURE_OPTION_STRING_LEVEL, new AutoCompleteStringCollection());
        }
        #endregion

        #region General
        public Boolean Initialize()
        {
            // When no settings path can be determined, Initialize fails early and leaves settings
            // null.
            if (!GetSettingsPath(out settingsPath, out settingsParentPath))
            {
                return (false);
            }

            // LoadSettings returns null both for a missing file and for one that cannot be parsed;
            // in both cases the defaults of a new AppSettings are used.
            settings = LoadSettings(settingsPath);
            if (settings == null)
            {
                settings = new AppSettings();
            }
            if (settings != null)
            {
                // The decoder reset and the webcam registry update run on the loaded settings
                // before validation, so their changes pass through Validate like the rest of the
                // values.
                ResetToSoftwareDecoderAfterCrash(ref settings);

                Webcam_OverrideRegistrySettings(ref settings);
            }

            // Nothing loaded or adjusted at startup counts as a user change; only later property
            // assignments mark the settings dirty.
            settingsChanged = false;

            settings.Validate();

            CreateLibraryDir();

            return (true);
        }

		/// <summary>
		/// When saving is requested and fails, the method returns before clearing settingsChanged,
		/// so the pending change stays flagged; without a save request the flag is cleared and
		/// unsaved edits are dropped.
		/// </summary>
		public void Dispose(Boolean saveSettings)
        {
			if (saveSettings && !SaveSettings(settings, settingsPath)) { return; }

			settingsChanged = false;
        }
        #endregion

        #region Load/Save Settings
        static AppSettings LoadSettings(String filePath)
        {
            // A missing file returns null rather than throwing, and Initialize then falls back to
            // defaults.
            if (!File.Exists(filePath))
            {
                return (null);
            }

            //Load a file to a stream
            StreamReader streamReader = null;
            AppSettings result = null;
            try
			{
				streamReader = new StreamReader(filePath);

				//Create XmlSerializer object with type bing the type to serialize
				XmlSerializer xml_serializer = new XmlSerializer(typeof(AppSettings));

				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// DTDs are skipped and no resolver is set, so the reader does not load external
				// documents referenced by the file.
				readerSettings.DtdProcessing = DtdProcessing.Ignore;
				readerSettings.XmlResolver = null;

				//deserialize object into an object of the specified type
				result = (AppSettings)xml_serializer.Deserialize(XmlReader.Create(streamReader, readerSettings));
            }
            catch
            {
			}
			// The reader is closed after the try block whether or not deserialization succeeded.
			if (streamReader != null) {
				streamReader.Close ();
				streamReader.Dispose ();
				streamReader = null;
			}

			if (result != null) {
				AppSettings_Streaming temp_streamingSettings = new AppSettings_Streaming ();
				AppSettings_Twitch temp_twitchSettings = new AppSettings_Twitch ();
				// Screen name migration: if the streaming screen name still equals its default
				// from a fresh AppSettings_Streaming, the value kept in the older Twitch field
				// takes its place. The Twitch field is then reset to its own default, so the older
				// value is carried over once and not again.
				if (result.Streaming.selectedScreenName == temp_streamingSettings.selectedScreenName) {
					result.Streaming.selectedScreenName = result.Twitch.selectedScreenNameOld;
				}
				result.Twitch.selectedScreenNameOld = temp_twitchSettings.selectedScreenNameOld;

				// For each of the eleven per-platform slots of every device, the deprecated
				// combined input value is split into plain HDMI video with Embedded_Analog audio,
				// and that slot's audio input id is cleared.
				for (int index = 0; index < result.Devices.Count; index++) {
					AppSettings_Device device = result.Devices [index];
					if (device.videoInput_iPad == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_iPad = VideoCapture_VideoInput.HDMI;
						device.audioInput_iPad = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_iPad = "";
					}
					if (device.videoInput_iPhone == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_iPhone = VideoCapture_VideoInput.HDMI;
						device.audioInput_iPhone = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_iPhone = "";
					}
					if (device.videoInput_Other == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_Other = VideoCapture_VideoInput.HDMI;
						device.audioInput_Other = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_Other = "";
					}
					if (device.videoInput_Playstation_3 == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_Playstation_3 = VideoCapture_VideoInput.HDMI;
						device.audioInput_Playstation_3 = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_Playstation_3 = "";
					}
					if (device.videoInput_Playstation_4 == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_Playstation_4 = VideoCapture_VideoInput.HDMI;
						device.audioInput_Playstation_4 = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_Playstation_4 = "";
					}
					if (device.videoInput_Wii == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_Wii = VideoCapture_VideoInput.HDMI;
						device.audioInput_Wii = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_Wii = "";
					}
					if (device.videoInput_WiiU == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_WiiU = VideoCapture_VideoInput.HDMI;
						device.audioInput_WiiU = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_WiiU = "";
					}
					if (device.videoInput_XBox_360 == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_XBox_360 = VideoCapture_VideoInput.HDMI;
						device.audioInput_XBox_360 = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_XBox_360 = "";
					}
					if (device.videoInput_XBox_One == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_XBox_One = VideoCapture_VideoInput.HDMI;
						device.audioInput_XBox_One = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_XBox_One = "";
					}
					if (device.videoInput_PC == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_PC = VideoCapture_VideoInput.HDMI;
						device.audioInput_PC = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_PC = "";
					}
					if (device.videoInput_Switch == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated) {
						device.videoInput_Switch = VideoCapture_VideoInput.HDMI;
						device.audioInput_Switch = VideoCapture_AudioInput.Embedded_Analog;
						device.audioInputId_Switch = "";
					}
				}
			}

            if (result != null)
            {
                // Runs only until the flag is set. Qualities are tried from 15 down to 1 and the
                // first one the machine can handle is kept; if none qualifies, the stored value is
                // left as it was. Either way the flag is set, so the probe is not repeated on
                // later loads.
                if (!result.Streaming.videoEncoderMaxQualitySet)
                {
                    for (int quality=15; quality>0; quality--)
                    {
                        if (Game.IsPerformanceSufficient_MaxEncoderQuality(quality))
                        {
                            result.Streaming.videoEncoderMaxQuality = quality;
                            break;
                        }
                    }
                    result.Streaming.videoEncoderMaxQualitySet = true;
                }
            }

            if (result != null)
            {
                // Application values are validated first, so the language fields read next have
                // already been through Validate.
                result.Application.Validate();
                
                // The default language is used unless the user chose to override it, in which case
                // the chosen language wins.
                String fallbackLanguage = result.Application.defaultLanguage;
                if (result.Application.overwriteLanguage) fallbackLanguage = result.Application.language;

                // The language is changed only when it differs from the current one, ignoring
                // case; otherwise none of the text fields below are touched.
                if (fallbackLanguage.ToLower() != Loc.GetLanguage().ToLower())
                {
                    // These strings are read in the current language before switching, so the code
                    // can tell which stored values are still untouched defaults.
                    String oldGame = Loc.GetString("Game");
                    String oldTitle = Loc.GetString("Title");
                    String oldDescription = Loc.GetString("Description");
                    String oldTags = Loc.GetString("Gaming");
                    String oldStatusText = Loc.GetString("status_text_tokens_readme");
                    String oldSnapshotFileName = Loc.GetString("Snapshot");

                    Loc.SetLanguage(fallbackLanguage);

                    // Each field is replaced only if it still equals the default text of the
                    // previous language. For example, a game tag that still reads the old
                    // translation of Game becomes the new translation, while a tag the user typed
                    // stays as it is.
                    if (result.Tags.Game == oldGame)
                        result.Tags.Game = Loc.GetString("Game");
                    if (result.Tags.Title == oldTitle)
                        result.Tags.Title = Loc.GetString("Title");
                    if (result.Tags.Description == oldDescription)
                        result.Tags.Description = Loc.GetString("Description");
                    if (result.Tags.Tags == oldTags)
                        result.Tags.Tags = Loc.GetString("Gaming");

                    if (result.Twitch.statusText == oldStatusText)
                        result.Twitch.statusText = Loc.GetString("status_text_tokens_readme");

                    if (result.Capture.snapshotFileName == oldSnapshotFileName)
                        result.Capture.snapshotFileName = Loc.GetString("Snapshot");
                }
            }

            return (result);
        }

        static void ResetToSoftwareDecoderAfterCrash(ref AppSettings settings)
        {
            // Only the automatic mode and the listed hardware modes can be reset; every other mode
            // returns at once and leaves the registry untouched.
            switch (settings.Streaming.videoDecoderMode)
            {
                case ES_VIDEO_DECODER_MODE.AUTOMATIC:
                case ES_VIDEO_DECODER_MODE.FORCE_HARDWARE_MFT:
                case ES_VIDEO_DECODER_MODE.FORCE_HARDWARE_DXVA:
                case ES_VIDEO_DECODER_MODE.FORCE_HARDWARE_H265:
                case ES_VIDEO_DECODER_MODE.FORCE_HARDWARE_MEDIASDK: break;
                default: return;
            }

            try
            {
                // The flags are read from the preview-usage subkey below the application registry
                // key.
                String basePath_liveOnPreview = applicationRegistryPath + @"DecoderFlags\" + SwigVideoCaptureApi.ES_VIDEO_CODEC_USAGE_PREVIEW;
                
                RegistryKey key = Registry.CurrentUser.OpenSubKey(basePath_liveOnPreview, true);
                // A missing key means nothing was recorded, so the decoder mode is kept.
                if (key == null) { return; }

                // Convert.ToUInt32 turns a missing value (null) into 0, which skips the check
                // below.
                UInt32 flags = Convert.ToUInt32(key.GetValue("flags"));
                if (flags != 0)
                {
                    Boolean resetToSoftwareDecoder = false;

                    // Check for hardware decoding usage in this process (VC1 doesn't use the HW codec)
                    // MFT
                    if (((flags & (1<<0)) != 0) && ((flags & (1<<2)) == 0))
                    {
                        resetToSoftwareDecoder = true;
                    }
                    //DDVA/GM
                    else if (((flags & (1<<4)) != 0) && ((flags & (1<<5)) == 0))
                    {
                        resetToSoftwareDecoder = true;
                    }
                    //H.265 Windows 8.1
                    else if (((flags & (1<<8)) != 0) && ((flags & (1<<11)) == 0))
                    {
                        resetToSoftwareDecoder = true;
                    }
                    //H.265 Windows 10
                    else if (((flags & (1<<12)) != 0) && ((flags & (1<<13)) == 0))
                    {
                        resetToSoftwareDecoder = true;
                    }
                    // Intel Media SDK
                    else if (((flags & (1<<14)) != 0) && ((flags & (1<<15)) == 0))
                    {
                        resetToSoftwareDecoder = true;
                    }

                    if (resetToSoftwareDecoder)
                    {
                        // The decoder mode is forced to software and the registry flags are set
                        // back to 0, so the same recorded state does not trigger the reset again
                        // on the next start.
                        settings.Streaming.videoDecoderMode = ES_VIDEO_DECODER_MODE.FORCE_SOFTWARE;
                        key.SetValue("flags", 0, RegistryValueKind.DWord);

                        // Notify user that this happened
                        settings.Application.videoDecoderWasResetToSoftware = true;
                    }
                }

                // The key is closed on every path that gets this far; an exception thrown earlier
                // skips the close and is swallowed below.
                key.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every start, whether or not the values changed, so the registry always matches
        /// the cache flags stored in the settings file.
        /// </summary>
        static void Webcam_OverrideRegistrySettings(ref AppSettings settings)
        {
            try
            {
                String path = applicationRegistryPath + @"Webcam";
                RegistryKey key = Registry.CurrentUser.OpenSubKey(path, true);
                if (key == null)
                {
                    // The subkey is created when it does not exist, so the three values below can
                    // always be written; any registry error is swallowed and the startup
                    // continues.
                    key = Registry.CurrentUser.CreateSubKey(path);
                }

                if (key != null)
                {
                    key.SetValue(@"Preview_UseCacheForPreview", settings.Webcam.useCacheForPreview, RegistryValueKind.DWord);
                    key.SetValue(@"Preview_UseCacheForStreaming", settings.Webcam.useCacheForStreaming, RegistryValueKind.DWord);
                    key.SetValue(@"Preview_UseCacheForExport", settings.Webcam.useCacheForExport, RegistryValueKind.DWord);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the current settings object to the path found by Initialize.
        /// </summary>
        public Boolean SaveSettings()
        {
            return (SaveSettings(settings, settingsPath));
        }
        #endregion

        #region Streaming servers and destination (kept for the session)
        // The server lists as last downloaded ("name/url" lines) and the index of the selected
        // entry, per provider; nothing is downloaded here, so they start empty.
        public string TwitchStreamingServersXml { get; set; } = "";
        public int TwitchStreamingServersXml_index { get; set; } = -1;
        public string RestreamIoStreamingServers { get; set; } = "";
        public int RestreamIoStreamingServers_index { get; set; } = -1;
        public string OpenRelayStreamingServers { get; set; } = "";
        public int OpenRelayStreamingServers_index { get; set; } = -1;
        public string CustomRtmp_StreamingServers { get; set; } = "";
        public int CustomRtmp_StreamingServers_index { get; set; } = -1;
        /// <summary>
        /// A plain auto-property that is not backed by the settings object, so changing it never
        /// raises settingsChanged; it defaults to false.
        /// </summary>
        public bool StreamingAllowUnknownTwitchServers { get; set; }

        // Where the last Facebook stream went, for the usage statistics of its end.
        public string PreviousFacebookDestination { get; set; } = "";
        /// <summary>
        /// The Facebook values below are plain auto-properties like the server lists, so assigning
        /// them never raises settingsChanged.
        /// </summary>
        public int PreviousFacebookDestinationType { get; set; }
        public bool PreviousFacebookObvotoGroup { get; set; }
        public Obvoto.BaseClasses.Streaming.Facebook.FacebookPublishingType PreviousFacebookSource { get; set; }
        #endregion
    }
}
