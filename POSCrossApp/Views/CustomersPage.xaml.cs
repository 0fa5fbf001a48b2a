/*
 * Code-behind for a customers screen: the constructor takes the view model from the XAML binding
 * context and gives it the add/edit popup, and each appearance fetches customers from the server
 * if none are held, then loads the lazy view once.
 */
using System;
using System.Linq;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.Views {
    public partial class CustomersPage : ContentPage {
        CustomerViewModel _model;

        public CustomersPage() {
            InitializeComponent();
            // The cast relies on the XAML setting a CustomerViewModel as BindingContext during
            // InitializeComponent; if none is set, the next line throws.
            _model = (CustomerViewModel)BindingContext;
            _model.AddEditCustomerPopUp = AddEditCustomerPopUp;
        }

        void Open_FlyOut(object sender, EventArgs e) =>
        Xamarin.Forms.Shell.Current.FlyoutIsPresented = true;

        protected override async void OnAppearing(){
            base.OnAppearing();
            Device.BeginInvokeOnMainThread(() => {
                // Only an empty list triggers a fetch, so returning to the page keeps loaded
                // customers; the search text is cleared first.
                if (!_model.Customers.Any()){
                    _model.SearchString = "";
                    _model.PerformAction(CustomerPageActions.GetDataFromServer);
                }
            });

            // The IsLoaded check stops repeated appearances from loading the view again.
            if (!lazyView.IsLoaded) {
                await lazyView.LoadViewAsync();
            }
        }
    }
}
