using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchCustomerPopUp : PopUpPage
    {
        public SearchCustomerPopUp()
        {
            InitializeComponent();
            IsBackButtonPressed = true;
        }

        void PopUp_Close(object sender, System.EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
        }
    }
}
