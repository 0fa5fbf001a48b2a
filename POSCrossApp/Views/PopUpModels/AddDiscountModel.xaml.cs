/*
 * Modal discount page that loads discounts through its view model each time it appears, and closes
 * through the shared navigation service from either its close button or the hardware back button.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddDiscountModel : ContentPage
    {
        DiscountViewModel _model;
        public AddDiscountModel()
        {
            InitializeComponent();
            // Placed after InitializeComponent, which loads the page's XAML, so any BindingContext
            // the XAML declares is set before this cast.
            _model = (DiscountViewModel)BindingContext;
        }

        protected override bool OnBackButtonPressed()
        {
            var navigationService = DependencyService.Get<INavigationService>();
            navigationService.GoBackModal(false);
            // Returning true marks the back press as handled, so the default back navigation does
            // not also run.
            return true;
        }
        private async void Button_Close(System.Object sender, System.EventArgs e)
        {
            var navigationService = DependencyService.Get<INavigationService>();
            await navigationService.GoBackModal(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.PerformAction(DiscountPageActions.GetDiscounts);
        }
    }
}
