/*
 * This view model runs a multi-step business setup wizard. SelectedTab picks the visible tab, and
 * Steps holds eight step indicators whose colors the constructor sets from it. Commands bound in
 * the view pass their parameter to private handlers that move between tabs, open the add-location
 * form (tab 8) or the add-register form (tab 9), and select a location. BusinessSetup holds the
 * business, location and register being set up, and validatable entries hold user input, with
 * rules attached by AddValidations. Most handlers use IsBusy as a re-entry guard, catch their own
 * exceptions and raise property changes in a finally block so bindings refresh after failures too.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Utilities.Validators.Rules;
using Realms;
using Xamarin.Forms;
using POSCrossApp.Enums;
using EMVPaymentProcessor;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        #region Public properties
        /// <summary>
        /// These two flags are plain auto-properties, so setting them raises no change
        /// notification, and bound views see a new value only after some other notification.
        /// </summary>
        public bool IsLocationEdit { get; set; }
        public bool IsRegisterEdit { get; set; }
        /// <summary>
        /// Each read forwards to EVMHelper, so this view model keeps no copy of the device list.
        /// </summary>
        public POSCrossApp.Utilities.ElectronicSecureDevice[] ElectronicSecureDevices => EVMHelper.ElectronicSecureDevices;

        /// <summary>
        /// The setter replaces the whole collection and notifies. Changes to items inside it rely
        /// on the ObservableCollection's own events.
        /// </summary>
        private ObservableCollection<State> _states = new ObservableCollection<State>();
        public ObservableCollection<State> States
        {
            get { return _states; }
            set { _states = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// This starts as "Next". NewLocationTab and NewRegisterTab switch it to "Save" when they
        /// open a form.
        /// </summary>
        private string _nextSaveText = "Next";
        public string NextSaveText
        {
            get { return _nextSaveText; }
            set { _nextSaveText = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Each entry pairs a value with a rule list that AddValidations fills. The tax entry holds
        /// a decimal, and all the others hold strings.
        /// </summary>
        public ValidatableObject<string> BusinessEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> LocationEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> RegisterEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<decimal> TaxEntry { get; set; } = new ValidatableObject<decimal>();
        public ValidatableObject<string> MerchantIdEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> DeviceIdEntry { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<string> PortEntry { get; set; } = new ValidatableObject<string>();

        /// <summary>
        /// SelectPrinterType clears all three printer flags before setting one, so at most one of
        /// them is true after that call.
        /// </summary>
        bool isBluetooth;
        public bool IsBluetooth
        {
            get { return isBluetooth; }
            set { isBluetooth = value; OnPropertyChanged(); }
        }
        bool isNetwork;
        public bool IsNetwork
        {
            get { return isNetwork; }
            set { isNetwork = value; OnPropertyChanged(); }
        }
        bool isUSB;
        public bool IsUSB
        {
            get { return isUSB; }
            set { isUSB = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// The only search option offered is by name.
        /// </summary>
        private readonly string[] _searchBys = new string[] { "By Name", };
        public string[] SearchBys { get { return _searchBys; } }
        /// <summary>
        /// These command properties are expression-bodied, so each read builds a new ActionCommand.
        /// Each one passes the view's CommandParameter unchanged to its handler.
        /// </summary>
        public ICommand OpenLocationDetailCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                OpenLocationDetail(p);
            }
            )
            );
        public ICommand ToggleCheckBoxCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                ToggleCheckBox(p);
            }
            )
            );

        /// <summary>
        /// SelectLocationCommand and OpenLocationDetailCommand reach handlers with identical
        /// bodies, so both set SelectedLocation and close the modal.
        /// </summary>
        public ICommand SelectLocationCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                SelectLocation(p);
            }
            )
            );
        public ICommand OpenLocationEditCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                OpenLocationEdit(p);
            }
            )
            );
        /// <summary>
        /// Forward and back navigation take the current step number as the parameter, and the
        /// handlers convert it to an int.
        /// </summary>
        public ICommand OpenNextTabCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                OnNext(p);
            }
            )
            );
        public ICommand OpenPreTabCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                OpenPreTab(p);
            }
            )
            );
        public ICommand OpenNewLocationCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                NewLocationTab(p);
            }
            )
            );
        public ICommand OpenNewRegisterCommand => new ActionCommand(
            new Action<object>((object p) =>
            {
                NewRegisterTab(p);
            }
            )
            );

        /// <summary>
        /// Unlike the expression-bodied commands above, this one is created once in the constructor
        /// and wraps PerformAction, so every read returns the same instance.
        /// </summary>
        private readonly Command<BusinessSetupPageActions> _actionCommand;

        /// <summary>
        /// Used to Perform Page Action
        /// </summary>
        public Command<BusinessSetupPageActions> ActionCommand => _actionCommand;
        private bool _isShowCloseButton;
        public bool IsShowCloseButton
        {
            get => _isShowCloseButton;
            set
            {
                _isShowCloseButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// NewLocationTab sets this true. In OpenPreTab, case 8 reads it to choose between going
        /// back to tab 0 (form open) and tab 7.
        /// </summary>
        private bool _isAddEditLocationEnable = false;
        public bool IsAddEditLocationEnable
        {
            get => _isAddEditLocationEnable;
            set { _isAddEditLocationEnable = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// NewRegisterTab sets this true. In OpenPreTab, case 9 reads it to choose tab 0 or tab 8
        /// before calling SetSelectedTab.
        /// </summary>
        private bool _isAddEditRegisterEnable = false;
        public bool IsAddEditRegisterEnable
        {
            get => _isAddEditRegisterEnable;
            set
            {
                _isAddEditRegisterEnable = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// There are eight steps with Index 0 to 7 and Order 1 to 8, so Order is always Index + 1.
        /// Both colors start LightGray, and the constructor then colors the step whose Index
        /// matches SelectedTab.
        /// </summary>
        private ObservableCollection<Step> _steps = new ObservableCollection<Step>() {
            new Step() {Icon= "\uDB83\uDCA1", Index=0, BackgroundColor=Color.LightGray, BackgroundColor1 =Color.LightGray, Order=1 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCA3", Index=1, BackgroundColor=Color.LightGray, Order=2 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCA5", Index=2, BackgroundColor=Color.LightGray, Order=3 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCA7", Index=3, BackgroundColor=Color.LightGray, Order=4 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCA9", Index=4, BackgroundColor=Color.LightGray, Order=5 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCAB", Index=5, BackgroundColor=Color.LightGray, Order=6 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCAD", Index=6, BackgroundColor=Color.LightGray, Order=7 },
            new Step() {BackgroundColor1 =Color.LightGray, Icon= "\uDB83\uDCAF", Index=7, BackgroundColor=Color.LightGray, Order=8 }
        };
        /// <summary>
        /// Assigning a new collection notifies under the name Steps.
        /// </summary>
        public ObservableCollection<Step> Steps { get => _steps; set { _steps = value; OnPropertyChanged(); } }

        /// <summary>
        /// Tabs 0 to 7 line up with the Index values in Steps. Tab 8 is the add-location form and
        /// tab 9 the add-register form, as set by NewLocationTab and NewRegisterTab.
        /// </summary>
        int _selectedTab;
        public int SelectedTab { get => _selectedTab; set { _selectedTab = value; OnPropertyChanged(); } }

        LocationSetup _selectedLocation;
        public LocationSetup SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                // The value is stored before the modal closes, so code that runs on return already
                // sees the new selection.
                _selectedLocation = value;
                // Setting a location also closes the modal page, without animation. So any
                // assignment, including the ones from the select and detail commands, dismisses
                // the current modal. OnPropertyChanged is not raised here, and callers use
                // RaiseAllMembers instead.
                _navigationService.GoBackModal(false);

            }
        }


        /// <summary>
        /// The setter raises no notification. NewLocationTab raises "AddEditLocation" itself after
        /// it replaces the form.
        /// </summary>
        LocationForm _addEditLocation = new LocationForm();
        public LocationForm AddEditLocation { get => _addEditLocation; set => _addEditLocation = value; }

        RegisterForm _addEditRegister = new RegisterForm();

        /// <summary>
        /// As with AddEditLocation, NewRegisterTab raises "AddEditRegister" explicitly after it
        /// assigns a new form.
        /// </summary>
        public RegisterForm AddEditRegister { get => _addEditRegister; set => _addEditRegister = value; }

        /// <summary>
        /// On a new instance, Business, Location and Register are all non-null, so
        /// PopulateLocations can read BusinessSetup.Business.BusinessName and the handlers can
        /// replace Location or Register directly.
        /// </summary>
        BusinessInfo _businessSetup = new BusinessInfo()
        {
            Business = new BusinessSetup(),
            Location = new LocationSetup(),
            Register = new Register()
        };
        public BusinessInfo BusinessSetup { get => _businessSetup; set => _businessSetup = value; }

        /// <summary>
        /// The setter raises the change with a literal name, so renaming the property also means
        /// updating this string.
        /// </summary>
        private string _searchString;
        public string SearchString
        {
            get { return _searchString; }
            set { _searchString = value; OnPropertyChanged("SearchString"); }
        }

        LocationSetup _location;
        public LocationSetup Location { get => _location; set => _location = value; }

        /// <summary>
        /// This stays null until PopulateLocations succeeds. OpenPreTab reads it through ?., so a
        /// null list counts as no match and BusinessSetup.Location is kept.
        /// </summary>
        List<LocationSetup> _locations;
        public List<LocationSetup> Locations { get => _locations; set => _locations = value; }

        /// <summary>
        /// Regesters is read with ?. in OpenPreTab case 9, so while it is null the current register
        /// stays in BusinessSetup.
        /// </summary>
        List<Register> _regs;
        public List<Register> Regesters { get => _regs; set => _regs = value; }

        #endregion

        public BusinessSetupViewModel()
        {
            // Tab 0 is set first because the Steps lookup on the next line matches on it.
            SelectedTab = 0;
            // The first step is highlighted with PrimaryColor and the others stay LightGray.
            // FirstOrDefault requires a Step whose Index equals SelectedTab, which is 0 here.
            Steps.Where(x => x.Index == SelectedTab).FirstOrDefault().BackgroundColor = PrimaryColor;
            // Steps is raised by name after an item's color changes, because replacing a color
            // inside an item is not a collection change.
            OnPropertyChanged("Steps");
            // The command is created before AddValidations so that it exists even if setting up
            // the validations throws, because those exceptions are caught and ignored there.
            _actionCommand = new Command<BusinessSetupPageActions>(PerformAction);
            // The default id of 0 attaches every rule set once. Calling again with 0 would attach
            // every rule a second time.
            AddValidations();
        }

        /// <summary>
        /// This flips the state of the bound CheckBox. A parameter that is not a CheckBox throws,
        /// and the exception is ignored.
        /// </summary>
        private void ToggleCheckBox(object p)
        {
            try
            {
                var a = p as CheckBox;
                // The checked state flips on each call. For example, a checked box becomes
                // unchecked and an unchecked one becomes checked.
                if (a.IsChecked)
                    a.IsChecked = false;
                else
                    a.IsChecked = true;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// With validationId 0, every rule set is added. Values 1 to 7 add a single entry's rules,
        /// and any other value adds nothing. Calling this more than once with the same id adds the
        /// same rules again.
        /// </summary>
        private void AddValidations(int validationId = 0)
        {
            // Rules are appended to each entry's Validations list in the order they are added
            // here, so the order of the messages follows these lines.
            try
            {
                if (validationId == 0)
                {
                    // The positive-tax message is a fixed English string, while the digits-only
                    // message on the next line is looked up through the language service.
                    TaxEntry.Validations.Add(new IsDecimalPositiveRule<decimal>() { ValidationMessage = "Tax must be positive." });
                    // GetResource is a task, and .Result blocks until the localized message is
                    // available. The constructor therefore waits on the language service.
                    TaxEntry.Validations.Add(new IsDecimalRule<decimal>() { ValidationMessage = _langService.GetResource(ResourceKey.TAX1ONLYDIGITVALIDATION).Result });
                    BusinessEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.BUSINESSREQVALIDATION).Result });
                    LocationEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.LOCREQVALIDATION).Result });
                    RegisterEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.REGREQVALIDATION).Result });
                    // The merchant, port and device messages are literal English strings and do
                    // not go through the language service.
                    MerchantIdEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Merchant Id is Required." });
                    PortEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Port is required." });
                    // The port may have 1 to 5 characters and must be numeric. For example, "8080"
                    // passes and "123456" fails on length.
                    PortEntry.Validations.Add(new IsLenghtValidRule<string>() { ValidationMessage = "Port must be between 1 to 5 digit.", MaximunLenght = 5, MinimunLenght = 1 });
                    PortEntry.Validations.Add(new IsNumericRule<string>() { ValidationMessage = "Port must be numeric value." });
                    DeviceIdEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Device Serial Number is required." });
                    // The device serial must be 16 to 50 characters and numeric.
                    DeviceIdEntry.Validations.Add(new IsLenghtValidRule<string>() { ValidationMessage = "Device Serial Number should be greater or equal to 16 digits.", MaximunLenght = 50, MinimunLenght = 16 });
                    DeviceIdEntry.Validations.Add(new IsNumericRule<string>() { ValidationMessage = "Device Serial Number must be numeric value." });
                }
                else if (validationId == 1)
                {
                    // Id 1 adds the same two tax rules as the full set, so calling it after id 0
                    // gives the tax entry four rules.
                    TaxEntry.Validations.Add(new IsDecimalPositiveRule<decimal>() { ValidationMessage = "Tax must be positive." });
                    TaxEntry.Validations.Add(new IsDecimalRule<decimal>() { ValidationMessage = _langService.GetResource(ResourceKey.TAX1ONLYDIGITVALIDATION).Result });

                }
                else if (validationId == 2)
                {
                    BusinessEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.BUSINESSREQVALIDATION).Result });

                }
                else if (validationId == 3)
                {
                    LocationEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.LOCREQVALIDATION).Result });

                }
                else if (validationId == 4)
                {
                    RegisterEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = _langService.GetResource(ResourceKey.REGREQVALIDATION).Result });
                }
                else if (validationId == 5)
                {
                    MerchantIdEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Merchant Id is Required." });
                }
                else if (validationId == 6)
                {
                    // Port rules for id 6 match the full set: required, 1 to 5 characters, and
                    // numeric.
                    PortEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Port is required." });
                    PortEntry.Validations.Add(new IsLenghtValidRule<string>() { ValidationMessage = "Port must be between 1 to 5 digit.", MaximunLenght = 5, MinimunLenght = 1 });
                    PortEntry.Validations.Add(new IsNumericRule<string>() { ValidationMessage = "Port must be numeric value." });
                }
                else if (validationId == 7)
                {
                    DeviceIdEntry.Validations.Add(new IsNotNullOrEmptyRule<string>() { ValidationMessage = "Device Serial Number is required." });
                    // A 15-digit serial fails this length rule, a 16-digit serial passes it, and
                    // anything longer than 50 characters fails again.
                    DeviceIdEntry.Validations.Add(new IsLenghtValidRule<string>() { ValidationMessage = "Device Serial Number should be greater or equal to 16 digits.", MaximunLenght = 50, MinimunLenght = 16 });
                    DeviceIdEntry.Validations.Add(new IsNumericRule<string>() { ValidationMessage = "Device Serial Number must be numeric value." });
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                // These property change events are raised even when adding rules throws, so bound
                // views update. The merchant, port and device entries are not raised here.
                OnPropertyChanged("RegisterEntry");
                OnPropertyChanged("BusinessEntry");
                OnPropertyChanged("TaxEntry");
                OnPropertyChanged("LocationEntry");
            }
        }

        /// <summary>
        /// 1 selects Bluetooth, 2 Network and 3 USB. Any other value leaves all three false,
        /// because all of them are cleared first.
        /// </summary>
        private void SelectPrinterType(int v)
        {
            // Clearing all three flags first means that moving from Bluetooth to USB leaves only
            // IsUSB true.
            IsBluetooth = false;
            IsNetwork = false;
            IsUSB = false;
            switch (v)
            {
                // The cases compare against the PrinterTypeNew values cast to int, so the caller
                // must pass those enum numbers.
                case (int)PrinterTypeNew.Bluetooth:
                    IsBluetooth = true;
                    break;
                case (int)PrinterTypeNew.Network:
                    IsNetwork = true;
                    break;
                case (int)PrinterTypeNew.USB:
                    IsUSB = true;
                    break;
                default:
                    break;
            }
            // Each setter already raised its own change, so these lines raise each of the three
            // flags a second time.
            OnPropertyChanged(nameof(IsBluetooth));
            OnPropertyChanged(nameof(IsNetwork));
            OnPropertyChanged(nameof(IsUSB));
        }
        /// <summary>
        /// This opens the add-location form on tab 8 with an empty location, and switches the
        /// button text to "Save". The IsBusy guard ignores repeated taps while the switch is in
        /// progress.
        /// </summary>
        private async void NewLocationTab(object p)
        {
            if (IsBusy)
                return;
            try
            {
                // The parameter must convert to an int. A null gives 0, and a non-numeric string
                // throws FormatException before IsBusy is set, which leads to the alert in the
                // catch.
                int i = Convert.ToInt32(p);
                IsBusy = true;
                IsAddEditLocationEnable = true;
                NextSaveText = "Save";
                // A fresh LocationSetup replaces whatever location BusinessSetup held, so the form
                // starts blank instead of editing the current one.
                BusinessSetup.Location = new LocationSetup();
                // Every config section gets its own new object, so view bindings into nested
                // settings have non-null targets.
                AddEditLocation = new LocationForm { CashDrawerConfig = new(), CashDropConfig = new(), CashHandlingConfig = new(), PrintingConfig = new(), SecurityConfig = new(), TaxConfig = new(), TenderScreenConfig = new() };
                SelectedTab = 8;
                // The message tells the view to load the lazy content for tab 8.
                MessagingCenter.Send(this, "InvLazyView8");
            }
            catch (Exception Ex)
            {
                // The alert shows a fixed message, and the exception text is not shown to the
                // user.
                await _dialogService.DisplayAlert("Alert", "Error occured.", "Ok");
            }
            finally
            {
                // IsBusy is reset first, and then each affected name is raised explicitly, because
                // the setters for BusinessSetup and AddEditLocation raise nothing.
                IsBusy = false;
                OnPropertyChanged("SelectedTab");
                OnPropertyChanged("BusinessSetup");
                OnPropertyChanged("AddEditLocation");
                OnPropertyChanged("IsAddEditLocationEnable");
                OnPropertyChanged("NextSaveText");
            }

        }
        /// <summary>
        /// The register form opens on tab 9. The message name refers to view 10.
        /// </summary>
        private void NewRegisterTab(object p)
        {
            if (IsBusy)
                return;
            try
            {
                // A conversion failure here is caught and ignored without any alert, unlike in
                // NewLocationTab.
                int i = Convert.ToInt32(p);
                IsBusy = true;
                IsAddEditRegisterEnable = true;
                NextSaveText = "Save";
                // A new Register replaces the one in BusinessSetup, so the register form starts
                // empty.
                BusinessSetup.Register = new Register();
                AddEditRegister = new RegisterForm();
                SelectedTab = 9;

                MessagingCenter.Send<BusinessSetupViewModel>(this, "InvLazyView10");
            }
            catch (Exception Ex)
            {

            }
            finally
            {
                // As in NewLocationTab, the finally block raises each changed name so that the
                // register form and button text refresh.
                IsBusy = false;
                OnPropertyChanged("SelectedTab");
                OnPropertyChanged("BusinessSetup");
                OnPropertyChanged("AddEditRegister");
                OnPropertyChanged("IsAddEditRegisterEnable");
                OnPropertyChanged("NextSaveText");
            }
        }
        /// <summary>
        /// Only a LocationSetup parameter is used, and null or any other type leaves
        /// SelectedLocation unchanged. RaiseAllMembers still runs in every case.
        /// </summary>
        private void SelectLocation(object p)
        {
            try
            {
                // With the as cast, a parameter of the wrong type becomes null instead of
                // throwing, so the null check is what filters it out.
                var l = p as LocationSetup;
                if (l != null)
                {
                    SelectedLocation = l;
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                // RaiseAllMembers is needed here because the SelectedLocation setter closes the
                // modal without raising a change.
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// The body is identical to SelectLocation. Assigning SelectedLocation closes the modal,
        /// and RaiseAllMembers refreshes the bindings afterwards.
        /// </summary>
        private void OpenLocationDetail(object p)
        {
            try
            {
                var l = p as LocationSetup;
                if (l != null)
                {
                    SelectedLocation = l;
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                RaiseAllMembers();
            }
        }


        /// <summary>
        /// Steps 1 to 7 and 10 set SelectedTab to p - 1 and then call SetSelectedTab with
        /// SelectedTab + 1 and false. For example, p = 3 gives tab 2 and a call with 3. Steps 8 and
        /// 9 first pick the tab from the edit flags.
        /// </summary>
        private void OpenPreTab(object p)
        {
            if (IsBusy)
                return;
            try
            {
                // Failure to convert the parameter is caught and ignored, and the finally block
                // still clears IsBusy and notifies.
                int i = Convert.ToInt32(p);
                IsBusy = true;
                switch (i)
                {
                    case 1:
                        SelectedTab = 0;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 2:
                        SelectedTab = 1;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 3:
                        SelectedTab = 2;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 4:
                        SelectedTab = 3;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 5:
                        SelectedTab = 4;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 6:
                        SelectedTab = 5;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    case 7:
                        SelectedTab = 6;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;
                    // Unlike the other cases, case 8 sets SelectedTab without calling
                    // SetSelectedTab afterwards.
                    case 8:
                        {
                            if (IsAddEditLocationEnable)
                            {
                                // This uses the same name lookup as OpenNextTab. An unmatched name
                                // keeps the current location.
                                var res = Locations?.Where(x => x.LocationName == LocationEntry.Value).FirstOrDefault();
                                if (res != null)
                                    BusinessSetup.Location = res;
                                // When the location form was open, going back ends on the first
                                // tab. If the entry's name matched a loaded location, that
                                // location is now in BusinessSetup.
                                SelectedTab = 0;
                            }
                            else
                            {
                                // Without the location form, stepping back from step 8 goes to tab
                                // 7.
                                SelectedTab = 7;
                            }
                            break;
                        }
                    case 9:
                        {
                            if (IsAddEditRegisterEnable)
                            {
                                // The register is matched by exact name against
                                // RegisterEntry.Value. If no name matches, the current register is
                                // kept.
                                var res = Regesters?.Where(x => x.RegisterName == RegisterEntry.Value).FirstOrDefault();
                                if (res != null)
                                    BusinessSetup.Register = res;

                                SelectedTab = 0;
                            }
                            else
                            {
                                SelectedTab = 8;
                            }
                            // For example, with the register form open, SelectedTab becomes 0 and
                            // SetSelectedTab is called with 1. Without the form, SelectedTab
                            // becomes 8 and the call uses 9.
                            SetSelectedTab(SelectedTab + 1, false);
                            break;
                        }
                    case 10:
                        // Step 10 goes back to tab 7 and calls SetSelectedTab with 8.
                        SelectedTab = 7;
                        SetSelectedTab(SelectedTab + 1, false);
                        break;

                    // Any other number leaves SelectedTab unchanged, but the finally block still
                    // raises SelectedTab and BusinessSetup.
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                // IsBusy is cleared before the notifications, and the SelectedTab and
                // BusinessSetup changes are raised on every path, including caught exceptions.
                IsBusy = false;
                OnPropertyChanged("SelectedTab");
                OnPropertyChanged("BusinessSetup");
            }
        }

    }
}
