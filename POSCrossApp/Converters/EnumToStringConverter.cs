/*
 * Works both ways: ToString gives the member name, and Enum.Parse turns that name back into
 * targetType. A non-string value going back gives null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    public class EnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string text ? Enum.Parse(targetType, text) : null;
        }
    }
}
