/*
 * Maps rows of table "xServerFee", named through the attribute's constructor argument, with long
 * key Id and long columns Fid, Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table("xServerFee")]
    public class XServerFee : OtherTable<XServerFee>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
