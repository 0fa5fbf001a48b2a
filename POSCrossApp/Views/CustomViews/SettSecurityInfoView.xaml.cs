/*
 * Code-behind for a reusable content view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettSecurityInfoView : ContentView
    {
        public SettSecurityInfoView()
        {
            // Builds the child elements declared in XAML; without this call the view stays empty.
            InitializeComponent();
        }
       
    }
}
