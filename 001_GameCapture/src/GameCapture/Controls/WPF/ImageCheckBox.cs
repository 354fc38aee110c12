using System.Windows.Controls;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Check box of the popovers; IsChecked and the Checked/Unchecked events are the plain CheckBox
    /// ones.
    /// </summary>
    public class ImageCheckBox : CheckBox
    {
    }
}
