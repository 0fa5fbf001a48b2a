using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartView : ContentView
    {
        public CartView()
        {
            InitializeComponent();

            // CartViewModel.AddToCart puts new lines at the top and asks the list to scroll there.
            MessagingCenter.Subscribe<CartViewModel>(this, "ScrollToTop", (message) =>
            {
                if (message.CartItems.Count > 0)
                    CartList.ScrollTo(0);
            });
        }
    }
}
