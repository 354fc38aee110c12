// Stand-in for the maker's BaseClasses.UI.wpfImageComboBox (assembly BaseClasses, named by
// PopoverStreamingSettings.xaml): a WPF ComboBox with the skin properties its callers set. Colours
// and the font are applied to the box; the skin images, item icons and item fonts are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Obvoto.BaseClasses.UI;

namespace BaseClasses.UI
{
    public class wpfImageComboBox : ComboBox, IImageComboBox
    {
        private System.Drawing.Color primaryBackColor;
        private System.Drawing.Color borderColor;
        private System.Drawing.Color textColor;
        private System.Drawing.Font comboBoxFont;
        private readonly Dictionary<object, System.Drawing.Image> itemIcons = new Dictionary<object, System.Drawing.Image>();
        private readonly Dictionary<object, System.Drawing.Font> itemFonts = new Dictionary<object, System.Drawing.Font>();

        public event EventHandler OnDropDownOpen;
        public event EventHandler OnDropDownClose;

        public System.Drawing.Image ImageLeftActive { get; set; }
        public System.Drawing.Image ImageLeftDisabled { get; set; }
        public System.Drawing.Image ImageLeftMousedown { get; set; }
        public System.Drawing.Image ImageMiddleActive { get; set; }
        public System.Drawing.Image ImageMiddleDisabled { get; set; }
        public System.Drawing.Image ImageMiddleMousedown { get; set; }
        public System.Drawing.Image ImageRightActive { get; set; }
        public System.Drawing.Image ImageRightDisabled { get; set; }
        public System.Drawing.Image ImageRightMousedown { get; set; }
        public System.Drawing.Image ImageArrowActive { get; set; }
        public System.Drawing.Image ImageArrowDisabled { get; set; }
        public System.Drawing.Image ImageArrowMousedown { get; set; }
        public System.Drawing.Image ImageSelectionLeft { get; set; }
        public System.Drawing.Image ImageSelectionMiddle { get; set; }
        public System.Drawing.Image ImageSelectionRight { get; set; }

        public System.Drawing.Color SecondaryBackColor { get; set; }
        public System.Drawing.Color SelectedTextColor { get; set; }
        public System.Drawing.Color DisabledTextColor { get; set; }

        public int ArrowOffset { get; set; }
        public int TextOffsetLeft { get; set; }
        public int TextOffsetRight { get; set; }
        public int TextOffsetTop { get; set; }
        public int ItemHeight { get; set; }
        public int IconWidth { get; set; }

        public System.Drawing.Color PrimaryBackColor
        {
            get { return primaryBackColor; }
            set { primaryBackColor = value; Background = ToBrush(value); }
        }

        public System.Drawing.Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; BorderBrush = ToBrush(value); }
        }

        public System.Drawing.Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Foreground = ToBrush(value); }
        }

        public System.Drawing.Font ComboBoxFont
        {
            get { return comboBoxFont; }
            set
            {
                comboBoxFont = value;
                if (value == null) return;
                FontFamily = new FontFamily(value.FontFamily.Name);
                FontSize = value.SizeInPoints * 96.0 / 72.0;
            }
        }

        public System.Drawing.Font Font
        {
            get { return ComboBoxFont; }
            set { ComboBoxFont = value; }
        }

        public object[] ComboBoxItems
        {
            get { return Items.Cast<object>().ToArray(); }
            set
            {
                ClearItems();
                if (value != null)
                    foreach (object item in value)
                        Items.Add(item);
            }
        }

        public bool IsControlEnabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        public object ComboBoxSelectedItem
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        public int ComboBoxSelectedIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public void AddItem(object item)
        {
            Items.Add(item);
        }

        public void ClearItems()
        {
            Items.Clear();
            itemIcons.Clear();
            itemFonts.Clear();
        }

        public void SetIcon(object item, System.Drawing.Image icon)
        {
            itemIcons[item] = icon;
        }

        public void SetItemFont(object item, System.Drawing.Font font)
        {
            itemFonts[item] = font;
        }

        public void ResetItemFonts()
        {
            itemFonts.Clear();
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            base.OnDropDownOpened(e);
            OnDropDownOpen?.Invoke(this, e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            OnDropDownClose?.Invoke(this, e);
        }

        private static SolidColorBrush ToBrush(System.Drawing.Color color)
        {
            return new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
        }
    }
}
