// Stands in for the SqliteORM library: reads and writes the rows of one model's table.
using System;
using System.Linq;

namespace SqliteORM
{
    /// <summary>
    /// The table of model T in the current database; Open creates the table when it is missing.
    /// </summary>
    public class TableAdapter<T> : IDisposable
    {
        private readonly ConnectionLease _lease;
        private readonly TableMap _map;

        private TableAdapter()
        {
            _map = TableMap.For(typeof(T));
            _lease = new ConnectionLease(DbConnection.CurrentConnectionString);
            try
            {
                _lease.Db.Execute(_map.CreateSql());
            }
            catch
            {
                _lease.Dispose();
                throw;
            }
        }

        public static TableAdapter<T> Open()
        {
            return new TableAdapter<T>();
        }

        /// <summary>
        /// All rows; narrow with Query.Where.
        /// </summary>
        public Query<T> Select()
        {
            return new Query<T>(_lease.Db.ConnectionString, null);
        }

        /// <summary>
        /// Updates the row with the item's key, or inserts the item when there is none.
        /// </summary>
        public void CreateUpdate(object item)
        {
            var values = _map.Columns.Where(c => !c.IsKey).ToList();
            if (_map.Keys.Count > 0 && values.Count > 0)
            {
                using (var cmd = _lease.Db.CreateCommand(null))
                {
                    var sets = values.Select((c, i) =>
                    {
                        cmd.Parameters.AddWithValue("@v" + i, c.GetValue(item));
                        return TableMap.Quote(c.Name) + " = @v" + i;
                    }).ToList();
                    var where = _map.KeyClause(cmd, _map.KeyValues(item));
                    cmd.CommandText = "UPDATE " + TableMap.Quote(_map.Name) + " SET " + string.Join(", ", sets) + " WHERE " + where;
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        return;
                    }
                }
            }
            else if (_map.Keys.Count > 0 && Read(_map.KeyValues(item)) != null)
            {
                return;
            }
            using (var cmd = _lease.Db.CreateCommand(null))
            {
                var names = _map.Columns.Select((c, i) =>
                {
                    cmd.Parameters.AddWithValue("@c" + i, c.GetValue(item));
                    return "@c" + i;
                }).ToList();
                cmd.CommandText = "INSERT INTO " + TableMap.Quote(_map.Name) + " (" + string.Join(", ", _map.Columns.Select(c => TableMap.Quote(c.Name)))
                                  + ") VALUES (" + string.Join(", ", names) + ")";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Deletes the row with the item's key.
        /// </summary>
        public void Delete(T item)
        {
            Delete(_map.KeyValues(item));
        }

        /// <summary>
        /// Deletes the row with the given key values, in key order.
        /// </summary>
        public void Delete(params object[] keyValues)
        {
            using (var cmd = _lease.Db.CreateCommand(null))
            {
                cmd.CommandText = "DELETE FROM " + TableMap.Quote(_map.Name) + " WHERE " + _map.KeyClause(cmd, keyValues);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The row with the given key values, or default(T) when there is none.
        /// </summary>
        public T Read(params object[] keyValues)
        {
            using (var cmd = _lease.Db.CreateCommand(null))
            {
                cmd.CommandText = "SELECT * FROM " + TableMap.Quote(_map.Name) + " WHERE " + _map.KeyClause(cmd, keyValues);
                return _map.ReadAll<T>(cmd).FirstOrDefault();
            }
        }

        public void Dispose()
        {
            _lease.Dispose();
        }
    }
}
