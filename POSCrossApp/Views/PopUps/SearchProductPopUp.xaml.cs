/*
 * Product search popup whose XAML supplies a ProductViewModel as binding context; the dialog
 * service hides it when a ProductViewModel sends the close message or when the user closes it, and
 * a tap moves focus to the search-by picker.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchProductPopUp : CustomControls.PopUpPage
    {
        private ProductViewModel _model;

        public SearchProductPopUp()
        {
            InitializeComponent();
            // The cast throws unless the XAML set a ProductViewModel as BindingContext.
            _model = (ProductViewModel)BindingContext;

            IsBackButtonPressed = true;

            // Any ProductViewModel sending this message closes this popup.
            MessagingCenter.Subscribe<ProductViewModel>(this, "CloseSearchProductPopUp", (message) =>
            {
                DependencyService.Get<IDialogService>().HidePopup(this);
            });
        }
        public override void HidePopUp()
        {
            base.HidePopUp();
        }

        void PopUp_Close(System.Object sender, System.EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
            // Hide first, then return focus to the entry.
            DependencyService.Get<ProductViewModel>().FocusEntry();
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            PKRSearchBy.Focus();
        }
    }
}
