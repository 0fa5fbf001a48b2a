/*
 * Shows the given strings in a list inside a modal page and closes it on the first selection or
 * tap. The chosen item's index, or -1 for the tap gesture, is stored as the page's integer
 * navigation result before the modal closes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using System;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionSheetPopUpModal : BasePage<int>
    {
        public ActionSheetPopUpModal(string[] items)
        {
            InitializeComponent();

            int height = 0;

            foreach (string item in items)
            {
                // Each item adds 50 to the height, capped at 700: 3 items give 150, while 20 items
                // stop at 700 after 14.
                if(height >= 700)
                {
                    break;
                }

                height += 50;
            }

            this.list.HeightRequest = height;
            this.list.ItemsSource = items;
        }

        private async void list_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The result is set before closing, so it is already in place when the modal is
            // dismissed.
            this._navigationResut = e.SelectedItemIndex;
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // -1 means no item was chosen.
            this._navigationResut = -1;
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }
    }
}
