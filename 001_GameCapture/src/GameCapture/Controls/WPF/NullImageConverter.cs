using System;
using System.Windows.Data;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Lets a binding to an empty or null image path fall back to the target's default value.
    /// </summary>
    public class NullImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // If we are told to convert a null string, we re-set the property to its unset state (thus
            // engaging the default value)
            String str = value as String;
            if (String.IsNullOrEmpty(str))
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // We get here if the string is not null/empty and we can actually start providing values
            return value;
        }

        /// <summary>
        /// One-way only; a value coming back from the target becomes null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
