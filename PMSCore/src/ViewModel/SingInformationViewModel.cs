/*
 * Builds the list of signature entries shown for a bid project from its configuration. For each
 * SingTender token, the token is looked up first among the items of the NodeTokenZb summary title
 * and then among those of the NodeTokenTb title. The item's Text and Value become the entry's name
 * and hint. A match under the zb title takes priority, and tokens found under neither title are
 * skipped.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mvvm;
using ServiceContract.drarolia;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.Consts;
namespace PMSCore.ViewModel
{
    public class SingInformationViewModel : ViewModelBase
    {
        public ITbDataContext TbDataContext { get; }

        /// <summary>
        /// True only when at least one entry was built. For example, with three tenders found under
        /// zb, under tb, and nowhere, two entries are built and this flag is true.
        /// </summary>
        public bool HasSingInformation;
        private List<Singinformation> _singinformations=new List<Singinformation>();
        public List<Singinformation> Singinformations
        {
            get { return _singinformations; }
            set
            {
                _singinformations = value;
                RaisePropertyChanged("Singinformations");
            }
        }

        /// <summary>
        /// Entries are added to a plain List while the constructor runs, which is before any
        /// binding exists, so no per-item notifications are needed.
        /// </summary>
        public SingInformationViewModel(ITbDataContext iTbDataContext)
        {
            TbDataContext = iTbDataContext;
            foreach (var singTender in TbDataContext.Configuration.SingTenders.SingTenderList)
            {
                var fisrtSummaryItem =
                    TbDataContext.Configuration.Summarys.SummaryTitleList.Find(
                            a => a.Token.Equals(PmsConsts.NodeTokenZb))
                        .SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(singTender.Token));
                if (fisrtSummaryItem != null)
                {
                    Singinformations.Add(new Singinformation()
                    {
                        SingName = fisrtSummaryItem.Text,
                        SingHint= fisrtSummaryItem.Value
                    });
                    continue;
                }
                // Reached only when the zb lookup failed. The tb summary title must then exist and
                // have at least one item.
                var secondSummaryItem=
                    TbDataContext.Configuration.Summarys.SummaryTitleList.Find(
                            a => a.Token.Equals(PmsConsts.NodeTokenTb))
                        .SummaryItemList[0].SummaryItemList.Find(a => a.Token.Equals(singTender.Token));
                if (secondSummaryItem != null)
                {
                    Singinformations.Add(new Singinformation()
                    {
                        SingName = secondSummaryItem.Text,
                        SingHint= secondSummaryItem.Value
                    });
                }
            }
            if (Singinformations.Count > 0)
            {
                HasSingInformation=true;
            }
            else
            {
                HasSingInformation=false;
            }
        }
    }
    public class Singinformation
    {
        public string SingName { get; set; }
        public string SingHint { get; set; }
    }
}
