/*
 * True gives light gray, and false, null or any non-bool value gives transparent, so the item's
 * own background shows when it is not dragged. It works one way only, because ConvertBack throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Background of an item while it is dragged.
    /// </summary>
    public class DragColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Color.LightGray : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
