/*
 * Combo box entry pairing a display text with a VideoCapture_StreamingProtocol value, RTP until
 * the constructor sets another; ToString returns the text, so the list shows only the label.
 */
using Obvoto.VideoCapture;

namespace GameCapture.Controls.WPF
{
    public class ComboboxItemStreamingProtocol
    {
        public string text = "";
        public VideoCapture_StreamingProtocol protocol = VideoCapture_StreamingProtocol.RTP;

        public ComboboxItemStreamingProtocol(string text, VideoCapture_StreamingProtocol protocol)
        {
            this.text = text;
            this.protocol = protocol;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
