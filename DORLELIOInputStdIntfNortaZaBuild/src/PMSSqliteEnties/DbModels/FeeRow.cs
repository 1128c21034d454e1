/*
 * Maps rows of table "xFee", on the FetchFeeTable base, with long key Id and long columns Fid, Mid
 * and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [SqliteORM.Table(Name = "xFee")]
    public class FeeRow : FetchFeeTable<FeeRow>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Pid { get; set; }

    }
}
