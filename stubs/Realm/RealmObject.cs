// Stands in for the Realm package's object base classes (Realms.RealmObjectBase, Realms.RealmObject),
// Realms.CollectionExtensions and Realms.Weaving.IRealmObjectHelper. An object added to a Realm is
// managed: woven properties then read and write the object's stored values through
// GetValue/SetValue, and its lists come from GetListValue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Realms.Weaving;

namespace Realms
{
    public abstract class RealmObjectBase : INotifyPropertyChanged
    {
        static readonly ConcurrentDictionary<Type, FieldInfo[]> _listFields = new ConcurrentDictionary<Type, FieldInfo[]>();

        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        protected RealmObjectBase()
        {
            // Get-only IList<T> auto-properties start as empty lists, as the woven ones do.
            foreach (var field in _listFields.GetOrAdd(GetType(), ListFields))
            {
                if (field.GetValue(this) == null)
                    field.SetValue(this, Activator.CreateInstance(typeof(List<>).MakeGenericType(field.FieldType.GetGenericArguments())));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [IgnoreDataMember]
        public bool IsManaged { get; private set; }

        [IgnoreDataMember]
        public Realm Realm { get; private set; }

        protected object GetValue(string propertyName)
        {
            if (_values.TryGetValue(propertyName, out var value))
                return value;
            var type = GetType().GetProperty(propertyName).PropertyType;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        protected void SetValue(string propertyName, object value)
        {
            if (value is RealmObjectBase link && !link.IsManaged)
                Realm.Add(link);
            _values[propertyName] = value;
            RaisePropertyChanged(propertyName);
        }

        protected IList<T> GetListValue<T>(string propertyName)
        {
            if (!IsManaged)
                return new List<T>();
            if (!_values.TryGetValue(propertyName, out var list))
                _values[propertyName] = list = new List<T>();
            return (IList<T>)list;
        }

        /// <summary>
        /// PropertyChanged is raised at once on every SetValue here. Realm raises it for a managed
        /// object only when the committed change's notifications are delivered.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void Manage(Realm realm, bool update)
        {
            Realm = realm;
            IsManaged = true;
            var woven = GetType().GetCustomAttribute<WovenAttribute>();
            if (woven != null)
                ((IRealmObjectHelper)Activator.CreateInstance(woven.HelperType)).CopyToRealm(this, update, false);
        }

        static FieldInfo[] ListFields(Type type)
        {
            var fields = new List<FieldInfo>();
            for (var t = type; t != typeof(RealmObjectBase); t = t.BaseType)
                fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => f.Name.EndsWith(">k__BackingField") && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(IList<>)));
            return fields.ToArray();
        }
    }

    public abstract class RealmObject : RealmObjectBase
    {
    }

    public static class CollectionExtensions
    {
        /// <summary>
        /// Copies the items of an unmanaged list into a managed one; Realm.Add stores the items.
        /// </summary>
        public static void PopulateCollection<T>(ICollection<T> source, ICollection<T> target, bool update, bool skipDefaults)
        {
            if (source == null)
                return;
            foreach (var item in source)
                target.Add(item);
        }
    }
}

namespace Realms.Weaving
{
    public interface IRealmObjectHelper
    {
        void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults);
    }
}
