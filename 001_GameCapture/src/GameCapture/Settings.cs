/*
 * Defines the XML-serializable settings for video overlays, overlay images, overlay import scenes,
 * uploads, fullscreen overlay display mode and audio track monitoring. Field initializers supply
 * the default used when an element is absent from the XML. Each settings class has a Validate
 * method that only rewrites its own fields in place, so it has an effect only on values that are
 * already loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obvoto.VideoCapture;
using GameCapture.Controls;

namespace GameCapture    {
    [XmlRoot("VideoOverlays")]
    public class AppSettings_VideoOverlays : AppSettingsBase
    {
        [XmlElement("LastDirectory")]
        public string lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);

        [XmlArray("HistoryVideoOverlays"), XmlArrayItem("Data")]
        public string[] historyVideoOverlays = new string[0];

        [XmlElement("LoopVideo")]
        public bool loopVideo = true;

        public void Validate()    {
            // A LastDirectory element that is present but empty deserializes to an empty string,
            // which the field initializer doesn't cover, so the folder is restored here.
            if (String.IsNullOrEmpty(lastDirectory))    {
                this.lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            }
        }
    }

    [XmlRoot("OverlayImages")]
    public class AppSettings_OverlayImages : AppSettingsBase
    {
        [XmlElement("LastDirectory")]
        public string lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

        [XmlElement("SelectedScene")]
        public int selectedScene = -1;

        [XmlArray("AutoCompletePaths"), XmlArrayItem("Path")]
        public string[] autoCompletePaths = new string[0];

        /// <summary>
        /// Keeps only the auto-complete paths whose files still exist, in their original order and
        /// with duplicates kept. For example, ["a.png", "b.png"] where only a.png exists becomes
        /// ["a.png"]. A null array becomes an empty array.
        /// </summary>
        public void Validate()    {
            // select existing data
            List<string> validPaths = new List<string>();
            if (autoCompletePaths != null)    {
                foreach (String path in autoCompletePaths)    {
                    if (File.Exists(path))
                        validPaths.Add(path);
                }
            }
            autoCompletePaths = validPaths.ToArray();
            if (String.IsNullOrEmpty(lastDirectory))    {
                this.lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            // Scene indexes at or above OVERLAYS_MAX_SCENES fall back to the default -1. Values
            // below -1 are left unchanged.
            if (this.selectedScene >= GameCaptureGlobals.OVERLAYS_MAX_SCENES)   {
                this.selectedScene = -1;
            }
        }
    }

    [XmlRoot("OverlayImport")]
    public class AppSettings_OverlayImport : AppSettingsBase
    {
        [XmlElement("ImportCategory")]
        public string selectedCategory = "";

        [XmlElement("ImportWebcam")]
        public Boolean addWebcamFrame = false;
        
        /// <summary>
        /// With no XmlArray attribute, the wrapper element takes the field name KnownScenes, and
        /// each item is written as a Scene element.
        /// </summary>
        [XmlArrayItem("Scene")]
        public List<AppSettings_OverlayImportScene> KnownScenes = new List<AppSettings_OverlayImportScene>();
        
        public void Validate() { }
    }

    public class AppSettings_OverlayImportScene
    {
        [XmlElement("Title")]
        public string title = "";

        /// <summary>
        /// Defaults to DateTime.MaxValue when no date is given or loaded.
        /// </summary>
        [XmlElement("Date")]
        public DateTime date = DateTime.MaxValue;

        [XmlElement("ShownInPopover")]
        public Boolean shownInPopover = false;

        [XmlElement("ShownInDialog")]
        public Boolean shownInDialog = false;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create scenes while reading the
        /// KnownScenes list.
        /// </summary>
        public AppSettings_OverlayImportScene() { }
        /// <summary>
        /// Sets title and date, and leaves both shown flags false.
        /// </summary>
        public AppSettings_OverlayImportScene(String title, DateTime date)
        {
    	    this.title = title;
	        this.date = date;
        }
    }

    [XmlRoot("Upload")]
    public class AppSettings_Upload : AppSettingsBase
    {
        public void Validate() { }

        [XmlElement("ClipId")]
        public Int64 clipId = 0;

        [XmlElement("ProviderId")]
        public Int32 providerId = 0;

        [XmlElement("UploadGuid")]
        public Guid uploadGuid = new Guid();

        [XmlElement("ParentGuid")]
        public Guid parentGuid = new Guid();
        
        [XmlElement("UploadStatus")]
        public Int32 uploadStatus = 0;

        [XmlElement("Title")]
        public string title = "";

        [XmlElement("Description")]
        public string description = "";

        [XmlElement("StatusMsg")]
        public string statusMsg = "";

        [XmlElement("ClipDirectory")]
        public string clipDir = "";

        [XmlElement("SubProcess")]
        public Boolean isSubProcess = false;

        [XmlElement("SelectedUpload")]
        public Boolean isSelectedUpload = false;

        [XmlElement("ShowProgress")]
        public Boolean showProgress = true;
    }

    [XmlRoot("FullscreenStateOverlay")]
    public class AppSettings_FullscreenStateOverlay : AppSettingsBase
    {
        public void Validate() { }

        [XmlElement("DisplayMode")]
        public OverlayDisplayMode DisplayMode = OverlayDisplayMode.fullscreenWithoutSidebar;
    }

    [XmlRoot("AudioTrackMonitoring")]
    public class AppSettings_AudioTrackMonitoring : AppSettingsBase    {
        /// <summary>
        /// The mask is replaced when EGCW_TRACK_HAS_GAME returns false for it, or when it is at or
        /// above EGCW_AUDIO_TRACK_MIX_CONFIG. Any mask that passes both checks is kept.
        /// </summary>
        public void Validate()   {
            if (!SwigVideoCaptureApi.EGCW_TRACK_HAS_GAME(monitoringMask)
                || monitoringMask < 0
                || monitoringMask >= SwigVideoCaptureApi.EGCW_AUDIO_TRACK_MIX_CONFIG)   {
                // invalid mask, set to default mask
                monitoringMask = SwigVideoCaptureApi.EGCW_AUDIO_TRACK_GAME_OVL;
            }
        }

        [XmlElement("MonitoringMask")]
        public UInt32 monitoringMask = SwigVideoCaptureApi.EGCW_AUDIO_TRACK_GAME_OVL;
    }
}
