/*
 * Shows a popup that collects a link title and address and hands them back to its opener as a
 * LinkClass result, or null on cancel. Both buttons dismiss, clear the address entry and ask the
 * ProductViewModel resolved through DependencyService to refocus its entry.
 */
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUps
{
    public partial class AddLinkPopUp : Popup<LinkClass>
    {
        ProductViewModel _model;
        public AddLinkPopUp()
        {
            InitializeComponent();

            _model = (ProductViewModel)BindingContext;
        }

        async void Button_Clicked(object sender, EventArgs e)
        {
            // Dismissing with null tells the caller that nothing was added.
            Dismiss(null);
            entry.Text = "";
            DependencyService.Get<ProductViewModel>().FocusEntry();
        }

        async void Button_Clickedadd(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and returning after the alert keeps the popup
            // open so the user can correct it.
            if (string.IsNullOrWhiteSpace(title.Text) || string.IsNullOrWhiteSpace(entry.Text))
            {
                await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.REQUIREDFIELDSALERT, ResourceKey.OKALERT);
                return;
            }

            // Only reached with non-blank text; a rejected link also leaves the popup open.
            if (!entry.Text.IsValidLink())
            {
                await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.VALIDLINKALERT, ResourceKey.OKALERT);
                return;
            }

           
                var result = new LinkClass
                {
                    Link = entry.Text,
                    Title = title.Text,

                };
                Dismiss(result);            
            entry.Text = "";
            DependencyService.Get<ProductViewModel>().FocusEntry();
        }
    }
}
