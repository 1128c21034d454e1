/*
 * Checks each item whose Source lists alternatives separated by '|' against the item with the same
 * name and unit on the other side. InitData loads both lists, builds _zhaoBiaoDictionary from
 * FilterZbList<BillItem> and _touBiaoDictionary from XclList, and records in two flags whether
 * each build succeeded. DoCalu runs InternalCheck only when both flags are true. It stores the
 * result list under "default" in every case, so the list is empty when the check is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.PMSBusCheckServices.Checks.RuleSpecial.OtherXyx
{
    class CheckGuiGeXingHaoSanXuanYi: CheckBaseCode
    {
        private IDictionary<string, BillItem> _zhaoBiaoDictionary = null;
        private IDictionary<string, BillItem> _touBiaoDictionary = null;

        /// <summary>
        /// Set by InitData; false when the matching dictionary could not be built.
        /// </summary>
        private bool CheckZhaoBiaoData;
        private bool CheckTouBiaoData;

        private string GetKey(BillItem xCl)
        {
            // Only name and unit form the key, and concatenation treats null as empty text, so a
            // null name with unit "m" gives "_m".
            return xCl.Name + "_" + xCl.Unit;
        }
       public override void InitData()
        {
            base.InitData();
            GetXclList();
            GetXClLimited();
            CheckZhaoBiaoData = BuildZbClDictionary();
            CheckTouBiaoData = BuildTbClDictionary();
        }

        private bool BuildTbClDictionary()
        {
            // A duplicate Name_Unit key or a null XclList throws here. The exception is turned
            // into false, and DoCalu then skips the whole check.
            try
            {
                _touBiaoDictionary = XclList.ToDictionary(GetKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool BuildZbClDictionary()
        {

            // Same rule as the other build: a duplicate key or a null list yields false instead of
            // an exception.
            try
            {
                _zhaoBiaoDictionary = FilterZbList<BillItem>().ToDictionary(GetKey);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void InternalCheck(List<CheckResultData> resultList)
        {
            // DoCalu's two flags already ensure both dictionaries were built before this method
            // runs.
            if (_zhaoBiaoDictionary == null || XClLimitedList == null)
            {
                BundleActivator.Log.Warn("缺少招标或投标专业工程暂估价及结算价表");
                return;
            }
            foreach (var zbItem in _zhaoBiaoDictionary)
            {
                // Items with no '|' in Source are skipped, even when they are missing from the
                // other side.
                if(zbItem.Value.Source?.Contains('|') == true)
                {
                    string[] split = zbItem.Value.Source.Split('|');
                    // Scans the keys with ordinal equality, which gives the same answer as a
                    // ContainsKey lookup.
                    if (_touBiaoDictionary.Keys.FirstOrDefault(a=>a.Equals(zbItem.Key)) == null)
                    {
                        // Missing item: reported with an empty TendValue and a fixed description
                        // in place of CheckName.
                        var c = new CheckResultData();
                        c.Code = zbItem.Value.Code;
                        c.Name = zbItem.Value.Name;
                        c.TendValue = string.Empty;
                        c.StdValue = zbItem.Value.Source;
                        c.CheckName = GetCheckName(zbItem.Value.Mid, zbItem.Value.Pid);
                        c.CheckDesc = "品牌三选一清单主材投标比招标少项";
                        resultList.Add(c);
                    }
                    else
                    {
                        var tbItem = _touBiaoDictionary[zbItem.Key].Source;
                        // The other side's Source must equal one alternative exactly, case and
                        // spaces included. For example, "A|B|C" against "B" passes, while against
                        // "D" or a null Source hb is null and the item is reported. An empty
                        // alternative, as in "A||B", never passes, because IsNullOrEmpty treats a
                        // matched "" as a miss.
                        string hb = split.FirstOrDefault(a => a.Equals(tbItem));
                        if (string.IsNullOrEmpty(hb))
                        {
                            // Reported fields come from the _touBiaoDictionary entry; only
                            // StdValue keeps the listed alternatives.
                            var c = new CheckResultData();
                            c.Code = _touBiaoDictionary[zbItem.Key].Code;
                            c.Name = _touBiaoDictionary[zbItem.Key].Name;
                            c.TendValue = _touBiaoDictionary[zbItem.Key].Source;
                            c.StdValue = zbItem.Value.Source;
                            c.CheckName = GetCheckName(_touBiaoDictionary[zbItem.Key].Mid, _touBiaoDictionary[zbItem.Key].Pid);
                            c.CheckDesc = CheckName;
                            resultList.Add(c);
                        }
                    }
                }
            }
        }

        public override void DoCalu()
        {
            InitData();
            List<CheckResultData> checkResultList= new List<CheckResultData>();
           if(CheckZhaoBiaoData && CheckTouBiaoData)
            {
                InternalCheck(checkResultList);
            }
            CheckResultData.Add("default", checkResultList);
        }
    }
}
