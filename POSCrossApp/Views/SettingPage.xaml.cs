/*
 * Shows a settings page whose sections are lazy views that build their content only when first
 * needed. The constructor takes the view model from the XAML binding context and subscribes to
 * SettingViewModel messages "InvLazyView2" to "InvLazyView13", each loading the lazy view with the
 * same number. The first lazy view loads in OnAppearing instead. The shared
 * GlobalVariables.Instance.IsSetTab flag decides whether an appearance resets the view model to
 * its first tab.
 */
namespace POSCrossApp.Views;
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using POSCrossApp.Utilities;
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SettingPage : ContentPage
{
    private SettingViewModel _model;

    public SettingPage()
    {
        InitializeComponent();
        // The BindingContext must already be set by the XAML inside InitializeComponent, so this
        // line has to follow it; a BindingContext of another type throws here, and a null one
        // leaves _model null for OnAppearing.
        this._model = (SettingViewModel)BindingContext;

        // Each handler checks IsLoaded first, so a repeated message for a view that has already
        // loaded does nothing.
        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView2", async (message) =>
        {
            if (!this.lazyView2.IsLoaded)
            {
                await this.lazyView2.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView3", async (message) =>
        {
            if (!this.lazyView3.IsLoaded)
            {
                await this.lazyView3.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView4", async (message) =>
        {
            if (!this.lazyView4.IsLoaded)
            {
                await this.lazyView4.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView5", async (message) =>
        {
            if (!this.lazyView5.IsLoaded)
            {
                await this.lazyView5.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView6", async (message) =>
        {
            if (!this.lazyView6.IsLoaded)
            {
                await this.lazyView6.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView7", async (message) =>
        {
            if (!this.lazyView7.IsLoaded)
            {
                await this.lazyView7.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView8", async (message) =>
        {
            if (!this.lazyView8.IsLoaded)
            {
                await this.lazyView8.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView9", async (message) =>
        {
            if (!this.lazyView9.IsLoaded)
            {
                await this.lazyView9.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView10", async (message) =>
        {
            if (!this.lazyView10.IsLoaded)
            {
                await this.lazyView10.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView11", async (message) =>
        {
            if (!this.lazyView11.IsLoaded)
            {
                await this.lazyView11.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView12", async (message) =>
        {
            if (!this.lazyView12.IsLoaded)
            {
                await this.lazyView12.LoadViewAsync();
            }
        });

        MessagingCenter.Subscribe<SettingViewModel>(this, "InvLazyView13", async (message) =>
        {
            if (!this.lazyView13.IsLoaded)
            {
                await this.lazyView13.LoadViewAsync();
            }
        });
    }

    /// <summary>
    /// Event handler that opens the Shell flyout menu; it depends on the page being hosted in a
    /// Shell so Shell.Current is set.
    /// </summary>
    void Open_FlyOut(object sender, System.EventArgs e)
    {
            Shell.Current.FlyoutIsPresented = true;

    }
    protected async override void OnAppearing()
    {
        base.OnAppearing();

        // While the shared flag is false, the posted work only sets it to true. Once it is true,
        // each appearance sends SetFirstTab and, when Business is still null, GetDataFromLocal to
        // reload data.
        Device.BeginInvokeOnMainThread(() =>
        {
            if (!GlobalVariables.Instance.IsSetTab)
            {
                GlobalVariables.Instance.IsSetTab = true;
            }
            else
            {
                _model.PerformAction(SettingPageActions.SetFirstTab);

                if (_model.Business == null)
                {
                    _model.PerformAction(SettingPageActions.GetDataFromLocal);
                }
            }
        });
        // Only the first appearance loads lazyView1; later appearances find it already loaded and
        // skip the await.
        if (!this.lazyView1.IsLoaded)
        {
            await this.lazyView1.LoadViewAsync();
        }
    }
}
