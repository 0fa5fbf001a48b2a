/*
 * Login page whose tap handler opens the privacy policy in the device browser, falling back to an
 * alert from the registered dialog service when opening throws.
 */
using System;
using POSCrossApp.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace POSCrossApp.Views
{
    public partial class ClientLogInPage : ContentPage
    {
        public ClientLogInPage()
        {
            InitializeComponent();
        }

        async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            try
            {
                await Browser.OpenAsync("https://terms.example/privacy-policy");
            }
            catch (Exception ex)
            {
                // Any exception from the browser call lands here and shows this same alert.
                await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Currently there is no browser install on your device.", "Ok");
            }
        }
    }
}
