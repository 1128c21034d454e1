/*
 * Maps rows of table "xCLLimited", on the OtherTable base, with long primary key Id and long
 * columns Fid, Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xCLLimited")]
    public class XClLimited : OtherTable<XClLimited>
    {
        [PrimaryKey] public long Id { get; set; }


        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
