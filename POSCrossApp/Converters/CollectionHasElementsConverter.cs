/*
 * Gives true only for an enumerable that yields at least one item; null or any other value gives
 * false.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    public class CollectionHasElementsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // MoveNext stops at the first element; a string counts as well, so "a" gives true and
            // "" gives false.
            return value is IEnumerable items && items.GetEnumerator().MoveNext();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
