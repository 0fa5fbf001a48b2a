/*
 * Login page code-behind that keeps the LogInViewModel set by its XAML and asks it for the stored
 * business info each time the page appears.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogInPage : ContentPage
    {
        private LogInViewModel _model;

        public LogInPage()
        {
            InitializeComponent();
            // BindingContext is set by InitializeComponent, so it can only be read after that
            // call.
            _model = (LogInViewModel)BindingContext;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The branding (name, slogan, logo, background) comes from the stored business.
            _model.PerformAction(LogInPageActions.GetBusinessInfo);
        }
    }
}
