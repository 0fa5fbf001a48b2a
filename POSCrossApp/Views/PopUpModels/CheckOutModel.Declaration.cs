using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels {
	public partial class CheckOutModel : ContentPage {
	}
}
