using POSCrossApp.Interfaces;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    /// <summary>
    /// The settings page's add-register form: the fields of SettingViewModel.AddEditRegister and its
    /// SaveRegister action.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddEditRegisterModel : ContentPage
    {
        public AddEditRegisterModel()
        {
            InitializeComponent();
        }

        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal();
        }
    }
}
