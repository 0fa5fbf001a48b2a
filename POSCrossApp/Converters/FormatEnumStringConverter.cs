using System;
using System.Globalization;
using POSCrossApp.Extensions;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// An enum shows its [Description] text (SearchInvoiceType.CustomerName as "Customer Name");
    /// any other value shows as it is.
    /// </summary>
    public class FormatEnumStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum item ? item.ToDescription() : value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
