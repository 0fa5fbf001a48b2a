using System;
using System.Globalization;
using CommonModel.Entities.SaleProcessing;
using Xamarin.Forms;

namespace POSCrossApp.Converters
{
    /// <summary>
    /// The caption of a quantity: "Weight" for an item sold by weight, "Qty" otherwise.
    /// </summary>
    public class WeightQuantityTextConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is SellAs soldUnit && soldUnit == SellAs.Weight ? "Weight" : "Qty";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
