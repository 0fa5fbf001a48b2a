/*
 * Code-behind for a XAML-defined Xamarin.Forms content view that adds no logic beyond loading its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InventoryManufacturerListView : ContentView
    {
        public InventoryManufacturerListView()
        {
            // Builds the controls declared in the paired XAML; without this call the view stays
            // empty.
            InitializeComponent();
        }
    }
}
