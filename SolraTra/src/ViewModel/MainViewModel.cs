/*
 * Builds the main editor view for one review subject. Loadview takes the project's temporary path
 * from the main window's IZbConsole and stores it in BundleActivator.prjTemporaryDir before intied
 * builds any file paths. intied puts the method repository XML in place, loads EditorConfig.xml,
 * and calls LoadReviewRepositoryData. That method finds the review whose Subjectref matches and
 * fills in its point values. It then wraps one of three step views in a UcNode, and the UcNode's
 * BoxItem becomes MainContent.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using log4net;

using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;

using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;

using PMSPlatFrameWork.ui;

using PMZip;

using SolraTra.Reviews;
using SolraTra.View;
using SolraTra.Template;

using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.zb.Review;

namespace SolraTra.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Logger named after the declaring type, used by ZipFiles.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public EditorConfig EdtConfig { get; set; }
        public IZbModuleContext ZbModuleContext { get; set; }

        #region CommandBinding

        public ICommand CloseCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(this.OnCloseCommand);
            }
        }

        #endregion

        #region BindingProperty

        /// <summary>
        /// Application-level template paths. The Source… paths are relative and are joined to the
        /// project's temporary directory in intied.
        /// </summary>
        public string ZbTemplateDir = Path.Combine(AppHelper.AppDir, "template\\招标模板\\");

        public string Evaluation = "Evaluation";

        public string TemplateReviewMethodRepository = Path.Combine(Path.Combine(AppHelper.AppDir, "template\\Flow"), "ReviewMethodRepository.xml");

        public string SourceReviewRepository = "Evaluation" + "\\" + "ReviewRepository.xml";

        public string SourceReviewMethodRepository = "Evaluation" + "\\" + "ReviewMethodRepository.xml";

        private string _fileStauts;
        public string FileStauts
        {
            get
            {
                return _fileStauts;
            }
            set
            {
                _fileStauts = value;
                RaisePropertiesChanged("FileStauts");
            }
        }


        #endregion

        #region SelTemplateTree

        private string _edition;
        private string _subjectRef;
        #endregion

        #region construct
        public MainViewModel()
        {
        }
        #endregion

        #region lot define function

        /// <summary>
        /// Does nothing when there is no main window. Otherwise the window is assumed to implement
        /// IZbConsole, and its temporary path must be stored before intied runs, because every
        /// repository path is built from it.
        /// </summary>
        public void Loadview()
        {
            IWorkBenchWindow window = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (window != null)
            {
                var zbconsole = window as IZbConsole;
                BundleActivator.prjTemporaryDir = zbconsole.ZbDataContext.TemporaryPath;
                this.intied(ZbModuleContext?.SubjectRef);
            }
        }

        /// <summary>
        /// Returns false when the review repository XML is missing from the temporary Evaluation
        /// folder, before any configuration or view is loaded. The method repository is seeded from
        /// the application template only when its copy does not exist yet.
        /// </summary>
        public bool intied(string SubjectRef)
        {
            string srcPath = Path.Combine(BundleActivator.prjTemporaryDir, this.SourceReviewRepository);
            string srcMethodPath = Path.Combine(BundleActivator.prjTemporaryDir, this.SourceReviewMethodRepository);
            if (!File.Exists(srcMethodPath))
            {
                File.Copy(this.TemplateReviewMethodRepository, srcMethodPath);
            }

            if (!File.Exists(srcPath))
            {
                return false;
            }
            EdtConfig = new EditorConfig();
            // This replaces the EditorConfig created on the line above. When EditorConfig.xml is
            // absent, GetEditorConfigValue returns null, and that null is what the step views
            // receive.
            EdtConfig = this.GetEditorConfigValue();
            this.LoadReviewRepositoryData(SubjectRef);

            // ucNode keeps its previous value when no review matched, so MainContent is only
            // replaced when a node exists.
            if (this.ucNode != null)
            {
                this.MainContent = ucNode.BoxItem;
            }
            return true;
        }

        public UcNode ucNode { get; set; }

        private EditorConfig GetEditorConfigValue()
        {
            string ffilePath = Path.Combine(AppHelper.AppDir, "EditorConfig.xml");
            if (!File.Exists(ffilePath)) return null;
            return XmlSerializerHelper.XmlDeserializeFromFile<EditorConfig>(ffilePath, Encoding.UTF8);
        }

        /// <summary>
        /// Chooses the step view by the review found. Subjectref "TJ" gets FlowStepTj. A Token of
        /// "评审内容扩展" or a Wayref of "mtd_text_scorehlm" gets FlowStepScore. Everything else gets a
        /// plain FlowStep.
        /// </summary>
        private void LoadReviewRepositoryData(string subjectRef)
        {
            IWorkBenchWindow window = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (window != null)
            {
                var zbconsole = window as IZbConsole;
                ZbReviews rw = zbconsole.ZbDataContext.ReviewConig.Reviews;
                ZbReview review = rw.ReviewList.Find(a => a.Subjectref == subjectRef);
                if (review != null)
                {
                    if (review.Subjectref.Equals("TJ"))
                    {
                        foreach (var item in review.ReviewContents.RcList)
                        {
                            ZbReviewManager zbReviewManager = new ZbReviewManager();
                            zbReviewManager.Init(review);
                            ZbReviewContentManager zbReviewContentManager = new ZbReviewContentManager(item);
                            // For TJ reviews, every content's PointDefault is refreshed from its
                            // part point value before the view is built.
                            string pricValue = zbReviewContentManager.GetPartPointValue();
                            item.PointDefault = pricValue;
                        }

                        // The flow index defaults to 1. If the review-flow repository XML exists,
                        // the Key of its first flow is used instead. The repository is saved back
                        // after being read.
                        int selectindex = 1;
                        string path = Path.Combine(BundleActivator.prjTemporaryDir, "Evaluation\\ReviewFlowRepository.xml");
                        if (File.Exists(path))
                        {
                            var mgr = new ReviewFlowRepositoryManager(path);

                           var first= mgr.GetFirstReviewFlow();
                            if (first != null)
                            {
                                selectindex = first.Key;
                            }
                            mgr.SaveData();
                        }

                        FlowStepTj tjFlowStep = new FlowStepTj(review, EdtConfig, selectindex);
                        ucNode = new UcNode(tjFlowStep);
                    }
                    else if (review.Token.Equals("评审内容扩展") ||
                        review.Wayref.Equals("mtd_text_scorehlm"))           
                    {
                        foreach (var item in review.ReviewContents.RcList)
                        {
                            ZbReviewManager zbReviewManager = new ZbReviewManager();
                            zbReviewManager.Init(review);
                            ZbReviewContentManager zbReviewContentManager = new ZbReviewContentManager(item);
                            string pricValue = zbReviewContentManager.GetPointDefaultValue();
                            string defaultValue = ZbAddsManager.GetAddValueByKey(zbReviewManager.GetDefaultAdds(), "point_default");
                            // Each point value falls back to the review's default add when the
                            // content's own value is an empty string. For example, a blank low
                            // value with a default point_low of "10" gives PointLow "10".
                            item.PointDefault = pricValue == String.Empty ? defaultValue : pricValue;
                            string lowValue = zbReviewContentManager.GetPointLowValue();
                            defaultValue = ZbAddsManager.GetAddValueByKey(zbReviewManager.GetDefaultAdds(), "point_low");
                            item.PointLow = lowValue == String.Empty ? defaultValue : lowValue;
                            string highValue = zbReviewContentManager.GetPointHighValue();
                            defaultValue = ZbAddsManager.GetAddValueByKey(zbReviewManager.GetDefaultAdds(), "point_high");
                            item.PointHigh = highValue == String.Empty ? defaultValue : highValue;
                        }

                        FlowStepScore flowStep = new FlowStepScore(review, EdtConfig);
                        ucNode = new UcNode( flowStep);
                    }
                    else
                    {
                        FlowStep flowStep = new FlowStep(review, EdtConfig);
                        ucNode = new UcNode(flowStep);
                    }
                }
            }

        }

        #region MainView

        private ContentControl _mainContent;

        public ContentControl MainContent
        {
            get
            {
                return _mainContent;
            }
            set
            {
                _mainContent = null;
                _mainContent = value;
                RaisePropertyChanged("MainContent");
            }
        }

        #endregion

        /// <summary>
        /// Shuts down the whole WPF application, not just this view.
        /// </summary>
        private void OnCloseCommand(object obj)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Packs the given directory into a 7z archive at BundleActivator.prjSaveFileName. Any
        /// exception is logged and not rethrown.
        /// </summary>
        private void ZipFiles(string sourcedir)
        {
            try
            {
                PmZipUtils.Zip7Z(sourcedir, BundleActivator.prjSaveFileName, "", 3);
            }
            catch (Exception ex)
            {
                Log.Error(Log, ex);
            }
        }

        #endregion lot define function
    }
}
