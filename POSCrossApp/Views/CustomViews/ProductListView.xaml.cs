/*
 * Custom view that loads its compiled XAML layout, then keeps its binding context as a product
 * view model.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductListView : ContentView
    {
        ProductViewModel _model;

        public ProductListView()
        {
            InitializeComponent();
            // Runs after InitializeComponent so it picks up a context set in XAML; a later
            // BindingContext change won't update _model.
            _model = (ProductViewModel)BindingContext;
        }
    }
}
