/*
 * Provides a shared base for checks over a project's SQLite data. It holds each check's settings,
 * the loaded tables and a result record, and gives derived checks helpers for reading tables and
 * formatting numbers. A caller first passes settings to Init as positional arguments and may call
 * InitOther to add a second tender database and two thresholds. InitData then loads project info
 * and the BpMonomial and BpSingleUnit lookups, and Run drives the overridable DoCalu. Findings go
 * into CheckResultData, and Run copies status and result into the lazily created CkItem.
 */
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Check.Enum;
using ServiceContract.drarolia.Public;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Const;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using SqliteORM;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks
{
    public class CheckBaseCode : ICheck
    {
        public string AreaCode { get; set; }
        public PmDbHelper SqliteDbHelper { get; set; }
        /// <summary>
        /// 招标清单数据库
        /// </summary>
        public PmDbHelper SqliteZbQdDbHelper { get; set; }
        /// <summary>
        /// Set only by InitOther when it receives arguments; otherwise these stay 0.
        /// </summary>
        public float ZhdjSxStdf { get; set; }
        public float ZhdjXxStdf { get; set; }
        public string CheckName { get; set; }
        public string CheckToken { get; set; }
        public string CheckDesc { get; set; }
        public string FeeMarkCode { get; set; }
        public string Jsjs { get; set; }
        public string Fee { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// The base class fills only OInfoList, in InitData; the other public lists stay null
        /// unless a caller or a derived class assigns them.
        /// </summary>
        public List<OstdFeeRecord> OStdFee { get; set; }
        public List<OfeeRecord> OFeeList { get; set; }
        public List<OtecRecord> OTecList { get; set; }
        public List<OOrg> OOrgList { get; set; }
        public List<OInfo> OInfoList { get; set; }
        public List<OaRecord> OaList { get; set; }
        public List<OOther> OOtherList { get; set; }
        public List<StandardFeeType> QStdFeeList { get; set; }
        public List<FeeType> QFeeList { get; set; }
        public List<QOther> QOtherList { get; set; }
        public List<QRgLimited> QRgLimitedList { get; set; }
        public List<QLimited> QLimitedList { get; set; }
        public List<QServerFee> QServerFeeList { get; set; }
        public List<XOrg> XOrgList { get; set; }      
        public List<FeeRow> XFeeList { get; set; }
        public List<BillDivisionItem> XFbfxList { get; set; }
        public List<oZbResponseCl> OZbResponseClList { get; set; }
        public List<BillTechItem> XTecList { get; set; }
        public List<StandardFeeType2> XStdFeeList { get; set; }

        /// <summary>
        /// Each protected list stays null until its matching method in the ShortMethod region runs
        /// FilterTbList for that table.
        /// </summary>
        protected IList<XOther> XOtherList { get; set; }
        protected IList<XLimited> XLimitedList { get; set; }
        protected IList<XClLimited> XClLimitedList { get; set; }
        protected IList<XUnitLimited> XUnitLimitedList { get; set; }
        protected IList<XTecLimited> XTecLimitedList { get; set; }
        protected IList<XRgLimited> XJrgList { get; set; }
        protected IList<XServerFee> XServerFeeList { get; set; }
        protected IList<BillItem> XclList { get; set; }
        protected IList<XClDiffer> XClDifferList { get; set; }
        protected IList<JgType> XJgList { get; set; }
        public CheckItem CkItem
        {
            // The item is built on first read, so it takes CheckName and CheckToken as they are at
            // that moment; Init overwrites these fields afterwards.
            get
            {
                if (_ckItem == null)
                {
                    _ckItem = AddCheckItem();
                    return _ckItem;
                }
                else
                {
                    return _ckItem;
                }
            }
        }
        public string DetailName { get; set; }
        public CheckStatusEnum CheckStatus { get; set; } = CheckStatusEnum.NotStart;

        /// <summary>
        /// Init overwrites both defaults with its arguments 8 and 9.
        /// </summary>
        public int DoubleDecimal { get; set; } = 2;

        public double DoubleRange { get; set; } = 0.5;

        /// <summary>
        /// Run keeps this value and CkItem.CheckResult in step.
        /// </summary>
        public CheckResultEnum CheckReuslt { get; set; } = CheckResultEnum.NotStart;
        public Groups Group { get; set; } = Groups.SingleItem;
        /// <summary>
        /// Lists of findings keyed by group name; Run reads only the "default" key to decide the
        /// result.
        /// </summary>
        public Dictionary<string, List<CheckResultData>> CheckResultData { get; set; } = new Dictionary<string, List<CheckResultData>>();
        private CheckItem _ckItem = null;
        /// <summary>
        /// Keyed by row Id and replaced wholesale by InitData; GetCheckName uses both maps to turn
        /// ids into readable names.
        /// </summary>
        public Dictionary<long, BpMonomial> DicMon { get; set; } = new Dictionary<long, BpMonomial>();
        public Dictionary<long, BpSingleUnit> DicSing { get; set; } = new Dictionary<long, BpSingleUnit>();

  

        /// <summary>
        /// An id missing from its map falls back to the number itself. For example, mid 5 not in
        /// DicMon and sid 7 named "A" give "5_A".
        /// </summary>
        public string GetCheckName(long mid, long sid)
        {
            string monName = DicMon.ContainsKey(mid) ? DicMon[mid].Name : mid.ToString();
            string singName = DicSing.ContainsKey(sid) ? DicSing[sid].Name : sid.ToString();
            return monName + "_" + singName;
        }

        public string GetCheckName(long mid)
        {
            return DicMon.ContainsKey(mid) ? DicMon[mid].Name : mid.ToString();
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 获取工程名称
        /// </summary>
        /// <returns></returns>
        public string GetCheckName()
        {
            return ProjectName;
        }

        public double GetFormatDoubleValue(double dValue, int iNum)
        {
            // Midpoints round away from zero, so 2.5 with iNum 0 gives 3 and -2.5 gives -3, where
            // the default banker's rounding would give 2 and -2.
            return Math.Round(dValue, iNum, MidpointRounding.AwayFromZero);
        }
        public string DoubletoString(double dValue)
        {
            // Formatting follows the current culture, so the decimal separator can be a comma on
            // some machines.
            return dValue.ToString(CultureInfo.CurrentCulture);
        }
        public double ToDoubleOrZero(double? obj) => obj ?? 0;//Convert DoubleOrNull To Value
        /// <summary>
        /// Parsing also follows the current culture; null, empty or unparsable text yields 0.
        /// </summary>
        public double ToDoubleOrZero(string text) => double.TryParse(text, out double d) ? d : 0;
        /// <summary>
        /// Each distinct piece maps to itself, and repeats are kept once, so "a,b,a" split on ','
        /// gives {a:a, b:b}. Empty pieces from adjacent separators become an empty-string key, and
        /// a null strValue throws.
        /// </summary>
        public Dictionary<string, string> StringToDictionary(string strValue, char c)
        {
            var dict = new Dictionary<string, string>();
            var strArr = strValue.Split(c);
            foreach (var str in strArr)
            {
                if (!dict.ContainsKey(str))
                {
                    dict.Add(str, str);
                }
            }
            return dict;
        }
        /// <summary>
        /// 是否存在规费项
        /// </summary>
        /// <param name="markCode"></param> 
        /// <returns></returns>
        public bool IsEquals(string markCode)
        {
            // The comparison is ordinal and case-sensitive, and a null markCode throws.
            return markCode.Equals(FeeMarkCode);
        }

        #region IS2012

        /// <summary>
        /// Arguments are read by position and unboxed directly. Index 8 must hold a boxed int and
        /// index 9 a boxed double; a boxed value of another numeric type throws
        /// InvalidCastException.
        /// </summary>
        public void Init(params object[] param)
        {
            SqliteDbHelper = (PmDbHelper)param[0];
            AreaCode = (string)param[1];
            CheckName = (string)param[2];
            CheckToken = (string)param[3];
            CheckDesc = (string)param[4];
            FeeMarkCode = (string)param[5];
            Jsjs = (string)param[6];
            Fee = (string)param[7];
            DoubleDecimal = (int)param[8];
            DoubleRange = (double)param[9];
            Type = (int)param[10];
            var isMust = (int)param[11];
            try
            {
                // An unparsable group string is logged and falls back to Groups.All, so a bad
                // setting widens the group rather than stopping the run.
                Group = EnumHelper.StringToEnumValue<Groups>((string)param[12]);
            }
            catch (Exception e)
            {
                Group = Groups.All;
                BundleActivator.Log.ErrorFormat("数据域转换失败，{0}", e.ToString());
            }
            if (CkItem == null) return;
            CkItem.CheckName = CheckName;
            CkItem.CheckToken = CheckToken;
            CkItem.CheckStatus = CheckStatusEnum.NotStart;
            CkItem.CheckResult = CheckResultEnum.NotStart;
            CkItem.IsMust = isMust;
            CkItem.Type = Type;
            // The item receives the description before the line below appends "-" plus the check
            // name, so only the field carries the suffix. A second Init call appends it again.
            CkItem.Descrption = CheckDesc;
            CkItem.ExceptionInfo = string.Empty;

            CheckDesc = CheckDesc + "-" + CheckName;
        }

        public void InitOther(params object[] param)
        {
            // With an empty argument array the tender database and both thresholds keep their
            // previous values. Otherwise index 0 must be a PmDbHelper, and indexes 1 and 2 must be
            // boxed floats.
            if (param.Length != 0)
            {
                //注入招标清单数据库
                SqliteZbQdDbHelper = (PmDbHelper)param[0];
                //★★浙江省直接分部质量标准值
                ZhdjSxStdf = (float)param[1];
                ZhdjXxStdf = (float)param[2];
            }
           


        }
        /// <summary>
        /// Only name, token, status and result are set here; Init fills the remaining item fields.
        /// </summary>
        private CheckItem AddCheckItem()
        {
            return new CheckItem()
            {
                CheckName = CheckName,
                CheckStatus = CheckStatusEnum.NotStart,
                CheckResult = CheckResultEnum.NotStart,
                CheckToken = CheckToken
            };
        }

        #endregion

        #region Virtual方法

        /// <summary>
        /// The base versions do nothing: the two value methods return an empty string and CheckInfo
        /// returns false, so a derived check must override any of them it relies on.
        /// </summary>
        public virtual string TendValue(object obj)
        {
            return string.Empty;
        }

        public virtual string CaluValue(object obj)
        {
            return string.Empty;

        }

        public virtual bool CheckInfo(object obj)
        {
            return false;
        }
        /// <summary>
        /// Looks up the project name by its mark code first, then by the row whose Code is "项目名称". If
        /// neither row exists, the name "整体工程" is used.
        /// </summary>
        public virtual void InitData()
        {
            // OInfoList is null when no database helper is set, and the lookups below then throw.
            OInfoList = GetOInfoList();
            var projectNameInfo = OInfoList.FirstOrDefault(j => j.Mark == DefineMarkCode.PrjProjectName.ToString());
            if (projectNameInfo == null)
            {
                projectNameInfo = OInfoList.FirstOrDefault(j => j.Code == "项目名称");
            }

            ProjectName = projectNameInfo == null ? "整体工程" : projectNameInfo.Name;
            // Both maps are replaced from the database. ToDictionary throws if two rows share an
            // Id, and the maps become null when SqliteDbHelper is null.
            DicMon = GetMonList();
            DicSing = GetSingList();
        }
        /// <summary>
        /// Derived checks put their work here and record findings under CheckResultData["default"];
        /// Run supplies the status handling around it.
        /// </summary>
        public virtual void DoCalu()
        {
         
        }
        public virtual void Run()
        {
            // Findings filed under the "default" key decide the result, so a DoCalu override that
            // adds entries there turns a finished check into Fail. If DoCalu never creates
            // the key, the finally block adds an empty list so readers can always index "default".
            // The finally block also runs after an exception and can only move the result to
            // Fail, never back to Pass.
            try
            {

                // Clearing first stops findings from an earlier Run from carrying over and failing
                // this one.
                CheckResultData.Clear();
                CheckStatus = CheckStatusEnum.Start;
                CkItem.CheckStatus = CheckStatus;
                DoCalu();
                CheckStatus = CheckStatusEnum.End;
                // Pass is provisional; the finally block below turns it to Fail when "default"
                // holds any finding.
                CheckReuslt = CheckResultEnum.Pass;
                CkItem.CheckStatus = CheckStatus;
                CkItem.CheckResult = CheckResultEnum.Pass;
            }
            catch (Exception ex)
            {
                BundleActivator.Log.Error(BundleActivator.Log, ex);
                // On an exception the item records Error and the message, and the result becomes
                // Fail no matter what DoCalu had recorded.
                CheckStatus = CheckStatusEnum.Error;
                CkItem.CheckStatus = CheckStatus;
                CheckReuslt = CkItem.CheckResult = CheckResultEnum.Fail;
                CkItem.ExceptionInfo = ex.Message;
            }
            finally
            {
                if (CheckResultData.ContainsKey("default"))
                {
                    if (CheckResultData?["default"].Count > 0)
                    {
                        CheckReuslt = CheckResultEnum.Fail;
                        CkItem.CheckResult = CheckReuslt;
                    }
                }
                else
                {
                    CheckResultData.Add("default", new List<CheckResultData>());
                }
            }
        }

        #endregion

        #region Db

        /// <summary>
        /// Each read returns null when no helper is set or the table read yields null, and
        /// ToDictionary throws on a repeated Id.
        /// </summary>
        public Dictionary<long, BpMonomial> GetMonList() => SqliteDbHelper?.DataListFromTable<BpMonomial>()?.ToDictionary(m => m.Id);
        public Dictionary<long, BpSingleUnit> GetSingList() => SqliteDbHelper?.DataListFromTable<BpSingleUnit>()?.ToDictionary(m => m.Id);

        /// <summary>
        /// Unlike the public Get methods, this dereferences SqliteDbHelper directly, so it throws
        /// when no helper is set instead of returning null. It returns every row of table T.
        /// </summary>
        protected IList<T> FilterTbList<T>(string key = "Pid") where T : PmTable<T>
        {
            return SqliteDbHelper.DataListFromTable<T>().ToList();
        }
        /// <summary>
        /// Reads from the tender database, so InitOther must have supplied one first; otherwise
        /// this throws.
        /// </summary>
        protected IList<T> FilterZbList<T>() where T : PmTable<T>
        {
            return SqliteZbQdDbHelper.DataListFromTable<T>().ToList();
        }
        /// <summary>
        /// Each public Get method below reads a whole table into a fresh list and returns null
        /// instead of throwing when SqliteDbHelper is unset.
        /// </summary>
        public List<OtecRecord> GetOTecList()
        {
            return SqliteDbHelper?.DataListFromTable<OtecRecord>()?.ToList();
        }

        public List<oZbResponseCl> GetZbResponseCl()
        {
            return SqliteDbHelper?.DataListFromTable<oZbResponseCl>()?.ToList();
        }

        public List<BillDivisionItem> GetXFbfxList()
        {
            return SqliteDbHelper?.DataListFromTable<BillDivisionItem>()?.ToList();
        }
        public List<BillTechItem> GetXTecList()
        {
            return SqliteDbHelper?.DataListFromTable<BillTechItem>()?.ToList();
        }
        public List<XOther> GetXOtherList()
        {
            return SqliteDbHelper?.DataListFromTable<XOther>()?.ToList();
        }

        public List<OstdFeeRecord> GetOStdFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<OstdFeeRecord>()?.ToList();
        }
        public List<StandardFeeType2> GetXStdFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<StandardFeeType2>()?.ToList();
        }
        public List<FeeRow> GetXFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<FeeRow>()?.ToList();
        }
        public List<StandardFeeType> GetQStdFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<StandardFeeType>()?.ToList();
        }

        public List<OclRecord> GetOClList()
        {
            return SqliteDbHelper?.DataListFromTable<OclRecord>()?.ToList();
        }

        public List<InpatientFbfxSubRecord> GetXfbfxSubRcjList()
        {
            return SqliteDbHelper?.DataListFromTable<InpatientFbfxSubRecord>()?.ToList();
        }

        public List<BpXTecSubRcj> GetXtecSubrcjList()
        {
            return SqliteDbHelper?.DataListFromTable<BpXTecSubRcj>()?.ToList();
        }

        public List<XOrg> GetXOrgList()
        {
            return SqliteDbHelper?.DataListFromTable<XOrg>()?.ToList();
        }
        public List<OfeeRecord> GetOFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<OfeeRecord>()?.ToList();
        }
        public List<OOrg> GetOOrgList()
        {
            return SqliteDbHelper?.DataListFromTable<OOrg>()?.ToList();
        }
        public List<OInfo> GetOInfoList()
        {
            return SqliteDbHelper?.DataListFromTable<OInfo>()?.ToList();
        }
        public List<OaRecord> GetOaList()
        {
            return SqliteDbHelper?.DataListFromTable<OaRecord>()?.ToList();
        }
        public List<OOther> GetOOtherList()
        {
            return SqliteDbHelper?.DataListFromTable<OOther>()?.ToList();
        }
        public List<FeeType> GetQFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<FeeType>()?.ToList();
        }
        public List<QOther> GetQOtherList()
        {
            return SqliteDbHelper?.DataListFromTable<QOther>()?.ToList();
        }
        public List<QLimited> GetQLimitedList()
        {
            return SqliteDbHelper?.DataListFromTable<QLimited>()?.ToList();
        }
        public List<QRgLimited> GetRgLimitedList()
        {
            return SqliteDbHelper?.DataListFromTable<QRgLimited>()?.ToList();
        }
        public List<QServerFee> GetQServerFeeList()
        {
            return SqliteDbHelper?.DataListFromTable<QServerFee>()?.ToList();
        }
        #endregion

        #region ShortMethod
        /// <summary>
        /// Each method in this region stores a full table in its protected list through
        /// FilterTbList, replacing any earlier contents.
        /// </summary>
        protected void GetXOther()
        {
            XOtherList = FilterTbList<XOther>();
        }
        protected void GetXLimited()
        {
            XLimitedList = FilterTbList<XLimited>();
        }
        protected void GetXClLimited()
        {
            XClLimitedList = FilterTbList<XClLimited>();
        }
        protected void GetXUnitLimited()
        {
            XUnitLimitedList = FilterTbList<XUnitLimited>();
        }

        protected void GetXTecLimited()
        {
            XTecLimitedList = FilterTbList<XTecLimited>();
        }
        protected void GetXJrg()
        {
            XJrgList = FilterTbList<XRgLimited>();
        }
        protected void GetXServerFee()
        {
            XServerFeeList = FilterTbList<XServerFee>();
        }
        protected void GetXclList()
        {
            XclList = FilterTbList<BillItem>();
        }

        protected void GetXClDiffer()
        {
            XClDifferList = FilterTbList<XClDiffer>();
        }

        protected void GetXJgList()
        {
            XJgList = FilterTbList<JgType>();
        }

        /// <summary>
        /// 取清单Clause
        /// </summary>
        /// <returns></returns>
        protected Where GetQdClause()
        {
            //T==08 08工程量清单计价表章 T==09 09工程量清单计价表节
            return Where.Or(Where.Equal("T", 8), Where.Equal("T", 9));
        }

        protected Where GetDeClause()
        {
            //T = 10 T = 11 T = 20 T = 21 T = 30 T = 40 T = 50 T = 60 T = 255
            return Where.And(Where.GreaterOrEqual("T", 10), Where.LessOrEqual("T", 255));
        }
        #endregion


    }
}
