/*
 * Combo box entry holding a frame rate; its display text is the localized frame-rate entry string
 * formatted with that number.
 */
using System;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.Controls.WPF
{
    public class ComboboxItemFrameRate
    {
        public int frameRate = 0;

        public ComboboxItemFrameRate(int frameRate)
            => this.frameRate = frameRate;

        public override string ToString()
        {
            return String.Format(Loc.GetString("STREAMING_SETTINGS-FRAMERATE_ENTRY"), frameRate);
        }
    }
}
