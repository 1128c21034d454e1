/*
 * Maps rows of table "qStdFee", on the FetchFeeTable base, with long key Id and long columns Fid
 * and Pid.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table(Name = "qStdFee")]
    public class StandardFeeType : FetchFeeTable<StandardFeeType>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Fid { get; set; }

        [Field] public long Pid { get; set; }
    }
}
