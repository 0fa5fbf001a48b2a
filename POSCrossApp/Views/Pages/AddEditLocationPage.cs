using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;

namespace POSCrossApp.Views.Pages
{
    /// <summary>
    /// The setup wizard's location form shown as a page of its own.
    /// </summary>
    public class AddEditLocationPage : BasePage<int?>
    {
        public AddEditLocationPage()
        {
            BindingContext = DependencyService.Get<BusinessSetupViewModel>();
            Content = new SetAddLocationInfoView();
        }
    }
}
