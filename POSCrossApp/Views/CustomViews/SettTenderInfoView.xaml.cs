/*
 * A Xamarin.Forms content view whose layout comes entirely from its companion XAML, compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.Enums;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettTenderInfoView : ContentView
    {
        public SettTenderInfoView()
        {
            // Builds the children declared in the XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
