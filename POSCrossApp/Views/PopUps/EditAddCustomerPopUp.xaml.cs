/*
 * A popup page for adding or editing a customer, driven by the CustomerViewModel in its binding
 * context; it hides itself when that view model sends "CloseAddEditCustomerPopUp" or the close
 * handler runs.
 */
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAddCustomerPopUp : CustomControls.PopUpPage
    {
        #region DECLARE
        CustomerViewModel _model;
        #endregion
        #region CONSTRUCTOR    
        public EditAddCustomerPopUp()
        {
            InitializeComponent();
            // Must follow InitializeComponent so a binding context set in the XAML is already in
            // place.
            _model = (CustomerViewModel)BindingContext;
            IsBackButtonPressed = true;

            MessagingCenter.Subscribe<CustomerViewModel>(this, "CloseAddEditCustomerPopUp", (message) =>
            {
                DependencyService.Get<IDialogService>().HidePopup(this);
            });
        }
        #endregion

        #region METHOD
        public override void HidePopUp()
        {
            base.HidePopUp();
        }
        #endregion


        private void PopUp_Close(object sender, System.EventArgs e)
        {
            // Resets the view model's edit flag before hiding.
            _model.IsCustomerEdit = false;
            DependencyService.Get<IDialogService>().HidePopup(this);
        }

        private void BorderlessEntry_Unfocused(object sender, FocusEventArgs e)
        {
            var entry = (Entry)sender;
            // A 5-digit zip fills the city and state, as in AddEditCustomerModel.
            if (int.TryParse(entry.Text, out _) && entry.Text.Length == 5)
                _model.PerformAction(Enums.CustomerPageActions.GetZipInfoService);
        }
    }
}
