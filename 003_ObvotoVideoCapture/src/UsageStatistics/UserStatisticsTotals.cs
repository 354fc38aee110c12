/*
 * Keeps per-user usage values in one text file. The constructor loads every "key=value" line into
 * a dictionary, the getters read from that dictionary, and every setter rewrites the whole file.
 * ReadInto copies the stored settings into an ApplicationInsightsConfig. The On... methods add to
 * running counters and store the last value seen. Values are kept as invariant-culture strings, so
 * a bool reads back as "True" or "False" and a double as "0.5", which is the form the getters
 * compare and parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Obvoto.VideoCapture.UsageStatistics
{
    /// <summary>
    /// The per-user values the usage statistics keep between sessions (settings last seen and
    /// running totals), one "key=value" line each in a file in the application's data folder.
    /// </summary>
    public class UserStatisticsTotals
    {
        private readonly string _FilePath;
        /// <summary>
        /// Holds the current state of the file. Every write changes this dictionary first and then
        /// writes all of it back out.
        /// </summary>
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public UserStatisticsTotals(string dataFolder)
        {
            // The file name is fixed, so one data folder holds one set of totals.
            _FilePath = Path.Combine(dataFolder, "UserStatistics.txt");
            // A missing file leaves the dictionary empty. Lines without '=' are dropped. The key
            // ends at the first '=', so "a=b=c" gives key "a" and value "b=c". A key that appears
            // twice keeps its last value.
            if (File.Exists(_FilePath))
                foreach (string line in File.ReadAllLines(_FilePath).Where(l => l.Contains("=")))
                    _Values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }

        public string Get(string key, string defaultValue = "")
        {
            return _Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public double GetNumber(string key)
        {
            // A missing key or text that does not parse yields 0, so "2.5" gives 2.5 and "abc"
            // gives 0. Invariant culture keeps "." as the decimal mark whatever the system locale
            // is.
            return double.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;
        }

        private void Set(string key, object value)
        {
            _Values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            Directory.CreateDirectory(Path.GetDirectoryName(_FilePath));
            // Every set rewrites the whole file from the dictionary, so one OnRecordingStopped
            // call writes it up to six times. The folder is created again in case it was removed
            // after construction.
            File.WriteAllLines(_FilePath, _Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        private void Add(string key, double amount)
        {
            // This is a read-modify-write through the stored text: with "sessions=3",
            // Add("sessions", 1) stores "4". An old value that does not parse counts as 0.
            Set(key, GetNumber(key) + amount);
        }

        /// <summary>
        /// Copies the values kept from earlier sessions into the application's config.
        /// </summary>
        public void ReadInto(ApplicationInsightsConfig config)
        {
            // With no stored entry, firstSession is true. Otherwise only the exact text "True",
            // which is how Set writes a bool, counts as true.
            config.firstSession = Get("firstSession", "True") == "True";
            config.deviceVideoBitrateFactor = GetNumber("deviceVideoBitrateFactor");
            config.obvotoFirmwareStringFromLog = Get("firmware");
            // Each key joins a prefix with the enum member's name, using the same concatenation as
            // the setters below, so writing and reading use the same key.
            config.obvotoPictureSettingChangedBrightness = Get("picture_" + USERSTATISTICS_PICTURE_PARAM.PIC_BRIGHTNESS) == "True";
            config.obvotoPictureSettingChangedContrast = Get("picture_" + USERSTATISTICS_PICTURE_PARAM.PIC_CONTRAST) == "True";
            config.obvotoPictureSettingChangedSaturation = Get("picture_" + USERSTATISTICS_PICTURE_PARAM.PIC_SATURATION) == "True";
            config.obvotoPictureSettingChangedHue = Get("picture_" + USERSTATISTICS_PICTURE_PARAM.PIC_HUE) == "True";
            config.obvotoInputDeviceString = Get("profile_" + USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.INPUT_DEVICE);
            config.obvotoVideoInputString = Get("profile_" + USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.VIDEO_INPUT);
            config.obvotoAudioInputTypeString = Get("profile_" + USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.AUDIO_INPUT_TYPE);
            config.obvotoAudioInputNameString = Get("profile_" + USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.AUDIO_INPUT_NAME);
            config.obvotoVideoEncodeProfileString = Get("profile_" + USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.VIDEO_ENCODE_PROFILE);
        }

        public void SetGameCaptureFirstSession(bool firstSession)
        {
            Set("firstSession", firstSession);
        }

        public void SetDeviceVideoBitrateFactor(double factor)
        {
            Set("deviceVideoBitrateFactor", factor);
        }

        public void SetObvotoFirmwareString(string firmware)
        {
            Set("firmware", firmware);
        }

        public void SetPictureSettingChanged(USERSTATISTICS_PICTURE_PARAM param, bool changed)
        {
            Set("picture_" + param, changed);
        }

        public void SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM param, string value)
        {
            Set("profile_" + param, value);
        }

        public void OnStopSession(int sessionSeconds, int librarySize)
        {
            Add("sessions", 1);
            Add("sessionSeconds", sessionSeconds);
            // librarySize replaces the stored value, while the session count and the seconds
            // accumulate.
            Set("librarySize", librarySize);
        }

        public void OnRecordingStopped(bool isFlashback, int flashbackSec, bool withLiveCommentary, bool withWebcam, int durationSec, double fileSizeMb, int bitrateMbps, string resolution)
        {
            // Flashback recordings and ordinary recordings are counted in separate totals, but
            // seconds and megabytes add up across both.
            Add(isFlashback ? "flashbackRecordings" : "recordings", 1);
            Add("recordingSeconds", durationSec);
            Add("recordingMb", fileSizeMb);
            if (withLiveCommentary)
                Add("recordingsWithLiveCommentary", 1);
            if (withWebcam)
                Add("recordingsWithWebcam", 1);
            Set("lastRecordingResolution", resolution);
        }

        public void OnStreamingStopped(bool withOverlays, bool withLiveCommentary, bool withWebcam, string streamingService, int durationSec, int bitrateMbps, string resolution)
        {
            Add("streams", 1);
            Add("streamingSeconds", durationSec);
            if (withOverlays)
                Add("streamsWithOverlays", 1);
            if (withLiveCommentary)
                Add("streamsWithLiveCommentary", 1);
            if (withWebcam)
                Add("streamsWithWebcam", 1);
            Set("lastStreamingService", streamingService);
        }

        public void OnExported(int exportDurationSec, int videoLengthSec, double sizeKb, string target)
        {
            Add("exports", 1);
            Add("exportSeconds", exportDurationSec);
            Add("exportedVideoSeconds", videoLengthSec);
            Add("exportedKb", sizeKb);
            Set("lastExportTarget", target);
        }
    }
}
