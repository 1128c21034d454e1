/*
 * Holds string mark codes as public static fields, plus formula strings that join those codes with
 * '+'. The formulas nest: PrjSumTotal's formula names Prj_Sum_OtherTotal, whose own formula names
 * Prj_Sum_Whole, and Prj_Sum_Whole's formula is built from Prj_Sum_Org and Prj_Sum_Tec, so one
 * code's formula can depend on another's. The unit, single and project levels each keep their own
 * prefix.
 */
namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const
{
    /// <summary>
    /// The fields are static but not readonly, so any code can reassign a code string and every
    /// later reader sees the new value.
    /// </summary>
    public class DefineMarkCode
    {

        /// <summary>
        /// 工程名称
        /// </summary>
        public static string PrjProjectName = "Prj_ProjectName";

        public static string PrjMonTotal = "Prj_Mon_Total";

        /// <summary>
        /// Work, machine and management fee codes follow a shared pattern, and the Unit_Section_*
        /// and Unit_Tec_* groups below repeat it at unit level.
        /// </summary>
        public static string PrjTecWorkFee = "Prj_Tec_WorkFee";
        public static string PrjTecMachineFee = "Prj_Tec_MachineFee";
        public static string PrjTecManageFee = "Prj_Tec_ManageFee";


        public static string PrjSumOrg = "Prj_Sum_Org";
        public static string PrjSumTec = "Prj_Sum_Tec";
        public static string PrjSumWhole = "Prj_Sum_Whole";
        public static string PrjSumOther = "Prj_Sum_Other";
        public static string PrjSumRuleFee = "Prj_Sum_RuleFee";
        public static string PrjTax = "Prj_Tax";

        public static string PrjSumOtherTotal = "Prj_Sum_OtherTotal";

        /// <summary>
        /// These three values lack the underscores the other Prj codes use, so any lookup must
        /// spell them exactly as written here.
        /// </summary>
        public static string PrjSumTotalRgf = "PrjSumTotalRgf";
        public static string PrjSumTotalJxf = "PrjSumTotalJxf";
        public static string PrjSumTotalGlf = "PrjSumTotalGlf";

        public static string PrjSumTotal = "Prj_Sum_Total";

        public static string PrjBidderPrice = "Prj_BidderPrice";

        public static string PrjProjectCode = "Prj_ProjectCode";

        public static string PrjSumOrganize = "Prj_Sum_Organize";
        public static string PrjOrgSecurity = "Prj_Org_Security";
        public static string PrjOrgEnvironment = "Prj_Org_Environment";
        public static string PrjOrgEnvironmentH = "Prj_Org_Environment_h";

        public static string PrjOrgTemporary = "Prj_Org_Temporary";

        public static string PrjAwhl = "Prj_AWHL";
        /// <summary>
        /// 安全施工费标准分
        /// </summary>
        public static string ZtaqwmStdf = "ztaqwm_stdf";
        /// <summary>
        /// 规费标准分
        /// </summary>
        public static string ZtgfStdf = "ztgf_stdf";
        /// <summary>
        /// 税金标准分
        /// </summary>
        public static string ZtsjStdf = "ztsj_stdf";



        public static string ZtxflStdf = "zt_xfl_stdf";
        /// <summary>
        /// 工程复杂程度系数上限
        /// </summary>
        public static string ZtgcflsxStdf = "zt_gcflsx_stdf";
        /// <summary>
        /// 工程复杂程度系数下限
        /// </summary>
        public static string ZtgcflxxStdf = "zt_gcflxx_stdf";


        public static string PrjZdje = "Prj_Zdje";
        public static string PrjCbh = "Prj_Cbh";
        public static string PrjYzgc = "Prj_Yzgc";

        public static string SingleTotal = "Single_Total";
        public static string SingleJrg = "Single_Jrg";
        public static string SingleServerFee = "Single_ServerFee";
        public static string SingleOther = "Single_Other";
        public static string SingleSectionTotal = "Single_Section_Total";
        public static string SingleOrganize = "Single_Organize";
        public static string SingleTechnology = "Single_Technology";
        public static string SingleMeasuer = "Single_Measuer";
        public static string SingleTax = "Single_Tax";
        public static string SingleSumTotal = "Single_Sum_Total";

        public static string TsjStdf = "t_sj_stdf";

        public static string UnitSectionTotal = "Unit_Section_Total";

        public static string UnitSectionWorkFee = "Unit_Section_WorkFee";
        public static string UnitSectionMachineFee = "Unit_Section_MachineFee";
        public static string UnitSectionManageFee = "Unit_Section_ManageFee";

        public static string UnitTechnology = "Unit_Technology";
        public static string UnitTecWorkFee = "Unit_Tec_WorkFee";
        public static string UnitTecMachineFee = "Unit_Tec_MachineFee";
        public static string UnitTecManageFee = "Unit_Tec_ManageFee";
        public static string UnitFourFee = "Unit_FourFee";


        public static string UnitOrganize = "Unit_Organize";
        public static string UnitMeasuer = "Unit_Measuer";
        public static string UnitRuleFee = "Unit_RuleFee";
        public static string UnitTotal = "Unit_Total";

        public static string UnitOrgEnvironment = "Unit_Org_Environment";
        public static string UnitOrgAhead = "Unit_Org_Ahead";
        public static string UnitOrgTwiceTruck = "Unit_Org_TwiceTruck";
        public static string UnitOrgWinter = "Unit_Org_Winter";
        public static string UnitOrgBike = "Unit_Org_Bike";

        /// <summary>
        /// Unlike the zt-prefixed standard-score codes above, these three values begin with an
        /// underscore and carry no level prefix.
        /// </summary>
        public static string AqwmfStdf = "_aqwmf_stdf";
        public static string GfaStdf = "_gfa_stdf";
        public static string QyglfStdf = "_qyglf_stdf";



      /// <summary>
      /// Adds up exactly the five Unit_Org_* codes declared above.
      /// </summary>
      public static string UnitOrgCaluExpression = "Unit_Org_Environment+Unit_Org_Ahead+Unit_Org_TwiceTruck+Unit_Org_Winter+Unit_Org_Bike";
      /// <summary>
      /// Takes only the section and technical work and machine fees; the two manage-fee codes are
      /// not part of it.
      /// </summary>
      public static string UnitRuleFeeCaluExpression = "Unit_Section_WorkFee+Unit_Section_MachineFee+Unit_Tec_WorkFee+Unit_Tec_MachineFee";
        /// <summary>
        /// Combines section total, measure total and Unit_RuleFee, whose own formula is the line
        /// above.
        /// </summary>
        public static string UnitTotalCaluExpression = "Unit_Section_Total+Unit_Measuer+Unit_RuleFee";

        /// <summary>
        /// Prj_Sum_Org is in turn an input to PrjSumWholeCaluExpression below.
        /// </summary>
        public static string PrjSumOrgCaluExpression = "Prj_AWHL+Prj_Org_Other";
        public static string PrjSumWholeCaluExpression = "Prj_Sum_Org+Prj_Sum_Tec";
        /// <summary>
        /// Names the same three terms as PrjSumOtherTotalCaluExpression, which adds Prj_Tax on top,
        /// so the tax code is not among its own formula's inputs.
        /// </summary>
        public static string PrjTaxCaluExpression = "Prj_Sum_Whole+Prj_Sum_Other+Prj_Sum_RuleFee";
        public static string PrjSumOtherCaluExpression = "Prj_Zdje+Prj_Jrg+Prj_ServerFee+Prj_Cbh+Prj_Yzgc";

        public static string PrjSumOtherTotalCaluExpression = "Prj_Sum_Whole+Prj_Sum_Other+Prj_Sum_RuleFee+Prj_Tax";
        /// <summary>
        /// The outermost project formula: Prj_Mon_Total plus Prj_Sum_OtherTotal, which already
        /// folds in the tax term.
        /// </summary>
        public static string PrjSumTotalCaluExpression = "Prj_Mon_Total+Prj_Sum_OtherTotal";
        public static string PrjSumOrganizeCaluExpression = "Prj_Org_Security+Prj_Org_Environment+Prj_Org_Environment_h+Prj_Org_Temporary";

        public static string SingleOtherCaluExpression = "Single_Zdje+Single_Jrg+Single_ServerFee+Single_Cbh+Single_Yzgc";
        /// <summary>
        /// Same four terms as SingleTotalCaluExpression without Single_Tax, mirroring the
        /// project-level tax and total pair.
        /// </summary>
        public static string SingleTaxCaluExpression = "Single_Section_Total+Single_Measuer+Single_Other+Single_RuleFee";
        public static string SingleTotalCaluExpression =
            "Single_Section_Total+Single_Measuer+Single_Other+Single_RuleFee+Single_Tax";
    }
}
