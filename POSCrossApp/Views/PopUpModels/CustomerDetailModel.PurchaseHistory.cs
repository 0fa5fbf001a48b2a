/*
 * Builds a customer detail page whose bindings resolve against a view model created from the given
 * customer. It also builds the row template for the purchase history list: each row is a frame
 * around a grid of seven labels in columns 0 to 6, with three of them shown as dollar amounts. The
 * frame's style is looked up first in the page's resources and then in the application's.
 */
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using POSCrossApp.ViewModels.PopUpModelViewModels;

using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class CustomerDetailModel : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Created once in the constructor and used as the page's binding context, so the page's
        /// bindings read from this instance.
        /// </summary>
        CustomerDetailModelViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="POSCrossApp.Views.PopUpModels.CustomerDetailModel" /> class.
        /// </summary>
        /// <param name="customer">Customer.</param>
        public CustomerDetailModel(POSCrossApp.Models.Customer customer)
        {
            // Loads the page's markup-defined elements before the view model is created and set as
            // the binding context.
            InitializeComponent();
            viewModel = new CustomerDetailModelViewModel(customer);
            BindingContext = viewModel;
        }

        /// <summary>
        /// Builds the row template for one entry of the purchase history list.
        /// </summary>
        DataTemplate CreatePurchaseHistoryItemTemplate()
        {
            // The factory runs once for each row the list creates, so every row gets its own
            // labels. Their bindings resolve against that row's PurchaseHistory item.
            return new DataTemplate(() =>
            {
                var invoiceNoLabel = new Label { StyleId = "LBLInvoiceNo", VerticalOptions = LayoutOptions.Center };
                invoiceNoLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.InvoiceNumber));
                Grid.SetColumn(invoiceNoLabel, 0);

                var transactionTypeLabel = new Label { VerticalOptions = LayoutOptions.Center };
                transactionTypeLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.TransactionType));
                Grid.SetColumn(transactionTypeLabel, 1);

                var dateLabel = new Label { VerticalOptions = LayoutOptions.Center };
                dateLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.Date));
                Grid.SetColumn(dateLabel, 2);

                var subTotalLabel = new Label { VerticalOptions = LayoutOptions.Center };
                // The "F" format uses the current culture's default number of decimals. With two
                // decimals, 12.5 shows as "$12.50". The discount and purchase labels use the same
                // format.
                subTotalLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.SubTotal), stringFormat: "${0:F}");
                Grid.SetColumn(subTotalLabel, 3);

                var discountLabel = new Label { VerticalOptions = LayoutOptions.Center };
                discountLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.Discount), stringFormat: "${0:F}");
                Grid.SetColumn(discountLabel, 4);

                var purchaseLabel = new Label { VerticalOptions = LayoutOptions.Center };
                purchaseLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.Purchase), stringFormat: "${0:F}");
                Grid.SetColumn(purchaseLabel, 5);

                var cashierLabel = new Label { VerticalOptions = LayoutOptions.Center };
                cashierLabel.SetBinding(Label.TextProperty, nameof(PurchaseHistory.Cashier));
                Grid.SetColumn(cashierLabel, 6);

                var grid = new Grid();
                // Each label's column was already set, so the order they are added in does not
                // decide where they appear.
                grid.Children.Add(invoiceNoLabel);
                grid.Children.Add(transactionTypeLabel);
                grid.Children.Add(dateLabel);
                grid.Children.Add(subTotalLabel);
                grid.Children.Add(discountLabel);
                grid.Children.Add(purchaseLabel);
                grid.Children.Add(cashierLabel);

                var frame = new Frame
                {
                    Style = FindResourceStyle("ListItemBaseStyle"),
                    Content = grid
                };
                return frame;
            });
        }

        /// <summary>
        /// Page resources are checked before application resources, so a page-level entry with the
        /// same key wins. The "as" cast returns null when the value under the key is not a Style.
        /// </summary>
        Style FindResourceStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            // The null-conditional handles the case where no Application.Current exists.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }
    }
}
