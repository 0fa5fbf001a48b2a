/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetPrintingInfoView : ContentView
    {
        public SetPrintingInfoView()
        {
            // Builds the XAML-defined children; named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
