/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML.
 */
using POSCrossApp.Enums;
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
    public partial class SettPrintingInfoView : ContentView
    {
        public SettPrintingInfoView()
        {
            // Loads the XAML-defined elements, which don't exist until this call.
            InitializeComponent();
        }
    }
}
