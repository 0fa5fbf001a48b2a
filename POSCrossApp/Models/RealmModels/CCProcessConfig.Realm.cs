/*
 * Holds a card-processing configuration as a Realm object. It keeps merchant, terminal and device
 * identifiers, a network address and port as strings, and an electronic tender type as both text
 * and an integer. Every property keeps its value in a private field until the object is managed,
 * then routes reads and writes through the realm by property name. When the object is added, the
 * nested helper copies each field across and can skip fields still at their defaults. There are no
 * linked objects and no primary key.
 */
using Realms;
using System.Runtime.CompilerServices;
using Realms.Weaving;

#pragma warning disable CS0067
#pragma warning disable CS0649
#pragma warning disable CA1724
namespace POSCrossApp.Models.RealmModels
{
    [global::Realms.PreserveAttribute(AllMembers = true)]
    [global::Realms.WovenAttribute(typeof(RealmHelper))]
    public class CCProcessConfig : RealmObject
    {
        /// <summary>
        /// Leaves every field at its default, with null strings and a tender type of 0, which
        /// CopyToRealm treats as unset when skipDefaults is true.
        /// </summary>
        [global::Realms.PreserveAttribute]
        public CCProcessConfig()
        {
        }

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string MerchantId
        {
            // Each name string must match its property name, because the realm column is looked up
            // by that string.
            get => IsManaged ? (string) GetValue("MerchantId") : _storage_MerchantId;
            set
            {
                // The unmanaged setter stores the value and raises PropertyChanged itself, so
                // listeners see the change before the object is saved.
                if (!IsManaged)
                {
                    _storage_MerchantId = value;
                    RaisePropertyChanged("MerchantId");
                }
                else
                    SetValue("MerchantId", value);
            }
        }
        private string _storage_MerchantId;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string Port
        {
            // Port is kept as a string rather than a number, so any text, an empty string
            // included, is stored as given.
            get => IsManaged ? (string) GetValue("Port") : _storage_Port;
            set
            {
                if (!IsManaged)
                {
                    _storage_Port = value;
                    RaisePropertyChanged("Port");
                }
                else
                    SetValue("Port", value);
            }
        }
        private string _storage_Port;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string IpAddress
        {
            get => IsManaged ? (string) GetValue("IpAddress") : _storage_IpAddress;
            set
            {
                if (!IsManaged)
                {
                    _storage_IpAddress = value;
                    RaisePropertyChanged("IpAddress");
                }
                else
                    SetValue("IpAddress", value);
            }
        }
        private string _storage_IpAddress;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string DeviceSerialNumber
        {
            get => IsManaged ? (string) GetValue("DeviceSerialNumber") : _storage_DeviceSerialNumber;
            set
            {
                if (!IsManaged)
                {
                    _storage_DeviceSerialNumber = value;
                    RaisePropertyChanged("DeviceSerialNumber");
                }
                else
                    SetValue("DeviceSerialNumber", value);
            }
        }
        private string _storage_DeviceSerialNumber;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string SecureDevice
        {
            get => IsManaged ? (string) GetValue("SecureDevice") : _storage_SecureDevice;
            set
            {
                if (!IsManaged)
                {
                    _storage_SecureDevice = value;
                    RaisePropertyChanged("SecureDevice");
                }
                else
                    SetValue("SecureDevice", value);
            }
        }
        private string _storage_SecureDevice;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string TerminalId
        {
            get => IsManaged ? (string) GetValue("TerminalId") : _storage_TerminalId;
            set
            {
                if (!IsManaged)
                {
                    _storage_TerminalId = value;
                    RaisePropertyChanged("TerminalId");
                }
                else
                    SetValue("TerminalId", value);
            }
        }
        private string _storage_TerminalId;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string ElectronicTenderTypeText
        {
            // ElectronicTenderTypeText and ElectronicTenderType are separate columns, and nothing
            // here keeps the text and the number in step.
            get => IsManaged ? (string) GetValue("ElectronicTenderTypeText") : _storage_ElectronicTenderTypeText;
            set
            {
                if (!IsManaged)
                {
                    _storage_ElectronicTenderTypeText = value;
                    RaisePropertyChanged("ElectronicTenderTypeText");
                }
                else
                    SetValue("ElectronicTenderTypeText", value);
            }
        }
        private string _storage_ElectronicTenderTypeText;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public int ElectronicTenderType
        {
            get => IsManaged ? (int) GetValue("ElectronicTenderType") : _storage_ElectronicTenderType;
            set
            {
                if (!IsManaged)
                {
                    _storage_ElectronicTenderType = value;
                    RaisePropertyChanged("ElectronicTenderType");
                }
                else
                    SetValue("ElectronicTenderType", value);
            }
        }
        private int _storage_ElectronicTenderType;

        private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
        {
            [global::Realms.PreserveAttribute]
            public RealmHelper()
            {
            }

            /// <summary>
            /// Returns a new unmanaged instance with every field at its default.
            /// </summary>
            public RealmObjectBase CreateInstance() => new CCProcessConfig();

            [global::Realms.PreserveAttribute]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                // This runs once the instance belongs to a realm, so each assignment below takes
                // the managed branch and writes the held field value into the realm.
                var typedInstance = (CCProcessConfig)instance;
                // For strings the default is null, so with skipDefaults true a null MerchantId is
                // skipped but an empty string is still written.
                if (!skipDefaults || typedInstance._storage_MerchantId != null)
                    typedInstance.MerchantId = typedInstance._storage_MerchantId;
                if (!skipDefaults || typedInstance._storage_Port != null)
                    typedInstance.Port = typedInstance._storage_Port;
                if (!skipDefaults || typedInstance._storage_IpAddress != null)
                    typedInstance.IpAddress = typedInstance._storage_IpAddress;
                if (!skipDefaults || typedInstance._storage_DeviceSerialNumber != null)
                    typedInstance.DeviceSerialNumber = typedInstance._storage_DeviceSerialNumber;
                if (!skipDefaults || typedInstance._storage_SecureDevice != null)
                    typedInstance.SecureDevice = typedInstance._storage_SecureDevice;
                if (!skipDefaults || typedInstance._storage_TerminalId != null)
                    typedInstance.TerminalId = typedInstance._storage_TerminalId;
                if (!skipDefaults || typedInstance._storage_ElectronicTenderTypeText != null)
                    typedInstance.ElectronicTenderTypeText = typedInstance._storage_ElectronicTenderTypeText;
                // For the integer the default is 0, so under skipDefaults a tender type of 0 is
                // skipped while any other value, negative included, is written.
                if (!skipDefaults || typedInstance._storage_ElectronicTenderType != 0)
                    typedInstance.ElectronicTenderType = typedInstance._storage_ElectronicTenderType;
            }

            [global::Realms.PreserveAttribute]
            public bool TryGetPrimaryKeyValue(RealmObjectBase instance, out object value)
            {
                // Reports no primary key by returning false with a null value.
                value = null;
                return false;
            }

        }
    }
}
