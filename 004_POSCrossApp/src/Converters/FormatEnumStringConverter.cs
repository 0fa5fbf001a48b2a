using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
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
            if (value is Enum item)
            {
                var description = item.GetType().GetField(item.ToString())?.GetCustomAttribute<DescriptionAttribute>();
                return description?.Description ?? item.ToString();
            }
            return value?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
