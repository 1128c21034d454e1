/*
 * Maps rows of table "qCLLimited", on the OtherTable base, with long key Id and long columns Fid
 * and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "qCLLimited")]
    public class QclLimited : OtherTable<QclLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
