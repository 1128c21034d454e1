/*
 * Maps rows of table "qRGLimited", on the OtherTable base, with long key Id and long columns Fid
 * and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "qRGLimited")]
    public class QRgLimited : OtherTable<QRgLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
