/*
 * Maps rows of table "xCL", on the RcjTable base, with long key Id and long columns Fid, Mid and
 * Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels {
    [Table(Name = "xCL")]
    public class BillItem : RcjTable<BillItem>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
