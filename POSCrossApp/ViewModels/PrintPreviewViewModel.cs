/*
 * Exposes an HTML web view source for a print preview page, and raises a change notification each
 * time it is set so the bound view redraws.
 */
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class PrintPreviewViewModel : CrudVMBase
    {
        #region Properties

        HtmlWebViewSource _print;
        public HtmlWebViewSource Print
        {
            get { return _print; }
            set
            {
                _print = value;
                OnPropertyChanged(nameof(Print));
            }
        }
        #endregion
    }
}
