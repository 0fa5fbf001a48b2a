/*
 * Holds the settings page's shared state: the tab menu, the business, location and register forms,
 * the validated entries and the printer-type flags. The constructor highlights the first menu
 * entry, builds ActionCommand over PerformAction, and adds every validation rule set.
 * GetDataFromServer refreshes the stored business, location and register through UserViewModel,
 * and GetSettings then fills the forms. Switching tabs goes through SelectTab, which leaves every
 * edit mode before ChangeTabColor recolours the menu. IsBusy keeps Discover from running twice at
 * once, and each step announces the properties it changed so the bound page refreshes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Utilities.Validators.Rules;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// The settings page's state, commands and tab menu; the pieces .cs/.2/.4-.7 hold the actions.
    /// </summary>
    public partial class SettingViewModel : CrudVMBase
    {
        /// <summary>
        /// Built once in the constructor, so the binding always holds the same instance.
        /// </summary>
        private readonly Command<SettingPageActions> _actionCommand;
        /// <summary>
        /// Starts on the first tab, matching the highlight the constructor puts on NavList[0].
        /// </summary>
        private Tabs _tabs = new Tabs { Tab1 = true };
        private bool _isBluetooth;
        private bool _isNetwork;

        /// <summary>
        /// CommandParam is the tab index NavigateCommand switches on. "Configuration" heads the
        /// eight configuration tabs, which sit at list positions 4 to 11 and ChangeTabColor marks
        /// under it.
        /// </summary>
        List<NavButton> _navList = new List<NavButton>
        {
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 0, Text = "Business" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 1, Text = "Location" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 2, Text = "Register" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 3, Text = "Configuration" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 3, Text = "Invoice Handling" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 4, Text = "Tax" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 5, Text = "Printing" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 6, Text = "Cash Drawer" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 7, Text = "Cash Drop" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 8, Text = "Security" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 9, Text = "Tender" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 10, Text = "Electronic Tender" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 11, Text = "Language" },
            new NavButton { BackgroundColor = Color.Transparent, Color = Color.Black, CommandParam = 12, Text = "Change Password" },
        };

        public SettingViewModel()
        {
            // The first entry is highlighted directly, because ChangeTabColor has not run yet.
            NavList[0].BackgroundColor = PrimaryColor;
            NavList[0].Color = Color.White;
            _actionCommand = new Command<SettingPageActions>(PerformAction);
            // With the default id 0, every rule set is added.
            AddValidations();
        }

        public Command<SettingPageActions> ActionCommand => _actionCommand;
        /// <summary>
        /// Each get builds a new Command.
        /// </summary>
        public ICommand ToggleEditCommand => new Command(OpenRegisterEditing);
        public ICommand ToggleCheckBoxCommand => new Command(ToggleCheckBox);
        /// <summary>
        /// Tab changes come in through NavigateCommand with the entry's CommandParam.
        /// </summary>
        public ICommand SetTabCommand => new Command(NavigateCommand);

        public List<NavButton> NavList
        {
            get => _navList;
            set { _navList = value; OnPropertyChanged(nameof(NavList)); }
        }

        public Tabs Tabs
        {
            get => _tabs;
            set { _tabs = value; OnPropertyChanged(nameof(Tabs)); }
        }

        public BusinessInfo BusinessInfo { get; set; } = new BusinessInfo();
        /// <summary>
        /// Has no initializer, so it stays null until something assigns it.
        /// </summary>
        public BusinessForm Business { get; set; }
        public LocationForm Location { get; set; } = new LocationForm();
        public RegisterForm Register { get; set; } = new RegisterForm();
        public RegisterForm AddEditRegister { get; set; } = new RegisterForm();
        public List<Register> Registers { get; set; }
        public ValidatableObject<decimal> TaxEntry { get; set; } = new ValidatableObject<decimal>();
        public ValidatableObject<string> MerchantIdEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> OldPassword { get; set; } = new ValidatableObject<string>();
        public ValidatablePair<string> Password { get; set; } = new ValidatablePair<string>();
        public ObservableCollection<State> States { get; set; } = new ObservableCollection<State>();
        public ElectronicSecureDevice[] ElectronicSecureDevices => EVMHelper.ElectronicSecureDevices;

        public bool IsBluetooth
        {
            get => _isBluetooth;
            set { _isBluetooth = value; OnPropertyChanged(nameof(IsBluetooth)); }
        }

        public bool IsNetwork
        {
            get => _isNetwork;
            set { _isNetwork = value; OnPropertyChanged(nameof(IsNetwork)); }
        }

        /// <summary>
        /// Both parameters are ignored; this only runs GetSettings on stored data and makes no
        /// server call.
        /// </summary>
        public void GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            GetSettings();
        }

        /// <summary>
        /// Refreshes the stored business, location and register from the server, then reloads the
        /// forms from them.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            // Business, location and register are awaited one after another. GetSettings runs last
            // so the forms read the refreshed data.
            var user = DependencyService.Get<UserViewModel>();
            await user.GetBusinessFromServer(isSpinner, isError);
            await user.GetLocationFromServer(isSpinner, isError);
            await user.GetRegisterFromServer(isSpinner, isError);
            GetSettings();
        }

        /// <summary>
        /// With isLoadingMainTab the menu entry at subCat (or at tab when subCat is -1) is
        /// highlighted; the configuration tabs pass false and call ChangeTabColor themselves.
        /// </summary>
        private void SelectTab(int tab, bool isLoadingMainTab = true, int subCat = -1)
        {
            // Leaving edit mode first means switching tabs drops any unsaved edit state.
            ResetEdit();
            if (isLoadingMainTab)
                ChangeTabColor(subCat == -1 ? tab : subCat);
        }

        /// <summary>
        /// Resets every entry, then gives the selected entry the primary background and white text.
        /// The secondary entry gets only a white background and keeps the black text from the
        /// reset. Example: ChangeTabColor(5, 3) marks "Tax" and, under it, "Configuration". Indices
        /// must be within 0..13, the 14 menu entries.
        /// </summary>
        private void ChangeTabColor(int selected, int secondary = -1)
        {
            NavList.ForEach(x =>
            {
                x.Color = Color.Black;
                x.BackgroundColor = Color.Transparent;
            });
            NavList[selected].BackgroundColor = PrimaryColor;
            NavList[selected].Color = Color.White;
            if (secondary != -1)
                NavList[secondary].BackgroundColor = Color.White;
            // Raised for the whole list so the bound menu reads the new colours.
            OnPropertyChanged(nameof(NavList));
        }

        /// <summary>
        /// Leaves edit mode on every section.
        /// </summary>
        private void ResetEdit()
        {
            // Each nested register config is used without a null check; only TaxConfig is checked.
            Register.IsEdit = false;
            Register.CashHandlingConfig.IsEdit = false;
            Register.PrintingConfig.IsEdit = false;
            Register.CashDrawerConfig.IsEdit = false;
            Register.CashDropConfig.IsEdit = false;
            Register.SecurityConfig.IsEdit = false;
            Register.TenderScreenConfig.IsEdit = false;
            if (Location.TaxConfig != null)
                Location.TaxConfig.IsEdit = false;
            OnPropertyChanged(nameof(Register));
            OnPropertyChanged(nameof(Location));
        }

        /// <summary>
        /// 1 shows the Bluetooth fields and 2 the network fields; any other value hides both.
        /// </summary>
        private void SelectPrinterType(int v)
        {
            // Both flags come from the same value, so at most one of them is true.
            IsBluetooth = v == (int)PrinterTypeNew.Bluetooth;
            IsNetwork = v == (int)PrinterTypeNew.Network;
        }

        /// <summary>
        /// Casts the enum and passes it to the int overload.
        /// </summary>
        private void SelectPrinterType(PrinterTypeNew v) => SelectPrinterType((int)v);

        private void ToggleCheckBox(object p)
        {
            // Flips the passed CheckBox; any other parameter is ignored.
            if (p is CheckBox checkBox)
                checkBox.IsChecked = !checkBox.IsChecked;
        }

        /// <summary>
        /// With validationId 0 every rule set is added; 1 adds the tax entry's rules only.
        /// </summary>
        private void AddValidations(int validationId = 0)
        {
            // The tax rules are added for every validationId. The localized message is read
            // synchronously by blocking on the task's Result.
            TaxEntry.Validations.Add(new IsDecimalPositiveRule<decimal>() { ValidationMessage = "Tax must be positive." });
            TaxEntry.Validations.Add(new IsDecimalRule<decimal>() { ValidationMessage = _langService.GetResource(ResourceKey.TAX1ONLYDIGITVALIDATION).Result });
            if (validationId == 0)
            {
                MerchantIdEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Merchant Id is Required." });
                OldPassword.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Old Password is required." });
                Password.Item1.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "New Password is required." });
                Password.Item2.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Confirm Password is required." });
            }
            // Announces the entries whose rule lists changed.
            OnPropertyChanged(nameof(TaxEntry));
            OnPropertyChanged(nameof(OldPassword));
            OnPropertyChanged(nameof(Password));
        }

        private async Task GetUSStates()
        {
            try
            {
                // On failure the catch leaves the previous States list in place, and the finally
                // block raises the notification either way.
                States = new ObservableCollection<State>(await DependencyService.Get<IConfigurationService>().GetUSStates());
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                OnPropertyChanged(nameof(States));
            }
        }

        /// <summary>
        /// Looks for the register's card terminal on the network by its serial number and stores
        /// the address it answers from.
        /// </summary>
        private async Task Discover(bool isError)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                IsSpinner = true;
                // Port 9001 is sent with the register's device serial number. The alerts show
                // Item1 as the found address on success and as the failure text otherwise, with
                // Item2 as the found flag.
                var result = await DependencyService.Get<IConfigurationService>().DescoverDevice(9001, Register.CCProcessConfig.DeviceSerialNumber, _cancellationTokenSource.Token);
                // The pin-pad connection flag is updated on every attempt, whether it succeeds or
                // fails.
                GlobalVariables.Instance.IsPinPadConnected = result.Item2;
                if (result.Item2)
                {
                    Register.CCProcessConfig.IpAddress = result.Item1;
                    await _dialogService.DisplayAlert("Info", "Success\nDevice Found at : " + result.Item1, "Ok");
                }
                else
                {
                    await _dialogService.DisplayAlert("Info", "Fail\n" + result.Item1, "Ok");
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("DiscoverDevice" + ex.Message);
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                // Announced in finally so the stored IP address appears on the register form.
                OnPropertyChanged(nameof(Register));
            }
        }

        private void LogException(Exception ex)
        {
            // Passes the exception to Logging.LogService.
            Logging.LogService.LogException(ex);
        }
    }
}
