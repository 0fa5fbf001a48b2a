/*
 * Shows discount details as a popup whose view model comes from the XAML binding context, and
 * closes it through the platform dialog service, either from its close event or when a
 * DiscountViewModel sends the close message.
 */
using Xamarin.Forms.Xaml;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using POSCrossApp.Helpers;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiscountDetailPopUp : PopUpPage
    {

        #region field
         private DiscountViewModel _model;
        #endregion

        #region constructor
        public DiscountDetailPopUp()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which loads the XAML; a binding context of any
            // other type throws an invalid cast here.
            _model = (DiscountViewModel)BindingContext;
            IsBackButtonPressed = true;
            MessagingCenter.Subscribe<DiscountViewModel>(this, "CloseDiscountDetailPopUp", (message) => DependencyService.Get<IDialogService>().HidePopup(this));
        }
        #endregion

        #region Public Method
        public override void HidePopUp()
        {
            base.HidePopUp();
        }
       
        #endregion

        #region Event

        private void PopUp_Close(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
        }

        #endregion

    }
}
