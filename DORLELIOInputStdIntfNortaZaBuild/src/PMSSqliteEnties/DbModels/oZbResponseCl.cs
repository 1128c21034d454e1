/*
 * Maps rows of the SQLite table oZbResponseCl to objects through SqliteORM attributes, with Id as
 * the primary key and Pid, Timestamp and Status as plain fields; table operations come from the
 * RcjTable base.
 */
using System;
using SqliteORM;
namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table(Name = "oZbResponseCl")]
    public class oZbResponseCl : RcjTable<oZbResponseCl>
    {
        /// <summary>
        /// 编号
        /// </summary>
        [PrimaryKey()]
        public Int64 Id { get; set; }

        /// <summary>
        /// 父编号
        /// </summary>
        [Field]
        public Int64 Pid { get; set; }

        /// <summary>
        /// 表格类型
        /// </summary>
        [Field]
        public Int64 Timestamp { get; set; }

        /// <summary>
        /// 定列
        /// </summary>
        [Field]
        public String Status { get; set; }

    }
}
