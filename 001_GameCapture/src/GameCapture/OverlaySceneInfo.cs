/*
 * Data classes for the scene catalogue JSON. OverlayScenes is the root, holding the number of days
 * a scene counts as new and the scene array. Each OverlayScene maps the JSON fields through
 * Newtonsoft attributes. IsNew is set by the importer after parsing, and HasFile and
 * HasFileForWebcam are derived from the file URLs.
 */
namespace GameCapture
{
    using Newtonsoft.Json;
    using System;

    public class OverlayScene
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        /// <summary>
        /// The importer subtracts this from DateTime.UtcNow to decide IsNew and compares it with
        /// stored dates to re-flag republished scenes.
        /// </summary>
        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("file")]
        public string File { get; set; }

        [JsonProperty("fileForWebcam")]
        public string FileForWebcam { get; set; }

        [JsonProperty("thumbnail")]
        public string Thumbnail { get; set; }

        [JsonProperty("requirements")]
        public string Requirements { get; set; }


        // is not a Json property
        public bool IsNew { get; set; }


        // is not a Json property
        public bool HasFile
        {
            get
            {
                return !string.IsNullOrEmpty(File);
            }
        }


        // is not a Json property
        public bool HasFileForWebcam
        {
            get
            {
                return !string.IsNullOrEmpty(FileForWebcam);
            }
        }


        /// <summary>
        /// Controls that display items through ToString show the scene's title.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }


    public class OverlayScenes
    {
        /// <summary>
        /// Number of days after a scene's date during which it counts as new.
        /// </summary>
        [JsonProperty("showAsNewDuration_days")]
        public int ShowAsNewDurationDays { get; set; }

        [JsonProperty("Scenes")]
        public OverlayScene[] Scenes { get; set; }
    }
}
