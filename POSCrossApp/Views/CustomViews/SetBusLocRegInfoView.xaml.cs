/*
 * Backs a ContentView whose XAML is compiled ahead of time; its constructor only loads that
 * markup.
 */
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetBusLocRegInfoView : ContentView
	{
		public SetBusLocRegInfoView()
		{
			// Must run before touching any XAML-named element, which stays null until then.
			InitializeComponent ();
        }
    }
}
