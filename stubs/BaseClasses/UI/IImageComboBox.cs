// Stand-in for the maker's BaseClasses.UI.IImageComboBox (assembly BaseClasses): the list members
// its callers use on a combo box whatever its UI toolkit.
namespace BaseClasses.UI
{
    public partial interface IImageComboBox
    {
        object[] ComboBoxItems { get; set; }

        object ComboBoxSelectedItem { get; set; }

        int ComboBoxSelectedIndex { get; set; }

        void AddItem(object item);

        void ClearItems();
    }
}
