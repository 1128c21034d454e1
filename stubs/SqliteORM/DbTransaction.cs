// Stands in for the SqliteORM library: transactions over the current database.
using System;

namespace SqliteORM
{
    /// <summary>
    /// How a transaction takes its locks.
    /// </summary>
    public enum SqliteTransactionType
    {
        /// <summary>
        /// Takes the write lock over all tables at the start (BEGIN IMMEDIATE).
        /// </summary>
        CoverTables
    }

    /// <summary>
    /// A transaction on the thread's open connection to the current database (one is opened for
    /// the transaction when there is none). Opened inside another, it is a savepoint of the outer
    /// one. Disposed without Commit, its work is rolled back.
    /// </summary>
    public class DbTransaction : IDisposable
    {
        private readonly ConnectionLease _lease;
        private readonly int _depth;
        private bool _done;

        private DbTransaction(bool immediate)
        {
            _lease = new ConnectionLease(DbConnection.CurrentConnectionString);
            var db = _lease.Db;
            _depth = db.TransactionDepth + 1;
            if (_depth == 1)
            {
                db.Execute(immediate ? "BEGIN IMMEDIATE" : "BEGIN");
            }
            else
            {
                db.Execute("SAVEPOINT " + SavepointName);
            }
            db.TransactionDepth = _depth;
        }

        private string SavepointName => "sp" + _depth;

        public static DbTransaction Open()
        {
            return new DbTransaction(false);
        }

        public static DbTransaction Open(SqliteTransactionType type)
        {
            return new DbTransaction(type == SqliteTransactionType.CoverTables);
        }

        public void Commit()
        {
            if (_done)
            {
                throw new InvalidOperationException("The transaction is already finished.");
            }
            _lease.Db.Execute(_depth == 1 ? "COMMIT" : "RELEASE " + SavepointName);
            Finish();
        }

        private void Finish()
        {
            _done = true;
            _lease.Db.TransactionDepth = _depth - 1;
        }

        public void Dispose()
        {
            if (!_done)
            {
                if (_depth == 1)
                {
                    _lease.Db.Execute("ROLLBACK");
                }
                else
                {
                    _lease.Db.Execute("ROLLBACK TO " + SavepointName);
                    _lease.Db.Execute("RELEASE " + SavepointName);
                }
                Finish();
            }
            _lease.Dispose();
        }
    }
}
