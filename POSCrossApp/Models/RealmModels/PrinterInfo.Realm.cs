/*
 * Stores one printer's settings as a Realm object: an integer Id, a name, a printer type, and
 * three connection strings for port, IP address and Bluetooth address. The printer type is exposed
 * as an enum but persisted as an integer key, and the enum property converts in both directions.
 * Persisted properties read and write a private field while unmanaged and the realm once managed.
 * When the object is added, the nested helper copies those fields into the realm.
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
    public class PrinterInfo : RealmObject
    {
        [global::Realms.PreserveAttribute]
        public PrinterInfo()
        {
        }

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public int Id
        {
            get => IsManaged ? (int) GetValue("Id") : _storage_Id;
            set
            {
                if (!IsManaged)
                {
                    _storage_Id = value;
                    RaisePropertyChanged("Id");
                }
                else
                    SetValue("Id", value);
            }
        }
        private int _storage_Id;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string PrinterName
        {
            get => IsManaged ? (string) GetValue("PrinterName") : _storage_PrinterName;
            set
            {
                if (!IsManaged)
                {
                    _storage_PrinterName = value;
                    RaisePropertyChanged("PrinterName");
                }
                else
                    SetValue("PrinterName", value);
            }
        }
        private string _storage_PrinterName;

        /// <summary>
        /// This property has no field or realm column of its own and only casts PrinterTypeKey. For
        /// example, an enum member with value 2 is stored as 2 and read back as that member.
        /// </summary>
        public PrinterType PrinterType 
        { 
            // The cast does not check the number, so a stored key that matches no enum member
            // still comes back as an undefined PrinterType value.
            get => (PrinterType)PrinterTypeKey; 
            // Setting through this property changes PrinterTypeKey, so on an unmanaged object the
            // change notification is raised under the name PrinterTypeKey, not PrinterType.
            set => PrinterTypeKey = (int)value; 
        }

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public int PrinterTypeKey
        {
            get => IsManaged ? (int) GetValue("PrinterTypeKey") : _storage_PrinterTypeKey;
            set
            {
                if (!IsManaged)
                {
                    _storage_PrinterTypeKey = value;
                    RaisePropertyChanged("PrinterTypeKey");
                }
                else
                    SetValue("PrinterTypeKey", value);
            }
        }
        private int _storage_PrinterTypeKey;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public string Port
        {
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
        public string BTAddress
        {
            // BTAddress, IpAddress and Port are independent columns, and nothing here requires any
            // of them to be set for a given PrinterType.
            get => IsManaged ? (string) GetValue("BTAddress") : _storage_BTAddress;
            set
            {
                if (!IsManaged)
                {
                    _storage_BTAddress = value;
                    RaisePropertyChanged("BTAddress");
                }
                else
                    SetValue("BTAddress", value);
            }
        }
        private string _storage_BTAddress;

        private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
        {
            [global::Realms.PreserveAttribute]
            public RealmHelper()
            {
            }

            public RealmObjectBase CreateInstance() => new PrinterInfo();

            [global::Realms.PreserveAttribute]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                var typedInstance = (PrinterInfo)instance;
                // With skipDefaults true, an Id of 0 is not written.
                if (!skipDefaults || typedInstance._storage_Id != 0)
                    typedInstance.Id = typedInstance._storage_Id;
                if (!skipDefaults || typedInstance._storage_PrinterName != null)
                    typedInstance.PrinterName = typedInstance._storage_PrinterName;
                // A PrinterTypeKey of 0 is skipped the same way, so under skipDefaults an enum
                // member whose value is 0 is treated as unset.
                if (!skipDefaults || typedInstance._storage_PrinterTypeKey != 0)
                    typedInstance.PrinterTypeKey = typedInstance._storage_PrinterTypeKey;
                if (!skipDefaults || typedInstance._storage_Port != null)
                    typedInstance.Port = typedInstance._storage_Port;
                if (!skipDefaults || typedInstance._storage_IpAddress != null)
                    typedInstance.IpAddress = typedInstance._storage_IpAddress;
                // The enum property is not copied separately; its value reaches the realm only
                // through PrinterTypeKey above.
                if (!skipDefaults || typedInstance._storage_BTAddress != null)
                    typedInstance.BTAddress = typedInstance._storage_BTAddress;
            }

            [global::Realms.PreserveAttribute]
            public bool TryGetPrimaryKeyValue(RealmObjectBase instance, out object value)
            {
                // Sets the value to null and returns false, since no primary key is defined.
                value = null;
                return false;
            }

        }
    }
}
