/*
 * Maps rows of table "xStdFee", on the FetchFeeTable base, with long key Id and long columns Fid,
 * Mid and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xStdFee")]
    public class StandardFeeType2 : FetchFeeTable<StandardFeeType2>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
