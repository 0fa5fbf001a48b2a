using System;
using System.Globalization;
using CommonModel.Enums;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// DiscountTypeKey to its MaterialIcons glyph: the dollar sign for the flat types, the percent
    /// sign for the others (as DiscountViewModel sets ValueIcon).
    /// </summary>
    public class DiscTypeToIconConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var type = (DiscountType)System.Convert.ToInt32(value ?? 0);
            return type == DiscountType.FlatOnSpecificItem || type == DiscountType.FlatOnWholeSale ? "\uDB80\uDDC1" : "\uDB80\uDFF0";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
