/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    public partial class MainMenuView : ContentView
	{
		public MainMenuView ()
		{
			// Named XAML elements stay null until this call builds them.
			InitializeComponent ();
		}
    }
}
