/*
 * Maps the xBkjzf and xSj tables to FeeDetailRecord and SettlementRecord, both built on RcjTable
 * and listed in DbBase. The two classes declare the same columns under the same short stored
 * names, except that SettlementRecord adds Jsjs as SettlementCalc.
 */
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    [Table(Name = "xBkjzf")]
    public class FeeDetailRecord: RcjTable<FeeDetailRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "Fid")]
        public long FolderId { get; set; }

        [Field]
        public long Mid { get; set; }

        [Field(Name = "Oc")]
        public string OperationCode { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "MC")]
        public string MedicalCategory { get; set; }

        /// <summary>
        /// Nullable, so a row can hold no ratio rather than 0; Fee and SelfPay follow the same
        /// rule.
        /// </summary>
        [Field(Name = "Qfjs")]
        public double? QualifiedFeeRatio { get; set; }

        [Field]
        public double? Fee { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "FyxLb")]
        public string FeeItemCategory { get; set; }

    }

    [Table(Name = "xSj")]
    public class SettlementRecord : RcjTable<SettlementRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "Fid")]
        public long FolderId { get; set; }

        [Field]
        public long Mid { get; set; }

        [Field(Name = "Oc")]
        public string OperationCode { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "MC")]
        public string MedicalCategory { get; set; }

        [Field(Name = "Qfjs")]
        public double? QualifiedFeeRatio { get; set; }

        /// <summary>
        /// The only column that FeeDetailRecord lacks.
        /// </summary>
        [Field(Name = "Jsjs")]
        public double? SettlementCalc { get; set; }

        [Field]
        public double? Fee { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "FyxLb")]
        public string FeeItemCategory { get; set; }

    }
}
