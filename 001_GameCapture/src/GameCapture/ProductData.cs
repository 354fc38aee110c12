/*
 * Defines enums for the capture device source, the streaming target, the crop preset and the
 * active page. XmlEnum attributes fix the text each value takes when XmlSerializer writes or reads
 * settings.
 */
using System.Windows;
using System.Xml.Serialization;


namespace GameCapture
{
    #region Device Inputs
    
    /// <summary>
    /// Numbers are explicit and not in name order, so new entries go before Max. Max is 14, one
    /// past the highest entry (13), and has no XmlEnum.
    /// </summary>
    public enum GameCapture_DeviceInput
    {
        [XmlEnum("XBox_360")]       	XBox_360 = 0,
        [XmlEnum("Playstation_3")]  	Playstation_3 = 1,
        [XmlEnum("iPad")]          	    iPad = 2,
        [XmlEnum("Other")]              Other = 3,
        [XmlEnum("iPhone")]        	    iPhone = 4,
        [XmlEnum("Wii")]            	Wii = 5,
        [XmlEnum("WiiU")]          	    WiiU = 6,
        [XmlEnum("XBox_One")]        	XBox_One = 7,
        [XmlEnum("Playstation_4")]      Playstation_4 = 8,
        [XmlEnum("PC")]                 PC = 9,
        [XmlEnum("Switch")]             Switch = 10,
        /// <summary>
        /// The XML text here and on the next two lines differs from the member name, so saved files
        /// hold the attribute text.
        /// </summary>
        [XmlEnum("PlayStation_5")]      Playstation_5 = 11,
        [XmlEnum("XboxSeriesS")]        Xbox_Series_S = 12,
        [XmlEnum("XboxSeriesX")]	    Xbox_Series_X = 13,
        Max = 14
    }

    #endregion

    #region Videocapture Streaming & Sharing Enums
    public enum GameCapture_StreamingProvider
    {
        [XmlEnum("Invalid")]
        Invalid = -1,
        [XmlEnum("TwitchTV")]
        TwitchTV = 0,
        [XmlEnum("YouTube")]
        YouTube = 1,
        [XmlEnum("Ustream")]
        Ustream = 2,
        [XmlEnum("Dailymotion")]
        Dailymotion = 3,
        [XmlEnum("Facebook")]
        Facebook = 4,
        [XmlEnum("Restream.io")]
        RestreamIo = 5,
        [XmlEnum("OpenRelay")]
        OpenRelay = 6,
        /// <summary>
        /// CustomRtmp sits at 100, apart from the 0 to 6 run, and Invalid is -1.
        /// </summary>
        [XmlEnum("CustomRtmp")]
        CustomRtmp = 100,
    }
    #endregion


    public enum GameCapture_Cropping
    {
        None = 0,
        Overscan,
        iDeviceLess,
        iDeviceMore,
        PS4VR
    }

    public enum GameCapturePage
    {
        [XmlEnum("Capture")]
        Capture = 0,
        [XmlEnum("Edit")]
        Edit = 1
    }
}
