using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Background of a tender row: highlighted when it has the focus.
    /// </summary>
    public class BoolToColor1Convertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Color.LightGray : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
