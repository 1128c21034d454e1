/*
 * Wraps SqliteORM access to one SQLite database file. Each read or single-row write first calls
 * ConnectToDb, then opens a TableAdapter for T and runs a select, CreateUpdate or Delete. Reads
 * start from Projection, may be filtered by equality on one field through Selection, and may be
 * sorted in memory by an "id" member found by reflection. The list overloads of Update and Delete
 * instead open a DbTransaction and commit once after all rows are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.Untils;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode
{
    public class PmDbHelper : IDisposable
    {
        private readonly DbConnection _dbConnection;
        private readonly string _aDbFilePath;

        public PmDbHelper(string aXmlFile, string adbFile)
        {
           
        }

        public PmDbHelper(string aDbFilePath)
        {
            // Path later joined into the "Data Source=" connection string by ConnectToDb.
            _aDbFilePath = aDbFilePath;
        }

        public DbConnection ConnectToDb()
        {
            // Initialise runs on every connect with the stored path and the assembly holding
            // DbBase, so the ORM maps model types from that assembly.
            DbConnection.Initialise("Data Source=" + _aDbFilePath, Assembly.GetAssembly(typeof(PMSSqliteEnties.DbModels.DbBase)));
            return new DbConnection();
        }

        /// <summary>
        /// Reads the public instance member named "id" regardless of case, preferring a property
        /// over a field, and converts it with Convert.ToInt64. A type with neither member throws.
        /// </summary>
        static long GetId<T>(T obj)
        {
            var property = ReflactionHelper.GetPropertyIgnoreCase(obj, "id");
            return Convert.ToInt64(property != null ? property.GetValue(obj, null) : ReflactionHelper.GetFieldIgnoreCase(obj, "id").GetValue(obj));
        }

        static IEnumerable<T> OrderById<T>(IEnumerable<T> datas)
        {
            // OrderBy is deferred, so GetId runs only when the result is enumerated.
            return datas.OrderBy(GetId);
        }

        static Query<T> Selection<T>(Query<T> query, string fieldName, object value)
        {
            // Adds an equality condition fieldName = value to the query.
            return query.Where(Where.Equal(fieldName, value));
        }

        /// <summary>
        /// Builds the select query for T's table, with the connection and adapter scoped to this
        /// call by the using blocks.
        /// </summary>
        Query<T> Projection<T>()
        {
            using (ConnectToDb())
            {
                using (var model = TableAdapter<T>.Open())
                {
                    return model.Select();
                }
            }
        }

        public IEnumerable<T> DataListFromTableOrderById<T>(string fieldName, object value)
        {
            // Filters first, then sorts the matches by id in memory.
            return OrderById(Selection(Projection<T>(), fieldName, value));
        }

        public IEnumerable<T> DataListFromTable<T>(string fieldName, object value)
        {
            return Selection(Projection<T>(), fieldName, value);
        }

        /// <summary>
        /// Takes a caller-built Where clause for conditions beyond a single equality.
        /// </summary>
        public IEnumerable<T> DataListFromTable<T>(Where clause)
        {
            return Projection<T>().Where(clause);
        }

        public IEnumerable<T> DataListFromTable<T>()
        {
            return Projection<T>();
        }

        public IEnumerable<T> DataListFromTableOrderById<T>()
        {
            return OrderById(Projection<T>());
        }

        public void Update<T>(T model)
        {
            using (ConnectToDb())
            {
                using (var table = TableAdapter<T>.Open())
                {
                    // CreateUpdate inserts or updates the row through the adapter.
                    table.CreateUpdate(model);
                }
            }
        }

        public void Delete<T>(T model)
        {
            using (ConnectToDb())
            {
                using (var table = TableAdapter<T>.Open())
                {
                    table.Delete(model);
                }
            }
        }

        /// <summary>
        /// All rows are written inside one transaction that is committed after the loop; if any
        /// write throws, Commit is not reached.
        /// </summary>
        public void Update<T>(List<T> objs)
        {
            using (var tran = DbTransaction.Open())
            {
                using (var table = TableAdapter<T>.Open())
                {
                    // Iterates a snapshot array, so the loop does not enumerate the caller's list
                    // directly.
                    foreach (T m in objs.ToArray())
                    {
                        table.CreateUpdate(m);
                    }
                }
                tran.Commit();
            }
        }

        /// <summary>
        /// Same transaction pattern as the list Update, with Delete applied to each row.
        /// </summary>
        public void Delete<T>(List<T> objs)
        {
            using (var tran = DbTransaction.Open())
            {
                using (var table = TableAdapter<T>.Open())
                {
                    foreach (T m in objs.ToArray())
                    {
                        table.Delete(m);
                    }
                }
                tran.Commit();
            }
        }

        public virtual void Dispose()
        {
            _dbConnection?.Dispose();
        }
    }
}
