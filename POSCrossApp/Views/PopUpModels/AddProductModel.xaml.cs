/*
 * Modal page for adding a product: each time it appears it asks the shared ProductViewModel to
 * reload its data from the server, and both the close button and the hardware back button dismiss
 * it without animation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using LoggerHelper;
using Realms;
using POSCrossApp.Extensions;
using System.Net.Http;
using POSCrossApp.Services;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class AddProductModel : ContentPage
    {
        ProductViewModel _model;

        public AddProductModel()
        {
            InitializeComponent();
            // Read after InitializeComponent so that the binding context set by the XAML is in
            // place; a context of another type throws here.
            _model = (ProductViewModel)BindingContext;
        }
        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal(isAnimated: false);
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal(isAnimated: false);

            // Returning true stops the default back handling, so only the modal pop above runs.
            return true;

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Device.BeginInvokeOnMainThread(() =>
            {
                DependencyService.Get<ProductViewModel>().GetDataFromServer(true, false);
            });
        }
    }
}
