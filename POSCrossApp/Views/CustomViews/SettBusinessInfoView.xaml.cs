/*
 * Xamarin.Forms content view with compiled XAML; its constructor only loads the markup-defined
 * layout.
 */
using POSCrossApp.Helpers;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettBusinessInfoView : ContentView
    {
        public SettBusinessInfoView()
        {
            // Builds the XAML-declared children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
