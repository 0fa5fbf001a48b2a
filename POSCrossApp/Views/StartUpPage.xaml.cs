/*
 * Startup page that takes its view model from the binding context and asks it to fetch version
 * info each time the page appears.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartUpPage : ContentPage
    {
        private StartUpViewModel _model;

        public StartUpPage()
        {
            InitializeComponent();
            // Read after InitializeComponent so any BindingContext declared in the XAML is already
            // set.
            _model = (StartUpViewModel)BindingContext;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            Device.BeginInvokeOnMainThread(() =>
            {
                // Skipped when no view model was bound.
                _model?.PerformAction(StartUpPageActions.FetchVersionInfo);
            });
        }
    }
}
