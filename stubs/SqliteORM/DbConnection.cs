// Stands in for the SqliteORM library: the connection that adapters, queries and transactions work on.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;

namespace SqliteORM
{
    /// <summary>
    /// Initialise names the database for what follows; an instance holds an open connection to it
    /// that the adapters, queries and transactions of this thread use until it is disposed.
    /// </summary>
    public class DbConnection : IDisposable
    {
        [ThreadStatic]
        private static List<DbConnection> _open;

        private static string _connectionString;

        internal SQLiteConnection Connection { get; }

        internal string ConnectionString { get; }

        /// <summary>
        /// Depth of the transactions open on this connection.
        /// </summary>
        internal int TransactionDepth { get; set; }

        /// <summary>
        /// Sets the connection string every later connection uses. The models come to the adapters
        /// as type arguments, so the assembly that holds them needs no scan.
        /// </summary>
        public static void Initialise(string connectionString, Assembly modelAssembly)
        {
            _connectionString = connectionString;
        }

        internal static string CurrentConnectionString
        {
            get
            {
                if (_connectionString == null)
                {
                    throw new InvalidOperationException("DbConnection.Initialise has not been called.");
                }
                return _connectionString;
            }
        }

        public DbConnection() : this(CurrentConnectionString)
        {
        }

        internal DbConnection(string connectionString)
        {
            ConnectionString = connectionString;
            Connection = new SQLiteConnection(connectionString);
            Connection.Open();
            if (_open == null)
            {
                _open = new List<DbConnection>();
            }
            _open.Add(this);
        }

        /// <summary>
        /// The latest connection of this thread that is open on the given database, or null.
        /// </summary>
        internal static DbConnection Find(string connectionString)
        {
            if (_open == null)
            {
                return null;
            }
            for (int i = _open.Count - 1; i >= 0; i--)
            {
                if (_open[i].ConnectionString == connectionString)
                {
                    return _open[i];
                }
            }
            return null;
        }

        internal SQLiteCommand CreateCommand(string sql)
        {
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        internal void Execute(string sql)
        {
            using (var cmd = CreateCommand(sql))
            {
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (_open != null && _open.Remove(this))
            {
                Connection.Dispose();
            }
        }
    }

    /// <summary>
    /// Borrows the thread's open connection to a database, or opens one of its own for the time
    /// of the lease.
    /// </summary>
    internal sealed class ConnectionLease : IDisposable
    {
        private readonly bool _owned;

        public DbConnection Db { get; }

        public ConnectionLease(string connectionString)
        {
            Db = DbConnection.Find(connectionString);
            if (Db == null)
            {
                Db = new DbConnection(connectionString);
                _owned = true;
            }
        }

        public void Dispose()
        {
            if (_owned)
            {
                Db.Dispose();
            }
        }
    }
}
