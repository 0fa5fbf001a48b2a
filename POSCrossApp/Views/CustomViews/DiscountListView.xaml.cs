/*
 * Code-behind for a Xamarin.Forms ContentView whose visual layout is declared in XAML.
 */
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    public partial class DiscountListView : ContentView
    {
        public DiscountListView()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
