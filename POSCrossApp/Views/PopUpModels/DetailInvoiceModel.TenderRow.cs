/*
 * Builds one tender row for the invoice detail popup: a single-row Grid with four labels in
 * columns 0 to 3 showing a tender's type, amount, balance and status. Each label binds by path, so
 * the row shows data only once a Tender is its binding context, usually inherited from a list
 * item.
 */
using CommonModel.Entities.SaleProcessing;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class DetailInvoiceModel : ContentPage
    {
        private static View CreateTenderRow()
        {
            var grid = new Grid();

            var tenderTypeLabel = new Label();
            Grid.SetColumn(tenderTypeLabel, 0);
            Grid.SetRow(tenderTypeLabel, 0);
            // nameof keeps the binding path in step with a renamed Tender property.
            tenderTypeLabel.SetBinding(Label.TextProperty, nameof(Tender.TenderType));
            grid.Children.Add(tenderTypeLabel);

            var amountLabel = new Label();
            Grid.SetColumn(amountLabel, 1);
            Grid.SetRow(amountLabel, 0);
            // F uses the culture's default decimal digits, so 12.5 shows as $12.50 where that
            // default is two.
            amountLabel.SetBinding(Label.TextProperty, nameof(Tender.Amount), stringFormat: "${0:F}");
            grid.Children.Add(amountLabel);

            var balanceLabel = new Label();
            Grid.SetColumn(balanceLabel, 2);
            Grid.SetRow(balanceLabel, 0);
            // Formatted like the amount, so the two columns line up.
            balanceLabel.SetBinding(Label.TextProperty, nameof(Tender.Balance), stringFormat: "${0:F}");
            grid.Children.Add(balanceLabel);

            var statusLabel = new Label();
            Grid.SetColumn(statusLabel, 3);
            Grid.SetRow(statusLabel, 0);
            statusLabel.SetBinding(Label.TextProperty, nameof(Tender.Status));
            grid.Children.Add(statusLabel);

            return grid;
        }
    }
}
