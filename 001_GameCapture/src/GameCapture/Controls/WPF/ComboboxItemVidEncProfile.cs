using Obvoto.VideoCapture;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Entry for the maximum-resolution list; the combobox shows ToString, so the text is what the
    /// user sees.
    /// </summary>
    public class ComboboxItemVidEncProfile
    {
        public string text = "";
        public VideoCapture_VidEncProfile profile;

        public ComboboxItemVidEncProfile(string text, VideoCapture_VidEncProfile profile)
        {
            this.text = text;
            this.profile = profile;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
