/*
 * Xamarin.Forms view whose layout is defined entirely in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace POSCrossApp.Views.CustomViews
{
    public partial class PostInvoiceListView : ContentView
    {
        public PostInvoiceListView()
        {
            // Builds the XAML-declared controls; without it the view stays empty.
            InitializeComponent();
        }
    }
}
