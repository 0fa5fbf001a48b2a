/*
 * Blocks closing this modal page with an alert while the cash drop warning limit is on and today's
 * cash has reached the configured threshold, and otherwise navigates back from the modal.
 */
using System;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using POSCrossApp.Services;
using POSCrossApp.Helpers;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class DropCashModel : ContentPage
    {        
        private async void CloseBTN_Tapped(object sender, EventArgs e)
        {
            try
            {
                // The comparison is inclusive, so with a threshold of 500 a total of exactly 500
                // already blocks closing.
                if (GlobalVariables.Instance.Business.Register.CashDropConfig.UseCashDropWarningLimit && DependencyService.Get<HomeViewModel>().TodayMoney.Money >= Convert.ToDecimal(GlobalVariables.Instance.Business.Register.CashDropConfig.CashDropThreshhold)) 
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please do Cash Drop First!", "Ok");
                    return;
                }
            }
            catch (Exception)
            {
            }

            // Reached when no limit applies, when the total is below the threshold, or when the
            // check throws.
            await DependencyService.Get<INavigationService>().GoBackModal();
        }
    }
}
