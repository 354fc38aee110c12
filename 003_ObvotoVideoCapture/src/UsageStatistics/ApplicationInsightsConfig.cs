namespace Obvoto.VideoCapture.UsageStatistics
{
    /// <summary>
    /// What the application tells the usage statistics about itself and its settings. The values
    /// kept from earlier sessions (first session, bitrate factor, firmware, picture and profile
    /// strings) are read from the user's statistics file when the tracker is activated.
    /// </summary>
    public class ApplicationInsightsConfig
    {
        public string clientName = "";
        public string clientVersion = "";
        public string gchdName = "";
        public string gchdVersion = "";
        // -1 when the client has no beta state.
        public int gchdBeta = -1;
        public bool firstSession = true;
        public string encoderMode = "";
        public string decoderMode = "";
        public string webcamBrand = "";
        public string webcamModel = "";
        public string microphoneBrand = "";
        public string microphoneModel = "";
        public double deviceVideoBitrateFactor;
        public string obvotoFirmwareStringFromLog = "";
        public bool obvotoPictureSettingChangedBrightness;
        public bool obvotoPictureSettingChangedContrast;
        public bool obvotoPictureSettingChangedSaturation;
        public bool obvotoPictureSettingChangedHue;
        public string obvotoInputDeviceString = "";
        public string obvotoVideoInputString = "";
        public string obvotoAudioInputTypeString = "";
        public string obvotoAudioInputNameString = "";
        public string obvotoVideoEncodeProfileString = "";
    }
}
