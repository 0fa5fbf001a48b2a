/*
 * Converts a pop-up weight both ways: a decimal becomes fixed three-place text, and typed text
 * becomes a decimal again, or 0 if it does not parse.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// The weight entered in a pop-up, shown with three decimals.
    /// </summary>
    public class WeightQtyPopUpConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is treated as 0, so an empty weight shows as 0.000, and 1.5 shows as 1.500.
            return System.Convert.ToDecimal(value ?? 0m).ToString("0.000");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return decimal.TryParse(value as string, out var qty) ? qty : 0m;
        }
    }
}
