using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAddDiscountPopUp : PopUpPage
    {
        private DiscountViewModel _model;

        public EditAddDiscountPopUp()
        {
            InitializeComponent();
            _model = (DiscountViewModel)BindingContext;
            IsBackButtonPressed = true;
        }

        private void PopUp_Close(object sender, System.EventArgs e)
        {
            // As on the add/edit page, closing drops out of edit mode.
            _model.IsDiscountEdit = false;
            DependencyService.Get<IDialogService>().HidePopup(this);
        }
    }
}
