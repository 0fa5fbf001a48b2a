using System;
using System.Globalization;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// Battery charge (0.0 to 1.0) to the MaterialIcons battery glyph of its tenth: battery-outline
    /// when empty, battery-10 to battery-90, full battery from 95%.
    /// </summary>
    public class PercentageValueToUnicodeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var level = System.Convert.ToDouble(value ?? 0d);
            var tenth = (int)Math.Round(level * 10);
            if (tenth <= 0)
                return char.ConvertFromUtf32(0xF008E);
            if (tenth >= 10)
                return char.ConvertFromUtf32(0xF0079);
            return char.ConvertFromUtf32(0xF0079 + tenth);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
