/*
 * Code-behind for the dashboard page: it takes its view model from the binding context set up by
 * the XAML, then hands named popups and a search entry to that model and to a product view model
 * fetched from DependencyService. A "DashLazyView1" message from ProductViewModel loads a lazy
 * view. Taps show the keyboard and focus the search entry, and battery changes update the model's
 * level.
 */
using System;
using POSCrossApp.CustomControls;
using POSCrossApp.Helpers;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : ContentPage
    {
        DashboardViewModel _model;
        public DashboardPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the binding context; a different context
            // type makes the cast throw.
            _model = (DashboardViewModel)BindingContext;

            DependencyService.Get<ProductViewModel>().ProductPopUp = ProductPopUp;
            _model.CustomerInfoPopUp = CustomerInfoPopUp;
            _model.EditAddCustomerPopUp = EditAddCustomerPopUp;
            _model.SearchCustomerPopUp = SearchCustomerPopUp;

            // Android uses the second search entry and other platforms the first, so the product
            // model holds only one.
            if (Device.RuntimePlatform == "Android")
                DependencyService.Get<ProductViewModel>().BorderlessEntry2 = searchProductEntry2;
            else
                DependencyService.Get<ProductViewModel>().BorderlessEntry1 = searchProductEntry1;

            MessagingCenter.Subscribe<ProductViewModel>(this, "DashLazyView1", async (message) =>
            {
                // Repeated messages load the view only once.
                if (!lazyView1.IsLoaded)
                    await lazyView1.LoadViewAsync();
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Battery.BatteryInfoChanged -= Battery_BatteryInfoChanged;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            DependencyService.Get<ProductViewModel>().ShowKeyboard();
            if (Device.RuntimePlatform == "Android")
                searchProductEntry2.Focus();
            else
            searchProductEntry1.Focus();
        }

        private void Battery_BatteryInfoChanged(object sender, BatteryInfoChangedEventArgs e)
        {
           _model.BatteryLevel = e.ChargeLevel;
           // Raises the change on the page, not on the view model.
           OnPropertyChanged("BatteryLevel");
        }
    }
}
