/*
 * A modal page whose view model comes from the binding context set in its XAML; the close button
 * stops scanning before leaving the modal.
 */
using POSCrossApp.ViewModels;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BluetoothDevicesModel : ContentPage
    {
        BlueToothDeviceViewModel _model;
        public BluetoothDevicesModel()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which sets the binding context read here.
            _model = (BlueToothDeviceViewModel)BindingContext;
        }
        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal();
            // Returning true marks the press as handled, so Xamarin.Forms does not also pop.
            return true;
        }
        private async void Button_Close(object sender, System.EventArgs e)
        {
            _model.StopScanning();
            await DependencyService.Get<INavigationService>().GoBackModal();
        }
    }
}
