using System;
using System.Collections.Generic;
using System.Linq;
using ServiceContract.drarolia.Check.Enties;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.ChiZhouTb
{
    public class CheckClSbresponse : CheckBaseCode
    {
        public List<JgType> ZbClzgList { get; set; }
        public List<JgType> TbClzgList { get; set; }
        public List<InpatientFbfxSubRecord> TbsubrcjList { get; set; }
        public override void InitData()
        {
            base.InitData();
            ZbClzgList = SqliteZbQdDbHelper?.DataListFromTable<JgType>()
                ?.Where(tt => "unit_clzg".Equals(tt.Remark))
                .ToList();

            TbClzgList = SqliteDbHelper?.DataListFromTable<JgType>()
                ?.Where(tt => "unit_clzg".Equals(tt.Remark))
                .ToList();
            TbsubrcjList = SqliteDbHelper?.DataListFromTable<InpatientFbfxSubRecord>()
                ?.ToList();
        }

        public virtual void DoCaluEx(List<CheckResultData> lst)
        {
            // Every tender-list provisional material must appear in the tender file with the same
            // unit project, code, name, spec, unit and price; any field mismatch reports it as
            // unanswered.
            foreach (var item in ZbClzgList)
            {
                var r = TbClzgList?.Find(a => a.Mid.Equals(item.Mid) && a.Pid.Equals(item.Pid) && a.SubSource.Equals(item.SubSource) &&
                                              a.Name.Equals(item.Name) && a.Source.Equals(item.Source) && a.Unit.Equals(item.Unit) &&
                                              a.UpperLimit.Equals(item.UpperLimit));
                if (r ==null)
                {
                    var t = new CheckResultData()
                    {
                        CheckName = GetCheckName(item.Mid, item.Pid),
                        CheckDesc = "暂定价材料响应",
                        Code = item.Code,
                        Name = item.Name,
                        TendValue = string.Empty,
                        StdValue = string.Empty,
                    };
                    lst.Add(t);
                }
            }
            // The second pass checks that each provisional material in the tender file also
            // appears in the labour, material and machine summary.
            if (TbClzgList !=null)
            {
                foreach (var item in TbClzgList)
                {
                    var t = TbsubrcjList?.Find(a => item.Code.Equals(a.Index.ToString()) && a.Code.Equals(item.SubSource) && a.Name.Equals(item.Name) && a.Specification.Equals(item.Source) && a.Unit.Equals(item.Unit) && a.Up.Equals(item.UpperLimit) && a.Amount.Equals(item.Amount));
                    if (t == null)
                    {
                        var r = new CheckResultData
                        {
                            CheckName = GetCheckName(item.Mid, item.Pid),
                            CheckDesc = "人材机汇总表未找到暂定价材料",
                            Code = item.Code,
                            Name = item.Name,
                            TendValue = string.Empty,
                            StdValue = string.Empty
                        };
                        lst.Add(r);
                    }
                   
                }
            }
        }

        public override void DoCalu()
        {
            var resultLst = new List<CheckResultData>();
            // InitData must run first; ZbClzgList is iterated without a null check.
            InitData();

            DoCaluEx(resultLst);
            CheckResultData.Add("default", resultLst);
        }
    }
}
