/*
 * On its first appearance the home page has the user and home view models load the user and check
 * today's money; on every appearance it starts a cash-customer invoice if the cart has none.
 */
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.Views
{
    public partial class HomePage : ContentPage
    {
        private HomeViewModel _model;

        public HomePage()
        {
            InitializeComponent();
            // The cast requires the BindingContext set up by InitializeComponent to be a
            // HomeViewModel, and it throws otherwise.
            _model = (HomeViewModel)BindingContext;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!_model.IsInitialized)
            {
                // The flag is set before the actions run, so this block runs only once for this
                // model.
                _model.IsInitialized = true;
                DependencyService.Get<UserViewModel>().PerformAction(UserPageActions.GetUser);
                DependencyService.Get<HomeViewModel>().PerformAction(HomePageActions.CheckTodayMoney);
            }

            var invoice = DependencyService.Get<CartViewModel>().CurrentInvoice;
            if (invoice is null)
            {
                DependencyService.Get<CustomerViewModel>().SelectCashCustomer();
                DependencyService.Get<CartViewModel>().PerformAction(CartActions.CreateInvoice);
            }
        }
    }
}
