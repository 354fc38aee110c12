// Stand-in for the maker's Obvoto.BaseClasses.UI.IImageComboBox (assembly BaseClasses): the list,
// skin and item members its callers use on a combo box whatever its UI toolkit. The sidebar names it
// with Obvoto.BaseClasses.UI alone; the WPF box (BaseClasses.UI.wpfImageComboBox) implements it.
using System.Drawing;

namespace Obvoto.BaseClasses.UI
{
    public interface IImageComboBox
    {
        object[] ComboBoxItems { get; set; }

        object ComboBoxSelectedItem { get; set; }

        int ComboBoxSelectedIndex { get; set; }

        bool IsControlEnabled { get; set; }

        Font ComboBoxFont { get; set; }

        int ArrowOffset { get; set; }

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

        void AddItem(object item);

        void ClearItems();

        /// <summary>
        /// The icon drawn before the item (looked up by the item).
        /// </summary>
        void SetIcon(object item, Image icon);

        /// <summary>
        /// The font of one item; ResetItemFonts gives every item the box's font again.
        /// </summary>
        void SetItemFont(object item, Font font);

        void ResetItemFonts();
    }
}
