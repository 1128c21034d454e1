/*
 * Runs a configured set of business-data checks against two SQLite databases and exposes the
 * results to a WPF window, or runs them without that window behind a modal loading page.
 * Construction reads the area code and the fee-rate limits, and only then builds the check list.
 * Building it fills CheckList, the DicChecks lookup keyed by token, and a queue of ICheck objects
 * from the XML check configuration. A start command drains the queue on a pool task, updating the
 * counters, the progress notifier and a rotating wait image. Afterwards CheckList is cut down to
 * the checks that did not pass.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Common;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.View;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using PMSFramework.Core;
using PMSFramework.Service;
using PMSFramework.Utils;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Check.Enum;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.ViewModel
{
    public class CheckResultViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Logger Object
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Called when the view is to close; CloseMainView invokes it on the captured dispatcher.
        /// </summary>
        private readonly Action _closeAction;
        private readonly Window _view;
        private PmDbHelper _dbHelper = null;
        private PmDbHelper _dbZbQdHelper = null;
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        /// <summary>
        /// Chooses which console data context GetGcflStdf reads the fee-rate limits from.
        /// </summary>
        private bool _izKzjProject; //是否是控制价项目 
        /// <summary>
        /// Shared work list: filled by AddCheckItems and drained by StartWorking or DoChecks, so an
        /// empty queue means no run is pending.
        /// </summary>
        private Queue<ICheck> _checkQueue;
        /// <summary>
        /// Used as the first argument to ICheckService.GetCheck, so it selects which check
        /// implementations are found for each token.
        /// </summary>
        private string AreaCode { get; set; }
        private ProgressBar _proecss;
        private readonly IAsynNotify _asynNotify = new DefaultAsynNotify();
        /// <summary>
        /// Upper fee-rate limit passed to every check through InitOther; it stays -1 when no value
        /// could be read or parsed.
        /// </summary>
        public float GcflSxStdf { get; set; } = -1;
        public float GcflXxStdf { get; set; } = -1;

        public Task Task { get; set; } = null;
        /// <summary>
        /// Created anew on each start; its token is checked before each queued item runs.
        /// </summary>
        private CancellationTokenSource _cts = null;
        private readonly DispatcherTimer _timer;
        private bool _showWaitRing;
        private Image _img = null;
        private double _dAngle = 0.0;  //旋转角度

        /// <summary>
        /// Captured from the thread that constructs the view model; StartWorking runs on a pool
        /// thread and marshals CheckList changes through it.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Number of failed checks marked IsMust == 1, set by IsHasCheckError and reset by
        /// NoViewCheck.
        /// </summary>
        public int MustErrorCount = 0;

        public CheckResultViewModel(string dbFile, string dbFile2, bool isKzjPrj, Action action, Window ww)
        {
            _izKzjProject = isKzjPrj;
            _closeAction = action;
            _view = ww;

            _dbHelper?.Dispose();
            _dbHelper = new PmDbHelper(dbFile);

            _dbZbQdHelper?.Dispose();
            _dbZbQdHelper = new PmDbHelper(dbFile2);

            // Publishes the second database path through AppHelper, so code reading
            // AppHelper.CheckZbDbPath sees the file of the latest constructed instance.
            AppHelper.CheckZbDbPath = dbFile2;

            ShowWaitRing = false;
            // The timer ticks once a second, and each tick turns the wait image by 90 degrees, so
            // one full turn takes four seconds.
            _timer = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += Timer_Tick;
            _timer.Stop();

            // Area code and limits must be read before InitCheckList, because AddCheckItems hands
            // their current values to each check.
            GetAreaInfo();
            GetGcflStdf();

            InitCheckList();
        }

        public ObservableCollection<CheckItem> CheckList { get; private set; }

        /// <summary>
        /// Holds only the first check registered for a token; a duplicate token still adds its item
        /// to CheckList and the queue.
        /// </summary>
        public Dictionary<string, ICheck> DicChecks { get; set; }

        public DispatcherTimer Timer => _timer;

        /// <summary>
        /// 设置进度条DataContext
        /// </summary>
        /// <param name="progress"></param>
        public void SetProecssDataContext(ProgressBar progress)
        {
            _proecss = progress;
            // The progress bar binds to the same notifier that StartWorking and DoChecks drive
            // through Start, Advance and Complete.
            _proecss.DataContext = _asynNotify;
        }

        public void SetImage(Image image)
        {
            _img = image;
        }

        private void SetRotaingEffectToImage()
        {
            if (_img == null)
                return;

            // Full actual size is read here and halved below, so the rotation pivots on the image
            // centre.
            double centerX = _img.ActualWidth;
            double centerY = _img.ActualHeight;

            _dAngle += 90;
            // Keeps the angle within 0 to 270: for example, 270 plus 90 is 360, which wraps to 0.
            _dAngle %= 360;
            _img.LayoutTransform = new RotateTransform(_dAngle, centerX / 2, centerY / 2);
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(SetRotaingEffectToImage));
        }

        private void GetAreaInfo()
        {
            try
            {
                var fileVersion = System.IO.Path.Combine(AppHelper.AppDir, PmsConsts.FileVersion);
                Ini ini = new Ini(fileVersion);
                AreaCode = ini.ReadValue("areaname", PmsConsts.VersionSoftversion);
            }
            catch (Exception ex)
            {
                // Any failure while reading the ini file falls back to the fixed area code
                // "Default".
                AreaCode = "Default";
                BundleActivator.Log.Error(Log, ex);
            }
        }

        /// <summary>
        /// 加载检查配置文件中的项
        /// 读取配置文件，并添加已配置的检查项到检查列表中
        /// 
        /// </summary>
        private void LoadCheckConfig(ICheckService service)
        {
            string configFile = AppHelper.CheckConfigPath;
            // A missing configuration file only logs, leaving CheckList and the queue empty, so
            // TotalCount becomes 0.
            if (!System.IO.File.Exists(configFile))
            {
                Log.InfoFormat("配置文件不存在【{0}】", configFile);
                return;
            }
            var checkconfig = XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(configFile, System.Text.Encoding.UTF8, true);
            if (checkconfig == null)
                return;
            // Special rules are added first with check type 0, then ordinary rules with type 1,
            // and the queue runs them in that order.
            AddCheckItems(checkconfig.RuleSpecial.CheckList, service, 0);
            AddCheckItems(checkconfig.Rule.CheckList, service, 1);
        }

        #region 封装公共检测参数
        /// <summary>
        /// 获取工程费率上下限
        /// </summary>
        private void GetGcflStdf()
        {
            IWorkBenchWindow mainWind = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWind == null)
                return;
            try
            {
                // Looks for the summary title whose token is "zbFj" in either the ZB or the TB
                // console, depending on the project flag.
                var configuration = _izKzjProject ? (mainWind as IZbConsole)?.ZbDataContext.Configuration.Summarys.SummaryTitleList.Where(tt => "zbFj".Equals(tt.Token)).FirstOrDefault()
                    : (mainWind as ITbConsole)?.TbDataContext.Configuration.Summarys.SummaryTitleList.Where(tt => "zbFj".Equals(tt.Token)).FirstOrDefault();
                // First() throws when a list is empty or no item carries the token. Both lookups
                // run before either parse, so a throw in either leaves both limits at -1.
                string upperLimitText = configuration?.SummaryItemList?.First()?.SummaryItemList?.Where(tt => PmsConsts.ZbFjztgcflsxstdf.Equals(tt.Token)).First()?.Value;
                string lowerLimitText = configuration?.SummaryItemList?.First()?.SummaryItemList?.Where(tt => PmsConsts.ZbFjztgcflxxstdf.Equals(tt.Token)).First()?.Value;
                // A value that is not a valid float is skipped, keeping the previous limit.
                if (float.TryParse(upperLimitText, out float upperLimit))
                {
                    GcflSxStdf = upperLimit;
                }
                if (float.TryParse(lowerLimitText, out float lowerLimit))
                {
                    GcflXxStdf = lowerLimit;
                }
            }
            catch (Exception e)
            {
                Log.ErrorFormat("{0}", e.ToString());
            }
        }
        #endregion

        private void AddCheckItems(List<ConfgItem> checkList, ICheckService service, int checkType)
        {
            foreach (var item in checkList)
            {
                // 执行中的检查项才执行
                int active = item.Active;
                // Only items whose Active is exactly 1 are used; any other value skips the item.
                if (!active.Equals(1))
                    continue;

                // 配置文件中读取
                string name = item.Name;
                string checkclassname = item.CheckClassName;
                string markcode = item.MarkCode;
                // An empty mark code maps to "default", so class "A" with mark code "" gives the
                // token "A.default".
                string token = checkclassname + "." + ((markcode == string.Empty) ? "default" : markcode);
                string jsjs = item.Jsjs;
                string fee = item.Fee;
                int decimal_ = item.DoubleDecimal;
                double doublerange = item.DoubleRange;
                string descption = item.Descption;
                int ismust = item.IsMust;
                string group = item.Group;

                // 通过插件服务获得 基础数据检查 相关实现（ICheck）
                var check = service.GetCheck(AreaCode, token);
                // No implementation for this area and token means the item is silently left out of
                // the list, the lookup and the queue.
                if (check == null)
                {
                    continue;
                }
                // 初始化对象
                var queryDataParams = new object[]{_dbHelper, AreaCode, name, token, descption, markcode,
                    jsjs, fee, decimal_, doublerange, checkType, ismust, group};
                check.Init(queryDataParams);
                // The limits are passed as they stand now, so changing GcflSxStdf or GcflXxStdf
                // later does not reach checks already built.
                check.InitOther(new object[] { _dbZbQdHelper, GcflSxStdf, GcflXxStdf });

                // 检查集合中新增当前check.CkItem
                CheckList.Add(check.CkItem);

                if (!DicChecks.ContainsKey(token))
                {
                    DicChecks.Add(token, check);
                }

                // 检查队列中新增当前check
                _checkQueue.Enqueue(check);
            }
        }


        /// <summary>
        /// 构造检查列表,并加入到检查队列中
        /// </summary>
        private void InitCheckList()
        {
            // Rebuilds all three collections from scratch and resets the counters, so a repeated
            // call discards earlier results.
            CheckList?.Clear();
            CheckList = new ObservableCollection<CheckItem>();

            _checkQueue?.Clear();
            _checkQueue = new Queue<ICheck>();

            DicChecks?.Clear();
            DicChecks = new Dictionary<string, ICheck>();

            IBundleContext context = BundleActivator.BundleContext;
            IServiceReference servicereference = context.GetServiceReference<ICheckService>();
            ICheckService service = context.GetService<ICheckService>(servicereference);

            // 读取配置文件
            LoadCheckConfig(service);

            // CheckList is replaced by a new instance rather than filled in place, so the binding
            // has to be told about the new collection.
            RaisePropertiesChanged("CheckList");
            TotalCount = CheckList.Count;
            SuccessCount = 0;
            FailCount = 0;
        }

        public int TotalCount
        {
            get => _totalCount;
            set
            {
                _totalCount = value;
                RaisePropertyChanged("TotalCount");
            }
        }
        public int SuccessCount
        {
            get => _successCount;
            set
            {
                _successCount = value;
                RaisePropertyChanged("SuccessCount");
            }
        }
        public int FailCount
        {
            get => _failCount;
            set
            {
                _failCount = value;
                RaisePropertyChanged("FailCount");
            }
        }
        public bool ShowWaitRing
        {
            get => _showWaitRing;
            set
            {
                _showWaitRing = value;
                RaisePropertiesChanged("ShowWaitRing");
            }
        }

        /// <summary>
        /// 开始执行检查任务
        /// </summary>
        private void StartWorking()
        {
            _timer.Start();
            _asynNotify.Start(_checkQueue.Count);

            while (_checkQueue.Count > 0)
            {
                // When cancellation is requested, the loop stops before the next item and the
                // unrun checks stay queued. The next start then resumes them instead of rebuilding
                // the list.
                if (_cts.Token.IsCancellationRequested)
                    break;

                var item = _checkQueue.Dequeue();
                item.Run();
                // Results other than Pass or Fail leave both counters unchanged.
                switch (item.CheckReuslt)
                {
                    case CheckResultEnum.Pass:
                        SuccessCount = SuccessCount + 1;
                        RaisePropertyChanged("SuccessCount");
                        break;
                    case CheckResultEnum.Fail:
                        FailCount = FailCount + 1;
                        RaisePropertyChanged("FailCount");
                        break;
                }
                _asynNotify.Advance(1, "");
            }

            int count = _checkQueue.Count;
            if (count.Equals(0))
            {
                _asynNotify.Complete();
            }

            // Keeps only checks that did not pass and orders them by descending CheckResult value.
            // The list is built here, and the collection is swapped on the UI dispatcher.
            var checkListTemp = CheckList.Where(tt => tt.CheckResult != CheckResultEnum.Pass).OrderByDescending(tt => tt.CheckResult).ToList();
            _dispatcher.Invoke(new Action(() => { CheckList?.Clear(); checkListTemp.ForEach(tt => CheckList.Add(tt)); }));
            RaisePropertiesChanged("CheckList");

            // FailCount is recounted from the filtered list, so it matches the failed rows that
            // stay visible.
            FailCount = CheckList?.Where(tt => tt.CheckResult == CheckResultEnum.Fail).ToList()?.Count ?? 0;
            RaisePropertyChanged("FailCount");

            _asynNotify.Cancel("用户取消了当前操作");
            ShowWaitRing = false;
            _timer.Stop();
        }
        public DateTime GetNowTime()
        {
            return DateTime.Now;
        }
        public string FormatDateTimeToString(DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss:fff");
        }
        public string FormatTimeSpanToString(TimeSpan ts)
        {
            // Uses the Minutes component rather than total minutes, so a span of 1 h 2 min 3.5 s
            // is written as 2 minutes, 3 seconds and 500 milliseconds.
            return string.Format("耗时{0}分{1}秒{2}毫秒", ts.Minutes, ts.Seconds, ts.Milliseconds);
        }
        /// <summary>
        /// 开始执行检查任务
        /// 无界面执行任务
        /// </summary>
        private void DoChecks(object sender, DoWorkEventArgs e)
        {
            var start = GetNowTime();
            BundleActivator.Log.InfoFormat("商务标业务检查开始{0}", FormatDateTimeToString(start));

            _asynNotify.Start(_checkQueue.Count);
            int i = 1;

            while (_checkQueue.Count > 0)
            {
                var item = _checkQueue.Dequeue();

                // i counts from 1 and is also the progress value reported, so the first item
                // reports 1.
                string msg = string.Format("正在检查第{0}项，检查项【{1}({2})】", i, item.CheckName, item.CkItem.Descrption);
                var worker = sender as BackgroundWorker;
                worker?.ReportProgress(i, msg);
                BundleActivator.Log.InfoFormat("{0}", msg);

                var start2 = GetNowTime();
                item.Run();
                var end2 = GetNowTime();
                BundleActivator.Log.InfoFormat("耗时:{0}", FormatTimeSpanToString(end2 - start2));
                i++;
                _asynNotify.Advance(1, "");
            }

            int count = _checkQueue.Count;
            if (count.Equals(0))
            {
                _asynNotify.Complete();
            }

            var end = GetNowTime();
            var ts = end - start;
            BundleActivator.Log.InfoFormat("商务标业务检查结束{0}", FormatDateTimeToString(end));
            BundleActivator.Log.InfoFormat("检查{0}", FormatTimeSpanToString(ts));

            // The Pass filter is queued asynchronously on the application dispatcher and is not
            // awaited here.
            Application.Current?.Dispatcher?.BeginInvoke(new Action(() =>
            {
                var checkListTemp = CheckList.Where(tt => tt.CheckResult != CheckResultEnum.Pass).OrderByDescending(tt => tt.CheckResult).ToList();
                CheckList?.Clear();
                checkListTemp.ForEach(tt => CheckList.Add(tt));
                RaisePropertiesChanged("CheckList");
            }));
            ShowWaitRing = false;

            _checkQueue?.Clear();
        }

        private static Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        private void NoViewStartWorking()
        {
            BackgroundWorker worker1 = new BackgroundWorker();
            // The loading page is sized to the current CheckList count, which also equals the
            // queue length while no run has taken items from it.
            LoadingPage tip = new LoadingPage(GetActiveWind(), false);
            tip.SetProgress(CheckList.Count, "");
            worker1.WorkerReportsProgress = true;
            worker1.WorkerSupportsCancellation = true;
            worker1.DoWork += new DoWorkEventHandler(DoChecks);
            worker1.ProgressChanged += (object sender, ProgressChangedEventArgs e) =>
            {
                tip?.SetMessage(e.UserState as string);
            };
            worker1.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) =>
            {
                tip?.Close();
            };
            worker1.RunWorkerAsync();
            // The worker starts before the page is shown; RunWorkerCompleted closes the page once
            // DoChecks ends.
            tip?.ShowDialog("正在进行业务数据检查, 请稍等……");
        }

        /// <summary>
        /// 执行检查
        /// </summary>
        public ICommand StartCommand => DelegateCommandFactory.Create<object>(OnStartCommand);
        private void OnStartCommand(object obj)
        {
            // A run in progress keeps ShowWaitRing true, so a second start is ignored.
            if (ShowWaitRing)
                return;

            // An empty queue means the previous run finished, so the list is rebuilt from the
            // configuration before running again.
            if (_checkQueue.Count == 0)
                InitCheckList();

            ShowWaitRing = true;

            _cts = new CancellationTokenSource();
            // Cancelling the token clears the wait flag and cancels the notifier straight away,
            // without waiting for the running item to finish.
            _cts.Token.Register(() =>
            {
                ShowWaitRing = false;
                _asynNotify.Cancel("用户取消了当前操作");
            });
            // The same token is passed to StartNew, so a cancellation before the task begins keeps
            // StartWorking from running at all.
            Task = Task.Factory.StartNew(new Action(StartWorking), _cts.Token);
            return;
        }

        /// <summary>
        /// 退出
        /// </summary>
        public ICommand CloseCommand => DelegateCommandFactory.Create<object>(OnCloseCommand);
        private void OnCloseCommand(object obj)
        {
            bool close = true;
            // The queue is filled at construction, so closing before any run, or after a cancelled
            // run, also asks for confirmation.
            if (_checkQueue?.Count > 0)
            {
                close = BZMessageBoxEx.Question("检查任务未完成，是否退出？", _view);
            }
            if (close)
            {
                CloseMainView();
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// 显示多规则体检的错误信息
        /// </summary>
        public ICommand ViewErrorCommand => DelegateCommandFactory.Create<object>(OnViewErrorCommand);
        /// <summary>
        /// Merges the "default" result lists of every check still shown into one list. After a run,
        /// CheckList holds only checks that did not pass, so passed checks add nothing.
        /// </summary>
        private void OnViewErrorCommand(object obj)
        {
            var totalList = new List<CheckResultData>();
            foreach (var item in CheckList)
            {
                DicChecks.TryGetValue(item.CheckToken, out ICheck check);
                if (check == null) continue;
                check.CheckResultData["default"].ForEach(tt => totalList.Add(tt));
            }
            DetailErrorInfo detail = new DetailErrorInfo() { Owner = _view, Title = "检查明细数据-【错误详情】" };
            var checkResultData = new Dictionary<string, List<CheckResultData>> { { "default", totalList } };
            detail.ShowDetail(checkResultData);
        }

        private void CloseMainView()
        {
            _dispatcher.Invoke(new Action(() =>
            {
                _closeAction.Invoke();
                CheckList.Clear();
            }));
        }

        /// <summary>
        /// 显示指定检查的数据明细
        /// </summary>
        public ICommand ViewCommand => DelegateCommandFactory.Create<object>(OnViewCommand);

        /// <summary>
        /// 显示Check的详情
        /// </summary>
        /// <param name="obj"></param>
        private void OnViewCommand(object obj)
        {
            // 不选择序列号
            if (obj is not CheckItem item)
                return;

            // 没有检查过的项，提示操作
            if (item.CheckResult.Equals(CheckResultEnum.NotStart))
            {
                // Items whose result is NotStart cannot show details, because their checks have
                // produced no results yet.
                BZMessageBoxEx.Info("请先体检后再操作！", PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window);
            }
            else
            {
                DicChecks.TryGetValue(item.CheckToken, out ICheck check);
                DetailErrorInfo detail = new DetailErrorInfo() { Owner = _view, Title = "检查明细数据-【" + item.CheckName + "】" };
                // A token missing from DicChecks hands null to ShowDetail.
                detail.ShowDetail(check?.CheckResultData);
            }
        }

        /// <summary>
        /// 无界面体检业务数据
        /// </summary>
        /// <returns></returns>
        public bool NoViewCheck()
        {
            // The return value is read from CheckList right after NoViewStartWorking returns.
            MustErrorCount = 0;
            NoViewStartWorking();
            return IsHasCheckError();
        }

        /// <summary>
        /// 是否有检查错误
        /// </summary>
        /// <returns></returns>
        public bool IsHasCheckError()
        {
            // Returns true when any listed check failed. The same pass also sets MustErrorCount
            // and HasMustError from the failed items whose IsMust is 1.
            var listError = CheckList.Where(tt => tt.CheckResult == CheckResultEnum.Fail)?.ToList();
            var listMustError = CheckList.Where(tt => tt.IsMust == 1 && tt.CheckResult == CheckResultEnum.Fail)?.ToList();
            MustErrorCount = listMustError.Count;
            HasMustError = CheckList.Where(tt => tt.IsMust == 1 && tt.CheckResult == CheckResultEnum.Fail)?.ToList().Count > 0;
            return listError.Count > 0;
        }

        /// <summary>
        /// 是否有强制检查的错误
        /// </summary>
        /// <returns></returns>
        public bool HasMustError { get; set; } // 默认无强制项错误
        public void Dispose()
        {
            // Releases both database helpers opened in the constructor.
            _dbHelper?.Dispose();
            _dbZbQdHelper?.Dispose();
        }
        
    }
}
