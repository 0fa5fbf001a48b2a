using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// A quantity that may be a weight: whole numbers without decimals, weights with up to three.
    /// </summary>
    public class WeightQtyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToDecimal(value ?? 0m).ToString("0.###");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return decimal.TryParse(value as string, out var qty) ? qty : 0m;
        }
    }
}
