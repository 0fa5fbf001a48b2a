/*
 * Xamarin.Forms view whose content is built from its XAML.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
    public partial class SetCashDrawerInfoView : ContentView
    {
        public SetCashDrawerInfoView()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }
    }
}
