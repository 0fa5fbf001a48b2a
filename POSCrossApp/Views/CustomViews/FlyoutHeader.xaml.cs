/*
 * Code-behind that only builds this content view from its paired XAML markup.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
    public partial class FlyoutHeader : ContentView
    {
        public FlyoutHeader()
        {
            // Named XAML elements are null until this call runs.
            InitializeComponent();
        }
    }
}
