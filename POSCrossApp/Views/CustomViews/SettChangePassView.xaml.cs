/*
 * Reusable Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettChangePassView : ContentView
    {
        public SettChangePassView()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
