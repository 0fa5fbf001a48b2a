/*
 * Code-behind for a reusable Xamarin.Forms view whose content is declared in XAML.
 */
namespace POSCrossApp.Views.CustomViews
{
    using Xamarin.Forms;

    /// <summary>
    /// Customer list view.
    /// </summary>
    public partial class CustomerListView : ContentView
    {
        public CustomerListView()
        {
            // Loads the XAML-defined layout; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
