/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time.
 */
using POSCrossApp.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetAddRegisterInfoView : ContentView
    {
        public SetAddRegisterInfoView()
        {
            // Builds the child elements declared in the paired XAML; without it the view stays
            // empty.
            InitializeComponent();
        }
    }
}
