/*
 * Drives the navigation flyout menu. It loads a stored menu configuration from the local Realm
 * database, sorts its buttons by Order and fills each button's Text from the language service.
 * Taps on those buttons are routed to shell navigation, modals, an external browser or logout.
 * GetDataFromServer only replaces the stored configuration, and the visible menu changes when
 * GetDataFromLocal or GetMainMenuConfiguration reads it again, which callers trigger through
 * PerformAction. The IsBusy flag gates both MainMenuButton and GetMainMenuConfiguration, so one is
 * ignored while the other runs, and both clear the flag in finally.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using POSCrossApp.CustomControls;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace POSCrossApp.ViewModels
{
    public class MainMenuViewModel : CrudVMBase
    {
        #region Private Variables
        /// <summary>
        /// Created once in the constructor and bound to PerformAction, so every execution of
        /// ActionCommand dispatches on a MainMenuActions value.
        /// </summary>
        private readonly Command<MainMenuActions> _actionCommand;
        private List<MenuButtonConfig> _mainMenu;
        /// <summary>
        /// Replaced with an empty instance at the start of each local load, before the stored
        /// configuration is looked up.
        /// </summary>
        private MainMenuConfiguration _mainMenuConfiguration;

        #endregion
        #region Public Variables
        /// <summary>
        /// Gets or sets the value for the Main Menu Configuration
        /// </summary>

        public MainMenuConfiguration MainMenuConfiguration
        {
            get => _mainMenuConfiguration;
            set
            {
                _mainMenuConfiguration = value;
                OnPropertyChanged(nameof(MainMenuConfiguration));
            }
        }

        /// <summary>
        /// Gets or sets the value for the Main Menu in the hamburger icon in every main page
        /// </summary>
        public List<MenuButtonConfig> MainMenu
        {
            get => _mainMenu;
            set
            {
                _mainMenu = value;
                OnPropertyChanged(nameof(MainMenu));
            }
        }

        public Command<MainMenuActions> ActionCommand => _actionCommand;

        /// <summary>
        /// Command for when selecting the Menu Button in the hamburger icon
        /// </summary>
        public ICommand MainMenuButtonCommand => new ActionCommand(MainMenuButton);

        #endregion

        #region Constructor

        public MainMenuViewModel()
        {
            _actionCommand = new Command<MainMenuActions>(PerformAction);
            // Not awaited. GetDataFromLocal has no direct await, so its body runs to completion
            // here and MainMenu is already sorted when the constructor returns. Each button's Text
            // is filled by a separate async lookup that may finish later.
            GetDataFromLocal();
           
        }

        #endregion

        #region Command

        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    IsSpinnerLoading = true;


                // Reset first so that, when the database holds no configuration or the query
                // throws, the finally block still has an instance to read MainMenu from.
                MainMenuConfiguration = new MainMenuConfiguration();

                try
                {
                    var configs = _realmDb.All<MainMenuConfiguration>();
                    if (configs.Any())
                    {
                        // Only the first stored configuration is used. GetDataFromServer clears
                        // existing records before it adds one.
                        MainMenuConfiguration = configs.FirstOrDefault();
                    }
                }
                catch (Exception e)
                {

                }
                finally
                {
                    // Runs in finally, so the menu is rebuilt even when the Realm query throws; in
                    // that case it comes from the empty configuration set above. Buttons are
                    // sorted ascending by Order, so Order values 3, 1, 2 come out as 1, 2, 3.
                    MainMenu = MainMenuConfiguration.MainMenu.OrderBy(x => x.Order).ToList();
                    // Each item starts its own async resource lookup by TextResourceKey. ForEach
                    // does not wait for these lookups, so Text values are assigned as each one
                    // completes, after the list itself has been published.
                    MainMenu.ForEach(async i => i.Text = await DependencyService.Get<ILanguageService>().GetResource(i.TextResourceKey));
                    RaiseAllMembers();
                   
                    if (isSpinner)
                        IsSpinnerLoading = false;

                    // Signals completion with true whether or not a stored configuration was
                    // found.
                    OnLoadingCompleted(true);

                }
            }
            catch (Exception ex)
            {
            }
        }

        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    IsSpinnerLoading = true;

                // The service returns a tuple. Item1 is the configuration, and Item2 is the
                // response code that decides whether it is saved.
                var result = await DependencyService.Get<IConfigurationService>().GetMainMenuConfiguration(_cancellationTokenSource.Token);

                // On any code other than Success nothing is written, and an alert showing the
                // code's name appears only when isError is true.
                if (result.Item2 == ResponseCode.Success)
                {
                    // The Realm writes are posted to the main thread. This method returns without
                    // waiting for them and does not refresh MainMenu itself.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        using (var trans = _realmDb.BeginWrite())
                        {
                            // Existing configurations are deleted and committed in one
                            // transaction, and the new one is added in a second. Add with update
                            // set to true overwrites an object that has the same primary key
                            // instead of throwing.
                            _realmDb.RemoveAll<MainMenuConfiguration>();
                            trans.Commit();
                        }
                        _realmDb.Write(() => _realmDb.Add(result.Item1, true));
                    });
                }
                else if (isError)
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", result.Item2.ToString(), "Ok");


            }
            catch (Exception e)
            {

            }
            finally
            {
                // Only the spinner is reset here; IsBusy is not touched by the server fetch.
                if (isSpinner)
                    IsSpinnerLoading = false;

            }
        }

        private async void MainMenuButton(object p)
        {
            // Ignores taps while another menu action or GetMainMenuConfiguration is still running.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // If p is null or not a MenuButtonConfig, the cast yields null and reading Action
                // throws. The outer catch swallows that, and finally clears IsBusy.
                switch ((p as POSCrossApp.Models.RealmModels.MenuButtonConfig).Action)
                {
                    case ActionEnum.DashboardPage:
                        // Each case closes the flyout before acting, so the menu is not left open
                        // over the destination.
                        Shell.Current.FlyoutIsPresented = false;
                        try
                        {
                            // The dashboard link opens in the device browser rather than in the
                            // shell. If Browser.OpenAsync throws, an alert is shown instead.
                            var url = GlobalVariables.Instance.GetHost(Hosts.DashboardLink);
                            await Browser.OpenAsync(url);
                        }
                        catch (Exception ex)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Currently there is no browser install on your device.", "Ok");
                        }
                        break;
                    case ActionEnum.InvoiceCreationPage:
                        Shell.Current.FlyoutIsPresented = false;
                        // DashboardPage is the sales screen, where invoices are created.
                        await _navigationService.NavigateShell(AppPages.DashboardPage);
                        break;
                    case ActionEnum.LogOutPage:
                        Shell.Current.FlyoutIsPresented = false;
                        DependencyService.Get<MainShellViewModel>().PerformAction(MainShellPageActions.LogOut);
                        break;
                    case ActionEnum.HomePage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.HomePage);
                        break;
                    case ActionEnum.InventoryPage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.InventoryPage);
                        break;
                    case ActionEnum.CustomerPage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.CustomersPage);
                        break;
                    case ActionEnum.InvoicePage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.InvoicePage);
                        break;
                    case ActionEnum.DiscountPage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.DiscountPage);
                        break;
                    case ActionEnum.SettingsPage:
                        Shell.Current.FlyoutIsPresented = false;
                        await _navigationService.NavigateShell(AppPages.SettingPage);
                        break;
                    case ActionEnum.CashDropModal:
                        Shell.Current.FlyoutIsPresented = false;

                        try
                        {
                            // IsBusy is already set on entry. The inner finally clears it as soon
                            // as the modal call returns or fails.
                            IsBusy = true;

                            await _navigationService.NavigateModal(AppPages.DropCashModel);

                        }
                        catch (Exception e)
                        {
                            
                        }
                        finally
                        {
                            IsBusy = false; 
                        }
                        break;
                    case ActionEnum.PayOutModal:
                        Shell.Current.FlyoutIsPresented = false;

                        try
                        {
                            IsBusy = true;

                            var result = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Payout, true);

                            // This break leaves the switch, not just the try, and finally still
                            // clears IsBusy. A denied right therefore just closes the flyout
                            // without opening the modal.
                            if (!result)
                                break;

                            await _navigationService.NavigateModal(AppPages.PayOutModel);

                        }
                        catch (Exception e)
                        {

                        }
                        finally
                        {
                            IsBusy = false;
                        }
                        break;
                    case ActionEnum.BusinessSetupModal:
                        {
                            Shell.Current.FlyoutIsPresented = false;
                            // Both values are set on the resolved BusinessSetupViewModel before
                            // navigating, so the modal opens on tab 0 with its close button shown.
                            DependencyService.Get<BusinessSetupViewModel>().IsShowCloseButton = true;
                            DependencyService.Get<BusinessSetupViewModel>().SelectedTab = 0;
                            await _navigationService.NavigateModal(AppPages.BusinessSetupModel);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Cleared on every path, including the early breaks inside cases, so the next tap
                // is accepted.
                IsBusy = false;
            }
        }

        /// <summary>
        ///  Command action then asks for data to either run main page.
        /// </summary>
        public async void PerformAction(MainMenuActions actions)
        {
            // Values not listed here fall through with no effect.
            switch (actions)
            {
                case MainMenuActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case MainMenuActions.GetMainMenuConfiguration:
                    // Passes false and does not await. The method is synchronous and returns at
                    // once if IsBusy is set.
                    GetMainMenuConfiguration(false);
                    break;
                case MainMenuActions.GoToHomePage:
                    await _navigationService.NavigateShell(AppPages.HomePage);
                    break;
                case MainMenuActions.LogOut:
                    DependencyService.Get<MainShellViewModel>().PerformAction(MainShellPageActions.LogOut);
                    break;
                case MainMenuActions.GetDataFromLocal:
                    // Not awaited, and runs with the spinner on by default.
                    GetDataFromLocal();
                    break;
                case MainMenuActions.GetDataFromServer:
                    // Fetches without the spinner. Failure alerts still appear because isError
                    // keeps its default of true.
                    GetDataFromServer(false);
                    break;
            }
        }

        /// <summary>
        /// A synchronous variant of the local load. It honours IsBusy and toggles IsSpinner rather
        /// than IsSpinnerLoading.
        /// </summary>
        private void GetMainMenuConfiguration(bool isShowPopUp = false)
        {
            if (IsBusy)
                return;
            try
            {
                IsSpinner = true;
                IsBusy = true;

                MainMenuConfiguration = new MainMenuConfiguration();
                var configs = _realmDb.All<MainMenuConfiguration>();
                    // When nothing is stored, MainMenu keeps its previous list while
                    // MainMenuConfiguration stays the empty instance. When a configuration exists,
                    // MainMenu is rebuilt and sorted first, and the configuration is assigned
                    // afterwards.
                    if (configs.Any())
                    {
                        var configuration = configs.FirstOrDefault();
                        MainMenu = configuration.MainMenu.OrderBy(x => x.Order).ToList();
                        MainMenu.ForEach(async i => i.Text = await DependencyService.Get<ILanguageService>().GetResource(i.TextResourceKey));
                        MainMenuConfiguration = configuration;
                    }
                }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
                // Raised before IsBusy is cleared, so bindings re-read MainMenu while further
                // calls are still blocked.
                RaiseAllMembers();
                IsBusy = false;
            }

        }

        /// <summary>
        /// Raises change notification only for MainMenu, which prompts bindings to re-read the list
        /// after items have been updated.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(MainMenu));
        }

        #endregion
    }
}
