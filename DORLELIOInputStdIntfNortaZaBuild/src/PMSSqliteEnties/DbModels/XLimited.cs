/*
 * Maps rows of table "xLimited", on the OtherTable base, with long key Id and long columns Fid,
 * Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xLimited")]
    public class XLimited : OtherTable<XLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
