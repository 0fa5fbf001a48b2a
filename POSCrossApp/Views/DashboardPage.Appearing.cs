/*
 * When the page appears, it subscribes to battery changes, queues view model actions on the main
 * thread that load local data, clear the product search and focus the entry, then loads two lazy
 * views in turn.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.ViewModels;
using System;
using System.Threading.Tasks;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Enums;
using POSCrossApp.CustomControls;

namespace POSCrossApp.Views
{
    public partial class DashboardPage : ContentPage
    {
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            try
            {
                Battery.BatteryInfoChanged += Battery_BatteryInfoChanged;

                if (!_model.IsInitialized)
                {
                    _model.IsInitialized = true;
                }

                // The queued work runs apart from this method, so the lazy view loads below do not
                // wait for it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.GetDataFromLocal);
                    DependencyService.Get<ProductViewModel>().SearchString = "";
                    DependencyService.Get<ProductViewModel>().PerformAction(ProductActions.ShowFunctionButtons);
                    // Focus is requested one second after the search reset and the button display.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    DependencyService.Get<ProductViewModel>().FocusEntry();
                });
            }
            catch (Exception)
            {
            }

            // Each view is loaded only if not yet loaded, and lazyView3 starts after lazyView2
            // finishes.
            if (!lazyView2.IsLoaded)
            {
                await lazyView2.LoadViewAsync();
            }

            if (!lazyView3.IsLoaded)
            {
                await lazyView3.LoadViewAsync();
            }
        }
    }
}
