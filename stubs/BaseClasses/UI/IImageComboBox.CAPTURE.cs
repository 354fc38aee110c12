using System.Drawing;

namespace BaseClasses.UI
{
    // The skin, per-item icons and fonts the capture sidebar sets on its server list.
    public partial interface IImageComboBox
    {
        Image ImageLeftActive { get; set; }
        Image ImageLeftDisabled { get; set; }
        Image ImageLeftMousedown { get; set; }
        Image ImageMiddleActive { get; set; }
        Image ImageMiddleDisabled { get; set; }
        Image ImageMiddleMousedown { get; set; }
        Image ImageRightActive { get; set; }
        Image ImageRightDisabled { get; set; }
        Image ImageRightMousedown { get; set; }
        Image ImageArrowActive { get; set; }
        Image ImageArrowDisabled { get; set; }
        Image ImageArrowMousedown { get; set; }
        Image ImageSelectionLeft { get; set; }
        Image ImageSelectionMiddle { get; set; }
        Image ImageSelectionRight { get; set; }
        int ArrowOffset { get; set; }
        Font ComboBoxFont { get; set; }
        bool IsControlEnabled { get; set; }

        void SetIcon(object item, Image icon);
        void SetItemFont(object item, Font font);
        void ResetItemFonts();
    }
}
