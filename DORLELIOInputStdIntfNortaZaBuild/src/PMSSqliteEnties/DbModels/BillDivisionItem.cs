/*
 * Maps rows of table "xFBFX", on the FbfxTable base, with long key Id and long columns Fid, Mid,
 * Pid and Type.
 */
using System;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xFBFX")]
    public class BillDivisionItem : FbfxTable<BillDivisionItem>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

        [Field] public long Type { get; set; }


    }
}
