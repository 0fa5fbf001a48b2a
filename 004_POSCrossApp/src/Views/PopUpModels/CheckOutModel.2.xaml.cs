using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CheckOutModel : ContentPage {
		public CheckOutModel() {
			// Must run first so XAML-declared bindings exist before the context is assigned.
			InitializeComponent();

			// Each page instance gets its own view model, so checkout state never carries over
			// between openings.
			BindingContext = new CheckOutViewModel();
		}
	}
}
