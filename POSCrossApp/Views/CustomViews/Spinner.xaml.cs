/*
 * Compiled-XAML content view whose constructor only loads the layout its XAML defines.
 */
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Spinner : Xamarin.Forms.ContentView
	{
		public Spinner()
		{
			InitializeComponent();
        }
    }
}
