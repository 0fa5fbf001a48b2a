/*
 * Shows a customer info popup that hides through the dialog service when its close button is used
 * or a CustomerViewModel sends CloseCustomerInfoPopUp.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerInfoPopUp : PopUpPage
    {
        private CustomerViewModel _model;

        public CustomerInfoPopUp()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the binding context is set; the cast throws if it
            // is not a CustomerViewModel.
            _model = (CustomerViewModel)BindingContext;

            IsBackButtonPressed = true;

            MessagingCenter.Subscribe<CustomerViewModel>(this, "CloseCustomerInfoPopUp", message =>
            {
                DependencyService.Get<IDialogService>().HidePopup(this);
            });

        }

        public override void HidePopUp()
        {
            base.HidePopUp();
        }

        void PopUp_Close(object sender, System.EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
            // Only the button path moves focus to the product entry; the message path does not.
            DependencyService.Get<ProductViewModel>().FocusEntry();
        }
    }
}
