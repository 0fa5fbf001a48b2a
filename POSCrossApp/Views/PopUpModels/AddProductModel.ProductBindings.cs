/*
 * Binds the popup's product image, text entries and add button to a given product and view model,
 * so the fields display the product and most edits flow back into it.
 */
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class AddProductModel : ContentPage
    {
        Image productImg;
        /// <summary>
        /// Each of these fields must already hold a control before ApplyProductBindings runs,
        /// because it calls SetBinding on every one.
        /// </summary>
        Entry itemName, itemId, skuCode, departmentName, stockQuantity, Price;
        Button addProductButton;

        /// <summary>
        /// Every binding names its own source, so the page's BindingContext is not used.
        /// </summary>
        void ApplyProductBindings(ProductItem product, ProductViewModel vm)
        {
            productImg.SetBinding(Image.SourceProperty, new Binding(nameof(ProductItem.Image), source: product));
            itemName.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.ItemName), BindingMode.TwoWay, source: product));
            itemId.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.ItemId), BindingMode.TwoWay, source: product));
            skuCode.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.SkuCode), BindingMode.TwoWay, source: product));
            departmentName.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.DepartmentName), BindingMode.TwoWay, source: product));
            stockQuantity.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.Quantity), BindingMode.TwoWay, source: product));
            // This binding is OneWay, unlike the TwoWay entries above, so text typed here never
            // reaches SalePrice.
            Price.SetBinding(Entry.TextProperty, new Binding(nameof(ProductItem.SalePrice), BindingMode.OneWay, source: product));
            addProductButton.SetBinding(Button.CommandProperty, new Binding(nameof(ProductViewModel.AddProductCommand), BindingMode.OneWay, source: vm));
        }
    }
}
