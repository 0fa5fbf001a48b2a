using LoggerHelper;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Extensions <see cref= BaseModel/>
    /// <para>Manage a static variables</para>
    /// </summary>
    public sealed class GlobalVariables : BaseModel
    {
        private User _user;
        private bool _isPrinterConnected;
        private bool _isPinPadConnected;
        private BusinessInfo _business;
        /// <summary>
        /// One shared instance holds all session state. It is created on first read of Instance.
        /// </summary>
        private static GlobalVariables _instance;
        private UserViewModel _userViewModel;
        private string _lang;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is set tab.
        /// </summary>
        /// <value><c>true</c> if this instance is set tab; otherwise, <c>false</c>.</value>
        public bool IsSetTab { get; set; } = true;

        /// <summary>
        /// Gets or sets the V TI host.
        /// </summary>
        /// <value>The V TI host.</value>
        public VTI VTIHost { get; set; } = new VTI();

        /// <summary>
        /// The message queue
        /// </summary>
        public Queue<string> MessageQueue;

        /// <summary>
        /// The shared logger instance. Its LogPath is filled in lazily by the Logger getter.
        /// </summary>
        private LoggerHelper.Logger _Logger = LoggerHelper.Logger.LogInstance;
        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalVariables"/> class.
        /// </summary>
        private GlobalVariables()
        {
            MessageQueue = new Queue<string>();
            // Resolved once, when the singleton is first built. The Business and User setters
            // write through this reference, so UserViewModel must be resolvable before Instance is
            // first read.
            _userViewModel = DependencyService.Get<UserViewModel>();
        }

        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>The logger.</value>
        public Logger Logger 
        {
            get
            {
                // Each read retries until storage returns a non-blank path, then keeps that path.
                // Result waits synchronously for GetPath to finish.
                if (string.IsNullOrWhiteSpace(_Logger.LogPath))
                {
                    IExternalStorage storage = DependencyService.Get<IExternalStorage>();
                    var path = storage.GetPath().Result;
                    if (!string.IsNullOrWhiteSpace(path))
                    {
                        _Logger.LogPath = path;
                    }
                }
                return _Logger;
            }
        }
        /// <summary>
        /// Gets the azure host.
        /// </summary>
        /// <value>The azure host.</value>
        public string AzureHost
        {
            get
            {
                return System.Environment.GetEnvironmentVariable("POS_API_HOST") ?? "https://api.example";
            }
        }

        /// <summary>
        /// Gets the wlid.
        /// </summary>
        /// <value>The wlid.</value>
        public string WLID
        {
            get
            {
                return "YOUR_WLID";
            }
        }

        /// <summary>
        /// Gets the dashboard host.
        /// </summary>
        /// <value>The dashboard host.</value>
        public string DashboardHost
        {
            get
            {
                return System.Environment.GetEnvironmentVariable("POS_DASHBOARD_HOST") ?? "https://dashboard.example";
            }
        }
        /// <summary>
        /// Gets the environment.
        /// </summary>
        /// <value>The environment.</value>
        public string Environment
        {
            get
            {
                var apiPath = "";
                apiPath = "";
                return apiPath;
            }
        }
        /// <summary>
        /// Gets or sets the business.
        /// </summary>
        /// <value>The business.</value>
        public BusinessInfo Business
        {
            get { return _business; }
            set
            {
                _business = value;
                // Copies the value into the shared UserViewModel before notifying, so listeners on
                // either object see the same business.
                _userViewModel.Business = _business;
                OnPropertyChanged("Business");
            }
        }
        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public User User
        {
            get { return _user; }
            set
            {
                _user = value;
                // Copies the value into the shared UserViewModel before notifying, so listeners on
                // either object see the same user.
                _userViewModel.User = _user;
              OnPropertyChanged("User");
            }
        }

        /// <summary>
        /// Computed fresh on every read and raises no change notification. Bindings to it won't
        /// refresh on their own.
        /// </summary>
        public bool IsPrinterConnected
        {
            get
            {
                bool status = false;
                #region Check printer connectivity
                // With no business or no register, the printer reports disconnected.
                if (Instance.Business != null && Instance.Business.Register != null)
                {
                    if (Instance.Business.Register.DefaultPrinter.PrinterType == POSCrossApp.Models.RealmModels.PrinterType.BT)
                    {
                        status = DependencyService.Get<IBlueToothService>().IsConnected(null);

                    }
                    else if (Instance.Business.Register.DefaultPrinter.PrinterType == POSCrossApp.Models.RealmModels.PrinterType.Usb)
                    {
                        // For USB, the status is whatever OpenDevice returns.
                        status = DependencyService.Get<ISNBCUSBPrintService>().OpenDevice();
                    }
                    else if (Instance.Business.Register.DefaultPrinter.PrinterType == POSCrossApp.Models.RealmModels.PrinterType.Network)
                    {

                        status = DependencyService.Get<IPrintService>().IsNetworkPrinterConnected();
                    }
                    else
                    {
                        // Any other printer type counts as connected.
                        status = true;
                    }


                }
                #endregion
                return status;
            }
        }


        /// <summary>
        /// Unlike IsPrinterConnected, this is a stored flag that other code sets. Setting it
        /// notifies listeners.
        /// </summary>
        public bool IsPinPadConnected
        {
            get
            {
                return _isPinPadConnected;
            }
            set
            {
                _isPinPadConnected = value;
                OnPropertyChanged("IsPinPadConnected");
            }
        }


        public static GlobalVariables Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalVariables();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Lang
        {
            get { return _lang; }
            set
            {
                _lang = value;
                OnPropertyChanged("Lang");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is initialized.
        /// </summary>
        /// <value><c>true</c> if this instance is initialized; otherwise, <c>false</c>.</value>
        public bool IsInit { get; set; }

        /// <summary>
        /// Gets or sets the user email.
        /// </summary>
        /// <value>The user email.</value>
        public string UserEmail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [get user information].
        /// </summary>
        /// <value><c>true</c> if [get user information]; otherwise, <c>false</c>.</value>
        public bool GetUserInfo { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is client logged in.
        /// </summary>
        /// <value><c>true</c> if this instance is client logged in; otherwise, <c>false</c>.</value>
        public bool IsClientLoggedIn { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [is logged in].
        /// </summary>
        /// <value><c>true</c> if [is logged in]; otherwise, <c>false</c>.</value>
        public bool IsLoggedIn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is signed up].
        /// </summary>
        /// <value><c>true</c> if [is signed up]; otherwise, <c>false</c>.</value>
        public bool IsSignedUp { get; set; }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>The refresh token.</value>
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the name of the business.
        /// </summary>
        /// <value>The name of the business.</value>
        public string BusinessName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is setup complete].
        /// </summary>
        /// <value><c>true</c> if [is setup complete]; otherwise, <c>false</c>.</value>
        public bool IsSetupComplete { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value><c>true</c> if this instance is connected; otherwise, <c>false</c>.</value>
        public bool IsConnected
        {
            get
            {
                // Only full internet access counts. None, Local, ConstrainedInternet and Unknown
                // all give false.
                return Connectivity.NetworkAccess == NetworkAccess.Internet;
            }
        }

        /// <summary>
        /// Gets or sets the configuration key.
        /// </summary>
        /// <value>The configuration key.</value>
        public string ConfigurationKey { get; set; }

        /// <summary>
        /// Gets or sets the name of the location.
        /// </summary>
        /// <value>The name of the location.</value>
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets the name of the register.
        /// </summary>
        /// <value>The name of the register.</value>
        public string RegisterName { get; set; }

        /// <summary>
        /// Gets or sets the location identifier.
        /// </summary>
        /// <value>The location identifier.</value>
        public string LocationId { get; set; }

        /// <summary>
        /// Gets or sets the register identifier.
        /// </summary>
        /// <value>The register identifier.</value>
        public string RegisterId { get; set; }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Business and User are cleared through their setters, so UserViewModel and listeners
            // are updated. Tokens and email become empty strings, not null. Location, register,
            // language, IsSignedUp, IsSetupComplete and IsClientLoggedIn are left as they are.
            Business = null;
            User = null;
            GetUserInfo = false;
            IsLoggedIn = false;
            ConfigurationKey = "";
            Token = "";
            RefreshToken = "";
            UserEmail = "";
        }

        /// <summary>
        /// Generates the unique no.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GenerateUniqueNo()
        {
            var r = new Random();
            int ran = r.Next(0, 999999);
            // Ticks followed by a random 0..999998 with no padding. For example, ticks
            // 638000000000000000 and 42 give 63800000000000000042, so the length varies with the
            // random part.
            return DateTime.Now.Ticks.ToString() + ran.ToString();
        }

        /// <summary>
        /// Gets the host.
        /// </summary>
        /// <param name="host">The host.</param>
        public string GetHost(Hosts host)
        {
            // Service hosts are AzureHost plus a service path. Links are built on DashboardHost
            // and carry WLID as a query parameter, e.g. SignUpLink gives DashboardHost +
            // "/signup?WLID=" + WLID.
            switch (host)
            {
                case Hosts.InventoryHost:
                    return AzureHost + "/inventory-svc/api";

                case Hosts.CustomerHost:
                    return AzureHost + "/customer-svc/api";

                case Hosts.OrderProcessingHost:

                    return AzureHost + "/order-svc/api";


                case Hosts.AuthHost:

                    return AzureHost + "/auth-svc/api";

                case Hosts.AccountHost:

                    return AzureHost + "/account-svc/api";
                case Hosts.SignUpLink:
                    return DashboardHost + "/signup?WLID=" + WLID;
                case Hosts.DashboardLink:
                    return DashboardHost + "?WLID=" + WLID;
                case Hosts.ForgotPasswordLink:
                    return DashboardHost + "/forgotpassword?WLID=" + WLID;
                case Hosts.ContactUsLink:
                    return "https://www.site.example/contact-us";

                // Any unlisted value falls back to the inventory service.
                default:
                    return AzureHost + "/inventory-svc/api";
            }
        }
    }
}//END NAMESPACE
