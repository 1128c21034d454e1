/*
 * Loads bill items from two sources, keeps only those whose Type falls in the range chosen by
 * Group, and indexes each set by a Pid-Mid-Code key so that subclasses can match items across
 * sources. InitData fills DicXFbfx and DicXTec from GetXFbfxList and GetXTecList, and fills
 * DicZbXFbfx and DicZbXTec from tables read through SqliteZbQdDbHelper. DoCalu runs InitData, then
 * the DoCaluEx hook that subclasses override to append findings, then stores the resulting list
 * under the key "default" in CheckResultData.
 */
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.Enum;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using ServiceContract.drarolia.Check.Enties;
using System.Collections.Generic;
using System.Linq;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Checks.RuleSpecial.QdXyxCheck
{
    public class CheckQdXysBase : CheckBaseCode
    {

        /// <summary>
        /// Builds the key as "Pid-Mid-Code", so Pid 3, Mid 12 and Code "0101" give "3-12-0101".
        /// When two items share a key, the first one is kept and later ones are dropped, and a null
        /// list yields an empty dictionary.
        /// </summary>
        private static Dictionary<string, BillDivisionItem> ToDictionary(List<BillDivisionItem> list)
        {
            if (list == null)
            {
                return new Dictionary<string, BillDivisionItem>();
            }
            Dictionary<string, BillDivisionItem> dic = new();
            foreach (var item in list)
            {
                var key = string.Format("{0}-{1}-{2}", item.Pid, item.Mid, item.Code);
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, item);
                }
            }
            return dic;
        }

        private static Dictionary<string, BillTechItem> ToDictionary(List<BillTechItem> list)
        {
            if (list == null)
            {
                return new Dictionary<string, BillTechItem>();
            }
            Dictionary<string, BillTechItem> dic = new();
            foreach (var item in list)
            {
                var key = string.Format("{0}-{1}-{2}", item.Pid, item.Mid, item.Code);
                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, item);
                }
            }
            return dic;
        }

        /// <summary>
        /// Yields an empty dictionary, not null, when SqliteZbQdDbHelper or its table read is null,
        /// because the null list falls through to ToDictionary.
        /// </summary>
        public Dictionary<string, BillDivisionItem> GetZbQdXFbfxList()
        {
            var list = SqliteZbQdDbHelper?.DataListFromTable<BillDivisionItem>()?
                .Where(CheckFbFxItem).ToList();
            return ToDictionary(list);
        }
        public Dictionary<string, BillTechItem> GetZbQdXTecList()
        {
            var list = SqliteZbQdDbHelper?.DataListFromTable<BillTechItem>()?.Where(CheckTecItem).ToList();
            return ToDictionary(list);
        }

        /// <summary>
        /// The Zb dictionaries and the ones below use the same key format, so a key found in both
        /// pairs refers to the same Pid, Mid and Code.
        /// </summary>
        public Dictionary<string, BillDivisionItem> DicZbXFbfx { get; set; }
        public Dictionary<string, BillTechItem> DicZbXTec { get; set; }

        public Dictionary<string, BillDivisionItem> DicXFbfx { get; set; }
        public Dictionary<string, BillTechItem> DicXTec { get; set; }

        /// <summary>
        /// Keeps Type 7–9 for SingleItem, 1–5 for SingleSection and 10–999 for SingleQuota.
        /// Groups.All and any other value keep nothing, so with All every dictionary ends up empty
        /// and Type 6 is never kept.
        /// </summary>
        private bool CheckFbFxItem(BillDivisionItem obj)
        {
            switch (Group)
            {
                case Groups.All:
                    return false;
                case Groups.SingleItem:
                    return obj.Type >= 7 && obj.Type <= 9;
                case Groups.SingleSection:
                    return obj.Type >= 1 && obj.Type <= 5;
                case Groups.SingleQuota:
                    return obj.Type >= 10 && obj.Type <= 999;
            }
            return false;
        }

        /// <summary>
        /// Applies the same Type ranges per Group as CheckFbFxItem, for tech items.
        /// </summary>
        private bool CheckTecItem(BillTechItem obj)
        {
            switch (Group)
            {
                case Groups.All:
                    return false;
                case Groups.SingleItem:
                    return obj.Type >= 7 && obj.Type <= 9;
                case Groups.SingleSection:
                    return obj.Type >= 1 && obj.Type <= 5;
                case Groups.SingleQuota:
                    return obj.Type >= 10 && obj.Type <= 999;
            }
            return false;
        }

        /// <summary>
        /// Clears the previous dictionaries before replacing them, so anything still holding the
        /// old instances sees them empty. Each dictionary is then reassigned from ToDictionary, so
        /// none is left null even when a source list is null.
        /// </summary>
        public override void InitData()
        {
            base.InitData();

            this.DicZbXFbfx?.Clear();
            this.DicZbXTec?.Clear();
            this.DicXFbfx?.Clear();
            this.DicXTec?.Clear();
            var list = GetXFbfxList()?.Where(CheckFbFxItem).ToList();
            DicXFbfx = ToDictionary(list);
            var list2 = GetXTecList()?.Where(CheckTecItem).ToList();
            DicXTec = ToDictionary(list2);
            DicZbXFbfx = GetZbQdXFbfxList();
            DicZbXTec = GetZbQdXTecList();
        }

        /// <summary>
        /// Hook for subclasses to append findings to lst; here it adds nothing, so the stored list
        /// stays empty.
        /// </summary>
        public virtual void DoCaluEx(List<CheckResultData> lst)
        {

        }

        /// <summary>
        /// InitData must run before DoCaluEx so the dictionaries reflect the current Group and
        /// data.
        /// </summary>
        public override void DoCalu()
        {
            List<CheckResultData> lst = new();

            InitData();

            DoCaluEx(lst);


            CheckResultData.Add("default", lst);
        }
    }
}
