/*
 * Combo box entry pairing a display text with a StreamingPrivacy value; ToString returns the text,
 * so the list shows the label while the caller reads privacy.
 */
using Obvoto.BaseClasses.Streaming;

namespace GameCapture.Controls.WPF
{
    public class ComboboxItemStreamingPrivacy
    {
        public string text = "";
        public StreamingPrivacy privacy = StreamingPrivacy.Unlisted;

        public ComboboxItemStreamingPrivacy(string text, StreamingPrivacy privacy)
        {
            this.text = text;
            this.privacy = privacy;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
