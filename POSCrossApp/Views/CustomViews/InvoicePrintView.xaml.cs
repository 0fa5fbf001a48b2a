/*
 * Xamarin.Forms page code-behind whose XAML layout is compiled at build time; it adds no
 * behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoicePrintView : ContentPage
    {
        public InvoicePrintView()
        {
            // Builds the XAML-declared controls, so they only exist after this call.
            InitializeComponent();
        }
    }
}
