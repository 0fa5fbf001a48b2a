/*
 * Keeps a VTI connection setting as a Realm object with an integer Id, plus a port and an IP
 * address held as strings. Each property uses a private field until the object is managed, then
 * the realm column of the same name. The nested helper creates blank instances and copies the
 * three fields into the realm on add.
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
    public class VTISetting : RealmObject
    {
        /// <summary>
        /// Leaves Id at 0 and both strings null, which are the values CopyToRealm treats as
        /// defaults.
        /// </summary>
        [global::Realms.PreserveAttribute]
        public VTISetting()
        {
        }

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public int Id
        {
            // The cast of the realm's boxed value to int relies on the Id column holding an
            // integer.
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
        public string Port
        {
            // The port is a string, so no range check applies, and a value such as an empty string
            // is stored unchanged.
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

        private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
        {
            [global::Realms.PreserveAttribute]
            public RealmHelper()
            {
            }

            public RealmObjectBase CreateInstance() => new VTISetting();

            [global::Realms.PreserveAttribute]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Under skipDefaults only a non-zero Id and non-null strings are written. For
                // example, Id 0 with Port set and IpAddress null writes just Port.
                var typedInstance = (VTISetting)instance;
                if (!skipDefaults || typedInstance._storage_Id != 0)
                    typedInstance.Id = typedInstance._storage_Id;
                if (!skipDefaults || typedInstance._storage_Port != null)
                    typedInstance.Port = typedInstance._storage_Port;
                if (!skipDefaults || typedInstance._storage_IpAddress != null)
                    typedInstance.IpAddress = typedInstance._storage_IpAddress;
            }

            [global::Realms.PreserveAttribute]
            public bool TryGetPrimaryKeyValue(RealmObjectBase instance, out object value)
            {
                // Returns false with a null value, as the type defines no primary key.
                value = null;
                return false;
            }

        }
    }
}
