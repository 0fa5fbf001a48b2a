/*
 * Popup for entering a product price. The add button returns the registered ProductViewModel's
 * ItemPrice as its result, and the other button returns an empty string. Both buttons then reset
 * the price and refocus the entry.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Views.PopUps
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AddProductPricePopUp : Xamarin.CommunityToolkit.UI.Views.Popup
    {
		ProductViewModel _model;

		public AddProductPricePopUp()
        {
			InitializeComponent();
			// A null BindingContext leaves _model null.
			_model = (ProductViewModel)BindingContext;

		}

		private void Button_Clicked(object sender, EventArgs e)
		{
			 // Always return the result of a popup using Dismiss.
			Dismiss("");
			DependencyService.Get<ProductViewModel>().ResetPrice();
			DependencyService.Get<ProductViewModel>().FocusEntry();
		}

		private void Button_Clickedadd(object sender, EventArgs e)
		{
			// Always return the result of a popup using Dismiss.
			decimal priceToAdd =  DependencyService.Get<ProductViewModel>().ItemPrice;
			Dismiss(priceToAdd);
			DependencyService.Get<ProductViewModel>().ResetPrice();
			DependencyService.Get<ProductViewModel>().FocusEntry();
		}
	}
}
