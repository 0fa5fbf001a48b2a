/*
 * Code-behind for a Xamarin.Forms view whose content is built from its XAML markup.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
	public partial class InventoryVendorListView : ContentView
	{
		public InventoryVendorListView()
		{
			// Loads the elements declared in the paired XAML.
			InitializeComponent();
		}
	}
}
