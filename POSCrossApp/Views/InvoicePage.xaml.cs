/*
 * Code-behind for the invoice page: it takes its view model from the XAML binding context, loads
 * two lazily built views, and refreshes data when the page reappears. lazyView1 loads on
 * appearing; lazyView2 loads when the view model sends "InvLazyView2".
 */
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoicePage : ContentPage
    {
        InvoiceViewModel _model;

        public InvoicePage()
        {
            InitializeComponent();
            // The cast assumes the XAML sets BindingContext to an InvoiceViewModel, so it must
            // follow InitializeComponent.
            _model = (InvoiceViewModel)BindingContext;
            MessagingCenter.Subscribe<InvoiceViewModel>(this, "InvLazyView2", async (message) =>
            {
                if (!lazyView2.IsLoaded)
                    await lazyView2.LoadViewAsync();
            });
        }

        void Open_FlyOut(object sender, EventArgs e)
        {
            Xamarin.Forms.Shell.Current.FlyoutIsPresented = true;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // When IsRefresh is false, this appearance skips the refresh and re-arms it for the
            // next one.
            if (_model.IsRefresh)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The first refreshing appearance only sets the shared IsSetTab flag; later
                    // ones reset the tab and both search strings before fetching from the server.
                    if (!GlobalVariables.Instance.IsSetTab)
                        GlobalVariables.Instance.IsSetTab = true;
                    else
                    {
                        _model.PerformAction(InvoicePageActions.SetFirstTab);
                        _model.SearchString = "";
                        _model.SearchString1 = "";
                        _model.PerformAction(InvoicePageActions.GetDataFromServer);
                    }
                });
            }
            else
                _model.IsRefresh = true;

            if (!lazyView1.IsLoaded)
                await lazyView1.LoadViewAsync();
            
        }
    }
}
