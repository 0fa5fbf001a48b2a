/*
 * Defines a Realm-stored record that ties one business setup, one location setup and one register
 * together under an integer Id and a code string. Each property keeps its value in a private field
 * while the object is unmanaged, and goes through GetValue/SetValue by name once it belongs to a
 * realm. The nested helper builds blank instances. When the object is added, the helper copies the
 * field values across, first adding the three linked objects so the links refer to stored rows.
 */
using Realms;
using System.Runtime.CompilerServices;
using Realms.Weaving;

#pragma warning disable CS0067
#pragma warning disable CS0649
#pragma warning disable CA1724
namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// PreserveAttribute keeps every member from being stripped by the linker, and WovenAttribute
    /// points Realm at the nested helper for creating and copying instances.
    /// </summary>
    [global::Realms.PreserveAttribute(AllMembers = true)]
    [global::Realms.WovenAttribute(typeof(RealmHelper))]
    public class BusinessInfo : RealmObject
    {
        [global::Realms.PreserveAttribute]
        public BusinessInfo()
        {
            // Starting all three links with fresh objects gives a new BusinessInfo non-null links
            // by default, so CopyToRealm adds these child objects along with the parent unless
            // they were replaced by null.
            Business = new BusinessSetup();
            Location = new LocationSetup();
            Register = new Register();
        }

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public int Id
        {
            // IsManaged picks the source: an unattached object returns its field, a stored one
            // reads the realm column named by the string.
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
        public string UniqueIdentificationCode
        {
            get => IsManaged ? (string) GetValue("UniqueIdentificationCode") : _storage_UniqueIdentificationCode;
            set
            {
                if (!IsManaged)
                {
                    _storage_UniqueIdentificationCode = value;
                    RaisePropertyChanged("UniqueIdentificationCode");
                }
                else
                    SetValue("UniqueIdentificationCode", value);
            }
        }
        private string _storage_UniqueIdentificationCode;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public BusinessSetup Business
        {
            // The realm hands the link back as a RealmObjectBase, so it is cast down to
            // BusinessSetup before returning.
            get => IsManaged ? (BusinessSetup) (RealmObjectBase) GetValue("Business") : _storage_Business;
            set
            {
                if (!IsManaged)
                {
                    _storage_Business = value;
                    RaisePropertyChanged("Business");
                }
                else
                    SetValue("Business", (RealmObjectBase) value);
            }
        }
        private BusinessSetup _storage_Business;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public LocationSetup Location
        {
            get => IsManaged ? (LocationSetup) (RealmObjectBase) GetValue("Location") : _storage_Location;
            set
            {
                if (!IsManaged)
                {
                    _storage_Location = value;
                    RaisePropertyChanged("Location");
                }
                else
                    SetValue("Location", (RealmObjectBase) value);
            }
        }
        private LocationSetup _storage_Location;

        [global::Realms.PreserveAttribute]
        [global::Realms.WovenPropertyAttribute]
        public Register Register
        {
            get => IsManaged ? (Register) (RealmObjectBase) GetValue("Register") : _storage_Register;
            set
            {
                if (!IsManaged)
                {
                    _storage_Register = value;
                    RaisePropertyChanged("Register");
                }
                else
                    SetValue("Register", (RealmObjectBase) value);
            }
        }
        private Register _storage_Register;

        private class RealmHelper : global::Realms.Weaving.IRealmObjectHelper
        {
            [global::Realms.PreserveAttribute]
            public RealmHelper()
            {
            }

            public RealmObjectBase CreateInstance() => new BusinessInfo();

            [global::Realms.PreserveAttribute]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                var typedInstance = (BusinessInfo)instance;
                // With skipDefaults set, an Id still at 0 is not written and the realm keeps its
                // own value; without it, Id is written even when 0.
                if (!skipDefaults || typedInstance._storage_Id != 0)
                    typedInstance.Id = typedInstance._storage_Id;
                if (!skipDefaults || typedInstance._storage_UniqueIdentificationCode != null)
                    typedInstance.UniqueIdentificationCode = typedInstance._storage_UniqueIdentificationCode;
                // Each linked object is added to the same realm with the parent's update flag
                // before the link is set, so the stored link refers to a managed object. A null
                // field skips the add and stores an empty link. These link writes ignore
                // skipDefaults.
                if (typedInstance._storage_Business != null)
                    ((RealmObjectBase)typedInstance).Realm.Add(typedInstance._storage_Business, update: update);
                typedInstance.Business = typedInstance._storage_Business;
                if (typedInstance._storage_Location != null)
                    ((RealmObjectBase)typedInstance).Realm.Add(typedInstance._storage_Location, update: update);
                typedInstance.Location = typedInstance._storage_Location;
                if (typedInstance._storage_Register != null)
                    ((RealmObjectBase)typedInstance).Realm.Add(typedInstance._storage_Register, update: update);
                typedInstance.Register = typedInstance._storage_Register;
            }

            [global::Realms.PreserveAttribute]
            public bool TryGetPrimaryKeyValue(RealmObjectBase instance, out object value)
            {
                // The type has no primary key, so the value is null and false is returned.
                value = null;
                return false;
            }

        }
    }
}
