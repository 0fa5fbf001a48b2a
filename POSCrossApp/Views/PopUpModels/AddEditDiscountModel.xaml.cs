/*
 * Code-behind for a modal page that edits a discount through the DiscountViewModel held in its
 * BindingContext. The close button and the hardware back key both pop the modal through
 * INavigationService, and the entry handler keeps typed text numeric with at most two decimals.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.CustomControls;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddEditDiscountModel : ContentPage
    {
        private DiscountViewModel _model;
        public AddEditDiscountModel()
        {
            InitializeComponent();
            // Needs BindingContext to be a DiscountViewModel once InitializeComponent has run; any
            // other type makes this cast throw.
            _model = (DiscountViewModel)BindingContext;
            entry1.Focus();
        }

        protected override bool OnBackButtonPressed()
        {
            DependencyService.Get<INavigationService>().GoBackModal(false);
            // Returning true stops the default back handling, so only the navigation service pops
            // the page.
            return true;
        }

        private async void Button_Close(object sender, EventArgs e)
        {
            // Clears the edit flag before the page is popped.
            _model.IsDiscountEdit = false;
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }

        private void Entry_TextChanged1(object sender, TextChangedEventArgs e)
        {
            // Setting Text below raises this handler again with the written value.
            if (e.OldTextValue != null && e.NewTextValue != null)
            {
                if (e.NewTextValue == "" && e.OldTextValue.Length == 1)
                {
                    ((Entry)sender).Text = "0";
                }

                // Replaces a lone leading zero with the typed digit: old "0" and new "05" give
                // "5", and unparseable input reverts to "0".
                if (e.OldTextValue.Length == 1 && e.OldTextValue == "0")
                {
                    double isDouble;
                    if (!double.TryParse(e.NewTextValue.Trim(new char[] { '$', '%' }), out isDouble))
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

                double cash;
                // Rejects text that is not a number once '$' and '%' are trimmed from its ends,
                // restoring the old text.
                if (!double.TryParse(e.NewTextValue.Trim(new char[] { '$', '%' }), out cash))
                {
                    ((Entry)sender).Text = e.OldTextValue;
                    return;
                }

                // Cuts to two decimals: "1.234" has its point at index 1 and three digits after
                // it, so Substring(0, 4) yields "1.23".
                if (e.NewTextValue.Contains(".") && e.NewTextValue.Length - 1 - e.NewTextValue.IndexOf(".") > 2)
                {
                    var value = e.NewTextValue.Substring(0, e.NewTextValue.IndexOf(".") + 2 + 1);
                    ((Entry)sender).Text = value;
                    ((Entry)sender).SelectionLength = value.Length;
                }
            }
        }
    }
}
