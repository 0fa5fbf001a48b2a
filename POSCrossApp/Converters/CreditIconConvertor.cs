using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// A tender's IsDone to its MaterialIcons glyph: a check mark once paid, a card otherwise.
    /// </summary>
    public class CreditIconConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? "\uDB80\uDD2C" : "\uDB80\uDD9B";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
