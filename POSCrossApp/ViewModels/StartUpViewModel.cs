/*
 * Runs the app's startup sequence and decides where to navigate. The constructor puts the stored
 * business record into the global state. FetchVersionInfo then gets server version numbers for
 * each data item and compares them with the local Realm VersionInfo records. It refreshes only the
 * items that are new or have a higher server version, through CheckVersionChange, and saves the
 * new version after each refresh. Whatever happens, its finally block loads local data, starts the
 * other view models' loads, and restores a draft invoice and the printers when possible. It then
 * navigates to HomePage or LogInPage, reporting progress through LoadingText and IsSpinner.
 */
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace POSCrossApp.ViewModels
{
    public class StartUpViewModel : CrudVMBase
    {
        /// <summary>
        /// Built in the constructor; routes each StartUpPageActions value to PerformAction.
        /// </summary>
        private Command<StartUpPageActions> _actionCommand;

        /// <summary>
        /// Raises the change notification by literal name so bound text updates; every stage of
        /// FetchVersionInfo overwrites it with its own progress message.
        /// </summary>
        public string LoadingText
        {
            get { return _loadingText; }
            set
            {
                _loadingText = value;
                OnPropertyChanged("LoadingText");
            }
        }
        string _loadingText = "Loading...";
        bool isFetchDefaultButtons = false;
        public StartUpViewModel()
        {
           
            // Takes the first stored BusinessInfo; when the database has none, the global Business
            // is left as it was.
            var business = _realmDb.All<BusinessInfo>().FirstOrDefault();
            if (business != null)
            {
                GlobalVariables.Instance.Business = business;
            }

           

            _actionCommand = new Command<StartUpPageActions>(PerformAction);
            RaiseAllMembers();
        }
        /// <summary>
        /// async void because it serves as a command handler; only FetchVersionInfo is acted on,
        /// and any other action value does nothing.
        /// </summary>
        public async void PerformAction(StartUpPageActions obj)
        {
            if (obj == StartUpPageActions.FetchVersionInfo)
            {
                await FetchVersionInfo();
            }
        }
        public async Task FetchVersionInfo()
        {
            try
            {
                try
                {
                    IsSpinner = true;
                    LoadingText = "Fetching Version Information Service...";
                    var response = await DependencyService.Get<IVersionInfoService>().GetVersionInfo();
                    // Item2 carries the response status and Item1 the server versions. Both
                    // returns below still pass through the finally block, so local loading and
                    // navigation happen even after a logout or a failed call.
                    if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    if (response.Item2.ResponseCode != ResponseCode.Success)
                        return;

                    foreach (var ver in response.Item1)
                    {
                        // Matches server and local records by DataItemKey; FirstOrDefault gives
                        // null for an item never seen before.
                        var localVersion = _realmDb.All<VersionInfo>().Where(i => i.DataItemKey == ver.DataItemKey).FirstOrDefault();
                        if (localVersion != null)
                        {
                            // Only a strictly higher server version triggers a refresh: local 3
                            // against server 4 refreshes and then stores 4, while equal or lower
                            // versions are skipped. The data is refreshed before the version is
                            // written. If the refresh throws, the stored version stays old, and
                            // the outer catch also ends the loop for the remaining items.
                            if (localVersion.Version < ver.Version)
                            {
                                await CheckVersionChange(ver.DataItem);
                                _realmDb.Write(() => {
                                    localVersion.Version = ver.Version;
                                    localVersion.LastUpdated = ver.LastUpdated;
                                });

                            }

                        }

                        else
                        {
                            // New item: its data is fetched first, then the server record is added
                            // with update set to true, so an existing object with the same primary
                            // key is overwritten.
                            await CheckVersionChange(ver.DataItem);
                            _realmDb.Write(() => {
                                _realmDb.Add(ver, true);
                            });
                        }

                    }
                }
                catch (Exception ex)
                {

                }
            }
            finally
            {
                // Runs after success, after the early returns and after an exception in the
                // version check alike.
                try
                {
                    // Awaited, so user data is loaded from local storage before the main-thread
                    // batch below is queued.
                    await DependencyService.Get<UserViewModel>().GetDataFromLocal(true, false);
                    // The calls in this block are queued on the UI thread and none of their tasks
                    // are awaited. The method continues at once, so navigation can happen before
                    // these loads finish.
                    Device.BeginInvokeOnMainThread(() =>
                    {

                        DependencyService.Get<UserViewModel>().CheckTimeAttendance(false);
                        DependencyService.Get<SettingViewModel>().GetDataFromLocal(true, false);
                        DependencyService.Get<ProductViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<DiscountViewModel>().GetDataFromLocal(true, false);

                        DependencyService.Get<DepartmentViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<ManufacturerViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<VendorViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<StockViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<LanguageViewModel>().GetDataFromLocal(true, false);
                        DependencyService.Get<InvoiceViewModel>().GetDataFromServer(true, false);
                        DependencyService.Get<CustomerViewModel>().GetDataFromServer(true, false);

                        DependencyService.Get<UnitClassViewModel>().GetDataFromLocal(true, false);

                        DependencyService.Get<UnitViewModel>().GetDataFromLocal(true, false);
                        DependencyService.Get<UserViewModel>().GetRolesFromLocal(true, false);
                        DependencyService.Get<UserViewModel>().GetRightsFromLocal(true, false);
                        // Both are started without awaiting; StartVTIAsync is async void and the
                        // task from CheckPinPadStatus is dropped.
                        StartVTIAsync();
                        CheckPinPadStatus();



                    });
                    LoadingText = "Sync Product Stocks...";
                    await DependencyService.Get<FunctionViewModel>().GetDataFromLocal(true, false);
                  
                  
                    // Draft restore and printer setup need both a business and a signed-in user;
                    // without either, startup goes straight to navigation.
                    if (GlobalVariables.Instance.Business != null && GlobalVariables.Instance.User != null)
                    {
                        // A non-blank DraftInvoice setting means a saved draft exists, so the cart
                        // rebuilds it before navigation.
                        var draftNumber = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.DraftInvoice);
                        if (!string.IsNullOrWhiteSpace(draftNumber))
                        {
                            LoadingText = "Fetching Draft Invoice...";
                            await DependencyService.Get<CartViewModel>().CreateDraftInvoice(null, true, false);
                        }
                        DependencyService.Get<IPrintingService>().InitPrinters();
                    }

                    // Navigation is inside the inner try; an exception thrown earlier in this
                    // block skips it here and the catch below navigates instead.
                    if (GlobalVariables.Instance.IsLoggedIn)
                        await _navigationService.NavigateShell(AppPages.HomePage);
                    else
                        await _navigationService.NavigateShell(AppPages.LogInPage);
                }
                catch (Exception ex)
                {
                    // Fallback navigation after any failure in the block above; an exception here
                    // is swallowed, leaving the current page shown.
                    try
                    {
                        if (GlobalVariables.Instance.IsLoggedIn)
                            await _navigationService.NavigateShell(AppPages.HomePage);
                        else
                            await _navigationService.NavigateShell(AppPages.LogInPage);
                    }
                    catch (Exception)
                    {

                    }
                }
                // Reached on both the normal and the failure path, so the spinner is cleared after
                // the navigation attempt.
                IsSpinner = false;
            }
        }
        /// <summary>
        /// Probes the card pin pad by its configured serial number on port 9001 and sets the global
        /// connection flag from Item2 of the result. With no register or a blank serial number, the
        /// flag is left unchanged. Any exception, including a null Business, is swallowed and also
        /// leaves the flag unchanged.
        /// </summary>
        private async Task CheckPinPadStatus()
        {
            try
            {
                var register = GlobalVariables.Instance.Business.Register;
                if (register != null && !string.IsNullOrWhiteSpace(register.CCProcessConfig.DeviceSerialNumber))
                {

                    var deviceStatus = await DependencyService.Get<IConfigurationService>().DescoverDevice(9001, register.CCProcessConfig.DeviceSerialNumber, _cancellationTokenSource.Token);
                    if (deviceStatus.Item2)
                    {
                        GlobalVariables.Instance.IsPinPadConnected = true;
                        return;
                    }
                    GlobalVariables.Instance.IsPinPadConnected = false;

                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Sets the global VTI host from the register settings and then awaits the client's port
        /// write queue handler. Both the IP address and the port must be non-blank, otherwise
        /// nothing starts. Exceptions are swallowed; because the method is async void, the caller
        /// never observes them.
        /// </summary>
        private async void StartVTIAsync()
        {
            try
            {


                var VTISetting = GlobalVariables.Instance.Business.Register.VTISetting;
                if (VTISetting != null && !string.IsNullOrWhiteSpace(VTISetting.Port) && !string.IsNullOrWhiteSpace(VTISetting.IpAddress))
                {
                    GlobalVariables.Instance.VTIHost = new VTI { IpAddress = VTISetting.IpAddress, Port = VTISetting.Port };
                    await VTIClient.PortWriteQueHandler();
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void DVM_LoadingCompleted(object sender, bool e)
        {




            DependencyService.Get<FunctionViewModel>();
        }
        /// <summary>
        /// Maps a changed data item to the server fetch of the view model that owns it. RolesRights
        /// fetches roles and then rights in order. A value with no case does nothing, yet
        /// FetchVersionInfo still records its new version.
        /// </summary>
        private async Task CheckVersionChange(DataItem dataItem)
        {
            switch (dataItem)
            {

                case DataItem.Discounts:
                    LoadingText = "Fetching Discounts...";
                    await DependencyService.Get<DiscountViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.UnitClass:
                    LoadingText = "Fetching Units...";
                    await DependencyService.Get<UnitClassViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.Unit:
                    LoadingText = "Fetching Units...";

                    await DependencyService.Get<UnitViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.RolesRights:
                    LoadingText = "Fetching Roles/Rights...";
                    await DependencyService.Get<UserViewModel>().GetRolesFromServer(true, false);
                    await DependencyService.Get<UserViewModel>().GetRightsFromServer(true, false);
                    break;
                case DataItem.FunctionButtons:
                    LoadingText = "Fetching Function Buttons...";
                    await DependencyService.Get<FunctionViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.AppLanguageResource:
                    LoadingText = "Fetching Language...";
                    await DependencyService.Get<LanguageViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.MainMenuPageConfiguration:
                    LoadingText = "Fetching Language...";
                    await DependencyService.Get<MainMenuViewModel>().GetDataFromServer(true, false);
                    break;
                case DataItem.Business:
                    LoadingText = "Fetching Business...";
                    await DependencyService.Get<UserViewModel>().GetBusinessFromServer(true, false);
                    break;
                case DataItem.Location:
                    LoadingText = "Fetching Location...";
                    await DependencyService.Get<UserViewModel>().GetLocationFromServer(true, false);
                    break;
                case DataItem.Register:
                    LoadingText = "Fetching Register...";
                    await DependencyService.Get<UserViewModel>().GetRegisterFromServer(true, false);
                    break;
            }
        }
       

      

      

        public void RaiseAllMembers()
        {

        }
    }
}
