/*
 * Modal page for picking a customer, bound to a CustomerViewModel from its binding context. The
 * back button and close button both pop the modal through the navigation service. Each time the
 * page appears, a leftover search or an empty list triggers a server reload.
 */
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCustomerModel : ContentPage
    {
        private CustomerViewModel _model;
        public SelectCustomerModel()
        {
            InitializeComponent();
            // Read after InitializeComponent, which is where a context set in the XAML would be
            // assigned.
            _model = (CustomerViewModel)BindingContext;
        }
        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal(false);
            // Returning true stops the default back handling, so only GoBackModal runs.
            return true;
        }
        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Device.BeginInvokeOnMainThread(() =>
            {
                // Skipped when there is no search and customers are already loaded, so reopening
                // the page keeps the current list.
                if (!string.IsNullOrEmpty(_model.SearchString) || !_model.Customers.Any())
                {
                    _model.SearchString = "";
                    DependencyService.Get<CustomerViewModel>().GetDataFromServer(true, false);
                }
            });
        }
    }
}
