/*
 * A Xamarin.Forms view built from its XAML layout, whose handler asks the
 * DependencyService-resolved business setup view model to show electronic tender configuration.
 */
using Xamarin.Forms;
using POSCrossApp.ViewModels;
using POSCrossApp.Enums;

namespace POSCrossApp.Views.CustomViews
{
    public partial class SetTenderInfoView : ContentView
    {
        public SetTenderInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every property change the sender raises, not just one property, so the action
        /// may be requested several times.
        /// </summary>
        private void cb17_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var vm = DependencyService.Get<BusinessSetupViewModel>();
            vm.PerformAction(BusinessSetupPageActions.ShowElectronicTenderConfig);
        }
    }
}
