/*
 * Pop-up wrapper around the ProductViewModel that its XAML sets as binding context. It hides
 * itself through IDialogService when the view model reports the product added, or when the user
 * closes it.
 */
using System;
using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductPopUp : PopUpPage
    {
        private ProductViewModel _model;

        public ProductPopUp()
        {
            InitializeComponent();
            _model = (ProductViewModel)BindingContext;

            // Marks the back button as handled by this pop-up.
            IsBackButtonPressed = true;

            // ProductViewModel sends CloseProductPopUp once the product is in the cart.
            MessagingCenter.Subscribe<ProductViewModel>(this, "CloseProductPopUp", (message) =>
            {
                DependencyService.Get<IDialogService>().HidePopup(this);
            });
        }

        private void PopUp_Close(object sender, EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
            // Only a close by the user refocuses the view model's entry; a close triggered by the
            // message does not.
            _model.FocusEntry();
        }
    }
}
