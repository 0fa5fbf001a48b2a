using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Two-way decimal to entry text; text that does not parse gives 0.
    /// </summary>
    public class DecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return decimal.TryParse(value as string, out var number) ? number : 0m;
        }
    }
}
