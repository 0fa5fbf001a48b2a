/*
 * Modal cash drop page that shares the cash drawer view model from its binding context and resets
 * that model's values each time the page appears. The back button is blocked while the configured
 * cash drop warning limit is reached. The amount entry is filtered as the user types, so it stays
 * a number with at most two decimal places.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class DropCashModel : ContentPage
    {
        ViewModels.CashDrawerViewModel _model;
        public DropCashModel()
        {
            InitializeComponent ();
            // The context is read after InitializeComponent so that anything the XAML sets is in
            // place; a context of another type makes this cast throw.
            _model = (ViewModels.CashDrawerViewModel)BindingContext;
        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.PerformAction(CashDrawerPageActions.ResetValues);
        }


        protected override bool OnBackButtonPressed()
        {
            try
            {
                // For example, with the limit on, a threshold of 500 and 520 taken today, the page
                // stays open. Any exception in this check is swallowed and the page closes.
                if (GlobalVariables.Instance.Business.Register.CashDropConfig.UseCashDropWarningLimit && (DependencyService.Get<ViewModels.HomeViewModel>().TodayMoney.Money >= Convert.ToInt32(GlobalVariables.Instance.Business.Register.CashDropConfig.CashDropThreshhold)))
                {
                    DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please do Cash Drop First!", "Ok");
                    // Returning true marks the back press as handled, so the page stays open.
                    return true;
                }
            }
            catch (Exception)
            {
            }
            DependencyService.Get<INavigationService>().GoBackModal(false);
            return true;
        }

        private async void Button_Close(object sender, EventArgs e)
        {
             DependencyService.Get<INavigationService>().GoBackModal(false);
        }

        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                // Deleting the last remaining character puts "0" back, so the field is never left
                // empty.
                if (e.NewTextValue == "" && (e.OldTextValue.Length == 1))
                {
                    ((Entry)sender).Text = "0";
                }

                // When the old text is "0", the typed digit replaces it, so "05" becomes "5".
                // Non-numeric or one-character text keeps "0".
                if (e.OldTextValue.Length == 1 && (e.OldTextValue == "0"))
                {
                    if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _))
                    {
                        ((Entry)sender).Text = e.OldTextValue;
                    }
                    else if (e.NewTextValue.Length >= 2)
                    {
                        ((Entry)sender).Text = e.NewTextValue.Substring(1, 1);
                    }
                    else
                    {
                        ((Entry)sender).Text = e.OldTextValue;
                    }
                }

                // Text that does not parse as a double once '$' and '%' are trimmed reverts to the
                // previous text.
                if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out _)) { ((Entry)sender).Text = e.OldTextValue; return; }

                // More than two digits after the point are cut to two: "12.345" has three, so it
                // becomes "12.34".
                if (e.NewTextValue.Contains(".") && ((e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".")) > 2))
                {
                    string truncated = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                    ((Entry)sender).Text = truncated;
                    ((Entry)sender).SelectionLength = truncated.Length;
                }

            }
        }
    }
}
