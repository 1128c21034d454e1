/*
 * Maps rows of table "xTecLimited", on the OtherTable base, with long primary key Id and long
 * columns Fid, Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xTecLimited")]
    public class XTecLimited : OtherTable<XTecLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
