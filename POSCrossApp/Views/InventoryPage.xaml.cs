/*
 * Code-behind for the inventory page. It reads its InventoryViewModel from the XAML binding
 * context and fetches the product, department, stock, vendor and manufacturer view models from
 * DependencyService. The first lazy view loads when the page appears; the other four load when
 * InventoryViewModel sends the matching message. On each appearance, the IsRefresh and global
 * IsSetTab flags decide whether to return to the first tab, clear the searches and reload every
 * list from the server.
 */
using System;
using Xamarin.Forms;
using POSCrossApp.Utilities;
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Views
{
    public partial class InventoryPage : ContentPage
    {
        #region DataBound
        InventoryViewModel _model;
        ProductViewModel _productModel;
        DepartmentViewModel _departmentModel;
        StockViewModel _stockModel;
        VendorViewModel _vendorModel;
        ManufacturerViewModel _manufacturerModel;
        #endregion

        #region CTors
        public InventoryPage()
        {
            InitializeComponent();

            //databound
            _model = (InventoryViewModel)BindingContext;
            _productModel = DependencyService.Get<ProductViewModel>();
            _departmentModel = DependencyService.Get<DepartmentViewModel>();
            _stockModel = DependencyService.Get<StockViewModel>();
            _vendorModel = DependencyService.Get<VendorViewModel>();
            _manufacturerModel = DependencyService.Get<ManufacturerViewModel>();

            // Gives the view model the page's popup so it can show product details itself.
            _model.ProductInfoPopUp = ProductInfoPopUp;

            // Each message name maps to one lazy view, and the IsLoaded check means repeated
            // messages load that view only once.
            MessagingCenter.Subscribe<InventoryViewModel>(this, "InvLazyView2", async (message) =>
                {
                    if (!lazyView2.IsLoaded)
                    {
                        await lazyView2.LoadViewAsync();
                    }
                });
            MessagingCenter.Subscribe<InventoryViewModel>(this, "InvLazyView3", async (message) =>
                {
                    if (!lazyView3.IsLoaded)
                    {
                        await lazyView3.LoadViewAsync();
                    }
                });
            MessagingCenter.Subscribe<InventoryViewModel>(this, "InvLazyView4", async (message) =>
                {
                    if (!lazyView4.IsLoaded)
                    {
                        await lazyView4.LoadViewAsync();
                    }
                });
            MessagingCenter.Subscribe<InventoryViewModel>(this, "InvLazyView5", async (message) =>
                {
                    if (!lazyView5.IsLoaded)
                    {
                        await lazyView5.LoadViewAsync();
                    }
                });
        }
        #endregion

        #region Methods
        /// <summary>
        /// Event handler that opens the Shell flyout menu.
        /// </summary>
        private void Open_FlyOut(object sender, EventArgs e)
        {
            Shell.Current.FlyoutIsPresented = true;
        }
        #endregion

        #region Events

        #endregion
        /// <summary>
        /// An async void override, so the lazy view load at the end is not awaited by the caller of
        /// OnAppearing.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // code divided into two parts to fix lazyview issue
            if (_model.IsRefresh)
            {
                // The refresh work is posted to the main thread rather than run inline.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The first refresh pass only sets the global flag and skips reloading; later
                    // passes reset and reload. For example, the first appearance sets IsSetTab and
                    // the second one reloads.
                    if (!GlobalVariables.Instance.IsSetTab)
                    {
                        GlobalVariables.Instance.IsSetTab = true;
                    }
                    else
                    {
                        // Searches are cleared before each fetch so the reload returns unfiltered
                        // lists.
                        _model.PerformAction(InventoryActions.SetFirstTab);
                        _productModel.SearchString = "";
                        DependencyService.Get<ProductViewModel>().GetDataFromServer(true, false);
                        _departmentModel.SearchString = "";
                        _departmentModel.PerformAction(DepartmentPageActions.GetDataFromServer);
                        _vendorModel.SearchString = "";
                        _vendorModel.PerformAction(VendorPageActions.GetDataFromServer);
                        _manufacturerModel.SearchString = "";
                        _manufacturerModel.PerformAction(ManufacturerPageActions.GetDataFromServer);
                        _stockModel.PerformAction(StockActions.GetDataFromServer);
                    }
                });
            }
            else
            {
                // When IsRefresh is false, this appearance skips the refresh and sets the flag
                // again so the next appearance refreshes.
                _model.IsRefresh = true;
            }

            // The first lazy view loads only once, on the first appearance.
            if (!lazyView1.IsLoaded)
            {
                await lazyView1.LoadViewAsync();
            }
        }
    }
}
