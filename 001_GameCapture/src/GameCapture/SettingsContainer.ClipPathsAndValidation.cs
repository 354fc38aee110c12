/*
 * Builds numbered export file paths, checks whether a filename matches a numbered pattern, derives
 * the paths of a clip's files under the library folder, and corrects stored device settings
 * against what the capture device reports. The numbering helpers read a placeholder followed by
 * one digit giving the zero-padded width, then try numbers from 1 upward. The Clip_GetFilePath_*
 * helpers take a clip folder and append fixed names and extensions; the MP4, M4A and M4V variants
 * add a tracks suffix and can shorten the name to fit a length budget. ValidateDeviceSettings runs
 * the four Validate* methods, each of which leaves its value unchanged when the device query
 * fails.
 */
using Obvoto.VideoCapture;
using GameCapture;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows;

namespace GameCapture
{
    //Settings container
    public partial class SettingsContainer
    {
        /// <summary>
        /// Replaces the placeholder plus its width digit with the first free number after the last
        /// existing file, so gaps before an existing file are skipped. With width 2 and files 01,
        /// 02 and 04 present, the free run starting at 03 is dropped when 04 is found, and the run
        /// starting at 05 is returned.
        /// </summary>
        public static string FormatVideoExportFilePathNumber(string filePath)
        {
            string result = filePath;

            // Without the placeholder the path is returned unchanged.
            if (filePath.Contains(GameCaptureGlobals.FILE_EXPORT_NUMBER))
            {
                try
                {
                    // The single character after the placeholder is the width; a non-digit, or a
                    // placeholder at the very end of the string, throws and the catch keeps the
                    // original path.
                    int digits = 0; 
                    int startIndex = filePath.IndexOf(GameCaptureGlobals.FILE_EXPORT_NUMBER) + GameCaptureGlobals.FILE_EXPORT_NUMBER.Length;
                    string digitsAsString = filePath.Substring(startIndex, 1);
                    digits = Convert.ToInt32(digitsAsString);

                    string numberPlaceholder = GameCaptureGlobals.FILE_EXPORT_NUMBER + digitsAsString;

                    //Get maximum number possible with "digits" number of digits
                    int digitsMax = 1;
                    // digitsMax is 10 to the power of the width, e.g. 100 for width 2, so
                    // candidates run from 1 to 99; width 9 gives 1,000,000,000, which still fits
                    // in an int.
                    for (int i = 0; i < digits; i++)
                    {
                        digitsMax *= 10;
                    }

                    int numberOfNonExistingFiles = 0;
                    string firstNonExistingFilePath = "";
                    bool foundFirstNonExistingFile = false;
                    //Check if file with number already exists (assuming digits == 2):
                    for (int i = 1; i < digitsMax; i++)
                    {
                        //Get 2-digit from i (e.g. i = 5 => "05")
                        int j = digitsMax + i;
                        // Adding digitsMax and dropping the leading "1" zero-pads the number: 100
                        // + 5 = 105 gives "05".
                        string numberAsDigitString = j.ToString().Substring(1);
                        // Replace swaps every occurrence of the placeholder, not just the first.
                        string testFilePath = filePath.Replace(numberPlaceholder, numberAsDigitString);
                        if (!File.Exists(testFilePath))
                        {
                            //No file with this name exists

                            if (!foundFirstNonExistingFile)
                                firstNonExistingFilePath = testFilePath;

                            foundFirstNonExistingFile = true;

                            numberOfNonExistingFiles++;
                        }
                        else
                        {
                            // An existing file ends the current free run, so the next free number
                            // starts a new candidate.
                            numberOfNonExistingFiles = 0;
                            foundFirstNonExistingFile = false;
                        }

                        // Stops once more than 1000 numbers in a row are free, which bounds the
                        // work for large widths.
                        if (numberOfNonExistingFiles > 1000)
                        {
                            //End search
                            break;
                        }
                    }

                    result = firstNonExistingFilePath;
                }
                catch
                {

                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when oldFilename equals newFilename with its placeholder replaced by some
        /// zero-padded number from 1 to digitsMax - 1; number 0 is never tried.
        /// </summary>
        public static bool CheckIsFilenameFormatCorrect(string oldFilename, string newFilename)
        {
            bool result = false;

            string numberPlaceholder = GameCaptureGlobals.FILE_EXPORT_NUMBER;

            // Any parse or substring failure falls to the catch and the method returns false.
            try
            {
                int digits = 0;
                int startIndex = newFilename.IndexOf(numberPlaceholder) + numberPlaceholder.Length;
                string digitsAsString = newFilename.Substring(startIndex, 1);
                digits = Convert.ToInt32(digitsAsString);

                string digitsPlaceholder = numberPlaceholder + digitsAsString;

                //Get maximum number possible with "digits" number of digits
                int digitsMax = 1;
                for (int i = 0; i < digits; i++)
                {
                    digitsMax *= 10;
                }

                //Check if file with number already exists (assuming digits == 2):
                for (int i = 1; i < digitsMax; i++)
                {
                    //Get 2-digit from i (e.g. i = 5 => "05")
                    int j = digitsMax + i;
                    // Same padding trick as above: digitsMax + i with its leading digit removed.
                    string numberAsDigitString = j.ToString().Substring(1);
                    string tryFilename = newFilename.Replace(digitsPlaceholder, numberAsDigitString);
                    if (oldFilename == tryFilename)
                        return true;
                }
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Returns the library folder joined with the directory part of the clip's base filename,
        /// e.g. "Clip1\\rec" gives LibraryDirectory\\Clip1; an empty optional gives an empty
        /// string.
        /// </summary>
        public string Clip_GetFilePath(VideoCapture_PropertyItemManaged? propertyItem)
        {
            if (!propertyItem.HasValue)
                return "";

            string libraryDir = LibraryDirectory;
            string clipFileName = propertyItem.Value.propertyItem.baseFilename;
            // For a bare filename with no folder, GetDirectoryName returns an empty string and
            // Combine yields the library folder itself.
            string clipFileDir = Path.GetDirectoryName(clipFileName);
            libraryDir = Path.Combine(libraryDir, clipFileDir);

            return libraryDir;
        }

        /// <summary>
        /// Same as Clip_GetFilePath, but uses the original filename when one is stored.
        /// </summary>
        public string Clip_GetOriginalFilePath(VideoCapture_PropertyItemManaged? propertyItem)
        {
            if (!propertyItem.HasValue)
                return "";

            string libraryDir = LibraryDirectory;
            string clipFileName = propertyItem.Value.propertyItem.originalFilename;
            // An empty original filename falls back to the base filename.
            if (clipFileName.Length == 0)
                clipFileName = propertyItem.Value.propertyItem.baseFilename;
            string clipFileDir = Path.GetDirectoryName(clipFileName);
            libraryDir = Path.Combine(libraryDir, clipFileDir);

            return libraryDir;
        }

        /// <summary>
        /// Treats a path as a recording when it is an existing file with the .ts extension, or an
        /// existing folder holding at least one .ts, one meta and one description file.
        /// </summary>
        public bool Clip_IsRecording(string filePath)
        {
            if (File.Exists(filePath))
            {
                // The extension comparison is case-sensitive.
                if (Path.GetExtension(filePath) == GameCaptureGlobals.EXTENSION_TS)
                    return true;
            }
            else if (Directory.Exists(filePath))
            {
                string[] files = Directory.GetFiles(filePath, "*" + GameCaptureGlobals.EXTENSION_TS);

                string[] meta = Directory.GetFiles(filePath, "*" + GameCaptureGlobals.EXTENSION_META);
                string[] description = Directory.GetFiles(filePath, "*" + GameCaptureGlobals.EXTENSION_DESC);
                // All three file types must be present; any one missing gives false.
                bool metaTsDescExists = (files.Length > 0) && (meta.Length > 0) && (description.Length > 0);

                if (metaTsDescExists)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// When the path itself passes Clip_IsRecording it is returned as is; otherwise the path is
        /// treated as a clip folder and the recording filename with .ts is appended.
        /// </summary>
        public string Clip_GetFilePath_TS(string clipFilePath)
        {
            if (Clip_IsRecording(clipFilePath))
                return clipFilePath;

            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + GameCaptureGlobals.EXTENSION_TS);
        }

        /// <summary>
        /// Returns the MP4 path inside the clip folder, named from the recording filename plus the
        /// tracks suffix.
        /// </summary>
        public string Clip_GetFilePath_MP4(string clipFilePath, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> tracks, bool shortenName)
        {
            string tracksSuffix = Clip_GetFilePath_TracksSuffix(tracks);

            if (shortenName)
            {
                // The budget is derived from 259 minus the folder and extension lengths; the
                // suffix is part of the name the budget covers.
                int filenameRestrictionMaxLength = 259 - clipFilePath.Length - GameCaptureGlobals.EXTENSION_MP4.Length;
                // FormatVideoExportFileName receives the name, two empty strings, the current time
                // and the length budget; e.g. a 100-character folder and ".mp4" leave 259 - 100 -
                // 4 = 155 characters.
                string newFilename = FormatVideoExportFileName(GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix, "", "", DateTime.Now, filenameRestrictionMaxLength);
                return Path.Combine(clipFilePath, newFilename + GameCaptureGlobals.EXTENSION_MP4);
            }

            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix + GameCaptureGlobals.EXTENSION_MP4);
        }

        /// <summary>
        /// Same as the MP4 variant, with the M4A extension in both the budget and the path.
        /// </summary>
        public string Clip_GetFilePath_M4A(string clipFilePath, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> tracks, bool shortenName)
        {
            string tracksSuffix = Clip_GetFilePath_TracksSuffix(tracks);

            if (shortenName)
            {
                int filenameRestrictionMaxLength = 259 - clipFilePath.Length - GameCaptureGlobals.EXTENSION_M4A.Length;
                string newFilename = FormatVideoExportFileName(GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix, "", "", DateTime.Now, filenameRestrictionMaxLength);
                return Path.Combine(clipFilePath, newFilename + GameCaptureGlobals.EXTENSION_M4A);
            }

            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix + GameCaptureGlobals.EXTENSION_M4A);
        }

        /// <summary>
        /// Same as the MP4 variant, with the M4V extension in both the budget and the path.
        /// </summary>
        public string Clip_GetFilePath_M4V(string clipFilePath, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> tracks, bool shortenName)
        {
            string tracksSuffix = Clip_GetFilePath_TracksSuffix(tracks);

            if (shortenName)
            {
                int filenameRestrictionMaxLength = 259 - clipFilePath.Length - GameCaptureGlobals.EXTENSION_M4V.Length;
                string newFilename = FormatVideoExportFileName(GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix, "", "", DateTime.Now, filenameRestrictionMaxLength);
                return Path.Combine(clipFilePath, newFilename + GameCaptureGlobals.EXTENSION_M4V);
            }

            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME + tracksSuffix + GameCaptureGlobals.EXTENSION_M4V);
        }

        /// <summary>
        /// Builds the name suffix from the first track item only, e.g. video 1 and audio 2 give "
        /// Tracks(1,2)"; a null or empty list gives no suffix.
        /// </summary>
        protected string Clip_GetFilePath_TracksSuffix(List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> tracks)
        {
            string tracksSuffix = "";
            if (tracks != null)
            {
                if (tracks.Count > 0)
                {
                    tracksSuffix = string.Format(" Tracks({0},{1})", (int)tracks[0].videoTracks, (int)tracks[0].audioTracks);
                }
            }
            return tracksSuffix;
        }

        /// <summary>
        /// Path of the snapshot PNG inside the clip folder.
        /// </summary>
        public string Clip_GetFilePath_Thumbnail(string clipFilePath)
        {
            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_SNAPSHOT_FILENAME + GameCaptureGlobals.EXTENSION_PNG);
        }

        /// <summary>
        /// Path of the snapshot PNG used for the cover, inside the clip folder.
        /// </summary>
        public string Clip_GetFilePath_ThumbnailForCover(string clipFilePath)
        {
            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_SNAPSHOT_FOR_COVER_FILENAME + GameCaptureGlobals.EXTENSION_PNG);
        }

        /// <summary>
        /// Path of the cover PNG inside the clip folder.
        /// </summary>
        public string Clip_GetFilePath_Cover(string clipFilePath)
        {
            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_COVER_FILENAME + GameCaptureGlobals.EXTENSION_PNG);
        }

        /// <summary>
        /// Path of the clips JSON file inside the clip folder.
        /// </summary>
        public string Clip_GetFilePath_Clips(string clipFilePath)
        {
            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_CLIPS_FILENAME + GameCaptureGlobals.EXTENSION_JSON);
        }

        /// <summary>
        /// Path of the clips exports JSON file inside the clip folder.
        /// </summary>
        public string Clip_GetFilePath_ClipsCopy(string clipFilePath)
        {
            return Path.Combine(clipFilePath, GameCaptureGlobals.CAPTURE_CLIPS_EXPORTS_FILENAME + GameCaptureGlobals.EXTENSION_JSON);
        }

        //In the registry or all individual settings files we store the device inputs
        //Since no bit order validation is done we need to check if the device inputs stored make sense
        //Nonsensical device inputs can occur if the device inputs were changed in between releases for example
        //or the user manually edits the registry. All they're doing is freely chnaging the bits in the value the
        //MAIN device input has. So we should check if the Device input flags really make sense for every setting
        //that requires a certain device input
        private void ValidateDeviceSettings(int deviceIdx, ref AppSettings_Device deviceSettings)
        {
            // Each step edits its field in place through ref; they don't depend on each other's
            // results.
            ValidateDeviceInput(deviceIdx, ref deviceSettings.deviceInput);
            ValidateVideoInput(deviceIdx, ref deviceSettings.videoInput_Other);
            ValidateVideoEncoderType(deviceIdx, ref deviceSettings.videoEncoderType);
            ValidateVideoEncoderProfile(deviceIdx, ref deviceSettings.videoEncoderProfile);
        }

        //We only want sensible input devices to be selected
        private void ValidateDeviceInput(int deviceIdx, ref GameCapture_DeviceInput deviceInput)
        {
            // Fills a bitmask of the video inputs this device supports.
            int availableVideoInputs;
            if (!Game.VideoCaptureApi.Device_GetAvailableVideoInputs(deviceIdx, out availableVideoInputs))
                return;
            //Is "Graph" available on this device?
            if ((availableVideoInputs & (int)VideoCapture_VideoInput.VideoInput_Graph) == 0)
            {
                //Graph is not available, so we need to check if "graph specific" input is used
                //If this is the case we need to reset it to some other device
                if (
                    !((deviceInput != GameCapture_DeviceInput.XBox_360) &&
                    (deviceInput != GameCapture_DeviceInput.XBox_One) &&
                    (deviceInput != GameCapture_DeviceInput.Playstation_4) &&
                    (deviceInput != GameCapture_DeviceInput.iPad) &&
                    (deviceInput != GameCapture_DeviceInput.iPhone) &&
                    (deviceInput != GameCapture_DeviceInput.WiiU) &&
                    (deviceInput != GameCapture_DeviceInput.PC) &&
                    (deviceInput != GameCapture_DeviceInput.Switch) &&
                     (deviceInput != GameCapture_DeviceInput.Playstation_5) &&
                    (deviceInput != GameCapture_DeviceInput.Xbox_Series_S)) ||
                    (deviceInput == GameCapture_DeviceInput.Xbox_Series_X)
                    )
                {
                    // Reached when the Graph input is missing and the stored input is any of the
                    // eleven values named in the condition.
                    deviceInput = GameCapture_DeviceInput.Other;
                }

                //Is "Game" available on this device?
                if ((availableVideoInputs & (int)VideoCapture_VideoInput.VideoInput_Game) == 0)
                {
                    // A Playstation_3 input is only reset when both Graph and Game are missing
                    // from the device's inputs.
                    if (deviceInput == GameCapture_DeviceInput.Playstation_3)
                    {
                        deviceInput = GameCapture_DeviceInput.Other;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a video input that has any bit the device doesn't report with the lowest
        /// supported single bit, searching upward from UsbPc.
        /// </summary>
        private void ValidateVideoInput(int deviceIdx, ref VideoCapture_VideoInput input)
        {
            int availableVideoInputs;
            if (!Game.VideoCaptureApi.Device_GetAvailableVideoInputs(deviceIdx, out availableVideoInputs))
                return;

            //Check if "Other" computer video input is really not available:
            if (((int)input & availableVideoInputs) != (int)input)
            {
                int test = (int)VideoCapture_VideoInput.VideoInput_UsbPc;
                // Doubles the test bit each pass and stops before Composite; if no bit in that
                // range is available, the input stays unchanged.
                while (test != (int)VideoCapture_VideoInput.VideoInput_Composite)
                {
                    if (test == (availableVideoInputs & test))
                    {
                        input = (VideoCapture_VideoInput)test;
                        break;
                    }
                    test <<= 1;
                }
            }
        }

        /// <summary>
        /// The UNKNOWN codec type is left as it is, without querying the device.
        /// </summary>
        private void ValidateVideoEncoderType(int deviceIdx, ref ES_VIDEO_CODEC_TYPE type)
        {
            if (type == ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_TYPE_UNKNOWN)
                return;

            int availableVideoEncoderTypes;
            if (!Game.VideoCaptureApi.Device_GetAvailableVideoEncoderTypes(deviceIdx, out availableVideoEncoderTypes))
                return;

            //First check if encoder type is supported at all
            if (((int)type & availableVideoEncoderTypes) != (int)type)
            {
                // First searches lower single bits: e.g. type 4 with available mask 0b011 tries 2,
                // finds it supported and picks 2.
                int test = (int)type;
                bool done = false;
                while (test != 1)
                {
                    test >>= 1;
                    if (test == (availableVideoEncoderTypes & test))
                    {
                        type = (ES_VIDEO_CODEC_TYPE)test;

                        done = true;
                        break;
                    }
                }
                // If nothing lower is supported, searches upward from the original value and stops
                // at 4: e.g. type 1 with mask 0b100 tries 2, then 4, and picks 4.
                if (!done)
                {
                    test = (int)type;
                    while (test != 4)
                    {
                        test <<= 1;
                        if (test == (availableVideoEncoderTypes & test))
                        {
                            type = (ES_VIDEO_CODEC_TYPE)test;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same two-way search as ValidateVideoEncoderType, applied to the encoder profile.
        /// </summary>
        private void ValidateVideoEncoderProfile(int deviceIdx, ref VideoCapture_VidEncProfile profile)
        {
            int availableVideoEncoderProfiles;
            if (!Game.VideoCaptureApi.Device_GetAvailableVideoEncoderProfiles(deviceIdx, out availableVideoEncoderProfiles))
                return;

            //First check if encoder profile is supported at all
            if (((int)profile & availableVideoEncoderProfiles) != (int)profile)
            {
                // Downward pass: e.g. profile 8 with available mask 0b00011 tries 4, then 2, and
                // picks 2.
                int test = (int)profile;
                bool done = false;
                while (test != 1)
                {
                    test >>= 1;
                    if (test == (availableVideoEncoderProfiles & test))
                    {
                        profile = (VideoCapture_VidEncProfile)test;

                        done = true;
                        break;
                    }
                }
                // Upward pass from the original profile, stopping at 16: e.g. profile 2 with mask
                // 0b10000 tries 4, 8, then 16, and picks 16.
                if (!done)
                {
                    test = (int)profile;
                    while (test != 16)
                    {
                        test <<= 1;
                        if (test == (availableVideoEncoderProfiles & test))
                        {
                            profile = (VideoCapture_VidEncProfile)test;
                            break;
                        }
                    }
                }
            }
        }
    }
}
