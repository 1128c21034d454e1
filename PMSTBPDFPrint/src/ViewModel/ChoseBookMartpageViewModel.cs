/*
 * Builds a checkable tree of PDF bookmarks and turns the checked nodes into a page-range string
 * for printing. The constructor converts each bookmark dictionary (Title, Page, Kids) into
 * TreeViewList nodes, using SetTreeView for nested levels. SetPageByChild then widens each parent
 * to its children's span, and SetListLastPage ends each node one page before its next sibling
 * starts. Checking a node cascades to its descendants and sends a SendMessage through the
 * DevExpress default messenger. When Toggle is on, the view model applies that state to every node
 * with the same title, then broadcasts ChangedPrintText so PrintString is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Mvvm;

namespace PMSTBPDFPrint.ViewModel {
    public class ChoseBookMartpageViewModel : ViewModelBase {
        /// <summary>
        /// Total page count; GetCheckPage only considers pages 1 through this value.
        /// </summary>
        public int Pagenumber;

        public ChoseBookMartpageViewModel(List<Dictionary<string, object>> list, int pagenumber) {
            this.Pagenumber = pagenumber;
            // Registering with the default messenger lets this instance receive check-change and
            // refresh messages sent by any TreeViewList.
            Messenger.Default.Register<SendMessage>(this, OnTreeViewListMessage);
            Messenger.Default.Register<ChangedPrintText>(this, OnChangedPrintTextMessage);
            TreeViewLists = new ObservableCollection<TreeViewList>();
            // After the increment, i indexes the next sibling, and that sibling's start page minus
            // one becomes this node's end page.
            int i = 0;
            foreach (Dictionary<string, object> dtc in list) {
                TreeViewList tv = new TreeViewList();
                i++;
                object listvalue;
                if (list.Count > i) {
                    if (list[i].TryGetValue("Page", out listvalue)) {
                        // Only the first space-separated token is parsed; a next sibling whose
                        // first token is 12 ends this node at page 11.
                        var page2 = list[i]["Page"].ToString().Split(' ');
                        try {
                            tv.EndPage = Convert.ToInt32(page2[0]) - 1;
                        }
                        catch (FormatException) {
                            // An unparsable token leaves the end page at 0.
                            tv.EndPage = 0;
                        }
                    }
                }
                else {
                    // The last top-level bookmark runs to the document's final page.
                    tv.EndPage = pagenumber;
                }
                foreach (string key in dtc.Keys) {
                    // 只判断Title, Page, Kids
                    if (key.Contains("Title")) {
                        tv.Text = dtc["Title"].ToString();
                    }
                    if (key.Contains("Page")) {
                        var page1 = dtc["Page"].ToString().Split(' ');
                        try {
                            tv.BeginPage = Convert.ToInt32(page1[0]);
                        }
                        catch (FormatException) {
                            tv.BeginPage = 0;
                        }
                    }
                    if (key.Contains("Kids")) {
                        // Children are read as a list of dictionaries; the bound passed to
                        // SetTreeView becomes the last child's end page.
                        var kidsDic = dtc["Kids"] as List<Dictionary<string, object>>;
                        if (list.Count > i) {
                            if (list[i].TryGetValue("Page", out listvalue)) {
                                var page3 = list[i]["Page"].ToString().Split(' ');
                                int lastpage = Convert.ToInt32(page3[0]) - 1;
                                tv = SetTreeView(kidsDic, tv, lastpage);
                            }
                            else {
                                // When the next sibling has no Page, the first child's start page
                                // minus one is used as the bound.
                                if (kidsDic[0].TryGetValue("Page", out listvalue)) {
                                    var page3 = kidsDic[0]["Page"].ToString().Split(' ');
                                    int lastpage = Convert.ToInt32(page3[0]) - 1;
                                    tv = SetTreeView(kidsDic, tv, lastpage);
                                }
                            }
                        }
                        else {
                            if (dtc.TryGetValue("Page", out listvalue)) {
                                try {
                                    // The last top-level bookmark, when it has its own Page,
                                    // passes the document's page count down as the children's
                                    // bound.
                                    tv = SetTreeView(kidsDic, tv, pagenumber);
                                }
                                catch (FormatException) {
                                    tv = SetTreeView(kidsDic, tv, 0);
                                }
                            }
                            else {
                                if (kidsDic[0].TryGetValue("Page", out listvalue)) {
                                    var page2 = kidsDic[0]["Page"].ToString().Split(' ');
                                    int lastpage = Convert.ToInt32(page2[0]) - 1;
                                    tv = SetTreeView(kidsDic, tv, lastpage);
                                }
                            }
                        }
                    }
                }
                TreeViewLists.Add(tv);
            }
            // Parent ranges are first derived from their children, then every end page is
            // reassigned from sibling start pages, so this second pass overwrites ends set
            // earlier. The final call fills PrintString for the initial all-checked state; for
            // example, 5 pages give "1-5".
            SetPageByChild(TreeViewLists);
            SetListLastPage(TreeViewLists, Pagenumber);
            OnChangedPrintTextMessage(new ChangedPrintText());
        }

        /// <summary>
        /// 设置当前标签下一个标签的页数
        /// </summary>
        /// <param name="myTreeViewLists"></param>
        /// <param name="endpage"></param>
        private void SetListLastPage(ObservableCollection<TreeViewList> myTreeViewLists, int endpage) {
            // Example: siblings starting at pages 1, 4 and 9, with endpage 12, get the ranges 1-3,
            // 4-8 and 9-12. A node's children are bounded by the same end page as the node.
            for (int i = 0; i < myTreeViewLists.Count; i++) {
                if (i + 1 < myTreeViewLists.Count) {
                    myTreeViewLists[i].EndPage = myTreeViewLists[i + 1].BeginPage - 1;
                    if (myTreeViewLists[i].TreeViewLists.Count > 0) {
                        SetListLastPage(myTreeViewLists[i].TreeViewLists, myTreeViewLists[i + 1].BeginPage - 1);
                    }
                }
                else {
                    myTreeViewLists[i].EndPage = endpage;
                    if (myTreeViewLists[i].TreeViewLists.Count > 0) {
                        SetListLastPage(myTreeViewLists[i].TreeViewLists, endpage);
                    }
                }
            }
        }

        /// <summary>
        /// 用子集的开始结束页数设置本身范围
        /// </summary>
        /// <param name="myTreeViewLists"></param>
        private Tuple<int, int> SetPageByChild(ObservableCollection<TreeViewList> myTreeViewLists) {
            // This is post-order: children are resolved first, so a parent's range becomes its
            // first child's BeginPage to its last child's EndPage. Indexing the first element
            // requires a non-empty collection.
            foreach (TreeViewList treeViewList in myTreeViewLists) {
                if (treeViewList.TreeViewLists.Count > 0) {
                    Tuple<int, int> tp = SetPageByChild(treeViewList.TreeViewLists);
                    treeViewList.BeginPage = tp.Item1;
                    treeViewList.EndPage = tp.Item2;
                }
            }
            return new Tuple<int, int>(myTreeViewLists[0].BeginPage, myTreeViewLists[myTreeViewLists.Count - 1].EndPage);
        }

        private string _printString;

        /// <summary>
        /// 打印字符串
        /// </summary>
        public string PrintString {
            get => _printString;
            set {
                _printString = value;
                RaisePropertyChanged("PrintString");
            }
        }

        /// <summary>
        /// Set by the dialog's toggle button; when true, a check change applies to every node with
        /// the same title.
        /// </summary>
        public bool Toggle = false;

        /// <summary>
        /// 勾选框
        /// </summary>
        /// <param name="message"></param>
        private void OnTreeViewListMessage(SendMessage message) {
            // With Toggle off, the message still triggers a print-string refresh, but no other
            // node is synced.
            if (Toggle) {
                foreach (TreeViewList treeViewList in TreeViewLists) {
                    SetIscheck(treeViewList, message);
                }
            }
            // The refresh is sent through the messenger rather than called directly, so every
            // registered instance rebuilds its string, this one included.
            Messenger.Default.Send(new ChangedPrintText());
        }

        /// <summary>
        /// 获得勾选数据集，发送信息更改打印字符串
        /// </summary>
        /// <param name="message"></param>
        private void OnChangedPrintTextMessage(ChangedPrintText message) {
            PrintString = SetListToString(GetCheckPage());
        }

        /// <summary>
        /// 先升序排列，然后如果后一个数为前一个数加一，则让下一个数逗号为“-”
        /// </summary>
        /// <param name="list">勾选数据集</param>
        /// <returns></returns>
        private string SetListToString(List<int> list) {
            // The list is sorted in place, then consecutive runs are collapsed. Trace for 1,2,3,5:
            // "1", then "1-" at 2, nothing at 3, then "3,5" is appended because 5 breaks the run,
            // giving "1-3,5". An empty list gives "".
            list.Sort();
            string text = "";
            bool flag = true;
            int lastPage = 0;
            foreach (int page in list) {
                if (flag) {
                    text += page;
                    flag = false;
                }
                else {
                    if (lastPage == page - 1) {
                        // A trailing dash marks an open run; its closing number is written only
                        // when the run breaks or reaches the final element.
                        if (!(text[text.Length - 1]).Equals('-')) {
                            text += "-";
                        }
                        if (page == list[list.Count - 1]) {
                            text += page;
                        }
                    }
                    else {
                        if ((text[text.Length - 1]).Equals('-')) {
                            text += lastPage + "," + page;
                        }
                        else {
                            text += "," + page;
                        }
                    }
                }
                lastPage = page;
            }
            return text;
        }

        /// <summary>
        /// 带Text的标签进行Check勾选操作
        /// </summary>
        /// <param name="treeViewList"></param>
        /// <param name="message"></param>
        public void SetIscheck(TreeViewList treeViewList, SendMessage message) {
            // A node changes only when its title matches and its state differs. IsChagedBySend
            // stops this node's setter from sending another SendMessage.
            if (treeViewList.Text.Equals(message.Name) && !treeViewList.IsCheck == message.IsCheck) {
                treeViewList.IsChagedBySend = true;
                treeViewList.IsCheck = message.IsCheck;
            }
            foreach (TreeViewList treeViewListNext in treeViewList.TreeViewLists) {
                SetIscheck(treeViewListNext, message);
            }
        }

        /// <summary>
        /// 递归生成树
        /// </summary>
        /// <param name="list"></param>
        /// <param name="treeViewList"></param>
        /// <param name="lastpage"></param>
        /// <returns></returns>
        private TreeViewList SetTreeView(List<Dictionary<string, object>> list, TreeViewList treeViewList, int lastpage) {
            // Performs the constructor's conversion for one level of children and appends each
            // child to treeViewList; lastpage becomes the end page of the last child.
            int i = 0;
            foreach (Dictionary<string, object> dtc in list) {
                TreeViewList tv = new TreeViewList();
                i++;
                object listvalue;
                if (list.Count > i) {
                    if (list[i].TryGetValue("Page", out listvalue)) {
                        var dPage = list[i]["Page"].ToString().Split(' ');
                        tv.EndPage = Convert.ToInt32(dPage[0]) - 1;
                    }
                }
                else {
                    tv.EndPage = lastpage;
                }
                foreach (string key in dtc.Keys) {
                    // 只判断Title, Page, Kids
                    if (key.Contains("Title")) {
                        tv.Text = dtc["Title"].ToString();
                    }
                    if (key.Contains("Page")) {
                        var Dpage = dtc["Page"].ToString().Split(' ');
                        tv.BeginPage = Convert.ToInt32(Dpage[0]);
                    }
                    if (key.Contains("Kids")) {
                        var kidsDic = dtc["Kids"] as List<Dictionary<string, object>>;
                        if (list.Count > i) {
                            if (list[i].TryGetValue("Page", out listvalue)) {
                                var dPage = list[i]["Page"].ToString().Split(' ');
                                int dplastpage = Convert.ToInt32(dPage[0]) - 1;
                                tv = SetTreeView(kidsDic, tv, dplastpage);
                            }
                            else {
                                if (kidsDic[0].TryGetValue("Page", out listvalue)) {
                                    var Dpage = kidsDic[0]["Page"].ToString().Split(' ');
                                    int dplastpage = Convert.ToInt32(Dpage[0]) - 1;
                                    tv = SetTreeView(kidsDic, tv, dplastpage);
                                }
                            }
                        }
                        else {
                            if (dtc.TryGetValue("Page", out listvalue)) {
                                // A last child that has its own Page passes the inherited bound
                                // down unchanged.
                                tv = SetTreeView(kidsDic, tv, lastpage);
                            }
                            else {
                                if (kidsDic[0].TryGetValue("Page", out listvalue)) {
                                    var Dpage = kidsDic[0]["Page"].ToString().Split(' ');
                                    int dplastpage = Convert.ToInt32(Dpage[0]) - 1;
                                    tv = SetTreeView(kidsDic, tv, dplastpage);
                                }
                            }
                        }
                    }
                }
                treeViewList.TreeViewLists.Add(tv);
            }
            return treeViewList;
        }

        /// <summary>
        /// Returns the union of the unchecked pages across all top-level subtrees, without
        /// duplicates; for example, unchecked ranges 3-5 and 5-6 give 3,4,5,6.
        /// </summary>
        public List<int> ButtonOkDown() {
            List<int> NoPrintList = new List<int>();
            foreach (var treeViewList in TreeViewLists) {
                NoPrintList = NoPrintList.Union(GetNoCheckPage(treeViewList)).ToList();
            }
            return NoPrintList;
        }

        /// <summary>
        /// 交集 判断勾选的页面
        /// </summary>
        /// <returns></returns>
        private List<int> GetCheckPage() {
            // The pages to print are the complement of the excluded set within 1..Pagenumber; a
            // Pagenumber of 0 or less gives an empty list.
            List<int> NoPrintList = ButtonOkDown();
            List<int> CheckList = new List<int>();
            for (int i = 1; i <= Pagenumber; i++) {
                if (NoPrintList.Exists(a => a == i) == false) {
                    CheckList.Add(i);
                }
            }
            return CheckList;
        }

        /// <summary>
        /// 遍历未勾选的的页面
        /// </summary>
        /// <param name="treeViewList"></param>
        /// <returns></returns>
        private List<int> GetNoCheckPage(TreeViewList treeViewList) {
            List<int> NoPrintList = new List<int>();
            // An unchecked node adds its whole inclusive range, even when some of its children are
            // checked; a range whose BeginPage exceeds its EndPage adds nothing.
            if (!treeViewList.IsCheck) {
                for (int j = treeViewList.BeginPage; j <= treeViewList.EndPage; j++) {
                    NoPrintList.Add(j);
                }
            }
            // Direct children are added here and their subtrees through recursion, so a child's
            // range can be listed more than once before Union removes the repeats.
            foreach (var nextTreeViewList in treeViewList.TreeViewLists) {
                if (!nextTreeViewList.IsCheck) {
                    for (int j = nextTreeViewList.BeginPage; j <= nextTreeViewList.EndPage; j++) {
                        NoPrintList.Add(j);
                    }
                }
                if (nextTreeViewList.TreeViewLists.Count > 0) {
                    NoPrintList = NoPrintList.Union(GetNoCheckPage(nextTreeViewList)).ToList();
                }
            }
            return NoPrintList;
        }

        private TreeViewList _selectItem;

        /// <summary>
        /// 打开界面后需要选中的节点
        /// </summary>
        public TreeViewList SelectItem {
            get => _selectItem;
            set {
                _selectItem = value;
                RaisePropertyChanged("SelectItem");
            }
        }

        private ObservableCollection<TreeViewList> _treeViewLists;

        /// <summary>
        /// 树形控件数据源
        /// </summary>
        public ObservableCollection<TreeViewList> TreeViewLists {
            get => _treeViewLists;
            set {
                _treeViewLists = value;
                RaisePropertyChanged("TreeViewLists");
            }
        }
    }

    /// <summary>
    /// A node of the bookmark tree with the inclusive page range BeginPage..EndPage. New nodes
    /// start checked, so every page is printed until a node is unchecked.
    /// </summary>
    public class TreeViewList : ViewModelBase {
        public TreeViewList() {
            TreeViewLists = new ObservableCollection<TreeViewList>();
            _isCheck = true;
            IsChagedBySend = false;
        }

        public string Text { get; set; }

        public int BeginPage { get; set; }

        public int EndPage { get; set; }

        public bool IsChagedBySend { get; set; }

        public ObservableCollection<TreeViewList> TreeViewLists { get; set; }

        private bool _isCheck;

        public bool IsCheck {
            get => _isCheck;
            set {
                _isCheck = value;
                // Each descendant is assigned through its own setter, which cascades further and
                // sends its own message unless that descendant is flagged.
                foreach (TreeViewList treeViewList in TreeViewLists) {
                    SetIsCheck(treeViewList, _isCheck);
                }
                // A change made directly is announced by title. A change applied from a message is
                // flagged and not announced; the flag is then reset so the next change is
                // announced again.
                if (!IsChagedBySend) {
                    Messenger.Default.Send(new SendMessage { IsCheck = _isCheck, Name = Text });
                }
                IsChagedBySend = false;
                RaisePropertyChanged("IsCheck");
            }
        }

        public void SetIsCheck(TreeViewList treeViewList, bool falg) {
            treeViewList.IsCheck = falg;
            foreach (TreeViewList childTreeViewList in treeViewList.TreeViewLists) {
                SetIsCheck(childTreeViewList, falg);
            }
        }
    }

    /// <summary>
    /// 勾选框信息类
    /// </summary>
    public class SendMessage {
        public bool IsCheck { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Empty signal that asks every listener to rebuild PrintString.
    /// </summary>
    public class ChangedPrintText {
    }
}
