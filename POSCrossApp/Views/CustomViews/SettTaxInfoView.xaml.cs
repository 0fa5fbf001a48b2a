/*
 * Keeps a numeric tax entry valid as the user types: the handler reverts non-numeric input, turns
 * a cleared one-character field into "0", drops a leading zero and cuts decimals to two places.
 */
using POSCrossApp.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettTaxInfoView : ContentView
    {
        public SettTaxInfoView()
        {
            InitializeComponent();
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                // Deleting the last character leaves "0" rather than an empty field.
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                    ((Entry)sender).Text = "0";

                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    double result;
                    if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out result))
                        ((Entry)sender).Text = e.OldTextValue;
                    else
                    {
                        // Drops the leading zero: old "0" and new "05" give "5"; a one-character
                        // new value restores "0".
                        if (e.NewTextValue.Length >= 2)
                            ((Entry)sender).Text = e.NewTextValue.Substring(1, 1);
                        else
                            ((Entry)sender).Text = e.OldTextValue;
                    }
                }
                // Dollar and percent signs are trimmed before parsing, so "$12" and "5%" count as
                // numeric.
                if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                {
                    ((Entry)sender).Text = e.OldTextValue;
                    return;
                }
                else if (e.NewTextValue.Contains(".") &&
                        (e.NewTextValue.Length - 1) - e.NewTextValue.IndexOf(".") > 2)
                {
                    // With "1.234" the point is at index 1, so Substring(0, 4) keeps "1.23".
                    var truncated = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                    ((Entry)sender).Text = truncated;
                    ((Entry)sender).SelectionLength = truncated.Length;
                }
            }
        }
    }
}
