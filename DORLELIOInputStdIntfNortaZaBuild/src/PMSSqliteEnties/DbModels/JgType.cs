/*
 * Maps rows of table "xJG", on the RcjTable base, with long key Id and long columns Fid, Mid, Pid
 * and Type.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xJG")]
    public class JgType : RcjTable<JgType>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

        [Field] public long Type { get; set; }

    }
}
