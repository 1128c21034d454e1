/*
 * Maps rows of table "xCLExp", on the RcjTable base, with long key Id and long columns Fid, Mid
 * and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xCLExp")]
    public class XClExp : RcjTable<XClExp>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
