// Stands in for the SqliteORM library: the Table, Field and PrimaryKey attributes that map a model to a table.
using System;

namespace SqliteORM
{
    /// <summary>
    /// Marks a model class as a table; without a Name the class name is the table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class TableAttribute : Attribute
    {
        public TableAttribute()
        {
        }

        public TableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Marks a property as a column; without a Name the property name is the column name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class FieldAttribute : Attribute
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Marks a property as (part of) the primary key; the column takes the property name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class PrimaryKeyAttribute : Attribute
    {
    }
}
