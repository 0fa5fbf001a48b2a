/*
 * Code-behind for a modal pay-out page that takes its CashDrawerViewModel from the binding context
 * after InitializeComponent, so the XAML must set that context or OnAppearing fails on a null
 * model. Each time the page appears it asks the model to reset its values, and the back button and
 * close button both leave through the navigation service. The entry handlers keep amount text
 * numeric after trimming '$' and '%', replace a lone leading zero, cap the amount at two decimals,
 * and swap "0.00" and "0" on focus.
 */
using POSCrossApp.ViewModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PayOutModel : ContentPage
    {
        CashDrawerViewModel _model;
        public PayOutModel()
        {
            InitializeComponent();

            _model = BindingContext as CashDrawerViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.PerformAction(Enums.CashDrawerPageActions.ResetValues);
 
        }
        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<Interfaces.INavigationService>(DependencyFetchTarget.GlobalInstance).GoBackModal();
            // Returning true tells the platform the back press is handled, so only the navigation
            // service closes the modal.
            return true;
        }
        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<Interfaces.INavigationService>(DependencyFetchTarget.GlobalInstance).GoBackModal();
        }
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Null texts, such as on the first assignment, are skipped; each Text reassignment
            // below raises this handler again.
            if (e.OldTextValue != null && e.NewTextValue != null)
            {

                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    (sender as Entry).Text = "0";
                }

                // A leading zero is replaced by the next typed digit: "0" becomes "05", and the
                // entry is set to "5".
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    double oldOutText;
                    bool outOldConvertedValue = double.TryParse(e.NewTextValue.Trim(new Char[] { '$', '%' }), out oldOutText);

                    if (outOldConvertedValue == false)
                    {
                        (sender as Entry).Text = e.OldTextValue;
                    }
                    
                    else if (e.NewTextValue.Length >= 2)
                    {
                       
                        (sender as Entry).Text = e.NewTextValue.Substring(1, 1);
                    }
                    else
                    {
                       
                        (sender as Entry).Text = e.OldTextValue;
                    }
                }


                double newOutText;
                // Text that won't parse, such as "1a", is reverted to the previous value.
                bool outNewConvertedValue = double.TryParse(e.NewTextValue.Trim(new Char[] { '$', '%' }), out newOutText);
                if (outNewConvertedValue == false)
                {
                    (sender as Entry).Text = e.OldTextValue;
                    return;
                }

                if (e.NewTextValue.Contains("."))
                {
                    // Counts the digits after the point: for "12.345", 6 - 1 - 2 = 3, which is
                    // more than 2, so the text is cut to "12.34".
                    if ((e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".")) > 2)
                    {
                        string newMRP = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                        (sender as Entry).Text = newMRP;
                        (sender as Entry).SelectionLength = newMRP.Length;
                    }
                }
            }
        }
        private void entry1_Focused(object sender, FocusEventArgs e)
        {
            // Clears the formatted zero while the entry is focused so typing replaces it.
            if ((sender as Entry).Text == "0.00") {
                (sender as Entry).Text = "0";
            }
           
        }
        private void entry1_Unfocused(object sender, FocusEventArgs e)
        {
            if ((sender as Entry).Text == "0")
            {
                (sender as Entry).Text = "0.00";
            }

        }
    }
}
