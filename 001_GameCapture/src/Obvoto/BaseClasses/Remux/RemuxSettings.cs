/*
 * Holds the remux options that sit on top of the upload settings: a transcoding profile, whether
 * to store a cover, a video bitrate factor, horizontal and vertical cropping percentages, the
 * tracks to export, and throttling and automatic-export flags. Reset puts the profile, cover flag,
 * bitrate factor and cropping back to their field initial values.
 */
using System.Collections.Generic;

namespace Obvoto.BaseClasses.Remux
{
    public class RemuxSettings : Upload.UploadSettings
    {
        public Obvoto.VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE transcodingProfile = default(Obvoto.VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE);
        public bool storeCover = false;
        public double videoBitrateFactor = 1.0;
        public double horizontalCroppingPercent = 0;
        public double verticalCroppingPercent = 0;


        public List<Obvoto.VideoCapture.VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = new List<Obvoto.VideoCapture.VIDEO_CAPTURE_TRACK_EXPORT_ITEM>();
        public bool usePerformanceThrottling = false;
        public bool usePerformanceThrottlingIfNotTranscoding = false;
        public bool isAutomaticExport = false;

        public override void Reset()
        {
            transcodingProfile = default(Obvoto.VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE);
            storeCover = false;
            videoBitrateFactor = 1.0;
            horizontalCroppingPercent = 0;
            verticalCroppingPercent = 0;

            // The base reset runs last, after this class's own fields are restored.
            base.Reset();
        }
    }
}
