/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
	public partial class DraftInvoiceListView : ContentView
	{
		public DraftInvoiceListView()
		{
			// Builds the XAML-declared elements, so it must run before they are used.
			InitializeComponent();
		}
	}
}
