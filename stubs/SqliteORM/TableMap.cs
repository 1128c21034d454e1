// Stands in for the SqliteORM library: how a model type maps to a table, read from its attributes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SqliteORM
{
    internal sealed class ColumnMap
    {
        public string Name;
        public PropertyInfo Property;
        public bool IsKey;

        private Type ValueType => Nullable.GetUnderlyingType(Property.PropertyType) ?? Property.PropertyType;

        public string SqlType
        {
            get
            {
                var t = ValueType;
                if (t.IsEnum || t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(byte) || t == typeof(bool))
                {
                    return "INTEGER";
                }
                if (t == typeof(double) || t == typeof(float))
                {
                    return "REAL";
                }
                if (t == typeof(decimal))
                {
                    return "NUMERIC";
                }
                if (t == typeof(byte[]))
                {
                    return "BLOB";
                }
                return "TEXT";
            }
        }

        /// <summary>
        /// The property's value as it is bound to a parameter.
        /// </summary>
        public object GetValue(object item)
        {
            return TableMap.ToDb(Property.GetValue(item, null));
        }

        public void SetValue(object item, object dbValue)
        {
            if (dbValue == null || dbValue is DBNull)
            {
                Property.SetValue(item, Property.PropertyType.IsValueType && Nullable.GetUnderlyingType(Property.PropertyType) == null
                    ? Activator.CreateInstance(Property.PropertyType) : null, null);
                return;
            }
            var t = ValueType;
            object value;
            if (t.IsEnum)
            {
                value = Enum.ToObject(t, Convert.ToInt64(dbValue, CultureInfo.InvariantCulture));
            }
            else if (t.IsInstanceOfType(dbValue))
            {
                value = dbValue;
            }
            else
            {
                value = Convert.ChangeType(dbValue, t, CultureInfo.InvariantCulture);
            }
            Property.SetValue(item, value, null);
        }
    }

    internal sealed class TableMap
    {
        private static readonly ConcurrentDictionary<Type, TableMap> Maps = new ConcurrentDictionary<Type, TableMap>();

        public string Name { get; private set; }
        public List<ColumnMap> Columns { get; private set; }
        public List<ColumnMap> Keys { get; private set; }
        public Type Type { get; private set; }

        public static TableMap For(Type type)
        {
            return Maps.GetOrAdd(type, Build);
        }

        private static int Depth(Type t)
        {
            int depth = 0;
            for (; t != null; t = t.BaseType)
            {
                depth++;
            }
            return depth;
        }

        private static TableMap Build(Type type)
        {
            var table = (TableAttribute)Attribute.GetCustomAttribute(type, typeof(TableAttribute), true);
            var columns = new Dictionary<string, ColumnMap>(StringComparer.OrdinalIgnoreCase);
            // The most derived declaration of a column wins over a hidden one of a base class.
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .OrderByDescending(p => Depth(p.DeclaringType)))
            {
                var key = (PrimaryKeyAttribute)Attribute.GetCustomAttribute(p, typeof(PrimaryKeyAttribute), true);
                var field = (FieldAttribute)Attribute.GetCustomAttribute(p, typeof(FieldAttribute), true);
                if (key == null && field == null)
                {
                    continue;
                }
                var name = key != null ? p.Name : field.Name ?? p.Name;
                if (!columns.ContainsKey(name))
                {
                    columns.Add(name, new ColumnMap { Name = name, Property = p, IsKey = key != null });
                }
            }
            // Key first, then base-class columns before those of derived classes, each in declaration order.
            var ordered = columns.Values
                .OrderByDescending(c => c.IsKey)
                .ThenBy(c => Depth(c.Property.DeclaringType))
                .ThenBy(c => c.Property.MetadataToken)
                .ToList();
            return new TableMap
            {
                Type = type,
                Name = table?.Name ?? type.Name,
                Columns = ordered,
                Keys = ordered.Where(c => c.IsKey).ToList()
            };
        }

        public static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        public static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is bool b)
            {
                return b ? 1L : 0L;
            }
            if (value is decimal d)
            {
                return (double)d;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            return value;
        }

        public string CreateSql()
        {
            var sb = new StringBuilder("CREATE TABLE IF NOT EXISTS ").Append(Quote(Name)).Append(" (");
            sb.Append(string.Join(", ", Columns.Select(c => Quote(c.Name) + " " + c.SqlType)));
            if (Keys.Count > 0)
            {
                sb.Append(", PRIMARY KEY (").Append(string.Join(", ", Keys.Select(c => Quote(c.Name)))).Append(")");
            }
            return sb.Append(")").ToString();
        }

        /// <summary>
        /// "k1" = @k0 AND "k2" = @k1 ... with the key values bound.
        /// </summary>
        public string KeyClause(SQLiteCommand cmd, object[] keyValues)
        {
            if (Keys.Count == 0)
            {
                throw new InvalidOperationException("Table " + Name + " has no primary key.");
            }
            if (keyValues.Length != Keys.Count)
            {
                throw new ArgumentException("Table " + Name + " has " + Keys.Count + " key column(s), " + keyValues.Length + " value(s) given.");
            }
            var parts = new List<string>();
            for (int i = 0; i < Keys.Count; i++)
            {
                var name = "@k" + i;
                cmd.Parameters.AddWithValue(name, ToDb(keyValues[i]));
                parts.Add(Quote(Keys[i].Name) + " = " + name);
            }
            return string.Join(" AND ", parts);
        }

        public object[] KeyValues(object item)
        {
            return Keys.Select(k => k.Property.GetValue(item, null)).ToArray();
        }

        /// <summary>
        /// Reads every row of the command into new model objects; columns the model does not map
        /// are skipped, and mapped columns the table lacks keep their defaults.
        /// </summary>
        public List<T> ReadAll<T>(SQLiteCommand cmd)
        {
            var list = new List<T>();
            using (var reader = cmd.ExecuteReader())
            {
                var slots = new ColumnMap[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    slots[i] = Columns.FirstOrDefault(c => string.Equals(c.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                }
                while (reader.Read())
                {
                    var item = (T)Activator.CreateInstance(Type, true);
                    for (int i = 0; i < slots.Length; i++)
                    {
                        slots[i]?.SetValue(item, reader.GetValue(i));
                    }
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
