using System;
using Obvoto.BaseClasses.Streaming.Facebook;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// What a stream is published as on its platform (protocol; YouTube event; Facebook
    /// destination and event), put together when the stream starts.
    /// </summary>
    public class VideoCapture_StreamSettings
    {
        public VideoCapture_StreamingProtocol ProtocolSelected;
        public bool YouTubePublicEvent;
        public FacebookPublishingType FacebookPublishingType;
        public int FacebookDestinationType;
        public string FacebookDestinationTitle = "";
        public string FacebookDestinationId = "";
        public int FacebookGroupPrivacy;
        public string FacebookDescription = "";
        public string FacebookEventTitle = "";
        public DateTime FacebookEventDate;
        public string FacebookEventTimeHour = "";
        public string FacebookEventTimeMinute = "";
        public string FacebookEventFriend1List = "";
        public string FacebookEventFriend2List = "";
    }
}
