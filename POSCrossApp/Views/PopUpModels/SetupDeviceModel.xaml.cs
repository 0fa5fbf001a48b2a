/*
 * Page code-behind that builds its compiled XAML layout and handles a close button by asking the
 * registered INavigationService to go back via GoBackModal.
 */
using System;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupDeviceModel : ContentPage
    {
        public SetupDeviceModel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// async void matches the event-handler signature, so an exception from GoBackModal cannot
        /// be caught by whatever raised the event.
        /// </summary>
        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }
    }
}
