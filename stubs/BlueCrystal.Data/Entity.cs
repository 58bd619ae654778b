// Stand-in for BlueCrystal.Data's Entity: a row of one table or view. The table (or view) is
// named after the entity's class, its key is the column ID. Values are kept by column name.
// Save inserts an entity unless Attach() was called (reading one does not attach it); an
// attached entity is updated by its ID, writing only the columns set since it was read, attached
// or last saved.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace BlueCrystal.Data
{
    [Serializable]
    public abstract class Entity
    {
        // Entity has no public properties of its own: pages enumerate an entity's public
        // properties as its columns (AdminPageEdit.PropertyInfoHashTable).
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> modified = new List<string>();
        private bool attached;

        private static readonly ConcurrentDictionary<Type, Dictionary<string, Type>> propertyTypes =
            new ConcurrentDictionary<Type, Dictionary<string, Type>>();

        /// <summary>Marks the entity as standing for an existing row (by its ID): Save then updates it.</summary>
        public void Attach()
        {
            attached = true;
        }

        protected T Get<T>(string column)
        {
            object value;
            if (values.TryGetValue(column, out value) && value != null)
                return (T)value;
            return default(T);
        }

        protected void Set(string column, object value)
        {
            values[column] = value;
            if (!modified.Contains(column))
                modified.Add(column);
        }

        internal string TableName { get { return GetType().Name; } }
        internal bool IsAttached { get { return attached; } }
        internal IList<string> ModifiedColumns { get { return modified; } }
        internal IEnumerable<KeyValuePair<string, object>> Values { get { return values; } }
        internal object GetColumn(string column) { object v; values.TryGetValue(column, out v); return v; }
        internal void ClearModified() { modified.Clear(); }

        /// <summary>Sets the key after an insert, without counting it as modified.</summary>
        internal void SetKey(int id) { values["ID"] = id; }

        /// <summary>Fills the entity from a row read from the database, each value converted to its
        /// property's type (DBNull becomes null); nothing counts as modified.</summary>
        internal void Load(IDictionary<string, object> row)
        {
            var types = propertyTypes.GetOrAdd(GetType(), t =>
            {
                var d = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.GetIndexParameters().Length == 0) d[p.Name] = p.PropertyType;
                return d;
            });
            foreach (var kv in row)
            {
                Type type;
                object v = kv.Value is DBNull ? null : kv.Value;
                if (v != null && types.TryGetValue(kv.Key, out type))
                    v = DbValue.ChangeType(v, Nullable.GetUnderlyingType(type) ?? type);
                values[kv.Key] = v;
            }
            modified.Clear();
        }
    }
}
