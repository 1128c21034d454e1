/*
 * Edits the scoring setup of one review step held in a ZbReview and mirrors its review-content
 * rows into bindable lists. The constructor loads a method repository from
 * ReviewMethodRepository.xml under the project temporary directory. It fills PsysList from
 * Rw.ReviewContents.RcList and fills the two combo lists from the repository groups keyed by
 * Rw.ReviewMethod.Methodkey and Rw.ReviewPoint.Methodkey. After construction, changing
 * SelectIndex_psfs or SelectIndex_hzfs rewrites the matching Des, Text, Defaultkey and Adds on Rw;
 * the firstin flag keeps the constructor's own index assignments from doing so. The add, delete
 * and move commands change RcList first and then rebuild PsysList from it, and SavaData writes
 * per-row point values into each row's Adds.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using SolraTra.Common;
using SolraTra.FlowXml;
using SolraTra.Operation;
using SolraTra.Reviews;
using SolraTra.View;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace SolraTra.ViewModel
{
    /// <summary>
    /// 编制方法得分配置服务体视图模型
    /// </summary>
    public class FlowStepScoreViewModel : ViewModelBase
    {
        /// <summary>
        /// 评标办法服务体类
        /// </summary>
        private ZbReview _rw;
        /// <summary>
        /// Holds the review step being edited. The constructor passes it straight to setDes and
        /// Getpsfs, and most members read it without a null check.
        /// </summary>
        public ZbReview Rw
        {
            get { return _rw; }
            set
            {
                _rw = value;
                base.RaisePropertiesChanged("Rw");
            }
        }
        #region 双击得分方式和汇总方式文本框命令

        public ICommand PsfsTextLeftDoubleClickCommand
        {
            get
            {
                // A new command object is created on every read of the property, each wrapping the
                // same handler.
                return DelegateCommandFactory.Create<object>(OnPsfsTextLeftDoubleClickCommand);//得分方式双击命令
            }
        }

        /// <summary>
        /// Resets Rw.ReviewMethod.Adds to a fresh ZbAdds and copies every parameter of the selected
        /// repository item into it, then opens the parameter dialog for that item. Nothing happens
        /// when there is no main window or when the selected MethodKey is not found in the group.
        /// </summary>
        public void OnPsfsTextLeftDoubleClickCommand(object obj)
        {
            // The main window is only tested for existence; it is not passed to the dialog.
            var activeworkbench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            var mw = PlatFormHelper.GetMainWindow(activeworkbench);
            if (mw != null)
            {
                // The group is looked up by the step's ReviewMethod.Methodkey, and the item by the
                // current combo selection; with no selection the double-click does nothing.
                if (SelectIndex_psfs < 0) return;
                var mg = reviewMethodRepository.Groups.MethodgroupsList.Find(a => a.Key == Rw.ReviewMethod.Methodkey);
                var item = mg.MethodItems.MethodItemList.Find(a => a.MethodKey == PsfsComboxItems[SelectIndex_psfs].MethodKey);
                if (item != null)
                {
                    //这里需要用到里面, 所以每次都new 的
                    Rw.ReviewMethod.Adds = new ZbAdds();
                    //查找的每个参数 , 对每个参数赋值
                    foreach (MethodAdd methodAdd in item.Adds.AddList)
                    {
                         // DisplayName is copied from the repository entry here, whereas the
                         // SelectIndex_psfs setter writes "TzbReviewAdd" for the same field.
                         Rw.ReviewMethod.Adds.AddList.Add(new ZbAdd()
                        {
                            Datatype = methodAdd.Datatype,
                            Key = methodAdd.Key,
                            Text = methodAdd.Text,
                            Tokenref = methodAdd.Tokenref,
                            Value = methodAdd.Value,
                            DisplayName = methodAdd.DisplayName
                        });
                    }

                    // The dialog receives the repository MethodItem together with the "dftgz" tag
                    // and the step text, not the copies just put on Rw. ShowDialog blocks until
                    // the dialog closes.
                    PbbfSetParameter dialog = new PbbfSetParameter(item, "dftgz", Rw.Text);
                    dialog.ShowDialog();
                }

            }
        }

        public ICommand HzfsTextLeftDoubleClickCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(OnHzfsTextLeftDoubleClickCommand);//汇总方式双击命令
            }
        }

        /// <summary>
        /// Works like the Psfs handler, but the group is keyed by Rw.ReviewPoint.Methodkey.
        /// Rw.ReviewPoint.Adds is left as it is before the dialog opens.
        /// </summary>
        public void OnHzfsTextLeftDoubleClickCommand(object obj)
        {
            var activeworkbench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
            var mw = PlatFormHelper.GetMainWindow(activeworkbench);
            if (mw != null)
            {
                if (SelectIndex_hzfs < 0) return;
                var mg = reviewMethodRepository.Groups.MethodgroupsList.Find(a => a.Key == Rw.ReviewPoint.Methodkey);
                var item = mg.MethodItems.MethodItemList.Find(a => a.MethodKey == HzfsComboxItems[SelectIndex_hzfs].MethodKey);
                if (item != null)
                {
                    //找到这个汇总方式的方法条目 
                    PbbfSetParameter dialog = new PbbfSetParameter(item, "jsbhzfs", Rw.Text);
                    dialog.ShowDialog();
                }

            }
        }
        #endregion

        #region 界面数据绑定定义
        /// <summary>
        /// 判别字段，当前步骤的评审点是（合理得分）内容
        /// 在View界面中，需要评审点内容（合理项）和评审内容（检查项）混合排序功能
        /// if（是） 评审点（合理项）不出现‘排序’功能，评审内容（检查项） 出现‘排序’功能。增加合理项时不出现评分配置界面
        /// </summary>
        private bool _isTecPsReviewContent; // 是合理项内容
        /// <summary>
        /// LoadData sets the backing field directly, so the value computed at construction raises
        /// no change notification.
        /// </summary>
        public bool IsTecPsReviewContent
        {
            get { return _isTecPsReviewContent; }
            set
            {
                _isTecPsReviewContent = value;
                base.RaisePropertiesChanged("IsTecPsReviewContent");
            }
        }

        /// <summary>
        /// Broadcasts the current step name, the double-click flag and the control name through the
        /// DevExpress default messenger; any recipient registered for SendStepNameMessage receives
        /// it.
        /// </summary>
        public void SendStepName(bool isDoubleClick,string  userControl)
        {
            Messenger.Default.Send<SendStepNameMessage>(new SendStepNameMessage(StepName, isDoubleClick, userControl));
        }

        /// <summary>
        /// 判别字段,当前步骤的评审点是否为商务符合性检查内容
        /// </summary>
        private bool _isBusPointReviewContent; // 是符合性检查内容
        /// <summary>
        /// Also set through its backing field by LoadData, so the initial value is not announced.
        /// </summary>
        public bool IsBusPointReviewContent
        {
            get { return _isBusPointReviewContent; }
            set
            {
                _isBusPointReviewContent = value;
                base.RaisePropertiesChanged("IsBusPointReviewContent");
            }
        }


        /// <summary>
        /// 步骤名
        /// </summary>
        public string StepName
        {
            // The step name has no field of its own; it lives in Rw.Text.
            get { return Rw.Text; }
            set
            {
                Rw.Text = value; // 同步编制方法条文name 
                // Pushes the same name into whatever CurActivitys holds when the setter runs,
                // keeping the flow activities in step with Rw.Text.
                FlowHelp.SetStepName(CurActivitys, Rw.Text);// 同步动态条文设置
                base.RaisePropertiesChanged("StepName");
            }
        }

        /// <summary>
        /// 得分方式和汇总方式编辑界面服务提供的配置类
        /// </summary>
        public EditorConfig Cfg { get; set; }

        /// <summary>
        /// 得分与方式管理类
        /// </summary>
        public ReviewMethodRepositoryMgr ReviewMethodManager { get; set; }


        /// <summary>
        /// 选择界面中的控件时，会绑定控件中的数据类型 到这个ZbReviewContent
        /// </summary>
        private ZbReviewContent _selectItem;
        /// <summary>
        /// Bound to the control the user selects; nothing in this class reads it.
        /// </summary>
        public ZbReviewContent SelectItem
        {
            get { return _selectItem; }
            set
            {
                _selectItem = value;
                base.RaisePropertiesChanged("SelectItem");
            }
        }

        /// <summary>
        /// 上一级ViewModel
        /// </summary>
        public object Parpar { get; set; }

        /// <summary>
        /// 更新动态绑定的数据源
        /// </summary>
        public void UpdateSourceData()
        {
            // Clears and refills the mirror instead of diffing it, so every add, delete or move
            // produces a full reset of the bound rows. If Rw is null the list is left empty.
            PsysList.Clear();
            // The null-conditional skips the whole chain, including ForEach, when Rw is null.
            Rw?.ReviewContents.RcList.ForEach(p => PsysList.Add(p));
            base.RaisePropertiesChanged("PsysList");
        }

        /// <summary>
        /// 评审内容（检查项） 动态绑定数据源 , 必须要添加<ObservableCollection>,否则ChangCompleted事件无法画面显示
        /// </summary>
        public ObservableCollection<ZbReviewContent> PsysList { get; set; } = new ObservableCollection<ZbReviewContent>();


        /// <summary>
        ///  分项动态绑定数据源
        /// </summary>
        public ObservableCollection<Subject> SubjectList { get; set; } = new ObservableCollection<Subject>();


        /// <summary>
        /// 分项字典
        /// </summary>
        public Dictionary<string, string> DicSubjects { get; set; } = new Dictionary<string, string>();
        #endregion
        /// <summary>
        /// 打分方式汇总得方式加载信息
        /// </summary>
        public ReviewMethodRepository reviewMethodRepository = new ReviewMethodRepository();

        /// <summary>
        /// 用于解决在初始化时会设置 文本内容，影响文件的内容
        /// </summary>
        private bool firstin = true;

        /// <summary>
        /// Both parameter areas start collapsed and only become visible once SelectIndex_psfs
        /// selects a case in its switch.
        /// </summary>
        private Visibility _psfs_cs = Visibility.Collapsed;
        private Visibility _hzfs_cs = Visibility.Collapsed;
        /// <summary>
        /// The combo collections start empty and are replaced, not filled, by Getpsfs.
        /// </summary>
        private ObservableCollection<MethodItem> _psfscomboxItems = new ObservableCollection<MethodItem>();//得分方式下拉框内容
        private ObservableCollection<MethodItem> _hzfsComboxItems = new ObservableCollection<MethodItem>();//汇总方式下拉框内容


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="rw"></param>
        /// <param name="config"></param>
        public FlowStepScoreViewModel(ZbReview rw, EditorConfig config)
        {
            // Order matters here. Rw must be set before LoadData, and the repository must be
            // loaded before Getpsfs reads its groups. Getpsfs runs last because it clears firstin,
            // which lets later index changes write back to Rw.
            Rw = rw;
            Cfg = config;
            // The repository path is built relative to the project temporary directory. LoadData
            // builds the same path again for ReviewMethodManager.
            string repositoryPath = System.IO.Path.Combine(BundleActivator.prjTemporaryDir, "Evaluation\\ReviewMethodRepository.xml");
            ReviewMethodRepositoryMgr mng = new ReviewMethodRepositoryMgr(repositoryPath);
            reviewMethodRepository = mng.GetReviewMethodRep();//初始化得方式汇总方式
            LoadData();
            setDes(rw);
            Getpsfs();
        }

        /// <summary>
        /// 加载得到得分方式
        /// </summary>
        public void Getpsfs()
        {
            // Each list is assigned before its index because the index setters read the list. When
            // no item's MethodKey equals the stored Defaultkey, the index is negative and the
            // setters return before touching Rw.
            PsfsComboxItems = new ObservableCollection<MethodItem>(reviewMethodRepository.Groups.MethodgroupsList.Find(a => a.Key == Rw.ReviewMethod.Methodkey).MethodItems.MethodItemList);//初始化得方式汇总方式
            SelectIndex_psfs = PsfsComboxItems.FindIndex(a => a.MethodKey == Rw.ReviewMethod.Defaultkey);
            HzfsComboxItems = new ObservableCollection<MethodItem>(reviewMethodRepository.Groups.MethodgroupsList.Find(a => a.Key == Rw.ReviewPoint.Methodkey).MethodItems.MethodItemList);//初始化得方式汇总方式
            SelectIndex_hzfs = HzfsComboxItems.FindIndex(a => a.MethodKey == Rw.ReviewPoint.Defaultkey);

            // firstin is cleared only after both indices are set. This way the initial selection
            // restores the saved choice without rewriting Des, Text or Adds.
            firstin = false;
        }

        /// <summary>
        /// 通过制得分方式选择框的内容
        /// </summary>
        public string Psfs_cs_text
        {
            // Cleared through the field by the "通过制" case of SelectIndex_psfs, so that reset does
            // not go through this setter.
            get { return _psfs_cs_text; }
            set
            {
                _psfs_cs_text = value;
                base.RaisePropertyChanged("Psfs_cs_text");
            }
        }
        private string _psfs_cs_text;

        /// <summary>
        /// 通过制汇总方式选择框的内容
        /// </summary>
        public string Hzfs_cs_text
        {
            // Reset through this setter by the "通过制" case of SelectIndex_psfs, so the change is
            // announced.
            get { return _hzfs_cs_text; }
            set
            {
                _hzfs_cs_text = value;
                base.RaisePropertyChanged("Hzfs_cs_text");
            }
        }
        private string _hzfs_cs_text;


        /// <summary>
        /// 汇总方式下拉框的索引
        /// </summary>
        public int SelectIndex_hzfs
        {
            get { return _selectIndex_hzfs; }
            set
            {
                _selectIndex_hzfs = value;
                // The change is announced before the firstin check, so the initial selection
                // reaches the view even though Rw is not updated during construction.
                base.RaisePropertyChanged("SelectIndex_hzfs");
                if (firstin) return;
                if (_selectIndex_hzfs  < 0)
                {
                    return;
                }
                //选择后出发的事件
                Rw.ReviewPoint.Des = HzfsComboxItems[_selectIndex_hzfs].Description.Value;

                //遍历Adds节点下的所有add节点 替换描述
                foreach (MethodAdd item in HzfsComboxItems[_selectIndex_hzfs].Adds.AddList)
                {
                    // Replace changes every occurrence of the placeholder. A key with no
                    // placeholder leaves Des unchanged.
                    Rw.ReviewPoint.Des = Rw.ReviewPoint.Des.Replace("{" + item.Key + "}", item.Value);
                }
                Rw.ReviewPoint.Text = HzfsComboxItems[_selectIndex_hzfs].Text; // 同步编制方法条文name 
                Rw.ReviewPoint.Defaultkey = HzfsComboxItems[_selectIndex_hzfs].MethodKey;

                //清空，重新赋值
                Rw.ReviewPoint.Adds.AddList = new List<ZbAdd>();
                //遍历所有内容  复制 次Add 各个属性的字段
                foreach (MethodAdd item in HzfsComboxItems[_selectIndex_hzfs].Adds.AddList)
                {
                    // Each copy gets the fixed DisplayName "TzbReviewAdd" instead of the
                    // repository's DisplayName.
                    Rw.ReviewPoint.Adds.AddList.Add(new ZbAdd()
                    {
                        Datatype = item.Datatype,
                        Key = item.Key,
                        Text = item.Text,
                        Tokenref = item.Tokenref,
                        Value = item.Value,
                        DisplayName = "TzbReviewAdd"
                    });
                }
            }
        }
        private int _selectIndex_hzfs;

        /// <summary>
        /// 得分方式下拉框的索引
        /// </summary>
        public int SelectIndex_psfs
        {
            get { return _selectIndex_psfs; }
            set
            {
                _selectIndex_psfs = value;
                base.RaisePropertyChanged("SelectIndex_psfs");
                // The visibility switch runs even while firstin is set, so the saved selection
                // already shows the right parameter areas. Text values outside the three cases
                // leave the visibilities unchanged.
                if (PsfsComboxItems.Count == 0 || SelectIndex_psfs < 0) return;
                switch (PsfsComboxItems[SelectIndex_psfs].Text)
                {
                    // "通过制" hides both areas and empties both parameter texts. "打分制" shows only
                    // the Hzfs area, and "打分通过制" shows both.
                    case "通过制":
                        Psfs_cs = Visibility.Collapsed;
                        Hzfs_cs = Visibility.Collapsed;
                        Hzfs_cs_text = _psfs_cs_text = "";
                        break;
                    case "打分制":
                        Psfs_cs = Visibility.Collapsed;
                        Hzfs_cs = Visibility.Visible;
                        break;
                    case "打分通过制":
                        Psfs_cs = Visibility.Visible;
                        Hzfs_cs = Visibility.Visible;
                        break;
                }
                // Everything below writes into Rw.ReviewMethod and is skipped for the index set
                // during construction.
                if (firstin) return;

                //选择后出发的事件
                if (SelectIndex_psfs < 0)
                {
                    return;
                }
                // Follows the same pattern as the Hzfs setter: Des is rebuilt from the description
                // with each "{Key}" replaced by its Value, then Text and Defaultkey are copied.
                Rw.ReviewMethod.Des = PsfsComboxItems[SelectIndex_psfs].Description.Value;

                //遍历Adds节点下的所有add节点 替换描述
                foreach (MethodAdd item in PsfsComboxItems[SelectIndex_psfs].Adds.AddList)
                {
                    Rw.ReviewMethod.Des = Rw.ReviewMethod.Des.Replace("{" + item.Key + "}", item.Value);
                }
                Rw.ReviewMethod.Text = PsfsComboxItems[SelectIndex_psfs].Text; // 同步编制方法条文name 
                Rw.ReviewMethod.Defaultkey = PsfsComboxItems[SelectIndex_psfs].MethodKey;

                //清空，重新赋值
                Rw.ReviewMethod.Adds.AddList = new List<ZbAdd>();
                //遍历所有内容  复制 次Add 各个属性的字段
                foreach (MethodAdd item in PsfsComboxItems[SelectIndex_psfs].Adds.AddList)
                {
                    Rw.ReviewMethod.Adds.AddList.Add(new ZbAdd()
                    {
                        Datatype = item.Datatype,
                        Key = item.Key,
                        Text = item.Text,
                        Tokenref = item.Tokenref,
                        Value = item.Value,
                        DisplayName = "TzbReviewAdd"
                    });
                }
            }
        }
        private int _selectIndex_psfs;


        /// <summary>
        /// 得分方式参数的可见性
        /// </summary>
        public Visibility Psfs_cs
        {
            // Bound to the visibility of the Psfs parameter area. Only the SelectIndex_psfs switch
            // changes it.
            get { return _psfs_cs; }
            set
            {
                _psfs_cs = value;
                base.RaisePropertyChanged("Psfs_cs");
            }
        }

        /// <summary>
        /// 汇总方式参数的可见性
        /// </summary>
        public Visibility Hzfs_cs
        {
            // Bound to the visibility of the Hzfs parameter area. Only the SelectIndex_psfs switch
            // changes it.
            get { return _hzfs_cs; }
            set
            {
                _hzfs_cs = value;
                base.RaisePropertyChanged("Hzfs_cs");
            }
        }


        /// <summary>
        /// 得分方式的下拉框绑定的数据集合
        /// </summary>
        public ObservableCollection<MethodItem> PsfsComboxItems
        {
            // Replaced as a whole by Getpsfs. SelectIndex_psfs indexes into whichever collection
            // is current.
            get { return _psfscomboxItems; }
            set
            {
                _psfscomboxItems = value;
                base.RaisePropertyChanged("PsfsComboxItems");
            }
        }

        /// <summary>
        /// 汇总方式的下拉框绑定的数据集合
        /// </summary>
        public ObservableCollection<MethodItem> HzfsComboxItems
        {
            // Replaced as a whole by Getpsfs. SelectIndex_hzfs indexes into whichever collection
            // is current.
            get { return _hzfsComboxItems; }
            set
            {
                _hzfsComboxItems = value;
                base.RaisePropertyChanged("HzfsComboxItems");
            }
        }


        /// <summary>
        /// 用得分方式的参数值替换其输出描述中的占位符
        /// </summary>
        /// <param name="rw"></param>
        private void setDes(ZbReview rw)
        {
            // Runs once during construction and fills OutDes, not Des. For example, OutDes "{a}
            // points" with Key "a" and Value "3" becomes "3 points". Later combo changes rewrite
            // Des only.
            foreach (ZbAdd item in rw.ReviewMethod.Adds.AddList)
            {
                rw.ReviewMethod.OutDes = rw.ReviewMethod.OutDes.Replace("{" + item.Key + "}", item.Value);
            }
        }
        #region 业务逻辑
        /// <summary>
        /// 加载数据,只有当Rw不为空时才加载
        /// </summary>
        private void LoadData()
        {
            if (Rw == null) return;
            // This first fill happens during construction. Later refills go through
            // UpdateSourceData.
            Rw?.ReviewContents.RcList.ForEach(p => PsysList.Add(p));

            // 对评审点下得分配置信息   
            string path = System.IO.Path.Combine(System.IO.Path.Combine(BundleActivator.prjTemporaryDir, "Evaluation\\"), "ReviewMethodRepository.xml");
            // This second manager on the same file is kept for SavaData, which asks it for the
            // repository parts used by the "TJ" branch.
            ReviewMethodManager = new ReviewMethodRepositoryMgr(path);

            // 合理项得分内容需要配置特殊的规则
            _isTecPsReviewContent = Rw?.Wayref?.Equals("mtd_text_scorehlm") ?? false;
            _isBusPointReviewContent = Rw?.Subjectref?.Equals("Bus_Point") ?? false;

            // 评标系数标准值设置 获得各检查子项的信息
            ZbReviewContent rc = Rw.ReviewContents.RcList.FirstOrDefault(p => p.Tokenref.Equals("sys_tbzj"));

            ZbReviewContentManager zbrcm = new ZbReviewContentManager(rc);

            // The three categories are looked up by key on that row and stored in the backing
            // fields, so the initial values raise no notifications.
            _tbzjJzj = zbrcm.GetAddCategory("sys_tbzj_jzj");
            _tbzjFdl = zbrcm.GetAddCategory("sys_tbzj_fdl");
            _tbzjDf = zbrcm.GetAddCategory("sys_tbzj_df");

        }

        /// <summary>
        /// 设置评分规则默认值
        /// </summary>
        private void SetDefaultPointValue(ZbReviewContent rc)
        {
            // Only applies when the step's Wayref is "mtd_text_scorehlm"; other steps leave rc
            // untouched. The point values come from a ZbReviewManager initialised on Rw.
            if (_rw.Wayref.Equals("mtd_text_scorehlm"))
            {
                ZbReviewManager zbrm = new ZbReviewManager();
                zbrm.Init(Rw);

                string point = zbrm.GetPointDefaultValue();
                // An empty value from the manager becomes "0". For example, "" gives "0" and "4"
                // stays "4". Only string.Empty is mapped, not null.
                rc.PointDefault = point == string.Empty ? "0" : point;

                point = zbrm.GetPointLowValue();
                rc.PointLow = point == string.Empty ? "0" : point;

                point = zbrm.GetPointHighValue();
                rc.PointHigh = point == string.Empty ? "0" : point;

                // 获取默认参数
                AddCategory addC = new AddCategory() { Methodkey = "default" };
                // The default parameters are copied field by field into a new AddCategory keyed
                // "default". DisplayName is not among the fields copied.
                ZbAdds zad = zbrm.GetDefaultAdds();

                addC.Adds.Innertext = zad.Innertext;
                addC.Adds.Methodkey = zad.Methodkey;
                addC.Adds.Text = zad.Text;
                addC.Adds.Wayref = zad.Wayref;


                foreach (ZbAdd item in zad.AddList)
                {
                    ZbAdd zadd = new ZbAdd() { Innertext = item.Innertext, Key = item.Key, Text = item.Text, Value = item.Value, Tokenref = item.Tokenref, Datatype = item.Datatype };
                    addC.Adds.AddList.Add(zadd);
                }
                // The category is appended, so any categories already on rc are kept.
                rc.AddCategorys.AddCategoryList.Add(addC);
           }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void SavaData()
        {
            // Walks PsysList, which mirrors RcList, and edits each row in place through two
            // independent checks. A row can be touched by both the first check and the "TJ"
            // branch.
            ZbReviewManager zbrm = new ZbReviewManager();
            zbrm.Init(Rw);
            foreach (ZbReviewContent item in PsysList)
            {
                // Applies only when the step's Wayref is "mtd_text_scorehlm" and the step has its
                // own parameters. GetDefaultAdds is called once per row.
                if (Rw.Wayref.Equals("mtd_text_scorehlm") && Rw.Adds.AddList.Count > 0)
                {
                    ZbAdds zad = zbrm.GetDefaultAdds();

                    item.Methodkey = "50000";
                    item.Defaultkey = zad.Methodkey;

                    // The point values shown in the row are written into its Adds under the keys
                    // point_default, point_low and point_high.
                    ZbAddsManager.SetAddValueByKey(item.Adds, "point_default", item.PointDefault);
                    ZbAddsManager.SetAddValueByKey(item.Adds, "point_low", item.PointLow);
                    ZbAddsManager.SetAddValueByKey(item.Adds, "point_high", item.PointHigh);
                }
                // A null Subjectref skips the "TJ" branch; testing for null first keeps Equals
                // from being called on null.
                if (Rw.Subjectref == null) { }
                else if(Rw.Subjectref.Equals("TJ"))
                {
                    // A row that already has parameters only gets its "point" value updated. A row
                    // without parameters has them built from the repository below, so on the next
                    // save it takes this first path.
                    if (item.Adds.AddList.Count > 0)
                    {
                        ZbAddsManager.SetAddValueByKey(item.Adds, "point", item.PointDefault);
                    }
                    else
                    {
                        string waytref = item.Tokenref;
                        Methodgroup mg = ReviewMethodManager.GetBiaoShuParts();
                        // The repository item is matched by the row's Tokenref. When nothing
                        // matches, the row is left without parameters.
                        MethodItem miitem = MethodgroupManagerHelper.GetTjMethodAddsByWayref(mg, waytref);

                        if (miitem != null)
                        {
                            item.Adds.Innertext = miitem.Text;
                            item.Adds.Methodkey = miitem.MethodKey;
                            item.Adds.Wayref = miitem.Wayref;

                            item.Methodkey = "20000";
                            item.Defaultkey = miitem.MethodKey;

                            foreach (MethodAdd addItem in miitem.Adds.AddList)
                            {
                                // Every built parameter takes the row's PointDefault as its Value.
                                // For example, an item with two parameters and PointDefault "10"
                                // yields two adds whose Value is "10".
                                ZbAdd addChildItem = new ZbAdd()
                                {
                                    Innertext = addItem.Text,
                                    Text = addItem.Text,
                                    Key = addItem.Key,
                                    Value = item.PointDefault,
                                    Tokenref = addItem.Tokenref
                                };
                                item.Adds.AddList.Add(addChildItem);
                            }
                        }

                    }

                    
                }
            }
            // The rows were changed in place, so this only re-announces the same collection to the
            // view.
            base.RaisePropertiesChanged("PsysList");
        }

        /// <summary>
        /// 添加一行ReviewContent
        /// </summary>
        public ICommand AddReviewContentCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(AddReviewContent);
            }
        }
        /// <summary>
        /// Builds a new row whose single "default" category copies the step-level Rw.Adds. It then
        /// applies SetDefaultPointValue and either appends the row or inserts it before the row
        /// passed in.
        /// </summary>
        private void AddReviewContent(object obj)
        {
            ZbReviewContent rc = new ZbReviewContent();
            AddCategorys acs = new AddCategorys();
            AddCategory ac = new AddCategory();
            Adds adds = new Adds()
            {
                Innertext = "技术标得分参数",
                Methodkey = "50001",
                Wayref = "mtd_text_scorehlm",
                Text = "技术标得分参数"
            };
            foreach (ZbAdd item in Rw.Adds.AddList)
            {
                adds.AddList.Add(new Add()
                {
                    Innertext = item.Innertext,
                    Text = item.Text,
                    Key = item.Key,
                    Value = item.Value,
                    Tokenref = item.Tokenref,
                    Datatype = item.Datatype,
                    DisplayName = item.DisplayName
                });
            }
            ac.Adds = adds;
            ac.Methodkey = "default";
            acs.AddCategoryList.Add(ac);
            // The first existing row acts as the template for Methodkey and Defaultkey. On an
            // empty list the new row keeps ZbReviewContent's defaults and does not receive the
            // built category.
            if (Rw.ReviewContents.RcList.Count > 0)
            {
                rc.Methodkey = Rw.ReviewContents.RcList[0].Methodkey;
                rc.Defaultkey = Rw.ReviewContents.RcList[0].Defaultkey;
                rc.Text = "新建项";
                rc.AddCategorys = acs;
            }
            SetDefaultPointValue(rc);
            // A null argument appends at the end. Otherwise the new row takes the given row's
            // position: with [A,B,C] and B passed in, the result is [A,new,B,C].
            if (obj == null)
            {
                Rw?.ReviewContents.RcList.Add(rc);
            }
            else
            {
                ZbReviewContent now = obj as ZbReviewContent;
                int c = Rw.ReviewContents.RcList.IndexOf(now);
                Rw.ReviewContents.RcList.Insert(c, rc);
            }
            // The mirror is rebuilt from Rw so the view shows the new order.
            UpdateSourceData();
            base.RaisePropertiesChanged("PsysList");
        }

        /// <summary>
        /// 删除一行ReviewContent
        /// </summary>
        public ICommand DelReviewContentCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(DelReviewContent);
            }
        }
        private void DelReviewContent(object obj)
        {
            // Arguments that are null or not a ZbReviewContent are ignored.
            ZbReviewContent rc = obj as ZbReviewContent;
            if (rc == null) return;

            if (Rw.ReviewContents.RcList.Contains(rc))
            {
                // List.Remove deletes only the first matching entry.
                Rw.ReviewContents.RcList.Remove(rc);
            }



            UpdateSourceData();
            base.RaisePropertiesChanged("PsysList");
        }

        /// <summary>
        /// 上移一行ReviewContent
        /// </summary>
        public ICommand MoveUpReviewContentCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(MoveUpReviewContent);
            }
        }
        private void MoveUpReviewContent(object obj)
        {
            ZbReviewContent rc = obj as ZbReviewContent;
            if (rc == null) return;
            int index = Rw.ReviewContents.RcList.IndexOf(rc);
            // A row not found, or the first row, cannot move up.
            if (index < 0) return;
            else if (index == 0) return;
            else // 上移一个
            {
                // 改变Rw的，Ui上的自动修改
                ZbReviewContent zrc = Rw.ReviewContents.RcList[index - 1];
                // Swaps the row with the one above it. For example, moving C in [A,B,C] at index 2
                // gives [A,C,B].
                Rw.ReviewContents.RcList[index - 1] = Rw.ReviewContents.RcList[index];
                Rw.ReviewContents.RcList[index] = zrc;
                UpdateSourceData();
                base.RaisePropertiesChanged("PsysList");
            }
        }

        /// <summary>
        /// 下移一行ReviewContent
        /// </summary>
        public ICommand MoveDownReviewContentCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(MoveDownReviewContent);
            }
        }
        private void MoveDownReviewContent(object obj)
        {
            ZbReviewContent rc = obj as ZbReviewContent;
            if (rc == null) return;
            // The index is taken from Rw. The two neighbours are swapped in Rw first, then the
            // bound list is rebuilt. The last row cannot move down.
            int index = Rw.ReviewContents.RcList.IndexOf(rc);
            if (index < 0) return;
            else if (index == Rw.ReviewContents.RcList.Count - 1) return;
            else // 下移一个
            {
                //更新绑定的数据源即reviewview中的psyslist
                ZbReviewContent zrc = Rw.ReviewContents.RcList[index + 1];
                // Swaps the row with the one below it. For example, moving B in [A,B,C] at index 1
                // gives [A,C,B].
                Rw.ReviewContents.RcList[index + 1] = Rw.ReviewContents.RcList[index];
                Rw.ReviewContents.RcList[index] = zrc;
                UpdateSourceData();

                base.RaisePropertiesChanged("PsysList");
            }
        }
        /// <summary>
        /// 界面初始化时设定，表示当前编辑的是哪个步骤的评分配置界面 
        /// </summary>
        public List<Activity> CurActivitys { get; set; }

        /// <summary>
        /// 投标系数得分配置界面业务类，标准值参数用
        /// </summary>
        public AddCategory TbzjJzj
        {
            // Filled by LoadData from the "sys_tbzj" row's "sys_tbzj_jzj" category. Only later
            // reassignments raise notifications.
            get { return _tbzjJzj; }
            set
            {
                _tbzjJzj = value;
                base.RaisePropertiesChanged("TbzjJzj");
            }
        }
        private AddCategory _tbzjJzj;

        /// <summary>
        /// 投标系数得分配置界面业务类，标准值参数用
        /// </summary>
        public AddCategory TbzjFdl
        {
            // Filled by LoadData from the "sys_tbzj_fdl" category of the same row.
            get { return _tbzjFdl; }
            set
            {
                _tbzjFdl = value;
                base.RaisePropertiesChanged("TbzjFdl");
            }
        }
        private AddCategory _tbzjFdl;

        /// <summary>
        /// 投标系数得分配置界面业务类，标准值参数用
        /// </summary>
        public AddCategory TbzjDf
        {
            // Filled by LoadData from the "sys_tbzj_df" category of the same row.
            get { return _tbzjDf; }
            set
            {
                _tbzjDf = value;
                base.RaisePropertiesChanged("TbzjDf");
            }
        }
        private AddCategory _tbzjDf;
        #endregion
    }
}
