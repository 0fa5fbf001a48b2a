/*
 * Keeps an Entry's text numeric, optionally wrapped in '$' or '%', with at most two decimal
 * places, by checking each edit in the TextChanged handler and writing a corrected value back.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.CustomViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetInvoicInfoView : ContentView
    {
        public SetInvoicInfoView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs only when both old and new text are non-null, so a change from a null value passes
        /// through unchecked.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                // Deleting the last character writes '0', but the empty new text then fails the
                // parse below, which writes the old text back.
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    ((Entry)sender).Text = "0";
                }
                // When the field held only '0', the next keystroke replaces it: '05' becomes '5'
                // by keeping the second character, and a non-numeric edit restores '0'.
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    bool isDouble = double.TryParse(e.NewTextValue.Trim('$', '%'), out _);
                    if (!isDouble)
                    {
                        ((Entry)sender).Text = e.OldTextValue;
                    }
                    else
                    {
                        if (e.NewTextValue.Length >= 2)
                        {
                            ((Entry)sender).Text = e.NewTextValue.Substring(1, 1);
                        }
                        else
                        {
                            ((Entry)sender).Text = e.OldTextValue;
                        }
                    }
                }

                // Trimming '$' and '%' lets a currency or percent sign surround the number; any
                // other text that does not parse is undone by restoring the previous text.
                if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                {
                    ((Entry)sender).Text = e.OldTextValue;
                }
                else
                {
                    // Limit 2 decimal places
                    if (e.NewTextValue.Contains(".") && (e.NewTextValue.Length - 1) - e.NewTextValue.IndexOf(".") > 2)
                    {
                        // Example: '12.345' has its dot at index 2, so taking the first 2+2+1=5
                        // characters gives '12.34'.
                        string truncated = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                        ((Entry)sender).Text = truncated;
                        ((Entry)sender).SelectionLength = truncated.Length;
                    }
                }
            }
        }
    }
}
