using DORLELIO.InputStdIntfNortaZaBuild.DORLELIOSqliteEnties.Untils;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
    /// <summary>
    /// PMS基类
    /// </summary>
    [Table]
    public class PmTable<T> : TableBase<T>
    {
        /// <summary>
        /// 生成id
        /// </summary>
        /// <returns></returns>
        public int GenerateId()
        {
            return IndexGeneratorSingleton.GetInstance().GenerateId();
        }

        /// <summary>
        /// 重置index=0
        /// </summary>
        public void ResetIndex()
        {
            IndexGeneratorSingleton.GetInstance().ResetIndex();
        }
    }


    /// <summary>
    /// 浙江专业表基类
    /// </summary>
    public class FbfxTable<T>: PmTable<T>
    {

        [Field(Name = "Ri")]
        public long RecordIndex { get; set; }

        [Field]
        public string Uid { get; set; }

        [Field(Name = "Loc")]
        public long Location { get; set; }

        [Field(Name = "I")]
        public long ItemIndex { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "S")]
        public string Source { get; set; }

        [Field(Name = "Sd")]
        public string StandardDescription { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "U")]
        public string Unit { get; set; }

        [Field(Name = "A")]
        public double? Amount { get; set; }

        [Field(Name = "Up")]
        public double? UpperLimit { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "Rg")]
        public double? RegistrationFee { get; set; }

        [Field(Name = "Cl")]
        public double? ClinicalFee { get; set; }

        [Field(Name = "Jx")]
        public double? ProcedureFee { get; set; }

        [Field(Name = "Gl")]
        public double? ManagementFee { get; set; }

        [Field]
        public double? Glup { get; set; }

        [Field]
        public double? Gldown { get; set; }

        [Field(Name = "Lr")]
        public double? LaborFee { get; set; }

        [Field(Name = "Fx")]
        public double? RiskFee { get; set; }

        [Field(Name = "Az")]
        public double? AzFee { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }


        /// <summary>
        /// Group code shares the integer type with MarkCode.
        /// </summary>
        [Field(Name = "Gc")]
        public long GroupCode { get; set; }

        [Field(Name = "Srg")]
        public double? SelfRegistrationFee { get; set; }

        [Field(Name = "Scl")]
        public double? SelfClinicalFee { get; set; }

        [Field(Name = "Sjx")]
        public double? SelfProcedureFee { get; set; }

        [Field(Name = "Sgl")]
        public double? SelfManagementFee { get; set; }

        [Field(Name = "Slr")]
        public double? SelfLaborFee { get; set; }

        [Field(Name = "Sfx")]
        public double? SelfRiskFee { get; set; }

        [Field(Name = "Saz")]
        public double? SelfAzFee { get; set; }

        [Field(Name = "Lp")]
        public double? LimitPrice { get; set; }

        [Field(Name = "Cllp")]
        public double? ClinicalLimitPrice { get; set; }

        [Field(Name = "Gg")]
        public string Specification { get; set; }

        [Field(Name = "Mk")]
        public long MarkCode { get; set; }

        /// <summary>
        /// Stored as a real number, so a fractional coefficient such as 1.15 is kept.
        /// </summary>
        [Field(Name = "K")]
        public double Coefficient { get; set; }

        [Field(Name = "Cp")]
        public double? CappedPrice { get; set; }

        [Field(Name = "Csp")]
        public double? ClinicalSelfPay { get; set; }

        [Field(Name = "Lsp")]
        public double? LimitSelfPay { get; set; }

        [Field]
        public double? Upul { get; set; }

        [Field]
        public double? Upll { get; set; }

    }

    /// <summary>
    /// 取费基类
    /// </summary>
    public class FetchFeeTable<T>: PmTable<T>
    {
        [Field(Name = "Ri")]
        public long RecordIndex { get; set; }

        [Field]
        public string Uid { get; set; }

        [Field(Name = "Loc")]
        public long Location { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "F")]
        public double? FixedFee { get; set; }

        [Field(Name = "E")]
        public string ExtraRemark { get; set; }

        [Field(Name = "Ce")]
        public string CostEstimate { get; set; }

        /// <summary>
        /// P is a number here, while the quota layout uses P as a text Pattern column.
        /// </summary>
        [Field(Name = "P")]
        public double? Price { get; set; }

        [Field(Name = "Sc")]
        public long SubCode { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "Rg")]
        public double? RegistrationFee { get; set; }

        [Field(Name = "Cl")]
        public double? ClinicalFee { get; set; }

        [Field(Name = "Jx")]
        public double? ProcedureFee { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }

        [Field]
        public string Mark { get; set; }

        [Field(Name = "Az")]
        public double? AzFee { get; set; }

        [Field]
        public string Guid { get; set; }

        [Field(Name = "Sf")]
        public double? SelfFee { get; set; }

        [Field(Name = "Gf")]
        public double? Surcharge { get; set; }

        [Field(Name = "Li")]
        public double? LimitItem { get; set; }
    }

    /// <summary>
    /// 其他表基类
    /// </summary>
    public class OtherTable<T>: PmTable<T>
    {
        [Field(Name = "Ri")]
        public long RecordIndex { get; set; }

        [Field]
        public string Uid { get; set; }

        [Field(Name = "Loc")]
        public long Location { get; set; }

        [Field(Name = "I")]
        public long ItemIndex { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "U")]
        public string Unit { get; set; }

        [Field(Name = "A")]
        public double? Amount { get; set; }

        [Field(Name = "Up")]
        public double? UpperLimit { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }

        [Field]
        public string Mark { get; set; }

        [Field(Name = "Wa")]
        public string Warning { get; set; }

    }

    /// <summary>
    /// 单位工程基类
    /// </summary>
    public class OrgTable<T>: PmTable<T>
    {
        [Field(Name = "Ri")]
        public long RecordIndex { get; set; }

        [Field(Name = "Loc")]
        public long Location { get; set; }

        [Field]
        public string Uid { get; set; }

        [Field(Name = "I")]
        public long ItemIndex { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "E")]
        public string ExtraRemark { get; set; }

        [Field(Name = "F")]
        public double? FixedFee { get; set; }

        [Field(Name = "U")]
        public string Unit { get; set; }

        [Field(Name = "A")]
        public double? Amount { get; set; }

        [Field(Name = "Up")]
        public double? UpperLimit { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "Rg")]
        public double? RegistrationFee { get; set; }

        [Field(Name = "Cl")]
        public double? ClinicalFee { get; set; }

        [Field(Name = "Jx")]
        public double? ProcedureFee { get; set; }

        [Field(Name = "Gl")]
        public double? ManagementFee { get; set; }

        [Field(Name = "Lr")]
        public double? LaborFee { get; set; }

        [Field(Name = "Fx")]
        public double? RiskFee { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }

        [Field]
        public string Mark { get; set; }

        [Field(Name = "Ce")]
        public string CostEstimate { get; set; }

        [Field(Name = "K")]
        public long Coefficient { get; set; }

    }

    /// <summary>
    /// 定额基类
    /// </summary>
    public class RcjTable<T>: PmTable<T>
    {
        [Field(Name = "Ri")]
        public long RecordIndex { get; set; }

        [Field]
        public string Uid { get; set; }

        [Field(Name = "Mk")]
        public long MarkCode { get; set; }

        [Field(Name = "I")]
        public long ItemIndex { get; set; }

        [Field(Name = "C")]
        public string Code { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "S")]
        public string Source { get; set; }

        [Field(Name = "Ss")]
        public string SubSource { get; set; }

        [Field(Name = "U")]
        public string Unit { get; set; }

        [Field(Name = "A")]
        public double? Amount { get; set; }

        [Field(Name = "Up")]
        public double? UpperLimit { get; set; }

        [Field(Name = "Sp")]
        public double? SelfPay { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }

        [Field(Name = "Loc")]
        public long Location { get; set; }

        [Field(Name = "Lp")]
        public double? LimitPrice { get; set; }

        [Field(Name = "K")]
        public long Coefficient { get; set; }

        [Field(Name = "Re")]
        public double? Rebate { get; set; }

        [Field(Name = "Cp")]
        public double? CappedPrice { get; set; }

        [Field(Name = "Qa")]
        public double? QualifierA { get; set; }

        [Field(Name = "Qb")]
        public double? QualifierB { get; set; }

        [Field(Name = "Fo")]
        public double? FormulaOne { get; set; }

        [Field(Name = "Ft")]
        public double? FormulaTwo { get; set; }

        [Field(Name = "W")]
        public string Weight { get; set; }

        /// <summary>
        /// Text column P, not the numeric price of the same column name in other layouts.
        /// </summary>
        [Field(Name = "P")]
        public string Pattern { get; set; }

        [Field(Name = "L")]
        public string Level { get; set; }

    }



    /// <summary>
    /// 取费计算基类
    /// </summary>
    public class FeeCal<T>:PmTable<T>
    {
    }

}
