/*
 * Keeps a list of up to ten recently used project files for display. LoadHistoryFile reads the
 * stored History, sorts its nodes by BzTime with the newest first, and wraps each in a HistoryItem
 * numbered from "1". The two commands either open the file behind an item or delete it. Every
 * change goes through SaveHistory, which rebuilds the stored nodes from ListHistory, persists
 * them, and then reloads. The private history object is shared between loading and saving, so
 * LoadHistoryFile must have run before SaveHistory.
 */
using System;
using System.Collections.Generic;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using System.Collections.ObjectModel;
using WPF.PMSUI.views;
using ServiceContract.drarolia.Public;
using System.IO;
using Newtonsoft.Json;
using PMSCore.Actions;
using System.Windows;
using System.Linq;

namespace PMSCore.ViewModel
{

    /// <summary>
    /// Bindable copy of one HistoryNode; each setter raises a change notification even when the
    /// value is unchanged.
    /// </summary>
    public class HistoryItem : ViewModelBase
    {
        private string bzdatetimeField;

        private string bzrField;

        private string fddbrField;

        private string fhdatetimeField;

        private string fhrField;

        private string projectNameField;

        private System.DateTime modifyTimeField;
        private DateTime _bztime;
        private string pathField;

        private string sectioncodeField;

        private string sectionnameField;

        private string zbcodeField;

        private string zbrField;

        private string zjzxrField;

        private string zbnameField;

        private string _index;


        public string bzdatetime
        {
            get { return this.bzdatetimeField; }
            set
            {
                this.bzdatetimeField = value;
                RaisePropertiesChanged("bzdatetime");
            }
        }

        public string bzr
        {
            get { return this.bzrField; }
            set
            {
                this.bzrField = value;
                RaisePropertiesChanged("bzr");
            }
        }

        public string fddbr
        {
            get { return this.fddbrField; }
            set
            {
                this.fddbrField = value;
                RaisePropertiesChanged("fddbr");
            }
        }

        public string fhdatetime
        {
            get { return this.fhdatetimeField; }
            set
            {
                this.fhdatetimeField = value;
                RaisePropertiesChanged("fhdatetime");
            }
        }

        public string fhr
        {
            get { return this.fhrField; }
            set
            {
                this.fhrField = value;
                RaisePropertiesChanged("fhr");
            }
        }

        public string ProjectName
        {
            get
            {
                return projectNameField;
            }

            set
            {
                projectNameField = value;
                RaisePropertiesChanged("ProjectName");
            }
        }

        public System.DateTime ModifyTime
        {
            get
            {
                return modifyTimeField;
            }

            set
            {
                modifyTimeField = value;
                RaisePropertiesChanged("ModifyTime");
            }
        }

        public DateTime BzTime
        {
            get { return _bztime; }
            set
            {
                _bztime = value;
                RaisePropertiesChanged("BzTime");
            }
        }

        public string Path
        {
            get { return pathField; }
            set
            {
                pathField = value;
                RaisePropertiesChanged("Path");
            }
        }

        public string sectioncode
        {
            get { return this.sectioncodeField; }
            set
            {
                this.sectioncodeField = value;
                RaisePropertiesChanged("sectioncode");
            }
        }

        public string sectionname
        {
            get { return this.sectionnameField; }
            set
            {
                this.sectionnameField = value;
                RaisePropertiesChanged("sectionname");
            }
        }

        public string zbcode
        {
            get { return this.zbcodeField; }
            set
            {
                this.zbcodeField = value;
                RaisePropertiesChanged("zbcode");
            }
        }

        public string zbr
        {
            get { return this.zbrField; }
            set
            {
                this.zbrField = value;
                RaisePropertiesChanged("zbr");
            }
        }

        public string zjzxr
        {
            get { return this.zjzxrField; }
            set
            {
                this.zjzxrField = value;
                RaisePropertiesChanged("zjzxr");
            }
        }


        public string zbname
        {
            get { return this.zbnameField; }
            set
            {
                this.zbnameField = value;
                RaisePropertiesChanged("zbname");
            }
        }

        public string Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
                RaisePropertiesChanged("Index");
            }
        }

        /// <summary>
        /// Copies the node field by field, mapping HistoryTime to ModifyTime; bzdatetime is not
        /// filled here. SaveHistory performs the same mapping in reverse, so a field added to one
        /// side must be added to the other.
        /// </summary>
        public HistoryItem(HistoryNode node,string index)
        {
            Index = index;
            BzTime = node.BzTime;
            bzr = node.bzr;
            fddbr = node.fddbr;
            fhdatetime = node.fhdatetime;
            fhr = node.fhr;
            ProjectName = node.ProjectName;
            ModifyTime = node.HistoryTime;
            Path = node.Path;
            sectioncode = node.sectioncode;
            sectionname = node.sectionname;
            zbcode = node.zbcode;
            zbr = node.zbr;
            zjzxr = node.zjzxr;
            zbname = node.zbname;
        }
        /// <summary>
        /// Blank item used by AddHistoryItem; every field stays null or default until the caller
        /// sets it.
        /// </summary>
        public HistoryItem()
        {

        }
    }

    public class HistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Replaced by a new collection on each reload, so views stay current only through the
        /// ListHistory notification raised in SaveHistory.
        /// </summary>
        public ObservableCollection<HistoryItem> ListHistory { get; set; }
        public System.Windows.Input.ICommand ClickCommand => DelegateCommandFactory.Create<object>(NewItem_Click);
        public System.Windows.Input.ICommand DeleteCommand => DelegateCommandFactory.Create<object>(DeleteItem_Click);
        /// <summary>
        /// Asks for confirmation, then removes the record, deletes the project file itself from
        /// disk if it exists, and persists the shortened list. Any exception, including a sender
        /// that is not a HistoryItem, is logged instead of thrown.
        /// </summary>
        public void DeleteItem_Click(object sender)
        {
            var result = BZMessageBoxEx.Question("是否删除该历史记录！！");
            if (result)
            {
                try
                {
                    var curitem = (HistoryItem)sender;
                    // The item is removed before the file is deleted, so if the deletion throws,
                    // the record is already gone from the view but the save is skipped.
                    ListHistory.Remove(curitem);
                    if (File.Exists(curitem.Path))
                    {
                        File.Delete(curitem.Path);
                    }
                    SaveHistory();
                }
                catch (Exception ex)
                {
                    ErrorWrap.Log(BundleActivator.Log, ex, "删除历史记录错误：");
                }
            }
        }

        /// <summary>
        /// A null sender is ignored. If the item's file no longer exists, the user may drop the
        /// stale record; otherwise the project is opened from that path.
        /// </summary>
        public void NewItem_Click(object sender)
        {
            if (sender == null) return;
            var curitem = (HistoryItem)sender;
            //判断是否文件存在，如果不存在则需要删除该链接
            if (!File.Exists(curitem.Path))
            {
                var result = BZMessageBoxEx.Question("文件不存在，是否删除该记录？", BundleActivator.GetMainWindow());
                if (result == true)
                {
                    if (ListHistory != null) ListHistory.Remove(curitem);
                    SaveHistory();
                }
                else
                {
                    return;
                }
            }
            else
            {
                ActionsBuilder.OpenProjectByFile(curitem.Path);
            }
        }

        /// <summary>
        /// Looks up an item by an exact, case-sensitive comparison with Path. When nothing matches,
        /// it returns a new blank item already appended to ListHistory. That item is not persisted
        /// until SaveHistory runs.
        /// </summary>
        public HistoryItem FindHistroyItem(string filename)
        {
            var histroyItem = ListHistory.FirstOrDefault(x => x.Path.Equals(filename));
            if (histroyItem == null)
            {
                histroyItem = AddHistoryItem();
            }
            return histroyItem;
        }

        public HistoryItem AddHistoryItem()
        {
            var historyItemNew = new HistoryItem();
            ListHistory.Add(historyItemNew);
            return historyItemNew;
        }

        /// <summary>
        /// Overwrites every stored node with the contents of ListHistory. Because ListHistory holds
        /// at most ten items, only those ten are written back. Reloading afterwards re-sorts by
        /// BzTime and renumbers Index, so an item's position can change after a save.
        /// </summary>
        public void SaveHistory()
        {
            history.Nodes.Clear();
            foreach (var item in ListHistory)
            {
                var node = new HistoryNode();
                node.BzTime = item.BzTime;
                node.bzr = item.bzr;
                node.fddbr = item.fddbr;
                node.fhdatetime = item.fhdatetime;
                node.fhr = item.fhr;
                node.ProjectName = item.ProjectName;
                node.HistoryTime = item.ModifyTime;
                node.Path = item.Path;
                node.sectioncode = item.sectioncode;
                node.sectionname = item.sectionname;
                node.zbcode = item.zbcode;
                node.zbr = item.zbr;
                node.zjzxr = item.zjzxr;
                node.zbname = item.zbname;
                history.Nodes.Add(node);
            }
            HistoryHelper.SaveHistorys(history);
            LoadHistoryFile();
            RaisePropertiesChanged("ListHistory");
        }
        private History history;
        /// <summary>
        /// Caps the list at ten items. For example, 14 stored nodes produce items indexed "1" to
        /// "10", where "1" has the latest BzTime and the four oldest are not shown.
        /// </summary>
        void LoadHistoryFile()
        {
            ListHistory = new ObservableCollection<HistoryItem>();
            history = HistoryHelper.LoadHistorys();
            var nodes = history.Nodes.OrderByDescending(u => u.BzTime).ToList();
            for (int i = 0; i < (nodes.Count > 10 ? 10 : nodes.Count); i++)
            {
                ListHistory.Add(new HistoryItem(nodes[i],(i+1).ToString()));
            }
        }
        /// <summary>
        /// No change notification is raised here, because the collection exists before any view
        /// binds to it.
        /// </summary>
        public HistoryViewModel()
        {
            LoadHistoryFile();
        }
    }
}
