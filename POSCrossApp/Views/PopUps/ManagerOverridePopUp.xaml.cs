using System;
using POSCrossApp.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    /// <summary>
    /// Asks for a manager's override code; UserViewModel.CheckRight grants the right only when the
    /// result reads "true".
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerOverridePopUp : Popup
    {
        public ManagerOverridePopUp()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            Dismiss("false");
        }

        private async void Button_ClickedOk(object sender, EventArgs e)
        {
            var granted = await DependencyService.Get<UserViewModel>().ManagerOverride(entry.Text, true, true);
            Dismiss(granted ? "true" : "false");
        }
    }
}
