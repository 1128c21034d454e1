/*
 * Maps rows of table "qUnitLimited", named through the attribute's constructor argument, with long
 * key Id and long columns Fid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table("qUnitLimited")]
    public class QUnitLimited : OtherTable<QUnitLimited>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
