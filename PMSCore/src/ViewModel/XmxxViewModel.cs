/*
 * Builds the project information groups from the active console's summary titles: each distinct
 * title text becomes one XmxxList holding the items of that title's first item group. File-type
 * summaries are made read-only, and two known item tokens get defaults. Finally, items whose
 * Visible flag is "0" are dropped from the groups. Nothing is built when there is no main window.
 */
using DevExpress.Mvvm;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PMSCore.ViewModel
{
    public class XmxxViewModel : DevExpress.Mvvm.ViewModelBase
    {
        private List<XmxxList> _xmxxLists = new List<XmxxList>();
        public XmxxViewModel()
        {
            var mainWindow = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWindow != null)
            {
                // The summaries are read through the ITbConsole interface from its data context
                // configuration.
                var console = mainWindow as ITbConsole;
                foreach (var summary in console.TbDataContext.Configuration.Summarys.SummaryTitleList)
                {
                    // For the two file tokens every item in the first group is set read-only;
                    // these titles still get a group below.
                    if (summary.Token.Equals(PmsConsts.FileZbToken) || summary.Token.Equals(PmsConsts.NodeTokenZbFj))
                    {
                        foreach (var xmxx in summary.SummaryItemList[0].SummaryItemList)
                        {
                            xmxx.IsReadOnly = "1";
                        }
                    }
                    else
                    {
                        // Defaults are applied only while no group with this title text exists
                        // yet, so a repeated title leaves its items untouched.
                        var earlierList = XmxxLists.Find(a => a.Text.Equals(summary.Text));
                        if (earlierList == null)
                        {
                            if (summary.SummaryItemList[0].SummaryItemList.Count > 0)
                            {
                                foreach (var item in summary.SummaryItemList[0].SummaryItemList)
                                {
                                    // An empty TB_Prj_Other value is shown as "/".
                                    if (item.Token.Equals("TB_Prj_Other"))
                                    {
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            item.Value = "/";
                                        }
                                    }
                                    // An empty TB_Prj_Snw item is turned into a combo box with two
                                    // fixed choices and keeps its empty value.
                                    if (item.Token.Equals("TB_Prj_Snw"))
                                    {
                                        if (string.IsNullOrEmpty(item.Value))
                                        {
                                            item.Kind = "Combox";
                                            item.ComboxItems = new List<ComboxItemvalue>() { new ComboxItemvalue() { Name = "市内", Value = "市内" }, new ComboxItemvalue() { Name = "市外", Value = "市外" } };
                                            item.Value = item.Value;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Groups are keyed by title text; the first title with a given text wins, and
                    // later ones are skipped.
                    var existingList = XmxxLists.Find(a => a.Text.Equals(summary.Text));
                    if (existingList == null)
                    {
                        // The items are copied into a new ObservableCollection, so removals in
                        // DeleteWithVisible leave the console's own list intact.
                        XmxxLists.Add(new XmxxList()
                        {
                            Text = summary.Text,
                            SummaryItems = new ObservableCollection<SummaryItem>(summary.SummaryItemList[0].SummaryItemList)
                        });
                    }
                }
            }
            DeleteWithVisible(XmxxLists);
        }

        /// <summary>
        /// Walks groups and items from the end backwards, so removing an item does not shift the
        /// indices still to be visited. Items whose Visible is exactly "0" are removed; any other
        /// value stays.
        /// </summary>
        private void DeleteWithVisible(List<XmxxList> summaryItems)
        {
            if (summaryItems.Count > 0)
            {
                for (int i = summaryItems.Count - 1; i >= 0; i--)
                {
                    for (int j = summaryItems[i].SummaryItems.Count - 1; j >= 0; j--)
                    {
                        if (summaryItems[i].SummaryItems[j].Visible.Equals("0"))
                        {
                            summaryItems[i].SummaryItems.Remove(summaryItems[i].SummaryItems[j]);
                        }
                    }
                }
            }
        }

        public List<XmxxList> XmxxLists { get => _xmxxLists; set { _xmxxLists = value; RaisePropertyChanged("XmxxLists"); } }
    }


    /// <summary>
    /// One titled group of summary items; replacing SummaryItems raises a change, while adding or
    /// removing items is reported by the collection itself.
    /// </summary>
    public class XmxxList : DevExpress.Mvvm.ViewModelBase
    {
        public string Text { get; set; }

        private ObservableCollection<SummaryItem> _summaryItems = new ObservableCollection<SummaryItem>();

        public ObservableCollection<SummaryItem> SummaryItems { get => _summaryItems; set { _summaryItems = value; RaisePropertyChanged("SummaryItems"); } }
    }
}
