/*
 * Modal page for adding or editing a customer: it closes itself through the navigation service on
 * back or close, and asks the page's view model for a zip lookup when an entry loses focus.
 */
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class AddEditCustomerModel : ContentPage
    {
        private CustomerViewModel _model;
        public AddEditCustomerModel()
        {
            InitializeComponent();

            // Read after InitializeComponent so any context the XAML sets is in place.
            _model = (CustomerViewModel)base.BindingContext;
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<Interfaces.INavigationService>().GoBackModal(false);
            // Returning true suppresses the default back handling.
            return true;
        }

        private async void Button_Close(object sender, System.EventArgs e)
        {
            _model.IsCustomerEdit = false;
            await DependencyService.Get<Interfaces.INavigationService>().GoBackModal(false);
        }

        private void BorderlessEntry_Unfocused(object sender, FocusEventArgs e)
        {
            CustomControls.BorderlessEntry entry = sender as CustomControls.BorderlessEntry;

            // "02134" triggers the lookup; "1234" or "12a45" does not.
            if (int.TryParse(entry.Text, out _) && entry.Text.Length == 5)
            {
                _model.PerformAction(Enums.CustomerPageActions.GetZipInfoService);
            }

        }
    }
}
