/*
 * Shows the given strings as a modal list and returns the chosen index, or -1 when the tap gesture
 * fires, through the inherited _navigationResut field before closing the modal.
 */
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPopUpModal : BasePage<int>
    {
        public SelectPopUpModal(string[] items)
        {
            InitializeComponent();
            // The list grows 50 per item and stops at 700, so 3 items give 150 and 20 items give
            // 700.
            int height = 0;
            foreach (var i in items)
            {
                if (height >= 700)
                    break;

                height += 50;
            }
            list.HeightRequest = height;
            list.ItemsSource = items;
        }

        async void list_ItemSelected(System.Object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            // The result is stored before the modal is popped.
            _navigationResut = e.SelectedItemIndex;
            await DependencyService.Get<INavigationService>().GoBackModal();
        }

        async void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            _navigationResut = -1;
            await DependencyService.Get<INavigationService>().GoBackModal();
        }
    }
}
