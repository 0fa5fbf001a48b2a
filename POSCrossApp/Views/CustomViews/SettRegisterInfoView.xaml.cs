/*
 * Xamarin.Forms content view whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettRegisterInfoView : ContentView
    {
        public SettRegisterInfoView()
        {
            // Builds the XAML-declared children; without this call the view renders empty.
            this.InitializeComponent();
        }
    }
}
