/*
 * Hosts the business setup screen, whose view model comes from the XAML binding context and whose
 * sections are lazy views loaded on demand. On first appearance the page marks the model
 * initialized, asks it to fetch states and auto-select a business, then loads the first lazy view.
 * Later views load when the view model publishes named messages through MessagingCenter. The close
 * button leaves through the modal navigation service.
 */
using POSCrossApp.Services;
using System;
using POSCrossApp.ViewModels;
using POSCrossApp.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.CustomControls;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models;
using POSCrossApp.Interfaces;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupPage : ContentPage
    {
        private BusinessSetupViewModel _model;

        public SetupPage()
        {
            InitializeComponent ();
            // InitializeComponent must run first because it builds the binding context from XAML;
            // the cast throws if that context is another type.
            _model = (BusinessSetupViewModel)BindingContext;
            
            // Each subscription maps a message name sent by a BusinessSetupViewModel to loading
            // one lazy view. "InvLazyView2" is used here and on the next subscription, so that one
            // message loads both lazyView2 and lazyView3.
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView2", async (message) => { await lazyView2.LoadViewAsync(); });

            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView2", async (message) => { await lazyView3.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView3", async (message) => { await lazyView4.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView4", async (message) => { await lazyView5.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView5", async (message) => { await lazyView6.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView6", async (message) => { await lazyView7.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView7", async (message) => { await lazyView8.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView8", async (message) => { await lazyView9.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView10", async (message) => { await lazyView10.LoadViewAsync(); });
            MessagingCenter.Subscribe<BusinessSetupViewModel>(this, "InvLazyView11", async (message) => { await lazyView11.LoadViewAsync(); });
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // The flag lives on the view model, so the state fetch and auto-selection run once per
            // model instance even if the page appears again.
            if (!_model.IsInitialized)
            {
                _model.IsInitialized = true;
                _model.PerformAction(BusinessSetupPageActions.GetStates);
                _model.PerformAction(BusinessSetupPageActions.AutoSelectBusiness);
            }

            // Runs on every appearance, not only the first.
            await lazyView1.LoadViewAsync();
        }

        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

    }
}
