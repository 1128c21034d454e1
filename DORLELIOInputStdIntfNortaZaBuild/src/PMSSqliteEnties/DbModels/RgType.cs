/*
 * Maps rows of table "xRG", on the RcjTable base, with long key Id and long columns Fid, Mid, Pid
 * and Type.
 */
using System;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xRG")]
    public class RgType : RcjTable<RgType>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

        [Field] public long Type { get; set; }

    }
}
