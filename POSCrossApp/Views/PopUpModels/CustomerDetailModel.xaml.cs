/*
 * Code-behind for a modal customer-detail page whose back button and close button both dismiss it
 * through the navigation service.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.ViewModels;
using POSCrossApp.Services;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerDetailModel : ContentPage
    {
        CustomerViewModel _model = null;
        public CustomerDetailModel()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML-assigned BindingContext exists; the cast
            // throws if it is another type.
            _model = ((CustomerViewModel)this.BindingContext);
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<Interfaces.INavigationService>().GoBackModal(false);
            // True marks the back press as handled, so Xamarin.Forms skips its own pop.
            return true;
        }

        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<Interfaces.INavigationService>().GoBackModal(false);
        }
    }
}
