/*
 * Combo box entry pairing a display text with a streaming delay in milliseconds; the list shows
 * the text through ToString.
 */
namespace GameCapture.Controls.WPF
{
    public class ComboboxItemStreamingDelay
    {
        public string text = "";
        public int delayMs = 0;

        public ComboboxItemStreamingDelay(string text, int delayMs)
        {
            this.text = text;
            this.delayMs = delayMs;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
