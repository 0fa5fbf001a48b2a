/*
 * Casts the value to a string sequence and takes its first entry; null, a value of another type or
 * an empty list gives an empty string, so the bound text is blank when there are no errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Shows the first message of a ValidatableObject's Errors list.
    /// </summary>
    public class FirstValidationErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as IEnumerable<string>)?.FirstOrDefault() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
