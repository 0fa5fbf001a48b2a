/*
 * Modal page code-behind that closes itself through the injected navigation service, from either
 * the hardware back button or a close button.
 */
using POSCrossApp.Interfaces;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailInvoiceModel : ContentPage
    {
        public DetailInvoiceModel()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal(false);
            // Returning true marks the back press as handled, so Xamarin.Forms does not also run
            // its default back navigation.
            return true;
        }

        async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }
    }
}
