/*
 * Modal page for adding a department. It uses the view model it finds as its binding context, asks
 * that view model to load department data from the server each time the page appears, and closes
 * itself through the navigation service from either the close button or the back button.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddDepartmentModel : ContentPage
    {
        private DepartmentViewModel _model;
        public AddDepartmentModel()
        {
            InitializeComponent();
            // Relies on BindingContext already holding a DepartmentViewModel once
            // InitializeComponent returns; any other type makes this cast throw.
            _model = (DepartmentViewModel)BindingContext;
        }
        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal();
            // Returning true marks the back press as handled, so only GoBackModal closes the page.
            return true;
        }
        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Queues the server load on the main thread instead of running it inside the
            // OnAppearing call.
            Device.BeginInvokeOnMainThread(() =>
            {
                _model.PerformAction(DepartmentPageActions.GetDataFromServer);
            });
        }
    }
}
