using POSCrossApp.Helpers;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class CheckOutModel : ContentPage
    {
        #region Objects / Variables

        /// <summary>
        /// Chooses which logging path the catch blocks take; only the plain log file is written
        /// while this is false.
        /// </summary>
        private bool isLoaded;

        #endregion

        #region Method registration
        /// <summary>
        /// Change card cash method
        /// </summary>
        private void SwitchButton_Toggled(object sender, ToggledEventArgs e)
        {
            try
            {
                // The switch sits in a tender row, so its BindingContext is that row's TenderModel
                // (the page's own is the checkout view model).
                var values = ((BindableObject)sender).BindingContext as POSCrossApp.ViewModels.TenderModel;

                // The switch state is copied straight to IsVisible, so on shows the matching part
                // of the tender and off hides it.
                if(e.Value == true)
                {
                    values.IsVisible = true;
                } else
                {
                    values.IsVisible = false;
                }
            }
            catch (Exception ex)
            {
                if (!isLoaded)
                {
                    MethodHelper.AddExceptionToLogFile(ex.ToString());
                }
                else
                {
                    MethodHelper.AddExceptionReportToLogFile(ex.ToString());
                    MethodHelper.AddExceptionToLogFile(ex.ToString());
                }
            }
        }
        #endregion
    }
}
