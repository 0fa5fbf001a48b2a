/*
 * Code-behind for a Xamarin.Forms content view whose layout comes entirely from its XAML.
 */
using POSCrossApp.ViewModels;

using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
    public partial class InventoryStockListView : ContentView
    {
        public InventoryStockListView()
        {
            // Builds the XAML-declared elements, so named children exist only after this call.
            InitializeComponent();
        }
    }
}
