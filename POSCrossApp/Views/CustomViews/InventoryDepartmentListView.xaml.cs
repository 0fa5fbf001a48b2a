/*
 * Code-behind for a reusable Xamarin.Forms view; its constructor loads the XAML-declared layout.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews {
    public partial class InventoryDepartmentListView : ContentView {
        public InventoryDepartmentListView () {
            InitializeComponent ();
        }
    }
}
