/*
 * Wires the discount screen to its view model, hands it the popups, and on each appearance reloads
 * local discounts if needed and loads the lazy view once.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscountPage : ContentPage
    {
        DiscountViewModel _model;
        public DiscountPage()
        {
            InitializeComponent();
            // Reads the view model that the XAML sets up, so this must come after
            // InitializeComponent.
            this._model = (BindingContext as DiscountViewModel);
            _model.DiscountDetailPopUp = DiscountDetailPopUp;
            _model.AddEditDiscountPopUp = EditAddDiscountPopUp;
        }


        private void Open_FlyOut(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = true;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            Device.BeginInvokeOnMainThread(() =>
            {
                // Reloads when the list is empty or an old search filter remains; the filter is
                // cleared first.
                if (!_model.Discounts.Any() || !string.IsNullOrEmpty(_model.SearchString))
                {
                    _model.SearchString = "";
                    _model.PerformAction(DiscountPageActions.GetDataFromLocal);
                }
            });

            // The lazy view loads only on the first appearance.
            if (!lazyView.IsLoaded)
                await lazyView.LoadViewAsync();
        }

    }
}
