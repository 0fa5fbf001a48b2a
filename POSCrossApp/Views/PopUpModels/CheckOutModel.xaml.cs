/*
 * Code-behind for a modal checkout page that drives a checkout view model taken from the page's
 * BindingContext. Each time the page appears it asks that model to load the current invoice and
 * raise tenders, and resets a shared signature counter. The hardware back button and the close
 * button both pop the modal. A text-changed handler keeps an entry numeric, allowing '$' and '%',
 * replacing a lone leading zero and capping decimals at two.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckOutModel : ContentPage
    {
        private CheckOutViewModel _model;

        public CheckOutModel()
        {
            InitializeComponent();
            TendersList.ItemTemplate = new DataTemplate(LoadDataTemplate);
            // This must run after InitializeComponent, since the cast reads whatever
            // BindingContext that call set; if none was set, _model is null and OnAppearing fails.
            this._model = (CheckOutViewModel)this.BindingContext;
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal(false);
            // Returning true suppresses the default back navigation, so only the modal pop
            // happens.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so reopening the page reloads the invoice and tenders.
            _model.PerformAction(CheckOutPageActions.GetCurrentInvoice);
            _model.PerformAction(CheckOutPageActions.RaiseTenders);
            DependencyService.Get<SignaturePopUpViewModel>().PerformAction(SignatureActions.ResetNoSignatureOrTimeoutCount);
        }

        private async void Button_Close(object sender, EventArgs e)
        {
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }

        private void Entry_TextChanged1(object sender, TextChangedEventArgs e)
        {
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                var numberTextNew = e.NewTextValue.Trim('$', '%');

                // Deleting the last character puts "0" back rather than leaving the entry empty.
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    ((Entry)sender).Text = "0";
                }

                // A digit typed after a lone zero replaces it: "05" becomes "5" through
                // Substring(1, 1); text that doesn't parse reverts to "0".
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    if (!double.TryParse(e.NewTextValue.Trim('$', '%'), out var number))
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

                // Text that still doesn't parse as a number after trimming '$' and '%' is rejected
                // by restoring the previous text.
                if (!double.TryParse(numberTextNew, out var numberNew))
                {
                    ((Entry)sender).Text = e.OldTextValue;
                }
                else
                {
                    // Text with more than two digits after the point is cut back: for "12.345" the
                    // point sits at index 2, 6 - 1 - 2 = 3 > 2, and Substring(0, 5) gives "12.34".
                    if (e.NewTextValue.Contains(".") &&
                        e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".") > 2)
                    {
                        var newDateStr = e.NewTextValue.Substring(0,
                            e.NewTextValue.IndexOf(".") + 2 + 1);
                        ((Entry)sender).Text = newDateStr;
                        ((Entry)sender).SelectionLength = newDateStr.Length;
                    }
                }
            }
        }
    }
}
