using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Colours the edit icon of a settings section: the primary colour while it is being edited,
    /// gray otherwise.
    /// </summary>
    public class BoolToColorConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b && b && Application.Current.Resources.TryGetValue("PrimaryColor", out var color))
                return color;
            return Color.Gray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
