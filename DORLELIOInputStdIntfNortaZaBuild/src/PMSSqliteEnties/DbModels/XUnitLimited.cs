/*
 * Maps rows of table "xUnitLimited", on the OtherTable base, with long key Id and long columns
 * Fid, Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table(Name = "xUnitLimited")]
    public class XUnitLimited : OtherTable<XUnitLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
