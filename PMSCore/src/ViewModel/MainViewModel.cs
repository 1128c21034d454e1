/*
 * Drives the main workspace: a left tree of modules built from Configuration.xml in the project
 * temporary folder, and a single MainContent control that shows the module for the selected node.
 * A selection arrives either from the tree command or from an AddList message. Both paths either
 * push a new context into the current module in place (assessment items) or queue a load that runs
 * on the UI dispatcher behind a modal loading page. A load disables the tree, replaces and
 * disposes the previous content, then re-enables the tree. _selectTreeViewNode is the state every
 * path reads, so it is set before any load is queued, and SetFirstView shows the first node.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using log4net;
using PMSCore.Data;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb.Template;
using ServiceContract.drarolia.tb;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WPF.PMSUI.WaitControl;
using Configuration = PMSCore.Data.Configuration;

namespace PMSCore.ViewModel
{
    public class MainViewModel : DevExpress.Mvvm.ViewModelBase, IDisposable
    {
        /// <summary>
        /// Modal loading page for the load in progress; a new one is created for every load and is
        /// closed in UpdateModel's finally block.
        /// </summary>
        private WPF.PMSUI.WaitControl.LoadingPage Tip { get; set; }

        /// <summary>
        /// DoWork only queues UpdateModel's real work onto the UI dispatcher. IsBusy is therefore
        /// true only until that work is queued, not until the module is built.
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();
        private Configuration _configuration;
        private ObservableCollection<LeftTreeView> _leftTreeViews;
        private LeftTreeView _selectTreeViewNode;
        private ContentControl _maincontent;
        /// <summary>
        /// Backs TreeViewEnabled; UpdateModel writes this field directly and raises the change
        /// itself.
        /// </summary>
        private bool _treeViewEnabled = true;

        public MainViewModel()
        {
            _leftTreeViews = new ObservableCollection<LeftTreeView>();
            // Registered here and unregistered in Dispose; each AddList message reselects a node
            // and loads or updates its module.
            Messenger.Default.Register<AddList>(this, OnPositioningModuleMessage);
            _configuration = new Configuration();
            string configPath = BundleActivator.PrjTemporaryDir;
            string path = Path.Combine(configPath, @"Configuration.xml");
            // Replaces the empty Configuration created above with the one read from
            // Configuration.xml as UTF-8; the loop below reads its Directory list.
            _configuration = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(path, System.Text.Encoding.UTF8, true);
            // The first tree entry is fixed, with both Text and Token set to the TokenModuleXmxx
            // constant; message lookups for that token find this entry.
            _leftTreeViews.Add(new LeftTreeView() { Text = PmsConsts.TokenModuleXmxx, Token = PmsConsts.TokenModuleXmxx });
            foreach (var item in _configuration.Directory)
            {
                _leftTreeViews.Add(new LeftTreeView()
                {
                    Nodes = item.Nodes,
                    Text = item.Text,
                    Token = item.Token
                });
            }
            // Clears the children of PDF and Doc entries at every depth so those entries show as
            // leaves.
            RemoveNodes(_leftTreeViews);
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            // UpdateModel is the DoWork handler; it runs on a pool thread and hands the real work
            // back to the UI dispatcher.
            bgWorker.DoWork += new DoWorkEventHandler(UpdateModel);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged_Handler);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted_Handler);
        }

        /// <summary>
        /// Selects the node named by an AddList message and shows it. The Xmxx token selects the
        /// fixed first entry. Any other token searches the children of each top-level entry, one
        /// level only, for a node whose Hint, Token or Text equals Contents, and takes the first
        /// match. If nothing matches, the previously selected node stays selected and is shown
        /// again.
        /// </summary>
        private void OnPositioningModuleMessage(AddList errormessage)
        {
            if (errormessage == null) return;
            var isFind = true;
            var selectList = new List<LeftTreeView>(LeftTreeViews);
            if (errormessage.ModelToken.Equals(ServiceContract.drarolia.Consts.PmsConsts.TokenModuleXmxx))
            {
                _selectTreeViewNode = selectList.Find(a => a.Token.Equals(ServiceContract.drarolia.Consts.PmsConsts.TokenModuleXmxx));
            }
            else
            {
                foreach (var item in selectList)
                {
                    // isFind turns false after the first match, so later top-level entries are
                    // skipped instead of overriding it.
                    if (isFind && item.Nodes != null)
                    {
                        foreach (var nodes in item.Nodes)
                        {
                            if (nodes.Hint.Equals(errormessage.Contents) || nodes.Token.Equals(errormessage.Contents) || nodes.Text.Equals(errormessage.Contents))
                            {
                                _selectTreeViewNode = nodes;
                                isFind = false;
                                break;
                            }
                        }
                    }
                }
            }
            // Assessment items keep the current module and only push a new context into it;
            // everything else rebuilds MainContent through the background load.
            if (_selectTreeViewNode.Token==PmsConsts.TokenModuleAssessmentItem)
            {
                // Offset is stored as text: "3" gives page 3 and null gives page 0; the same
                // mapping is used wherever a context is built below.
                var context = new TbModuleContext()
                {
                    SubjectRef = _selectTreeViewNode.Ref,
                    Hint = _selectTreeViewNode.Hint,
                    Offset = _selectTreeViewNode.Offset == null ? 0 : int.Parse(_selectTreeViewNode.Offset)
                };
                context.Init((_selectTreeViewNode.Token), _selectTreeViewNode.Text, _selectTreeViewNode.Ref, _selectTreeViewNode.DisplayName);
                var imodule = MainContent as ITbModule;
                imodule?.UpdateModule(context);
            }
            else
            {
                // ShowDialog blocks until UpdateModel closes the page, so the worker has to be
                // started before the dialog is shown.
                // While the worker is still busy no new load starts and no loading page is shown.
                if (bgWorker.IsBusy) return;
                // A fresh loading page is created for each load, owned by the active workbench
                // window, and it starts at 0 percent.
                Tip = new WPF.PMSUI.WaitControl.LoadingPage(GetActiveWind(), false);
                Tip?.SetProgress(0);

                bgWorker.RunWorkerAsync();


                Tip?.ShowDialog($"正在打开{(_selectTreeViewNode.Text)},请稍候...");
            }
        }
        /// <summary>
        /// Records the page as the Offset of the selected node, so the next context built for it
        /// starts on that page; for example, 12 is stored as "12".
        /// </summary>
        public void SetPageNumber(int pageNumber)
        {
            _selectTreeViewNode.Offset = pageNumber.ToString();
        }
        /// <summary>
        /// Shows the first tree entry synchronously, without the loading page. The module is
        /// created, placed in MainContent and initialised, but it is not sent UpdateModule. The PDF
        /// attachment flags are then refreshed for the whole tree; with an empty tree only that
        /// refresh happens.
        /// </summary>
        public void SetFirstView()
        {
            if (LeftTreeViews.Count > 0)
            {
                _selectTreeViewNode = LeftTreeViews[0];
                var svr = BundleActivator.GetModuleSvr();
                // When the module service is absent, imodule is null and MainContent becomes null.
                var imodule = svr?.CreateModule(null, _selectTreeViewNode.Token, _selectTreeViewNode.Text, _selectTreeViewNode.ModuleRef);
                MainContent = imodule as ContentControl;
                var context = new TbModuleContext()
                {
                    SubjectRef = _selectTreeViewNode.Ref,
                    Hint = _selectTreeViewNode.Hint,
                    Offset = _selectTreeViewNode.Offset == null ? 0 : int.Parse(_selectTreeViewNode.Offset)
                };
                context.Init((_selectTreeViewNode.Token), _selectTreeViewNode.Text, _selectTreeViewNode.Ref, _selectTreeViewNode.DisplayName);
                (imodule as ITbModule)?.Init(context);
            }
            IsFileInput();
        }

        /// <summary>
        /// Reads the page from the current module; returns 0 when there is no content or it is not
        /// an ITbModule.
        /// </summary>
        public int GetPage()
        {
            if(MainContent is ITbModule imodule)
            {
                return imodule.GetCurrentPage();
            }
            return 0;
        }

        private void RunWorkerCompleted_Handler(object sender, RunWorkerCompletedEventArgs args)
        {
        }

        private void ProgressChanged_Handler(object sender, ProgressChangedEventArgs args)
        {
            Tip?.SetProgress(args.ProgressPercentage);
        }

        private static Window GetActiveWind()
        {
            // The as cast yields null when the workbench is not a WPF Window, and that null is
            // then passed to the loading page as its owner.
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        public void Initialize()
        {
        }

        public System.Collections.ObjectModel.ObservableCollection<PMSCore.Data.LeftTreeView> LeftTreeViews
        {
            get { return _leftTreeViews; }
            set { _leftTreeViews = value; }
        }
        public Configuration Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }
        /// <summary>
        /// Recurses through the whole tree: PDF and Doc entries lose their children entirely, and
        /// other entries are descended into when they have children.
        /// </summary>
        private void RemoveNodes(ObservableCollection<PMSCore.Data.LeftTreeView> leftTreeViewnodes)
        {
            foreach (var item in leftTreeViewnodes)
            {
                if (item.Token.Equals(PmsConsts.TokenModulePdf) || item.Token.Equals(PmsConsts.TokenModuleDoc))
                {
                    item.Nodes = null;
                }
                else if (item.Nodes.Count > 0)
                {
                    RemoveNodes(item.Nodes);
                }

            }
        }
        /// <summary>
        /// Marks each top-level entry whose Hint names an attachment. IsInputFile becomes true only
        /// when that attachment's value has the PDF extension and the file exists in the data
        /// context's temporary folder; otherwise it becomes false. Entries with no matching
        /// attachment keep their current flag. Nothing happens unless the main window is an
        /// ITbConsole.
        /// </summary>
        private void IsFileInput()
        {
            var front = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);

            var substance = PlatFormHelper.GetMainWindow(front);
            if (substance != null)
            {
                var tbConsole = (substance as ITbConsole);
                if (tbConsole != null)
                {
                    foreach (var leftTreeView in LeftTreeViews)
                    {
                        // Attachments are matched by their Token against the entry's Hint, and the
                        // first match wins.
                        var attachment = (tbConsole.TbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(leftTreeView.Hint)));
                        if (attachment != null && Path.GetExtension(attachment.Value) != null)
                        {
                            // The extension is compared with string.Equals, which is
                            // case-sensitive.
                            if (Path.GetExtension(attachment.Value).Equals(PmsConsts.ExtPdf) && File.Exists(Path.Combine(tbConsole.TbDataContext.TemporaryPath, attachment.Value)))
                            {
                                leftTreeView.IsInputFile = true;
                            }
                            else
                            {
                                leftTreeView.IsInputFile = false;
                            }
                        }

                        if (leftTreeView.Nodes?.Count > 0)
                        {
                            SetFileIsInput(tbConsole, leftTreeView.Nodes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same attachment check as IsFileInput to a child collection and recurses into
        /// grandchildren, so every depth is covered. The parameter name hides the LeftTreeViews
        /// property inside this method.
        /// </summary>
        private void SetFileIsInput(ServiceContract.drarolia.tb.ITbConsole tbconsole, ObservableCollection<LeftTreeView> LeftTreeViews)
        {
            foreach (var leftTreeView in LeftTreeViews)
            {
                var attachment = (tbconsole.TbDataContext.Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(leftTreeView.Hint)));
                if (attachment != null && Path.GetExtension(attachment.Value) != null)
                {
                    if (Path.GetExtension(attachment.Value).Equals(PmsConsts.ExtPdf) && File.Exists(Path.Combine(tbconsole.TbDataContext.TemporaryPath, attachment.Value)))
                    {
                        leftTreeView.IsInputFile = true;
                    }
                    else
                    {
                        leftTreeView.IsInputFile = false;
                    }
                }
                if (leftTreeView.Nodes?.Count > 0)
                {
                    SetFileIsInput(tbconsole, leftTreeView.Nodes);
                }
            }
        }


        /// <summary>
        /// A new command instance is created on every read of this property.
        /// </summary>
        public ICommand SetSelectedLeftTreeViewItemCommand { get => DelegateCommandFactory.Create<object>(OnSetSelectedTreeViewItemCommand); }
        /// <summary>
        /// Raises the change on every set, even when the value is unchanged.
        /// </summary>
        public bool TreeViewEnabled { get { return _treeViewEnabled; } set { _treeViewEnabled = value; RaisePropertiesChanged("TreeViewEnabled"); } }
        /// <summary>
        /// 设置左栏子级树目录Command方法
        /// </summary>
        /// <param name="obj"></param>
        public void OnSetSelectedTreeViewItemCommand(object obj)
        {
            // The new node is stored before the early returns, so choosing an entry with an empty
            // token still changes the selection without loading anything.
            var oldItem = _selectTreeViewNode;
            _selectTreeViewNode = (LeftTreeView)obj;
            if (oldItem == _selectTreeViewNode) return;
            if (string.IsNullOrEmpty(_selectTreeViewNode.Token)) return;
            // Only a move between two assessment items updates the module in place; switching into
            // or out of an assessment item rebuilds it through the background load.
            if (oldItem.Token == _selectTreeViewNode.Token && oldItem.Token == PmsConsts.TokenModuleAssessmentItem)
            {
                var context = new TbModuleContext()
                {
                    SubjectRef = _selectTreeViewNode.Ref,
                    Hint = _selectTreeViewNode.Hint,
                    Offset = _selectTreeViewNode.Offset == null ? 0 : int.Parse(_selectTreeViewNode.Offset)
                };
                context.Init((_selectTreeViewNode.Token), _selectTreeViewNode.Text, _selectTreeViewNode.Ref, _selectTreeViewNode.DisplayName);
                var imodule = MainContent as ITbModule;
                imodule?.UpdateModule(context);
            }
            else
            {
                if (bgWorker.IsBusy) return;
                Tip = new WPF.PMSUI.WaitControl.LoadingPage(GetActiveWind(), false);
                Tip?.SetProgress(0);

                bgWorker.RunWorkerAsync();
                Tip?.ShowDialog($"正在打开{_selectTreeViewNode.Text},请稍候...");
            }
        }
        /// <summary>
        /// Runs on the worker thread but only checks the selection there. The rest is queued on the
        /// UI dispatcher at Background priority, where the modal loading page's message loop picks
        /// it up.
        /// </summary>
        private void UpdateModel(object sender, DoWorkEventArgs eventArgs)
        {

            if (_selectTreeViewNode == null) return;
            if (string.IsNullOrEmpty(_selectTreeViewNode.Token)) return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
            {
                try
                {
                    // The tree is disabled first, so no other node can be chosen while the module
                    // is being replaced.
                    _treeViewEnabled = false;
                    RaisePropertiesChanged("TreeViewEnabled");
                    IsFileInput();
                    var svr = BundleActivator.GetModuleSvr();
                    var token = _selectTreeViewNode.Token;
                    // Assessment items are shown with the PDF module, while the context below
                    // still carries the node's own assessment-item token.
                    if (_selectTreeViewNode.Token.Equals(PmsConsts.TokenModuleAssessmentItem))
                    {
                        token = PmsConsts.TokenModulePdf;
                    }
                    var imodule = svr?.CreateModule(null, token, _selectTreeViewNode.Text, _selectTreeViewNode.ModuleRef);
                    // The finally block still runs on this return, so the loading page closes and
                    // the tree is re-enabled even when no module is created.
                    if (imodule == null) return;
                    // Assigning MainContent disposes the previous module before the new one is
                    // shown.
                    MainContent = imodule as ContentControl;
                    var context = new TbModuleContext()
                    {
                        SubjectRef = _selectTreeViewNode.Ref,
                        Hint = _selectTreeViewNode.Hint,
                        Offset = _selectTreeViewNode.Offset == null ? 0 : int.Parse(_selectTreeViewNode.Offset)
                    };
                    // The module then receives Init followed by UpdateModule with this context,
                    // whereas SetFirstView calls only Init.
                    context.Init((_selectTreeViewNode.Token), _selectTreeViewNode.Text, _selectTreeViewNode.Ref, _selectTreeViewNode.DisplayName);
                    (imodule as ITbModule)?.Init(context);
                    (imodule as ITbModule)?.UpdateModule(context);
                }
                finally
                {
                    Tip?.SetProgress(0);
                    Tip?.Close();
                    // Re-enabling is queued as a further Background item, so it runs after the
                    // current work; it then holds the UI thread for 500 ms before the tree becomes
                    // usable again.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                        {
                            Thread.Sleep(500);
                            _treeViewEnabled = true;
                            RaisePropertiesChanged("TreeViewEnabled");
                        }));
                }
            }));
        }

        #region Property

        public ContentControl MainContent
        {
            get { return _maincontent; }
            // Disposes the outgoing content when it implements IDisposable; setting null, as
            // Dispose does, just disposes the current module.
            set
            {
                (this._maincontent as IDisposable)?.Dispose();
                _maincontent = null;
                _maincontent = value;
                RaisePropertyChanged("MainContent");
            }
        }

        #endregion

        #region IDispose Member

        /// <summary>
        /// Disposes the current module through MainContent and stops handling AddList messages.
        /// </summary>
        public void Dispose()
        {
            MainContent = null;
            Messenger.Default.Unregister<AddList>(this, OnPositioningModuleMessage);
        }

        #endregion
    }
}
