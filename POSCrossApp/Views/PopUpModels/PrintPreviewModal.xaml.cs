/*
 * Shows a modal preview page whose web view can be rendered to a PNG file, closing through the
 * navigation service and reporting failures by toast or alert.
 */
using System;
using POSCrossApp.ViewModels;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Forms9Patch;
using LoggerHelper;

namespace POSCrossApp.Views.PopUpModels
{
public partial class PrintPreviewModal : ContentPage
{
    private readonly PrintPreviewViewModel _model;

    public PrintPreviewModal()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which sets the BindingContext this cast reads.
        _model = (PrintPreviewViewModel)BindingContext;

    }

    /// <summary>
    /// Returning true tells the platform the back press is handled, so only GoBackModal closes the
    /// page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        DependencyService.Get<INavigationService>().GoBackModal();
        return true;
    }
    async void Button_Close(System.Object sender, System.EventArgs e)
    {
        await DependencyService.Get<INavigationService>().GoBackModal();
    }

    async void ShareButton_Clicked(System.Object sender, System.EventArgs e)
    {
        try
        {
            ToFileResult result = await ToPngService.ToPngAsync(webView, "output.png");

            if (result != null && result.IsError)
            {
                using Forms9Patch.Toast t = Toast.Create("PNG Failure", result.Result);
                
                return;
            }
        }
        catch (Exception ex)
        {
            // Catching here keeps exceptions from escaping the async void handler.
            DependencyService.Get<IDialogService>().DisplayAlert("Alert", ex.ToString(), "Ok");
        }
    }
}
}
