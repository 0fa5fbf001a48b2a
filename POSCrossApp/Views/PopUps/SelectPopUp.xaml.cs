/*
 * Shows the given strings in a list popup and returns the tapped item's index, or -1 when
 * dismissed by tapping outside.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    public partial class SelectPopUp : Popup<int>
    {
        public SelectPopUp(string[] items)
        {
            InitializeComponent();

            // Height starts at 100 and grows 50 per item until it reaches 700. For example, 3
            // items give 250, and 13 or more stop at 700.
            var size = 100;

            foreach (var i in items)
            {
                if (size >= 700)
                    break;
                size = size + 50;
            }

            Size = new Size(500, size);

            list.ItemsSource = items;
        }

        private void list_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            Dismiss(e.SelectedItemIndex);
        }

        protected override void LightDismiss()
        {
            // -1 means no item was chosen.
            Dismiss(-1);
        }
    }
}
