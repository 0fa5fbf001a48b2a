/*
 * Product information popup that hides itself through the registered IDialogService, either from
 * its close handler or when a ProductViewModel sends the close message.
 */
using System;
using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductPopInfoUp : PopUpPage
    {
        private ProductViewModel _model;
        
        public ProductPopInfoUp()
        {
            InitializeComponent();
            // Read after InitializeComponent, so it picks up a context the XAML set.
            _model = (ProductViewModel) BindingContext;
            
            IsBackButtonPressed = true;
            
            // Any ProductViewModel sending this message closes the popup.
            MessagingCenter.Subscribe<ProductViewModel>(this, "CloseProductInfoPopUp", (message) =>
            {
                DependencyService.Get<IDialogService>().HidePopup(this);
            });
        }

        public override void HidePopUp()
        {
            base.HidePopUp();
        }
        
        private void PopUp_Close(object sender, EventArgs e)
        {
            DependencyService.Get<IDialogService>().HidePopup(this);
            // Focus returns to the entry only after the popup is hidden.
            var productVM = DependencyService.Get<ProductViewModel>();
            productVM.FocusEntry();
        }
    }
}
