/*
 * Popup that closes with either a StatusRange taken from the slider's lower and upper values, or
 * null when cancelled.
 */
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockStatusRangePopUp
    {
        public StockStatusRangePopUp()
        {
            InitializeComponent();
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            // A null result tells the caller that no range was chosen.
            Dismiss(null);
        }
        private void Button_Clickedadd(object sender, System.EventArgs e)
        {
            // Convert.ToInt32 turns both slider values into whole numbers for Min and Max.
            Dismiss(new StatusRange {  Min = System.Convert.ToInt32(sldr.LowerValue), Max = System.Convert.ToInt32(sldr.UpperValue)});
        }
    }
}
