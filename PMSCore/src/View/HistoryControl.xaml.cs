using System;
using PMSCore.ViewModel;
using PMSPlatFrameWork.ui.defaultview;

namespace PMSCore.View
{
    /// <summary>
    /// The "history" workbench window: the projects in History.xml, opened by a double click and
    /// removed (with their file) by 删除.
    /// </summary>
    public partial class HistoryControl : WorkBenchWindow, IHistory
    {
        public HistoryViewModel ViewModel { get; }

        public HistoryControl()
        {
            InitializeComponent();
            ViewModel = new HistoryViewModel();
            DataContext = ViewModel;
        }

        /// <summary>
        /// Records the project under its path (a new entry for a new path) as opened or saved now,
        /// then writes History.xml.
        /// </summary>
        public void Save(string filename, string prjname, string zbr, string bzr)
        {
            var item = ViewModel.FindHistroyItem(filename);
            item.Path = filename;
            item.ProjectName = prjname;
            item.zbr = zbr;
            item.bzr = bzr;
            item.ModifyTime = DateTime.Now;
            item.BzTime = DateTime.Now;
            ViewModel.SaveHistory();
        }
    }
}
