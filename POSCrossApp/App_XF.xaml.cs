/*
 * Starts the app: the constructor loads the XAML resources and registers each service
 * implementation with DependencyService, and OnStart does the one-time setup. OnStart sets the
 * Realm schema version, starts Initialize, shows the shell page and then asks for read/write
 * permission. Initialize is async void and OnStart does not await it, so MainShellPage is built
 * while the saved settings may still be loading into GlobalVariables. Initialize sets the culture,
 * loads local user and language data, copies saved settings into GlobalVariables and applies a
 * colour scheme.
 */
using System;
using System.Globalization;
using POSCrossApp.Converters;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using Realms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp
{
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Set once OnStart has finished its setup, so any later OnStart call returns at once.
        /// </summary>
        bool _isInitialized;

        public App()
        {
            InitializeComponent();
            // Registration has to happen here, before OnStart, because Initialize and OnStart
            // resolve these services through DependencyService.Get.
            InitializeServices();
           
        }

        private void InitializeServices()
        {
            DependencyService.Register<INavigationService, NavigationService>();
            DependencyService.Register<ILanguageService, LanguageService>();
            DependencyService.Register<IDialogService, DialogService>();
            DependencyService.Register<ISettingService, SettingService>();
            DependencyService.Register<IVersionInfoService, VersionInfoService>();
            DependencyService.Register<IConfigurationService, ConfigurationService>();
            DependencyService.Register<ICustomerService, CustomerService>();
            DependencyService.Register<IProductService, ProductService>();
            DependencyService.Register<IInvoiceService, InvoiceService>();
            DependencyService.Register<IUserService, UserService>();
            DependencyService.Register<IBlueToothService, BlueToothService>();
            DependencyService.Register<IDiscountService, DiscountService>();
            DependencyService.Register<IPrintingService, PrintingService>();
            DependencyService.Register<IPermissionService, PermissionService>();
            DependencyService.Register<IErrorReportingService, ErrorReportingService>();
            DependencyService.Register<ILoggingService, LoggingService>();
        }

        protected override async void OnStart()
        {
            if (_isInitialized)
            {
                return;
            }
            // Set before Initialize and the shell page, so any Realm opened with the default
            // configuration during startup uses schema version 33.
            RealmConfiguration.DefaultConfiguration.SchemaVersion = 33;
            Initialize();
            MainPage = new MainShellPage();
            _isInitialized = true;

            try
            {
                // A permission prompt only appears when the status is not already Granted. Any
                // exception from the check or the request is swallowed, so a failure here leaves
                // startup as it is.
                IReadWritePermissionService permission = DependencyService.Get<IReadWritePermissionService>();
                if (await permission.CheckStatusAsync() != PermissionStatus.Granted)
                    await permission.RequestAsync();
            }
            catch
            {

            }
        }

        async void Initialize()
        {
            try
            {
               

                // New threads that have no explicit culture use en-US for number and date
                // formatting, whatever the device locale is.
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");

                VersionTracking.Track();
       
                DependencyService.Get<IErrorReportingService>().GetErrorReports();

                DependencyService.Get<UserViewModel>().GetDataFromLocal(false, false);

                // DefaultSettings is called before the stored values below are read.
                var settingService = DependencyService.Get<ISettingService>();
                settingService.DefaultSettings();
                DependencyService.Get<LanguageViewModel>().PerformAction(LanguagePageActions.GetDataFromLocal);

                // The reads are awaited one after another. If any of them throws, the later reads
                // and the colour scheme are skipped, and the catch below hides the error.
                GlobalVariables.Instance.IsClientLoggedIn = await settingService.GetSetting<bool>(SettingKey.IsClientLogggedIn);
                GlobalVariables.Instance.IsLoggedIn = await settingService.GetSetting<bool>(SettingKey.IsLoggedIn);
                GlobalVariables.Instance.IsSetupComplete = await settingService.GetSetting<bool>(SettingKey.IsCompleteSetup);
                GlobalVariables.Instance.IsSignedUp = await settingService.GetSetting<bool>(SettingKey.IsSignedUp);
                GlobalVariables.Instance.BusinessName = await settingService.GetSetting<string>(SettingKey.BusinessName);
                GlobalVariables.Instance.LocationName = await settingService.GetSetting<string>(SettingKey.LocationName);
                GlobalVariables.Instance.RegisterName = await settingService.GetSetting<string>(SettingKey.RegisterName);
                GlobalVariables.Instance.LocationId = await settingService.GetSetting<string>(SettingKey.LocationId);
                GlobalVariables.Instance.RegisterId = await settingService.GetSetting<string>(SettingKey.RegisterId);
                GlobalVariables.Instance.Token = await settingService.GetSetting<string>(SettingKey.Token);
                GlobalVariables.Instance.RefreshToken = await settingService.GetSetting<string>(SettingKey.RefreshToken);
                GlobalVariables.Instance.UserEmail = await settingService.GetSetting<string>(SettingKey.Email);
                GlobalVariables.Instance.ConfigurationKey = await settingService.GetSetting<string>(SettingKey.ConfigurationKey);
                GlobalVariables.Instance.Lang = await settingService.GetSetting<string>(SettingKey.AppLanguage);


                // Writes the blue palette into the shared PrimaryColor and SecondaryColor
                // resources, which views that use those keys pick up.
                Set360ColorScheme();

            }
            catch (Exception ex)
            {
                
            }

        }

        /// <summary>
        /// Writes a green palette into the same two resource keys as Set360ColorScheme, so
        /// whichever of the two runs last decides the colours.
        /// </summary>
        private void SetCBDColorScheme()
        {
            try
            {
                Application.Current.Resources["PrimaryColor"] = Color.FromHex("#A8CB21");
                Application.Current.Resources["SecondaryColor"] = Color.FromHex("#EBF3EB");
            }
            catch (Exception ex)
            {

            }
        }

        private void Set360ColorScheme()
        {
            try
            {
                Application.Current.Resources["PrimaryColor"] = Color.FromHex("#005c91");
                Application.Current.Resources["SecondaryColor"] = Color.FromHex("#d0edfa");
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

    }
}
