using System.ComponentModel.DataAnnotations;
using Realms;
using System.Collections.Generic;
using System.Linq;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// LocationSetup sets the system to control all operation parameters.
    /// SYSTEM REGULATOR
    /// </summary>
    [Preserve(AllMembers = true)]
    [Woven(typeof(RealmHelper))]
    public class LocationSetup : RealmObject
    {
        /// <summary>
        /// Determines if the application was initialized from the Tablet or is the POS Main Control
        /// </summary>
        [Ignored]
        public bool IsDefaultSet { get; set; } = true;

        public string Id { get; set; }
        public string Title { get; set; }
        public string LocationCode { get; set; }
        public string LocationDisplayName { get; set; }
        public string UniqueIdentificationCode { get; set; }
        public string Address2 { get; set; }
        public string PhoneNumber { get; set; }
        public string AccessKey { get; set; }
        public decimal ExcludeTax { get; set; }
        /// <summary>
        /// The role template sign-in gives every location.
        /// </summary>
        public SecurityConfigs RoleTemplate { get; set; }

        /// <summary>
        /// Sets from the application settings as IsRegister belongs to the Tablet from where the 
        /// application is deployed from
        ///
        /// IsRegister = true, means the application is installed on the Tablet and is a Register
        /// IsRegister = false, is the Main POS and is a Server settings
        /// </summary>
        [Preserve]
        private bool _isRegister = true;
        [Preserve, WovenProperty]
        public bool IsRegister
        {
            // Unmanaged objects read the backing field. Managed objects read the stored column,
            // and the field is not consulted.
            get => IsManaged ? (bool)GetValue(nameof(IsRegister)) : _isRegister;
            // Unmanaged objects store the value in the field and notify bindings. Managed objects
            // write through SetValue, which Realm only accepts inside a write transaction.
            set { if (!IsManaged) { _isRegister = value; RaisePropertyChanged(nameof(IsRegister)); } else SetValue(nameof(IsRegister), value); }
        }

        /// <summary>
        /// If this is a new Location Setup saved.  Means:  It is a brand new location setup
        /// </summary>
        [Preserve]
        private bool _isNewLocation;
        [Preserve, WovenProperty]
        public bool IsNewLocation 
        { 
            get => IsManaged ? (bool) GetValue(nameof(IsNewLocation)) : _isNewLocation;
            set { if (!IsManaged) { _isNewLocation = value; RaisePropertyChanged(nameof(IsNewLocation)); } else SetValue(nameof(IsNewLocation), value); } 
        }

        /// <summary>
        /// This should be the primary key attached to the Location class
        /// The other program will use this to create a new location and we take it as is.
        /// Synced location table with locationid = 1
        /// </summary>
        [Preserve]
        private long _locationId;
        /// <summary>
        /// The getter casts the stored value to long and the setter follows the same managed and
        /// unmanaged split as the other properties.
        /// </summary>
        [Preserve, WovenProperty]
        public long LocationId 
        { 
            get => IsManaged ? (long) GetValue(nameof(LocationId)) : _locationId;
            set { if (!IsManaged) { _locationId = value; RaisePropertyChanged(nameof(LocationId)); } else SetValue(nameof(LocationId), value); } 
        }

        /// <summary>
        /// This should be the short name of the location name
        /// </summary>
        [Preserve]
        private string _locationName;
        [Preserve, WovenProperty]
        public string LocationName 
        { 
            get => IsManaged ? (string) GetValue(nameof(LocationName)) : _locationName;
            set { if (!IsManaged) { _locationName = value; RaisePropertyChanged(nameof(LocationName)); } else SetValue(nameof(LocationName), value); } 
        }
        
        /// <summary>
        /// VERIFY USER IDENTITY wen scanning barcode or inputting barcode from barcode app and from keyboard input
        /// Check this against the 'scanner barcode input' from barcode reader, App internal barcode, or manual type 
        /// input and assign a barcode to payment Tendering
        /// </summary>
        [Preserve]
        private string _locationNo;
        [Preserve, WovenProperty]
        public string LocationNo
        {
            get => IsManaged ? (string) GetValue(nameof(LocationNo)) : _locationNo;
            set { if (!IsManaged) { _locationNo = value; RaisePropertyChanged(nameof(LocationNo)); } else SetValue(nameof(LocationNo), value); }
        }

        /// <summary>
        /// Using manager inventory, place this as a tag on the flag
        /// </summary>
        [Preserve]
        private bool _manageInventory;
        [Preserve, WovenProperty]
        public bool ManageInventory 
        { 
            get => IsManaged ? (bool) GetValue(nameof(ManageInventory)) : _manageInventory;
            set { if (!IsManaged) { _manageInventory = value; RaisePropertyChanged(nameof(ManageInventory)); } else SetValue(nameof(ManageInventory), value); } 
        }

        /// <summary>
        /// You should receive a compatible phone of the store location (store)
        /// </summary>
        [Preserve]
        private string _phone;
        [Preserve, WovenProperty]
        public string Phone 
        { 
            get => IsManaged ? (string) GetValue(nameof(Phone)) : _phone;
            set { if (!IsManaged) { _phone = value; RaisePropertyChanged(nameof(Phone)); } else SetValue(nameof(Phone), value); } 
        }
        
        /// <summary>
        /// You should receive a compatible address of the store location
        /// </summary>
        [Preserve]
        private string _address;
        [Preserve, WovenProperty]
        public string Address 
        { 
            get => IsManaged ? (string) GetValue(nameof(Address)) : _address;
            set { if (!IsManaged) { _address = value; RaisePropertyChanged(nameof(Address)); } else SetValue(nameof(Address), value); } 
        }

        /// <summary>
        /// You should receive a compatible City of the store location
        /// </summary>
        [Preserve]
        private string _city;
        [Preserve, WovenProperty]
        public string City 
        { 
            get => IsManaged ? (string) GetValue(nameof(City)) : _city;
            set { if (!IsManaged) { _city = value; RaisePropertyChanged(nameof(City)); } else SetValue(nameof(City), value); } 
        }

        /// <summary>
        /// You should receive a compatible State of the store location
        /// </summary>
        [Preserve]
        private string _state;
        [Preserve, WovenProperty]
        public string State 
        { 
            get => IsManaged ? (string) GetValue(nameof(State)) : _state;
            set { if (!IsManaged) { _state = value; RaisePropertyChanged(nameof(State)); } else SetValue(nameof(State), value); } 
        }

        /// <summary>
        /// You should receive a compatible zip code of the store location
        /// </summary>
        [Preserve]
        private string _zip;
        [Preserve, WovenProperty]
        public string Zip 
        { 
            get => IsManaged ? (string) GetValue(nameof(Zip)) : _zip;
            set { if (!IsManaged) { _zip = value; RaisePropertyChanged(nameof(Zip)); } else SetValue(nameof(Zip), value); } 
        }

        /// <summary>
        /// You should receive a compatible Country of the store location
        /// </summary>
        [Preserve]
        private string _country;
        [Preserve, WovenProperty]
        public string Country 
        { 
            get => IsManaged ? (string) GetValue(nameof(Country)) : _country;
            set { if (!IsManaged) { _country = value; RaisePropertyChanged(nameof(Country)); } else SetValue(nameof(Country), value); } 
        }

        /// <summary>
        /// You can pull all the languages from here if you like for verification against application
        /// </summary>
        [Preserve]
        private IList<Language> _languages;
        /// <summary>
        /// There is no setter. The first value returned is cached in the field, and later reads
        /// return that same list instead of fetching it again.
        /// </summary>
        [Preserve, WovenProperty]
        public IList<Language> Languages => _languages ??= GetListValue<Language>(nameof(Languages));

        /// <summary>
        /// List of available Registers
        /// </summary>
        [Preserve]
        private IList<Register> _registers;
        /// <summary>
        /// This caches the list the same way Languages does. Registers are changed by editing this
        /// list, not by replacing it.
        /// </summary>
        [Preserve, WovenProperty]
        public IList<Register> Registers => _registers ??= GetListValue<Register>(nameof(Registers));

        /// <summary>
        /// Configuration settings for the Bluetooth LE CC module
        /// </summary>
        [Preserve]
        private CCProcessConfig _ccProcessConfig;
        [Preserve, WovenProperty]
        public CCProcessConfig CCProcessConfig
        {
            // This returns the linked object, or null when no link is stored.
            get => IsManaged ? (CCProcessConfig) GetValue(nameof(CCProcessConfig)) : _ccProcessConfig;
            set
            {
                if (!IsManaged)
                { 
                    _ccProcessConfig = value; 
                    RaisePropertyChanged(nameof(CCProcessConfig));
                }
                else SetValue(nameof(CCProcessConfig), value);
            }
        }

        /// <summary>
        /// Cash Drop configurations to enable and global settings for the cash drop
        /// </summary>
        [Preserve]
        private CashDropConfig _cashDropConfig;
        [Preserve, WovenProperty]
        public CashDropConfig CashDropConfig
        {
            get => IsManaged ? (CashDropConfig) GetValue(nameof(CashDropConfig)) : _cashDropConfig;
            set
            {
                if (!IsManaged)
                { 
                    _cashDropConfig = value; 
                    RaisePropertyChanged(nameof(CashDropConfig));
                }
                else SetValue(nameof(CashDropConfig), value);
            }
        }

        /// <summary>
        /// Cash handling configurations to manage cash on hand, pickup, fund, etc
        /// </summary>
        [Preserve]
        private CashHandlingConfig _cashHandlingConfig;
        [Preserve, WovenProperty]
        public CashHandlingConfig CashHandlingConfig
        {
            get => IsManaged ? (CashHandlingConfig) GetValue(nameof(CashHandlingConfig)) : _cashHandlingConfig;
            set
            {
                if (!IsManaged)
                { 
                    _cashHandlingConfig = value; 
                    RaisePropertyChanged(nameof(CashHandlingConfig));
                }
                else SetValue(nameof(CashHandlingConfig), value);
            }
        }

        /// <summary>
        /// Security configuration
        /// </summary>
        [Preserve]
        private SecurityConfig _securityConfig;
        [Preserve, WovenProperty]
        public SecurityConfig SecurityConfig
        {
            get => IsManaged ? (SecurityConfig) GetValue(nameof(SecurityConfig)) : _securityConfig;
            set
            {
                if (!IsManaged)
                { 
                    _securityConfig = value; 
                    RaisePropertyChanged(nameof(SecurityConfig));
                }
                else SetValue(nameof(SecurityConfig), value);
            }
        }

        /// <summary>
        /// Enable Tax as Set, Subtotal +
        /// </summary>
        [Preserve]
        private TaxConfig _taxConfig;
        [Preserve, WovenProperty]
        public TaxConfig TaxConfig
        {
            get => IsManaged ? (TaxConfig) GetValue(nameof(TaxConfig)) : _taxConfig;
            set
            {
                if (!IsManaged)
                { 
                    _taxConfig = value; 
                    RaisePropertyChanged(nameof(TaxConfig));
                }
                else SetValue(nameof(TaxConfig), value);
            }
        }

        /// <summary>
        /// Sets the Cash Drawer configurations and options and settings
        /// </summary>
        [Preserve]
        private CashDrawerConfig _cashDrawerConfig;
        [Preserve, WovenProperty]
        public CashDrawerConfig CashDrawerConfig
        {
            get => IsManaged ? (CashDrawerConfig) GetValue(nameof(CashDrawerConfig)) : _cashDrawerConfig;
            set
            {
                if (!IsManaged)
                { 
                    _cashDrawerConfig = value; 
                    RaisePropertyChanged(nameof(CashDrawerConfig));
                }
                else SetValue(nameof(CashDrawerConfig), value);
            }
        }

        /// <summary>
        /// Configuration to manage printing with this location and registers
        /// </summary>
        [Preserve]
        private PrintingConfig _printingConfig;
        [Preserve, WovenProperty]
        public PrintingConfig PrintingConfig
        {
            get => IsManaged ? (PrintingConfig) GetValue(nameof(PrintingConfig)) : _printingConfig;
            set
            {
                if (!IsManaged)
                { 
                    _printingConfig = value; 
                    RaisePropertyChanged(nameof(PrintingConfig));
                }
                else SetValue(nameof(PrintingConfig), value);
            }
        }

        /// <summary>
        /// Configuration to manage the tender screen, such as fields required such as name, phone, 
        /// email and overs and shorts and more
        /// </summary>
        [Preserve]
        private TenderScreenConfig _tenderScreenConfig;
        [Preserve, WovenProperty]
        public TenderScreenConfig TenderScreenConfig
        {
            get => IsManaged ? (TenderScreenConfig) GetValue(nameof(TenderScreenConfig)) : _tenderScreenConfig;
            set
            {
                if (!IsManaged)
                { 
                    _tenderScreenConfig = value; 
                    RaisePropertyChanged(nameof(TenderScreenConfig));
                }
                else SetValue(nameof(TenderScreenConfig), value);
            }
        }

        /// <summary>
        /// The constructor always fills all eight config links. A new unmanaged setup therefore
        /// never has a null config unless one is later set to null.
        /// </summary>
        [Preserve]
        public LocationSetup()
        {
            // While unmanaged, these assignments go only to the backing fields and raise
            // PropertyChanged. CopyToRealm later adds them to the Realm.
            CashDropConfig = new CashDropConfig();
            CashHandlingConfig = new CashHandlingConfig();
            SecurityConfig = new SecurityConfig();
            TaxConfig = new TaxConfig();
            CashDrawerConfig = new CashDrawerConfig();
            PrintingConfig = new PrintingConfig();
            TenderScreenConfig = new TenderScreenConfig();
            CCProcessConfig = new CCProcessConfig();
        }

        /// <summary>
        /// Realm uses this helper through the Woven attribute to create instances and to copy an
        /// unmanaged instance's values into the database.
        /// </summary>
        private class RealmHelper : Realms.Weaving.IRealmObjectHelper
        {
            /// <summary>
            /// Every instance made here runs the constructor, so it allocates the eight config
            /// objects. Once the object is managed, the getters read from Realm and these fields
            /// are not used.
            /// </summary>
            public RealmObjectBase CreateInstance() => new LocationSetup();

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                // By the time this runs the object already belongs to a Realm, so IsManaged is
                // true and every property assignment below writes to the database. The backing
                // fields still hold the values set while the object was unmanaged, and they are
                // the source of each copy.
                var typedInstance = (LocationSetup)instance;
                // With skipDefaults set, a false value is skipped and the stored column keeps its
                // own default. The field initializer of true does not take part in this check.
                if (!skipDefaults || typedInstance._isRegister != false) typedInstance.IsRegister = typedInstance._isRegister;
                if (!skipDefaults || typedInstance._isNewLocation != false) typedInstance.IsNewLocation = typedInstance._isNewLocation;
                if (!skipDefaults || typedInstance._locationId != default) typedInstance.LocationId = typedInstance._locationId;
                // The object cast makes this a plain reference test for null. With skipDefaults
                // set, a null string is not written.
                if (!skipDefaults || (object)typedInstance._locationName != null) typedInstance.LocationName = typedInstance._locationName;
                if (!skipDefaults || (object)typedInstance._locationNo != null) typedInstance.LocationNo = typedInstance._locationNo;
                if (!skipDefaults || typedInstance._manageInventory != false) typedInstance.ManageInventory = typedInstance._manageInventory;
                if (!skipDefaults || (object)typedInstance._phone != null) typedInstance.Phone = typedInstance._phone;
                if (!skipDefaults || (object)typedInstance._address != null) typedInstance.Address = typedInstance._address;
                if (!skipDefaults || (object)typedInstance._city != null) typedInstance.City = typedInstance._city;
                if (!skipDefaults || (object)typedInstance._state != null) typedInstance.State = typedInstance._state;
                if (!skipDefaults || (object)typedInstance._zip != null) typedInstance.Zip = typedInstance._zip;
                if (!skipDefaults || (object)typedInstance._country != null) typedInstance.Country = typedInstance._country;
                // Each config object is added to the Realm before the link is set, so the link
                // points at a managed object. The update flag is passed through to that Add.
                if (typedInstance._ccProcessConfig != null) typedInstance.Realm.Add(typedInstance._ccProcessConfig, update);
                // This assignment runs whether or not skipDefaults is set. A null field writes a
                // null link.
                typedInstance.CCProcessConfig = typedInstance._ccProcessConfig;
                if (typedInstance._cashDropConfig != null) typedInstance.Realm.Add(typedInstance._cashDropConfig, update);
                typedInstance.CashDropConfig = typedInstance._cashDropConfig;
                if (typedInstance._cashHandlingConfig != null) typedInstance.Realm.Add(typedInstance._cashHandlingConfig, update);
                typedInstance.CashHandlingConfig = typedInstance._cashHandlingConfig;
                if (typedInstance._securityConfig != null) typedInstance.Realm.Add(typedInstance._securityConfig, update);
                typedInstance.SecurityConfig = typedInstance._securityConfig;
                if (typedInstance._taxConfig != null) typedInstance.Realm.Add(typedInstance._taxConfig, update);
                typedInstance.TaxConfig = typedInstance._taxConfig;
                if (typedInstance._cashDrawerConfig != null) typedInstance.Realm.Add(typedInstance._cashDrawerConfig, update);
                typedInstance.CashDrawerConfig = typedInstance._cashDrawerConfig;
                if (typedInstance._printingConfig != null) typedInstance.Realm.Add(typedInstance._printingConfig, update);
                typedInstance.PrintingConfig = typedInstance._printingConfig;
                if (typedInstance._tenderScreenConfig != null) typedInstance.Realm.Add(typedInstance._tenderScreenConfig, update);
                typedInstance.TenderScreenConfig = typedInstance._tenderScreenConfig;

                // Keep the unmanaged list, then clear the field so the Languages getter's ??=
                // fetches the managed list. Without clearing it, the getter would return the same
                // unmanaged list and the copy would read from and write to one collection.
                var languages = typedInstance._languages;
                typedInstance._languages = null;
                // Copies each item from the unmanaged list into the managed list. The update and
                // skipDefaults flags are applied to the items as well.
                Realms.CollectionExtensions.PopulateCollection((ICollection<Language>)languages, (ICollection<Language>)typedInstance.Languages, update, skipDefaults);

                // This uses the same capture-and-clear order as Languages, for the same reason.
                var registers = typedInstance._registers;
                typedInstance._registers = null;
                Realms.CollectionExtensions.PopulateCollection((ICollection<Register>)registers, (ICollection<Register>)typedInstance.Registers, update, skipDefaults);
            }

            /// <summary>
            /// Returns false because no property here is marked as a primary key. LocationId is
            /// stored as an ordinary column, so Realm cannot use it to match an existing record.
            /// </summary>
            [Preserve]
            public bool TryGetPrimaryKeyValue(RealmObjectBase instance, out object value)
            {
                // The out value is set to null so it always has a value when false is returned.
                value = null;
                return false;
            }

            [Preserve]
            public RealmHelper()
            {
            }
        }
    }
}
