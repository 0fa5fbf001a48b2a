// Stands in for the Realm package's database (Realms.Realm, Realms.RealmConfiguration,
// Realms.Transaction): an object database held in memory in the process, one store per database
// path, the same store for every GetInstance of that path. Nothing is kept across runs.
// Add stores the object and, following its links and lists, the objects it refers to;
// update: true replaces the stored object with the same [PrimaryKey]. All<T>() is a LINQ query
// that reads the store each time it runs. Remove takes the object out of the store and out of the
// links and lists of the stored objects. Write/BeginWrite run the changes as they come (no rollback).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Realms
{
    public class RealmConfiguration
    {
        public RealmConfiguration(string optionalPath = null)
        {
            DatabasePath = optionalPath ?? "default.realm";
        }

        public static RealmConfiguration DefaultConfiguration { get; } = new RealmConfiguration();

        public string DatabasePath { get; }

        public ulong SchemaVersion { get; set; }

        public bool IsReadOnly { get; }
    }

    public class Transaction : IDisposable
    {
        public void Commit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Realm : IDisposable
    {
        static readonly Dictionary<string, Realm> _instances = new Dictionary<string, Realm>();
        static readonly ConcurrentDictionary<Type, PropertyInfo[]> _links = new ConcurrentDictionary<Type, PropertyInfo[]>();

        readonly Dictionary<Type, List<object>> _objects = new Dictionary<Type, List<object>>();
        readonly HashSet<object> _stored = new HashSet<object>(ReferenceEqualityComparer.Instance);

        Realm(RealmConfiguration configuration)
        {
            Configuration = configuration;
        }

        public RealmConfiguration Configuration { get; }

        public static Realm GetInstance(string databasePath) => GetInstance(new RealmConfiguration(databasePath));

        public static Realm GetInstance(RealmConfiguration config = null)
        {
            config ??= RealmConfiguration.DefaultConfiguration;
            lock (_instances)
            {
                if (!_instances.TryGetValue(config.DatabasePath, out var realm))
                    _instances[config.DatabasePath] = realm = new Realm(config);
                return realm;
            }
        }

        public void Write(Action action) => action();

        public Transaction BeginWrite() => new Transaction();

        /// <summary>
        /// Adds one object, or each item when given a list.
        /// </summary>
        public T Add<T>(T obj, bool update = false)
        {
            lock (_stored)
            {
                if (obj is not RealmObjectBase && obj is IEnumerable items)
                {
                    foreach (var item in items)
                        AddObject(item, update);
                }
                else
                    AddObject(obj, update);
            }
            return obj;
        }

        public IQueryable<T> All<T>() => new EnumerableQuery<T>(Read<T>());

        public void Remove(RealmObjectBase obj) => RemoveObjects(new object[] { obj });

        public void RemoveAll<T>() => RemoveObjects(Read<T>().Cast<object>().ToList());

        public void Dispose()
        {
        }

        IEnumerable<T> Read<T>()
        {
            object[] snapshot;
            lock (_stored)
                snapshot = _objects.TryGetValue(typeof(T), out var list) ? list.ToArray() : Array.Empty<object>();
            foreach (T obj in snapshot)
                yield return obj;
        }

        void AddObject(object obj, bool update)
        {
            if (_stored.Contains(obj))
                return;
            if (!_objects.TryGetValue(obj.GetType(), out var list))
                _objects[obj.GetType()] = list = new List<object>();
            var key = obj.GetType().GetProperties().FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
            var index = key == null ? -1 : list.FindIndex(o => Equals(key.GetValue(o), key.GetValue(obj)));
            if (index >= 0 && update)
            {
                _stored.Remove(list[index]);
                list[index] = obj;
            }
            else
                list.Add(obj);
            _stored.Add(obj);

            if (obj is RealmObjectBase managed && !managed.IsManaged)
                managed.Manage(this, update);
            foreach (var link in Links(obj.GetType()))
            {
                var value = link.GetValue(obj);
                if (value is RealmObjectBase child)
                    AddObject(child, update);
                else if (value is IEnumerable children)
                    foreach (var item in children.OfType<RealmObjectBase>().ToList())
                        AddObject(item, update);
            }
        }

        void RemoveObjects(ICollection<object> objs)
        {
            lock (_stored)
            {
                var removed = new HashSet<object>(objs, ReferenceEqualityComparer.Instance);
                foreach (var obj in objs)
                {
                    if (_stored.Remove(obj))
                        _objects[obj.GetType()].Remove(obj);
                }
                // Links to removed objects become null and lists drop them.
                foreach (var obj in _stored)
                {
                    foreach (var link in Links(obj.GetType()))
                    {
                        var value = link.GetValue(obj);
                        if (value != null && removed.Contains(value))
                        {
                            if (link.CanWrite)
                                link.SetValue(obj, null);
                        }
                        else if (value is IList list && !list.IsFixedSize && !list.IsReadOnly)
                        {
                            for (var i = list.Count - 1; i >= 0; i--)
                                if (list[i] != null && removed.Contains(list[i]))
                                    list.RemoveAt(i);
                        }
                    }
                }
            }
        }

        static PropertyInfo[] Links(Type type) => _links.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !p.PropertyType.IsValueType && p.PropertyType != typeof(string)
                && p.DeclaringType != typeof(RealmObjectBase) && !p.IsDefined(typeof(IgnoredAttribute)))
            .ToArray());
    }
}
