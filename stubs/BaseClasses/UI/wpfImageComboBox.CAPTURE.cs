using System.Collections.Generic;
using System.Drawing;

namespace BaseClasses.UI
{
    public partial class wpfImageComboBox
    {
        private readonly Dictionary<object, Image> itemIcons = new Dictionary<object, Image>();
        private readonly Dictionary<object, Font> itemFonts = new Dictionary<object, Font>();

        public bool IsControlEnabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        public void SetIcon(object item, Image icon)
        {
            if (item != null) itemIcons[item] = icon;
        }

        public void SetItemFont(object item, Font font)
        {
            if (item != null) itemFonts[item] = font;
        }

        public void ResetItemFonts()
        {
            itemFonts.Clear();
        }
    }
}
