/*
 * Keeps an Entry holding a money-style number: clearing it leaves "0", a leading zero gives way to
 * the next typed digit, text that won't parse as a double after trimming $ and % is rolled back,
 * and decimals are cut to two places.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetCashDropInfoView : ContentView
    {
        public SetCashDropInfoView()
        {
            InitializeComponent();
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both texts must be non-null, because Length and the comparisons below read them.
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                // Deleting the only character shows "0" rather than empty text.
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    ((Entry) sender).Text = "0";
                    return;
                }

                //For input only numbers
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    // When the old text is "0", typing "5" gives "05", which becomes "5";
                    // unparsable input reverts to "0".
                    if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out double result))
                    {
                        ((Entry) sender).Text = e.OldTextValue;
                    }
                    else if (e.NewTextValue.Length >= 2)
                    {
                        ((Entry) sender).Text = e.NewTextValue.Substring(1, 1);
                    }
                    else
                    {
                        ((Entry) sender).Text = e.OldTextValue;
                    }
                }

                //For input number and decimal
                if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                {
                    ((Entry) sender).Text = e.OldTextValue;
                }
                else
                {
                    // For "12.345", IndexOf is 2 and 6-1-2 = 3 > 2, so Substring(0, 5) keeps
                    // "12.34".
                    if (e.NewTextValue.Contains(".") && e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".") > 2)
                    {
                        string str = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                        ((Entry) sender).Text = str;
                        ((Entry) sender).SelectionLength = str.Length;
                    }
                }
            }
        }
    }
}
