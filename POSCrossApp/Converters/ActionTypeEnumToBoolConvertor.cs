using System;
using System.Globalization;
using POSCrossApp.Enums;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// The remove button shows on a function button that holds an action; a removed button
    /// becomes a Space slot, which has nothing to remove.
    /// </summary>
    public class ActionTypeEnumToBoolConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is FunctionButtonActionType type && type != FunctionButtonActionType.Space;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
