/*
 * Declares a shared set of mapped columns for a generic PmTable<T> subclass that carries no Table
 * attribute of its own. The columns are a long key Id, long fields such as Sid, RowIndex, Index
 * and Mark, and string, bool and nullable double fields.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    public class SubRcj<T> : PmTable<T>
    {
        [PrimaryKey] public long Id { get; set; }

        [Field] public long Sid { get; set; }

        [Field] public long RowIndex { get; set; }

        [Field] public long Pid { get; set; }

        [Field] public long Mid { get; set; }

        [Field] public long Index { get; set; }

        [Field] public string ClassName { get; set; }

        [Field] public string Name { get; set; }

        [Field] public string Status { get; set; }

        [Field] public string Unit { get; set; }

        /// <summary>
        /// The nullable doubles Up, Height, Amount, Specification and ClHl can hold no value, which
        /// stays distinct from 0.
        /// </summary>
        [Field] public double? Up { get; set; }

        [Field] public double? Height { get; set; }

        [Field] public double? Amount { get; set; }

        [Field] public double? Specification { get; set; }

        [Field] public long Mark { get; set; }

        /// <summary>
        /// Zc and Zgj are plain bools, so an unset value reads as false.
        /// </summary>
        [Field] public bool Zc { get; set; }

        [Field] public bool Zgj { get; set; }

        [Field] public string Bz { get; set; }

        [Field] public string Code { get; set; }

        [Field] public string DeUid { get; set; }

        [Field] public double? ClHl { get; set; }
    }
}
