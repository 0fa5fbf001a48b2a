using System;
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettCashDropInfoView : ContentView
    {

        public SettCashDropInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by both amount entries. Setting Text here raises TextChanged again, so each
        /// rewrite is checked again as new input.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            //check if old test value is not null
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                //For deletion
                //check if new text is empty ""
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    //set text to initial value
                    ((Entry)sender).Text = "0";
                }

                //For initial value
                //check if old text length is 1 and has 0 
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    //check if input is double and new text length is at least 2
                    if (double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                    {
                        // Replaces the leading zero with the digit typed after it, e.g. "05"
                        // becomes "5".
                        if (e.NewTextValue.Length >= 2)
                            ((Entry)sender).Text = e.NewTextValue.Substring(1, 1);
                        else
                            ((Entry)sender).Text = e.OldTextValue;
                    }
                    else
                        ((Entry)sender).Text = e.OldTextValue;

                }

                //check if input is double
                if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                {
                    //set old text value if true
                    ((Entry)sender).Text = e.OldTextValue;
                    // Stops here so the decimal trim below never runs on rejected text.
                    return;
                }

                // Digits after the dot are Length - 1 - IndexOf("."); "12.345" gives 6 - 1 - 2 =
                // 3, which is over the limit.
                if (e.NewTextValue.Contains(".") && ((e.NewTextValue.Length - 1) - e.NewTextValue.IndexOf(".")) > 2)
                {
                    // Keeps the dot plus two digits, so "12.345" becomes "12.34".
                    var cleanText = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                    ((Entry)sender).Text = cleanText;
                    ((Entry)sender).SelectionLength = cleanText.Length;
                }
            }

        }
    }
}
