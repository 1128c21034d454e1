/*
 * Maps rows of table "qFee", on the FetchFeeTable base, with long key Id and long columns Fid and
 * Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table(Name = "qFee")]
    public class FeeType : FetchFeeTable<FeeType>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
