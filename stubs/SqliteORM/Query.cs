// Stands in for the SqliteORM library: a lazy query over a table, run when it is enumerated.
using System.Collections;
using System.Collections.Generic;

namespace SqliteORM
{
    /// <summary>
    /// The rows of a table that match its conditions. It keeps the database it was made on and
    /// reads the rows each time it is enumerated, also after its adapter is disposed.
    /// </summary>
    public class Query<T> : IEnumerable<T>
    {
        private readonly string _connectionString;
        private readonly Where _clause;

        internal Query(string connectionString, Where clause)
        {
            _connectionString = connectionString;
            _clause = clause;
        }

        /// <summary>
        /// A query of the rows that also match the clause.
        /// </summary>
        public Query<T> Where(Where clause)
        {
            return new Query<T>(_connectionString, _clause == null ? clause : SqliteORM.Where.And(_clause, clause));
        }

        public IEnumerator<T> GetEnumerator()
        {
            var map = TableMap.For(typeof(T));
            using (var lease = new ConnectionLease(_connectionString))
            {
                lease.Db.Execute(map.CreateSql());
                using (var cmd = lease.Db.CreateCommand(null))
                {
                    var sql = "SELECT * FROM " + TableMap.Quote(map.Name);
                    if (_clause != null)
                    {
                        sql += " WHERE " + _clause.ToSql(cmd);
                    }
                    cmd.CommandText = sql;
                    return map.ReadAll<T>(cmd).GetEnumerator();
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
