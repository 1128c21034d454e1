/*
 * Edits one review step: it wraps a ZbReview and exposes its review contents (PsysList) to a WPF
 * view for editing, reordering and opening parameter dialogs. The constructor needs the list of
 * summary modes to exist before Rw is set. It loads the contents through LoadData, replaces
 * placeholders in the method description, and then reads the saved summary mode and seal selection
 * from the main window's IZbConsole data context. Each command that changes PsysList pushes a
 * fresh copy back into Rw.ReviewContents.RcList. SavaData writes point values and method adds into
 * every content before the step is saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using SolraTra.Common;
using SolraTra.FlowXml;
using SolraTra.Reviews;
using SolraTra.View;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using Add = ServiceContract.drarolia.zb.Review.Add;
using SolraTra.Operation;
using WPF.PMSUI.Common;

namespace SolraTra.ViewModel
{
    public class FlowStepViewModel : ViewModelBase
    {
        /// <summary>
        /// Every other view-model member reads or writes through this review object. Setting it
        /// raises change notification only and does not reload PsysList.
        /// </summary>
        public ZbReview Rw
        {
            get
            {
                return _rw;
            }
            set
            {
                _rw = value;
                RaisePropertiesChanged("Rw");
            }
        }

        public List<string> JsbSeal
        {
            get
            {
                return _jsbSeal;
            }
            set
            {
                _jsbSeal = value;
                base.RaisePropertyChanged("JsbSeal");
            }
        }

        /// <summary>
        /// Writes the chosen seal text into the contents themselves. For each content whose
        /// Tokenref equals PmsConsts.Jsbdef, the first add category receives or updates the add
        /// keyed PmsConsts.TecsealedToken, holding JsbSeal[index].
        /// </summary>
        public int ComboBoxSelectIndex
        {
            get
            {
                return _comboBoxSelectIndex;
            }
            set
            {
                _comboBoxSelectIndex = value;
                foreach (ZbReviewContent item in PsysList)
                {
                    if (item.Tokenref.Equals(PmsConsts.Jsbdef))
                    {
                        // If a matching content has no add category, the setter returns here and
                        // raises no change notification for the new index.
                        if (item.AddCategorys.AddCategoryList.Count <= 0)
                        {
                            return;
                        }
                        int index = item.AddCategorys.AddCategoryList[0].Adds.AddList.FindIndex(a => a.Key.Equals(PmsConsts.TecsealedToken));
                        if (index == -1)
                        {
                            // No add with this key exists yet, so the constant add from PmsConsts
                            // gets the selected seal text and is appended.
                            Add mTecAdd = PmsConsts.TecSealedAdd;
                            mTecAdd.Value = JsbSeal[ComboBoxSelectIndex];
                            item.AddCategorys.AddCategoryList[0].Adds.AddList.Add(mTecAdd);
                        }
                        else
                        {
                            item.AddCategorys.AddCategoryList[0].Adds.AddList[index].Value = JsbSeal[ComboBoxSelectIndex];
                        }
                    }
                }
                RaisePropertyChanged("ComboBoxSelectIndex");
            }
        }

        public List<string> PbjghzfsList
        {
            get
            {
                return this._pbjghzmsList;
            }
            set
            {
                this._pbjghzmsList = value;
                base.RaisePropertyChanged("PBJGHZFSList");
            }
        }

        /// <summary>
        /// Maps the selected summary mode to the console's ReviewFlow.Pattern, which is one-based.
        /// An index of -1, or one past the end of PbjghzfsList, falls back to 0. With two modes,
        /// index 1 stores Pattern 2, and index 5 is clamped to 0 and stores Pattern 1.
        /// </summary>
        public int PbjghzSelectIndex
        {
            get
            {
                return this._pbjghzSelectIndex;
            }
            set
            {
                this._pbjghzSelectIndex = value;
                if (_pbjghzSelectIndex >= PbjghzfsList.Count || _pbjghzSelectIndex == -1)
                {
                    _pbjghzSelectIndex = 0;
                }
                // ColumnValue follows the index, so the view can show the text of the selected
                // mode.
                ColumnValue = PbjghzfsList[_pbjghzSelectIndex];
                this.RaisePropertyChanged("PbjghzSelectIndex");
                // zbconsole stays null unless the main window implements IZbConsole, and in that
                // case the pattern is not written back.
                if (zbconsole != null)
                {
                    zbconsole.ZbDataContext.ReviewConig.ReviewFlow.Pattern = _pbjghzSelectIndex + 1;
                }
            }
        }
        
        public string ColumnValue
        {
            get
            {
                return this._colum;
            }
            set
            {
                _colum = value;
                RaisePropertyChanged("ColumnValue");
            }
        }

        public ICommand TextLeftDoubleClickCommand => DelegateCommandFactory.Create<object>(this.OnTextLeftDoubleClickCommand);

        /// <summary>
        /// Opens the parameter dialog for the first method in the repository group keyed
        /// PmsConsts.TjzbhxrMethodGroupKey. The repository XML is read from the project's temporary
        /// evaluation directory.
        /// </summary>
        public void OnTextLeftDoubleClickCommand(object obj)
        {
            string reviewMethod_path =Path.Combine(BundleActivator.prjTemporaryDir, PmsConsts.EvalDir + PmsConsts.ReviewMethodRepositoryXml);
            ReviewMethodRepositoryMgr reviewMethodrepositorymgr = new ReviewMethodRepositoryMgr(reviewMethod_path);
            ReviewMethodRepository mReviewmethodrepository = reviewMethodrepositorymgr.GetReviewMethodRep();
            var methodItemList = new ObservableCollection<MethodItem>(mReviewmethodrepository.Groups.MethodgroupsList.Find(
            delegate (Methodgroup a)
            {
                return a.Key.Equals(PmsConsts.TjzbhxrMethodGroupKey);
            }).MethodItems.MethodItemList);
            if (methodItemList.Count > 0)
            {
                // Only when the first method is the review's default method are its adds replaced
                // with copies of the review's current adds, so the dialog starts from the values
                // already saved on this step rather than the repository defaults.
                if (methodItemList[0].MethodKey.Equals(Rw.ReviewMethod.Defaultkey))
                {
                    methodItemList[0].Adds.AddList = new List<MethodAdd>();
                    foreach (ZbAdd t in Rw.ReviewMethod.Adds.AddList)
                    {
                        methodItemList[0].Adds.AddList.Add(new MethodAdd()
                        {
                            Datatype = t.Datatype,
                            Key = t.Key,
                            Text = t.Text,
                            Tokenref = t.Tokenref,
                            Value = t.Value,
                            DisplayName = t.DisplayName,
                        });
                    }
                }
                // The dialog gets the method item itself, the fixed tag "tjzbr" and the step name.
                PbbfSetParameter paraSetView = new PbbfSetParameter(methodItemList[0],"tjzbr",Rw.Text);
                paraSetView.ShowDialog();
            }
        }

        public bool IsTecPsReviewContent
        {
            get
            {
                return _isTecPsReviewContent;
            }
            set
            {
                _isTecPsReviewContent = value;
                RaisePropertiesChanged("IsTecPsReviewContent");
            }
        }

        /// <summary>
        /// Broadcasts the current step name through the DevExpress default messenger, together with
        /// the double-click flag and the control identifier passed in, to whoever has registered
        /// for SendStepNameMessage.
        /// </summary>
        public void SendStepName(bool isDoubleClick, string userControl)
        {
            Messenger.Default.Send(new SendStepNameMessage(StepName, isDoubleClick, userControl));
        }

        public bool IsBusPointReviewContent
        {
            get
            {
                return _isBusPointReviewContent;
            }
            set
            {
                _isBusPointReviewContent = value;
                RaisePropertiesChanged("IsBusPointReviewContent");
            }
        }

        /// <summary>
        /// Has no backing field; it reads and writes Rw.Text. The setter also hands the new name to
        /// FlowHelp.SetStepName with CurActivitys, so CurActivitys should be assigned before the
        /// name is changed.
        /// </summary>
        public string StepName
        {
            get
            {
                return Rw.Text;
            }
            set
            {
                Rw.Text = value;
                FlowHelp.SetStepName(CurActivitys, Rw.Text);
                RaisePropertiesChanged("StepName");
            }
        }

        public EditorConfig Cfg { get; set; }

        public ReviewMethodRepositoryMgr ReviewMethodManager { get; set; }

        /// <summary>
        /// Holds the same ZbReviewContent objects as Rw.ReviewContents.RcList. Editing an item
        /// edits the model, but adding, removing or reordering items reaches the model only through
        /// UpdateSourceData.
        /// </summary>
        public ObservableCollection<ZbReviewContent> PsysList { get; set; } = new ObservableCollection<ZbReviewContent>();

        public ObservableCollection<Subject> SubjectList { get; set; } = new ObservableCollection<Subject>();

        public Dictionary<string,string> DicSubjects { get; set; } = new Dictionary<string, string>();

        public ZbReviewContent SelectItem
        {
            get
            {
                return this._selectItem;
            }
            set
            {
                this._selectItem = value;
                base.RaisePropertiesChanged("SelectItem");
            }
        }

        /// <summary>
        /// The parameter dialog opens only for a selected content that has at least one add
        /// category. Otherwise the call does nothing.
        /// </summary>
        public void DoubleClickDataGrid()
        {
            if (SelectItem!=null&&SelectItem.AddCategorys.AddCategoryList.Count>0)
            {
                SetParameter setDialog = new SetParameter(SelectItem, StepName);
                setDialog.ShowDialog();
            }
        }
        public void DoubleClickDataGrid(object obj)
        {
            var row = obj as GridViewRowPresenterWithGridLines;
            // The row's Content becomes the selection. A null row or non-content row sets
            // SelectItem to null, and no dialog opens.
            SelectItem = row?.Content as ZbReviewContent;
            if (SelectItem != null && SelectItem.AddCategorys.AddCategoryList.Count > 0)
            {
                SetParameter setDialog = new SetParameter(SelectItem, StepName);
                setDialog.ShowDialog();
            }
        }

        public ICommand SetSelectedLeftTreeViewItemCommand => DelegateCommandFactory.Create<object>(this.OnSetSelectedTreeViewItemCommand);

        /// <summary>
        /// Same as the grid double-click, except the tree passes the content object directly.
        /// </summary>
        private void OnSetSelectedTreeViewItemCommand(object obj)
        {
            SelectItem = obj as ZbReviewContent;
            if (SelectItem != null && SelectItem.AddCategorys.AddCategoryList.Count > 0)
            {
                SetParameter setDialog = new SetParameter(SelectItem, StepName);
                setDialog.ShowDialog();
            }
        }

        public GridViewRowPresenterWithGridLines Parpar { get; set; }

        /// <summary>
        /// Replaces the model's content list with a new list in PsysList order, so the model
        /// matches the collection after an add, delete or move.
        /// </summary>
        public void UpdateSourceData()
        {
            Rw.ReviewContents.RcList = new List<ZbReviewContent>(PsysList);
            RaisePropertiesChanged("PsysList");
        }

        #region CommandBinding

        public ICommand AddReviewContentCommand => DelegateCommandFactory.Create<object>(this.AddReviewContent);

        /// <summary>
        /// Creates a content that is pre-filled with the score defaults when they apply. A null
        /// argument appends it, and a content argument inserts it at that content's index, ahead of
        /// it. A content not found in PsysList gives index -1, which Insert rejects with
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void AddReviewContent(object obj)
        {
            ZbReviewContent newcontent = new ZbReviewContent();
            SetDefaultPointValue(newcontent);
            if (obj == null)
            {
                this.PsysList.Add(newcontent);
            }
            else
            {
                var rc = obj as ZbReviewContent;
                int index = this.PsysList.IndexOf(rc);
                this.PsysList.Insert(index, newcontent);
            }
            UpdateSourceData();
        }

        public ICommand DelReviewContentCommand => DelegateCommandFactory.Create<object>(this.DelReviewContent);

        /// <summary>
        /// Null, non-content and unknown arguments are ignored. The model is updated only when
        /// something was actually removed.
        /// </summary>
        private void DelReviewContent(object obj)
        {
            var rc = obj as ZbReviewContent;

            if (rc == null)
            {
                return;
            }

            if (this.PsysList.Contains(rc))
            {
                this.PsysList.Remove(rc);
                UpdateSourceData();
            }
        }

        public ICommand MoveUpReviewContentCommand => DelegateCommandFactory.Create<object>(this.MoveUpReviewContent);

        /// <summary>
        /// Swaps the content with its predecessor. Null, unknown and first items leave the list
        /// unchanged. With three items, moving the one at index 2 puts it at index 1.
        /// </summary>
        private void MoveUpReviewContent(object obj)
        {
            var rc = obj as ZbReviewContent;
            if (rc == null)
            {
                return;
            }

            int index = this.PsysList.IndexOf(rc);
            if (index < 0)
            {
                return;
            }

            if (index == 0)
            {
                return;
            }

            this.PsysList.Move(index, index - 1);
            UpdateSourceData();
        }

        public ICommand MoveDownReviewContentCommand => DelegateCommandFactory.Create<object>(this.MoveDownReviewContent);

        /// <summary>
        /// Mirror of MoveUpReviewContent: the last item cannot move down, so in a three-item list
        /// index 2 is a no-op and index 0 moves to 1.
        /// </summary>
        private void MoveDownReviewContent(object obj)
        {
            var rc = obj as ZbReviewContent;
            if (rc == null)
            {
                return;
            }

            int index = this.PsysList.IndexOf(rc);

            if (index < 0)
            {
                return;
            }

            if (index == this.PsysList.Count - 1)
            {
                return;
            }

            this.PsysList.Move(index, index + 1);
            UpdateSourceData();
        }

        #endregion CommandBinding

        public List<FlowXml.Activity> CurActivitys { get; set; }

        /// <summary>
        /// Add categories taken from the content whose Tokenref is "sys_tbzj", which LoadData reads
        /// under the keys sys_tbzj_jzj, sys_tbzj_fdl and sys_tbzj_df.
        /// </summary>
        public AddCategory TbzjJzj
        {
            get
            {
                return _tbzjJzj;
            }
            set
            {
                _tbzjJzj = value;
                RaisePropertiesChanged("TbzjJzj");
            }
        }

        public AddCategory TbzjFdl
        {
            get
            {
                return _tbzjFdl;
            }
            set
            {
                _tbzjFdl = value;
                RaisePropertiesChanged("TbzjFdl");
            }
        }

        public AddCategory TbzjDf
        {
            get
            {
                return _tbzjDf;
            }
            set
            {
                _tbzjDf = value;
                RaisePropertiesChanged("TbzjDf");
            }
        }

        #region lot define

        /// <summary>
        /// Only reviews whose Wayref is "mtd_text_scorehlm" get defaults. Other contents stay as
        /// constructed.
        /// </summary>
        private void SetDefaultPointValue(ZbReviewContent rc)
        {
           
            if (this._rw.Wayref.Equals("mtd_text_scorehlm"))
            {
                ZbReviewManager zbReviewManager = new ZbReviewManager();
                zbReviewManager.Init(Rw);
                string point = zbReviewManager.GetPointDefaultValue();
                // An empty default becomes "0", so a blank low value in the review's defaults
                // gives PointLow "0".
                rc.PointDefault = point == String.Empty ? "0" : point;
                point = zbReviewManager.GetPointLowValue();
                rc.PointLow = point == String.Empty ? "0" : point;
                point = zbReviewManager.GetPointHighValue();
                rc.PointHigh = point == String.Empty ? "0" : point;
                ZbAdds zbAdds = zbReviewManager.GetDefaultAdds();
                rc.Adds.Innertext = zbAdds.Innertext;
                rc.Adds.Methodkey = zbAdds.Methodkey;
                rc.Adds.Text = zbAdds.Text;
                rc.Adds.Wayref = zbAdds.Wayref;
                // Each default add is copied into a new ZbAdd, so later edits to this content do
                // not change the review's default adds.
                foreach (ZbAdd zbAddValue in zbAdds.AddList)
                {
                    ZbAdd zbAddNew = new ZbAdd()
                    {
                        Innertext = zbAddValue.Innertext,
                        Key = zbAddValue.Key,
                        Text = zbAddValue.Text,
                        Value = zbAddValue.Value,
                        Tokenref = zbAddValue.Tokenref,
                        Datatype = zbAddValue.Datatype
                    };
                    rc.Adds.AddList.Add(zbAddNew);
                }
            }
        }
        #endregion

        #region scorehlm mtd define
        
        /// <summary>
        /// Runs over every content before saving. For score-summary reviews that have adds, it sets
        /// the fixed method key and copies PointDefault, PointLow and PointHigh into the adds
        /// point_default, point_low and point_high.
        /// </summary>
        public void SavaData()
        {
            ZbReviewManager zbReviewManager = new ZbReviewManager();
            zbReviewManager.Init(Rw);
            foreach (var zbReviewContent in PsysList)
            {
                // 评分汇总表
                if (this._rw.Wayref.Equals("mtd_text_scorehlm") && this._rw.Adds.AddList.Count > 0)
                {
                    ZbAdds zbAdds = zbReviewManager.GetDefaultAdds();
                    zbReviewContent.Methodkey = "50000";
                    zbReviewContent.Defaultkey = zbAdds.Methodkey;
                    ZbAddsManager.SetAddValueByKey(zbReviewContent.Adds, "point_default",
                        zbReviewContent.PointDefault);
                    ZbAddsManager.SetAddValueByKey(zbReviewContent.Adds, "point_low",
                        zbReviewContent.PointLow);
                    ZbAddsManager.SetAddValueByKey(zbReviewContent.Adds, "point_high",
                        zbReviewContent.PointHigh);
                }

                //投标评审定义
                if (null == this._rw.Subjectref) continue;

                // For Subjectref "TJ", a content that already has adds only gets its "point" add
                // set to PointDefault.
                if (this._rw.Subjectref.Equals("TJ"))
                {
                    if (zbReviewContent.Adds.AddList.Count > 0)
                    {
                        ZbAddsManager.SetAddValueByKey(zbReviewContent.Adds, "point", zbReviewContent.PointDefault);
                    }
                    else
                    {
                        // A TJ content with no adds is built from the method in GetBiaoShuParts
                        // whose Wayref matches the content's Tokenref. Each of that method's adds
                        // becomes a ZbAdd valued with PointDefault. If no method matches, the
                        // content stays without adds.
                        string wayref = zbReviewContent.Tokenref;
                        Methodgroup methodgroupdef = ReviewMethodManager.GetBiaoShuParts();
                        MethodItem methodItem = MethodgroupManagerHelper.GetTjMethodAddsByWayref(methodgroupdef, wayref);
                        if (methodItem != null)
                        {
                            zbReviewContent.Adds.Innertext = methodItem.Text;
                            zbReviewContent.Adds.Methodkey = methodItem.MethodKey;
                            zbReviewContent.Adds.Wayref = methodItem.Wayref;

                            zbReviewContent.Methodkey = "20000";
                            zbReviewContent.Defaultkey = methodItem.MethodKey;
                            foreach (MethodAdd t in methodItem.Adds.AddList)
                            {
                                ZbAdd zbAdd = new ZbAdd()
                                {
                                    Innertext = t.Text,
                                    Text = t.Text,
                                    Key = t.Key,
                                    Value = zbReviewContent.PointDefault,
                                    Tokenref = t.Tokenref
                                };
                                zbReviewContent.Adds.AddList.Add(zbAdd);
                            }
                        }
                    }
                }
            }
            RaisePropertiesChanged("PsysList");
        }

        #endregion

        #region private member

        private ZbReview _rw;
        /// <summary>
        /// Starts as a reference to PmsConsts.JsbSeal. ComboBoxSelectIndex indexes into this list.
        /// </summary>
        private List<string> _jsbSeal = PmsConsts.JsbSeal;
        /// <summary>
        /// Assigned only in the constructor, when the main window implements IZbConsole.
        /// </summary>
        private IZbConsole zbconsole;
        private List<string> _pbjghzmsList;
        private int _comboBoxSelectIndex;
        private int _pbjghzSelectIndex;
        private string _colum;
        private bool _isTecPsReviewContent;

        private bool _isBusPointReviewContent;
        private ZbReviewContent _selectItem;
        private AddCategory _tbzjJzj;
        private AddCategory _tbzjFdl;
        private AddCategory _tbzjDf;

        #endregion private member

        #region construct

        /// <summary>
        /// Both summary-mode entries must be in PbjghzfsList before PbjghzSelectIndex is set below,
        /// because its setter indexes into that list.
        /// </summary>
        public FlowStepViewModel(ZbReview rw , EditorConfig config)
        {
         
            this.PbjghzfsList = new List<string>();
            this.PbjghzfsList.Add("总分");
            this.PbjghzfsList.Add("分值所占比重（%）");
            // Rw has to be set before LoadData, which returns immediately when the review is null.
            Rw = rw;
            this.Cfg = config;
            this.LoadData();
            // Runs after LoadData, but only rewrites the method description and not the contents.
            this.setDes(rw);

            IWorkBenchWindow window = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (window != null)
            {
                zbconsole = window as IZbConsole;

                if (zbconsole != null)
                {
                    // Uses the setter, so an out-of-range stored pattern is clamped and written
                    // back. A stored Pattern of 0 gives index -1, and the setter turns that into 0
                    // and stores Pattern 1.
                    PbjghzSelectIndex = zbconsole.ZbDataContext.ReviewConig.ReviewFlow.Pattern-1;
                    foreach (var item in PsysList)
                    {
                        if (item.Tokenref.Equals(PmsConsts.Jsbdef))
                        {
                            if (item.AddCategorys.AddCategoryList.Count <= 0)
                            {
                                return;
                            }
                            int tecindex = item.AddCategorys.AddCategoryList[0].Adds.AddList.FindIndex(a => a.Key.Equals(PmsConsts.TecsealedToken));
                            if (tecindex == -1)
                            {
                                // The backing field is set directly so that the setter does not
                                // run and write a seal add into the content. A missing seal add
                                // leaves no selection (-1).
                                this._comboBoxSelectIndex = -1;
                            }
                            else
                            {
                                // Selects the seal entry whose text equals the stored value. A
                                // value not in JsbSeal yields -1.
                                this._comboBoxSelectIndex =
                                    JsbSeal.FindIndex(
                                        a => a.Equals(item.AddCategorys.AddCategoryList[0].Adds.AddList[tecindex].Value));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills each "{key}" placeholder in the method's OutDes with that add's value. For
        /// example, an add with key n and value 3 turns "{n}" into "3". The change is written back
        /// into the review itself.
        /// </summary>
        private void setDes(ZbReview rw)
        {
            if (rw.ReviewMethod.OutDes != null) 
            {
                foreach (ZbAdd zbAdd in rw.ReviewMethod.Adds.AddList)
                {
                    rw.ReviewMethod.OutDes = rw.ReviewMethod.OutDes.Replace("{" + zbAdd.Key + "}", zbAdd.Value);
                }
            }
        }

        private void LoadData()
        {
            if (this._rw == null) return;

            #region PsysList

            // Fills PsysList with the model's own content objects and then publishes a separate
            // list copy through PublicPsysList.
            this._rw?.ReviewContents.RcList.ForEach(p => PsysList.Add(p));
            PublicPsysList.PsysList = new List<ZbReviewContent>(PsysList);
            string methodPath = Path.Combine(Path.Combine(BundleActivator.prjTemporaryDir, "Evaluation\\"),
                "ReviewMethodRepository.xml");
            // The method repository is opened from the project's temporary Evaluation folder,
            // which must already be assigned in BundleActivator.prjTemporaryDir.
            ReviewMethodManager=new ReviewMethodRepositoryMgr(methodPath);
            #endregion
            // The flags are set on the fields, so no change notification is raised while loading.
            _isTecPsReviewContent = _rw?.Wayref?.Equals("mtd_text_scorehlm") ?? false;
            _isBusPointReviewContent = _rw?.Subjectref?.Equals("Bus_Point") ?? false;

            // FirstOrDefault gives null when no content has Tokenref "sys_tbzj". That result goes
            // unchanged into ZbReviewContentManager.
            ZbReviewContent tbzjContent = _rw.ReviewContents.RcList.FirstOrDefault(p => p.Tokenref.Equals("sys_tbzj"));
            ZbReviewContentManager tbzjManager = new ZbReviewContentManager(tbzjContent);
            _tbzjJzj = tbzjManager.GetAddCategory("sys_tbzj_jzj");
            _tbzjFdl = tbzjManager.GetAddCategory("sys_tbzj_fdl");
            _tbzjDf = tbzjManager.GetAddCategory("sys_tbzj_df");
        }
        #endregion

    }
}
