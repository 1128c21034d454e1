// Stands in for the SqliteORM library: conditions on columns that a query is filtered by.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace SqliteORM
{
    /// <summary>
    /// A condition on columns (named as in the table); its values are bound as parameters.
    /// </summary>
    public class Where
    {
        private readonly string _column;
        private readonly string _operator;
        private readonly object _value;
        private readonly Where[] _parts;

        private Where(string column, string op, object value)
        {
            _column = column;
            _operator = op;
            _value = value;
        }

        private Where(string op, Where[] parts)
        {
            _operator = op;
            _parts = parts;
        }

        public static Where Equal(string column, object value)
        {
            return new Where(column, "=", value);
        }

        public static Where GreaterOrEqual(string column, object value)
        {
            return new Where(column, ">=", value);
        }

        public static Where LessOrEqual(string column, object value)
        {
            return new Where(column, "<=", value);
        }

        public static Where And(params Where[] clauses)
        {
            return new Where("AND", clauses);
        }

        public static Where Or(params Where[] clauses)
        {
            return new Where("OR", clauses);
        }

        /// <summary>
        /// The SQL of the condition; its values are added to the command as parameters.
        /// </summary>
        internal string ToSql(SQLiteCommand cmd)
        {
            if (_parts != null)
            {
                return "(" + string.Join(" " + _operator + " ", _parts.Select(p => p.ToSql(cmd))) + ")";
            }
            var value = TableMap.ToDb(_value);
            if (value is System.DBNull && _operator == "=")
            {
                return TableMap.Quote(_column) + " IS NULL";
            }
            var name = "@w" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(name, value);
            return TableMap.Quote(_column) + " " + _operator + " " + name;
        }
    }
}
