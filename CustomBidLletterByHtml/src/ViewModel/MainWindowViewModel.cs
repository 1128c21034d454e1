/*
 * Drives the bid letter editor: it picks an HTML template from the report config in the module's
 * temporary folder and fills its bracketed placeholders from project summary data and today's
 * date. It shows the filled page in a WebBrowser for editing, or opens an already generated PDF in
 * a reader module. Init must run after TbModuleContext is set, and it must run before the other
 * calls, because it fixes the shared paths _htmlFile, _tempHtmlFile and FilePath and the chosen
 * config entry. BuildPdf checks that required values and user-input areas are filled, then writes
 * the edits back into the template and saves the live page. It then switches the page to print
 * CSS, converts it with ExpertPdf's PdfConverter, copies the PDF to FilePath, shows it and
 * registers it as an attachment. DesignHtml goes the other way: it deletes that PDF and its
 * attachment and reopens the HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CustomBidLletterByHtml.Data;
using CustomBidLletterByHtml.HtmlHelper;
using CustomBidLletterByHtml.View;
using DevExpress.Mvvm;
using ExpertPdf.HtmlToPdf;
using HtmlAgilityPack;
using PMSCommonApi.PDF;
using PMSPDFHelperByITextSharp;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.BidLletter.XmlHelp;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;

namespace CustomBidLletterByHtml.ViewModel
{
    /// <summary>
    /// pdf阅读器
    /// </summary>
    public class MainWindowViewModel : ViewModelBase,IDisposable
    {
        private List<Mark> _marks;
        /// <summary>
        /// The module's temporary folder from the data context; the config, template, CSS files and
        /// final PDF are all resolved against it.
        /// </summary>
        private string _temporaryPath;
        /// <summary>
        /// GUID-named working copy in AppHelper.AppTempCopeDirByHtml, created fresh by each
        /// CopyFile call; the browser shows it, HtmlSave overwrites it, and its file name also
        /// names the intermediate .htm and .pdf in Convert2Pdf.
        /// </summary>
        private string _tempHtmlFile;
        /// <summary>
        /// The template inside _temporaryPath that keeps the raw placeholders; CheckNullValue scans
        /// it and SaveUserInput writes the user's div contents back into it.
        /// </summary>
        private string _htmlFile;
        /// <summary>
        /// Whole report config loaded in Init; SaveUserInput edits the entry held in htmldata and
        /// saves this object back to the same file.
        /// </summary>
        CustomBidLletterNode htmlcofig=null;//投标函配置文件
        /// <summary>
        /// The config entry Init selected; its AttributeItems are synchronised with the current
        /// values on save.
        /// </summary>
        BidLletterReport htmldata = null;

        /// <summary>
        /// Must be assigned before Init, which reads the temporary path and configuration through
        /// it.
        /// </summary>
        public ITbModuleContext TbModuleContext { get; set; }

        /// <summary>
        /// The reader view cast to IPdfReader; null when the created module does not implement it,
        /// which is why most calls use ?. on it.
        /// </summary>
        private IPdfReader PdfReader { get; set; }
        public string FilePath { get; set; }
        private int _pdfNumber = 0;

        //投标函投标报价国际站的数据带有“元”，国内站不带有“元”，需单独处理，导致批量生成时由于单位为空而报错
        private static string ProjectInfoEmptyHint = "未填写，请在项目信息中填写";
        /// <summary>
        /// {0} receives the summary item's Text when a non-blank amount cannot be turned into
        /// capital characters because MoneyToChinese returned an empty string.
        /// </summary>
        private static string ProjectInfoConvertErrorHint = "转换失败，请检查项目信息中{0}字段格式";
        /// <summary>
        /// Hint attached to each user-input div that CheckNullValue finds blank.
        /// </summary>
        private static string UserInputEmptyHint = "未填写，请在模板中填写";
        /// <summary>
        /// Divs whose id starts with this prefix are the editable areas; CheckNullValue reports
        /// them by the second underscore segment of the id, so "userInput_name" is listed as
        /// "name".
        /// </summary>
        private static string PrefixUserInput = "userInput_";

        /// <summary>
        /// Rebuilt by InitXmxxData; Attribute is the placeholder name without brackets, and a
        /// non-empty Hint marks a value that blocks PDF generation when the template uses it.
        /// </summary>
        public List<Data.Property> AttributeItems { get; set; }
        /// <summary>
        /// Filled only by CheckNullValue, and only while the view holds a WebBrowser; BuildPdf
        /// appends it to the error list it shows.
        /// </summary>
        public List<Data.Property> UserInputCheckResult { get; set; }

        /// <summary>
        /// Visible in HTML edit mode (DesignHtml); OpenPdf and BuildPdf collapse it and show the
        /// other button instead.
        /// </summary>
        private Visibility _htmlTypebtnVisibility = Visibility.Collapsed;
        private Visibility _editorHtmlbtnVisibility = Visibility.Collapsed;

        public Visibility HtmlTypebtnVisibility
        {
            get { return _htmlTypebtnVisibility; }
            set
            {
                _htmlTypebtnVisibility = value;
                // Notifies by name so bound buttons update whenever the mode toggles.
                RaisePropertiesChanged("HtmlTypebtnVisibility");
            }
        }

        /// <summary>
        /// Visible while a PDF is shown, collapsed while the HTML editor is open; always set
        /// opposite to HtmlTypebtnVisibility.
        /// </summary>
        public Visibility EditorHtmlbtnVisibility
        {
            get { return _editorHtmlbtnVisibility; }
            set
            {
                _editorHtmlbtnVisibility = value;
                RaisePropertiesChanged("EditorHtmlbtnVisibility");
            }

        }

        /// <summary>
        /// Creates an initial reader view with the StrModuleTokenRenvara module; if creation
        /// throws, it retries with StrModuleToken. Both paths select the Ex browser type.
        /// InitPdfView later replaces this view after a PDF is built.
        /// </summary>
        public MainWindowViewModel()
        {
            //在无插件时，使用ExPdf预览Pdf,手动拼装
            try
            {
                PdfView = BundleActivator.GetModuleSvr().CreateModule(null,PdfReaderUtils.StrModuleTokenRenvara,
                    "", "", "") as ContentControl;
                PdfReader = PdfView as IPdfReader;
                PdfReader?.SetBrowerType(PMSCommonApi.PDF.PdfBrowerType.Ex);
            }
            catch (Exception e)
            {
                PdfView = BundleActivator.GetModuleSvr().CreateModule(null,PdfReaderUtils.StrModuleToken,
                    "", "", "") as ContentControl;
                PdfReader = PdfView as IPdfReader;
                PdfReader?.SetBrowerType(PMSCommonApi.PDF.PdfBrowerType.Ex);
            }
        }


        /// <summary>
        /// The config entry is chosen by name. When the config holds exactly one entry and it is
        /// named "投标函模板", that entry is used and the PDF is named PmsConsts.TokenModuleTbh plus
        /// ExtPdf. Otherwise the entry whose FileName equals MainWindow.filename is used and the
        /// PDF takes that FileName. If no entry matches, Find yields null and the path lookup after
        /// it throws.
        /// </summary>
        public void Init()
        {
            string filename = "";
            filename = MainWindow.filename;

            _temporaryPath = TbModuleContext.GetDataContex().TemporaryPath;
            string filepath = Path.Combine(_temporaryPath, PmsConsts.BidLletterConfig);
            htmlcofig = CustomBidLletterHelper.LoadReportConfig(filepath);
            if (htmlcofig.BidLletterReports.Count == 1 && htmlcofig.BidLletterReports[0].FileName.Equals("投标函模板"))
            {
                htmldata = htmlcofig.BidLletterReports[0];
                _htmlFile= Path.Combine(_temporaryPath,htmlcofig.BidLletterReports[0].FilePath);
            }
            else
            {
                
                htmldata = htmlcofig.BidLletterReports.Find((a) => a.FileName.Equals(filename));

                _htmlFile = Path.Combine(_temporaryPath, htmldata.FilePath);
            }
            // Runs before DesignHtml so that _tempHtmlFile exists when OpenHtml and BuildPdf use
            // it.
            CopyFile();
            if ((htmlcofig.BidLletterReports.Count == 1 && htmlcofig.BidLletterReports[0].FileName.Equals("投标函模板")))
            {
                FilePath = Path.Combine(_temporaryPath, PmsConsts.TokenModuleTbh + PmsConsts.ExtPdf);
            }
            else
            {
                var bl = htmlcofig.BidLletterReports.Find((a) => a.FileName.Equals(filename));

                FilePath = Path.Combine(_temporaryPath, bl.FileName + PmsConsts.ExtPdf);

            }

            
            // An existing PDF means the letter was already generated, so it is shown directly;
            // otherwise editing starts from the template.
            if (File.Exists(FilePath))
            {
                OpenPdf();
            }
            else
                DesignHtml();
        }

        /// <summary>
        /// 复制Html源文件到用户盘临时文件
        /// </summary>
        private void CopyFile()
        {

            // Every call makes a new GUID name, so earlier working copies in the shared folder are
            // never overwritten. The two CSS files are copied beside the copy under fixed names,
            // in the same folder Convert2Pdf writes its .htm file to. Missing sources are skipped
            // silently.
            if (!Directory.Exists(AppHelper.AppTempCopeDirByHtml))
                Directory.CreateDirectory(AppHelper.AppTempCopeDirByHtml);
            var guid = Guid.NewGuid().ToString();
            _tempHtmlFile = Path.Combine(AppHelper.AppTempCopeDirByHtml, guid + PmsConsts.ExtHtml);

            //投标函模板
            if(File.Exists(_htmlFile))
                File.Copy(_htmlFile, _tempHtmlFile, true);

            //css
            string fileCssContent = Path.Combine(_temporaryPath, PmsConsts.DirectoryTbh + @"\content-color.css");
            if(File.Exists(fileCssContent))
                File.Copy(fileCssContent, Path.Combine(AppHelper.AppTempCopeDirByHtml, "content-color.css"), true);
            
            string filePrint = Path.Combine(_temporaryPath, PmsConsts.DirectoryTbh + @"\content-print.css");
            if(File.Exists(filePrint))
                File.Copy(filePrint, Path.Combine(AppHelper.AppTempCopeDirByHtml, "content-print.css"), true);
        }

        /// <summary>
        /// 从项目信息中刷新替换属性值
        /// </summary>
        private void InitXmxxData()
        {
            // Collects placeholder values from two summary groups, NodeTokenZb and NodeTokenTb,
            // reading the items of each group's first SummaryItemList. An empty value gets
            // ProjectInfoEmptyHint. Both the bid price and the PRJ_CASH amount also get a
            // capital-character variant, named with a Cap suffix.
            AttributeItems = new List<Data.Property>();
            var zbTitle = TbModuleContext.GetDataContex().Configuration?.Summarys?.SummaryTitleList?.Find(
                (a) => a.Token.Equals(PmsConsts.NodeTokenZb));

            // The ?. protects only against a missing title; an empty SummaryItemList still makes
            // the [0] index throw.
            var zbItems = zbTitle?.SummaryItemList[0].SummaryItemList;
            if (zbItems != null)
                foreach (var summaryItem in zbItems)
                {
                    AttributeItems.Add(
                        new Data.Property
                        {
                            Attribute = summaryItem.Token,
                            Name = summaryItem.Text,
                            Value = summaryItem.Value,
                            Hint = string.IsNullOrWhiteSpace(summaryItem.Value) ? ProjectInfoEmptyHint : string.Empty
                        }
                    );
                }

            //投标报价的单位
            string dw = "";
            // The unit of the bid price comes from the single-tender list entry with the same
            // token, TB_Prj_BidderPrice.
            var tbbjdw = TbModuleContext.GetDataContex().Configuration?.SingTenders?.SingTenderList?.FirstOrDefault(x => x.Token.Equals("TB_Prj_BidderPrice"));
            if (tbbjdw != null)
            {
                dw = tbbjdw.Units;
            }

            var tbTitle = TbModuleContext.GetDataContex().Configuration?.Summarys?.SummaryTitleList?.Find(
                (a) => a.Token.Equals(PmsConsts.NodeTokenTb));
            var tbItems = tbTitle?.SummaryItemList[0].SummaryItemList;
            if (tbItems != null)
                foreach (var summaryItem in tbItems)
                {
                    // When a unit exists, the price is shown with it: "1000" with unit "元" becomes
                    // "1000元". An empty price becomes the unit alone. Neither case sets a Hint, so
                    // CheckNullValue does not flag the price. Without a unit the price falls
                    // through to the general branch below, which can set a Hint.
                    if (summaryItem.Token.Equals("TB_Prj_BidderPrice") && !string.IsNullOrEmpty(dw))
                    {
                        if (summaryItem != null && !string.IsNullOrEmpty(summaryItem.Value))
                        {
                            string dj = "";
                            if (!string.IsNullOrEmpty(summaryItem.Value))
                                dj = summaryItem.Value + dw;  //以免不存在投标报价值，与单位拼接在一块显示
                            else
                            {
                                dj = dw ?? "";
                            }
                            AttributeItems.Add(
                                new Data.Property
                                {
                                    Attribute = "TB_Prj_BidderPrice",
                                    Name = "投标报价",

                                    Value = dj  //需要加点击的单位
                                }
                                    );
                            BundleActivator.log.Info(dj??"");
                        }
                        else
                        {
                            string dj = "";
                            if (!string.IsNullOrEmpty(summaryItem.Value))
                                dj = summaryItem.Value + dw;  //以免不存在投标报价值，与单位拼接在一块显示
                            else
                            {
                                dj = dw??"";
                            }
                            AttributeItems.Add(
                                new Data.Property
                                {
                                    Attribute = "TB_Prj_BidderPrice",
                                    Name = "投标报价",

                                    Value = dj  //需要加点击的单位
                                }
                            );
                            BundleActivator.log.Info(dj??"");
                        }
                    }
                    else
                    {
                        AttributeItems.Add(
                            new Data.Property
                            {
                                Attribute = summaryItem.Token,
                                Name = summaryItem.Text,
                                Value = summaryItem.Value,
                                Hint = string.IsNullOrWhiteSpace(summaryItem.Value) ? ProjectInfoEmptyHint : string.Empty
                            });
                    }

                    // The capital form is built from the raw value without the unit. For example,
                    // "1005.5" yields 壹仟零伍元伍角整. Any exception in this block is swallowed, so the
                    // Cap item may then be missing from AttributeItems.
                    try
                    {
                        if (summaryItem.Token.Equals("TB_Prj_BidderPrice"))
                        {
                            var p = new Data.Property
                            {
                                Attribute = "TB_Prj_BidderPriceCap",
                                Name = "投标报价大写",
                                Value = MoneyToChinese(summaryItem.Value)
                            };
                            // A blank source value gets the empty hint. A value MoneyToChinese
                            // rejects, such as text that is not a number, gets the
                            // conversion-error hint naming the field.
                            if (string.IsNullOrWhiteSpace(summaryItem.Value))
                                p.Hint = ProjectInfoEmptyHint;
                            else if (string.IsNullOrEmpty(p.Value))
                                p.Hint = string.Format(ProjectInfoConvertErrorHint, summaryItem.Text);
                            AttributeItems.Add(p);
                        }

                        if (summaryItem.Token.Equals("PRJ_CASH"))
                        {
                            var p = new Data.Property
                            {
                                Attribute = "PRJ_CASHCap",
                                Name = "投标保证金大写",
                                Value = MoneyToChinese(summaryItem.Value)
                            };

                            if (string.IsNullOrWhiteSpace(summaryItem.Value))
                                p.Hint = ProjectInfoEmptyHint;
                            else if (string.IsNullOrEmpty(p.Value))
                                p.Hint = string.Format(ProjectInfoConvertErrorHint, summaryItem.Text);
                            AttributeItems.Add(p);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
        }

        /// 设置Pdf查看器
        private void InitPdfView()
        {
            // Replaces PdfView with a fresh reader module picked by JmClass. "PDFReader" uses
            // StrModuleToken; every other value, including "iPassCAHR", uses
            // StrModuleTokenRenvara. Each branch shows toolbar mode 1 and hides the sign button.
            // Setting PdfView drops any WebBrowser that was its content.
            string jmclass = TbModuleContext.GetDataContex().JmClass;
            switch (jmclass)
            {
                case "PDFReader":
                    {
                        PdfView = BundleActivator.GetModuleSvr().CreateModule(null, PdfReaderUtils.StrModuleToken,
                        TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
                        PdfReader = PdfView as IPdfReader;
                        PdfReader?.DisplayToolbar(1);
                        PdfReader?.HideSignButton();

                        break;

                    }
                case "iPassCAHR":
                    {
                        PdfView = BundleActivator.GetModuleSvr().CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara,
                        TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
                        PdfReader = PdfView as IPdfReader;
                        PdfReader?.DisplayToolbar(1);
                        PdfReader?.HideSignButton();
                        break;
                    }
                default:
                    {
                        PdfView = BundleActivator.GetModuleSvr().CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara,
                        TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
                        PdfReader = PdfView as IPdfReader;
                        PdfReader?.DisplayToolbar(1);
                        PdfReader?.HideSignButton();
                        break;
                    }
            }    
        }

        /// <summary>
        /// Owner window for the LoadingPage; null when the active workbench is not a Window.
        /// </summary>
        private Window GetActiveWind()
        {
            
                return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
            
        }

            /// <summary>
            /// Progress dialog shown modally while BuildPdf converts; the worker task closes it on
            /// success and on failure.
            /// </summary>
            private LoadingPage Tip { get; set; }

            /// <summary>
            /// 检查变量是否设置值
            /// </summary>
            /// <returns></returns>
            private bool CheckNullValue()
        {
            var content = File.ReadAllText(_htmlFile, Encoding.UTF8);

            foreach (var attributeItem in AttributeItems)
            {
                attributeItem.IsNeed = content.Contains("[" + attributeItem.Attribute + "]");
            }
            var hasEmptyValue = AttributeItems.Any(item => item.IsNeed && !string.IsNullOrEmpty(item.Hint));

            if (PdfView.Content is WebBrowser web)
            {
                UserInputCheckResult = new List<Data.Property>();
                dynamic document = web.Document;
                // document.all is a COM collection reached through dynamic; a failure on one
                // element is logged, and the scan goes on with the next.
                foreach (var itemObj in document.all)
                {
                    try
                    {

                        if (!(itemObj is mshtml.IHTMLDivElement))
                            continue;

                        var val = itemObj.id;
                        // Only ids with the user-input prefix and whitespace-only text are
                        // reported; filled areas and other divs are ignored.
                        if (!string.IsNullOrEmpty(val) && val.StartsWith(PrefixUserInput)
                                && string.IsNullOrWhiteSpace(itemObj.innerText))
                        {
                            UserInputCheckResult.Add(
                                new Data.Property
                                {
                                    Name = val.Split('_')[1],
                                    Attribute = string.Empty,
                                    Value = string.Empty,
                                    IsNeed = true,
                                    Hint = UserInputEmptyHint
                                });
                        }
                    }
                    catch (Exception ex)
                    {
                        BundleActivator.log.Error("投标函用户填写信息检查异常", ex);
                    }
                }

                return hasEmptyValue || UserInputCheckResult.Any();
            }

            return hasEmptyValue;
        }

        /// <summary>
        /// 保存用户输入信息
        /// </summary>
        private bool SaveUserInput()
        {
            if (!File.Exists(_htmlFile))
                return false;

            if (!(PdfView.Content is WebBrowser web))
                return false;

            HtmlDocument docobj = new HtmlDocument();
            docobj.Load(_htmlFile, Encoding.UTF8);
                    
            dynamic document = web.Document;
            // SelectNodes returns null when nothing matches, so an empty sequence stands in for it
            // and the loop is simply skipped.
            var divs = (docobj.DocumentNode.SelectNodes("//div") ?? Enumerable.Empty<HtmlNode>()).Where(
                node => node.NodeType == HtmlNodeType.Element
                        && node.Attributes["id"] != null
                        && node.Attributes["id"].Value.StartsWith(PrefixUserInput)
            ).ToList();

            foreach (var htmlNode in divs)
            {
                try
                {
                    var element = document.getElementById(htmlNode.Attributes["id"].Value);
                    if (element == null)
                        continue;
                    if (!(element is mshtml.IHTMLDivElement))
                        continue;

                    if (string.IsNullOrWhiteSpace(element.InnerHtml))
                        continue;

                    htmlNode.InnerHtml = element.innerHtml;
                }
                catch (Exception ex)
                {
                    BundleActivator.log.Error("投标函用户填写信息检查异常", ex);
                } 
            }
            docobj.Save(_htmlFile, Encoding.UTF8);


            // After the HTML, the config is updated: every attribute listed in the chosen entry
            // takes its current value from AttributeItems.
            var xmlpath=Path.Combine(_temporaryPath, PmsConsts.BidLletterConfig);


            // The config entry chosen by Init for this module's hint. Its attribute values are
            // refreshed from AttributeItems, and attributes with no matching item are removed
            // before the config is saved.
            BidLletterReport bl = htmldata;
            List<AttributeItem> del = new List<AttributeItem>();
            foreach (AttributeItem htmlcofigItem in bl.AttributeItems)
            {
                var ai = AttributeItems.Find((a) => a.Attribute.Equals(htmlcofigItem.Attribute));
                if (ai != null)
                {
                     // Removes non-breaking-space entities before storing, so "1000&nbsp;元" is
                     // saved as "1000元".
                     htmlcofigItem.Value = ai.Value.Replace("&nbsp;", "");//需要将取得特殊字符替换掉
                }
                else
                    del.Add(htmlcofigItem);
            }

            foreach (var delitem in del)
            {
                bl.AttributeItems.Remove(delitem);
            }
            // The whole config object is written back, including the entry just edited.
            CustomBidLletterHelper.SaveReportConfig(xmlpath,htmlcofig);
            return File.Exists(_htmlFile);
        }
        /// <summary>
        /// 保存投标函信息并生成pdf
        /// </summary>
        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            return SaveUserInput();
        }
       
        /// <summary>
        /// 转pdf
        /// </summary>
        public void BuildPdf()
        {

            if (!File.Exists(_tempHtmlFile))
            {
                BZMessageBoxEx.Error("未找到待转化的Html文件！", null);
                return;
            }

            if (CheckNullValue())
            {
                // Recomputes the same condition CheckNullValue used and appends its user-input
                // findings, so one dialog lists both kinds of gaps.
                var errors = AttributeItems.Where(item => item.IsNeed && !string.IsNullOrEmpty(item.Hint)).ToList();
                errors.AddRange(UserInputCheckResult);
                CheckInputResultView.ShowCheckInputResult(errors);
                return;
            }
            SaveUserInput();
            // The GUID part of the working copy's name; Convert2Pdf uses it for its intermediate
            // files.
            string name = Path.GetFileNameWithoutExtension(_tempHtmlFile);
            var web = PdfView.Content as WebBrowser;
            // Captured in a local so the task copies the PDF to the path decided by Init.
            var copyPdf = FilePath;
            if (!Directory.Exists(AppHelper.AppTempCopeDirByHtml))
            {
                Directory.CreateDirectory(AppHelper.AppTempCopeDirByHtml);
            }
            
            
            HtmlSave(web, _tempHtmlFile);

            Tip = new LoadingPage(GetActiveWind(), false);
            Tip?.SetProgress(0, "");
            // Created unstarted, so the dialog exists before work begins; the task closes the
            // dialog on both outcomes so that ShowDialog returns.
            var task = new Task<bool>(() =>
            {
                // Switches the working copy to print CSS; Convert2Pdf repeats the switch on its
                // own copy, where no colour stylesheet name is left to replace.
                HtmlToPrint(_tempHtmlFile);//保存转成dat的html文件到用户盘文件临时存在地方
                string tempPdf = Convert2Pdf(_tempHtmlFile, name);
                if (tempPdf == null)
                {
                    Tip.Close();
                    return false;
                }
                File.Copy(tempPdf, copyPdf,true);

                Tip.Close();
                return true;
            });
            task.Start();
            Tip?.ShowDialog("正在生成Pdf文件，请稍候...");
            //完成之前会锁模式窗口
            if (!task.Result)
                return;
            if (File.Exists(copyPdf))
            {
                // A new reader view replaces the WebBrowser, so the generated PDF is shown instead
                // of the editor.
                InitPdfView();
                PdfReader.OpenFile(copyPdf, "");
                HtmlTypebtnVisibility = Visibility.Collapsed;
                EditorHtmlbtnVisibility = Visibility.Visible;

                //投标函附件添加
                Attachment att= TbModuleContext.GetDataContex().Configuration.Attachments?.AttachmentList?.Find((a) => a.Token.Equals(MainWindow.filename));
                //只是添加新的投标函，现有的投标函替换，不新加
                if (att == null)
                {
                    TbModuleContext.GetDataContex().Configuration.Attachments?.AttachmentList.Add(new Attachment()
                    {

                        Token = MainWindow.filename,
                        //标题 tbwzy
                        Value = Path.GetFileName(FilePath),
                        DisplayName = PmsConsts.TbAttachmentDisplayName
                    });
                }
                
            }
        }

        /// <summary>
        /// 设置Html模式
        /// </summary>
        public void DesignHtml()
        {
            InitXmxxData();

            if (File.Exists(_htmlFile))
            {
                OpenHtml(_htmlFile);
                HtmlTypebtnVisibility = Visibility.Visible;
                EditorHtmlbtnVisibility = Visibility.Collapsed;
            }

            if (File.Exists(FilePath))
            {
                //如果文件存在，先删除，删除后，wps插件会直接展开pdfview
                File.Delete(FilePath);

                Attachment att = TbModuleContext.GetDataContex().Configuration.Attachments
                .AttachmentList.Find((a) => a.Token.Equals(MainWindow.filename));
               // List.Remove returns false when there is nothing to remove, so a missing
               // attachment does not stop the step.
               TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Remove(att);
            }
            
        }


        /// <summary>
        /// Always rebuilds the page from _htmlFile, not from the htmlPath argument. Edits that were
        /// only in the old working copy are lost; only those that SaveUserInput wrote into the
        /// template come back.
        /// </summary>
        public void OpenHtml(string htmlPath)
        {
            

            EditorHtmlbtnVisibility = Visibility.Collapsed;

            if (!File.Exists(_htmlFile))
                return;

            // Same folder and file name as _tempHtmlFile, so the template overwrites the working
            // copy in place.
            var uri = Path.Combine(AppHelper.AppTempCopeDirByHtml, Path.GetFileName(_tempHtmlFile));

            File.Copy(_htmlFile, uri, true);
            var content = File.ReadAllText(uri, Encoding.UTF8);
            HtmlReplaceStringSave(uri, content);

            WebBrowser web = new WebBrowser();
            HtmlHelper.SetIEVersionHelper.SetIE();
            // The browser loads the file through a file URI built from the absolute path.
            web.Navigate(new Uri(uri));
            PdfView.Content = web;
            
        }

        
        /// <summary>
        /// 将html转成打印效果
        /// </summary>
        /// <param name="phtml">复制出来的html文件</param>
        private void HtmlToPrint(string phtml)
        {
            using (Stream fileStream = new FileStream(phtml, FileMode.Open))
            {
                Encoding encoding = Encoding.GetEncoding("utf-8");
                using (StreamReader sr = new StreamReader(fileStream, encoding))
                {
                    string text = sr.ReadToEnd();
                    string newText = text.Replace("content-color.css", "content-print.css");  //根据地址中的文件替换打印效果
                    using (StreamWriter sw = new StreamWriter(fileStream, encoding))
                    {
                        fileStream.SetLength(0);
                        sw.Write(newText);
                    }
                }
            }

        }


        /// <summary>
        /// webBrowser中保存文件
        /// </summary>
        /// <param name="web"></param>
        /// <param name="fullHtmlUrl"></param>
        public void HtmlSave(WebBrowser web, string fullHtmlUrl)
        {
            try
            {
                mshtml.HTMLDocument doc = web.Document as mshtml.HTMLDocument;
                string html = doc?.documentElement.outerHTML;
                html = HtmlDocTypeHead + html;
                HtmlDocument docobj = new HtmlDocument();
                docobj.LoadHtml(html);
                docobj.Save(fullHtmlUrl, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                BundleActivator.log.Error(ex);
            }
        }

        /// <summary>
        /// XHTML 1.0 Strict doctype placed ahead of the serialised DOM by HtmlSave.
        /// </summary>
        private static readonly string HtmlDocTypeHead = "<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Strict//EN\""
                                          + " \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">";
            /// <summary>
            /// /win 如果需要替换掉属性值，改用此方法
            /// </summary>
            /// <param name="fullHtmlUrl"></param>
            /// <param name="xml"></param>
            public void HtmlReplaceStringSave(string fullHtmlUrl, string xml)
        {
            try
            {
                File.WriteAllText(fullHtmlUrl, ReplaceValue(xml), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                BundleActivator.log.Error(ex);
            }
        }

        /// <summary>
        /// 替换值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ReplaceValue(string str)
        {
            foreach (var attributeItem in AttributeItems)
            {
                str = str.Replace("[" + attributeItem.Attribute + "]", attributeItem.Value);
            }

            //替换日期
            str = str.Replace("[Year]", DateTime.Now.Year.ToString());
            str = str.Replace("[Month]", DateTime.Now.Month.ToString());
            str = str.Replace("[Day]", DateTime.Now.Day.ToString());

            return str;
        }


        /// <summary>
        /// 将Html文件转换为Pdf文件
        /// </summary>
        public string Convert2Pdf(string uri, string name)
        {
            string dir = Path.GetDirectoryName(uri);
            string newCopHtml = dir + "\\" + name + ".htm";
            string newPdf = dir + "\\" + name + ".pdf";

            File.Copy(uri, newCopHtml, true);//无法直接浏览的显示出来的proe需要要改后缀名
            HtmlToPrint(newCopHtml);//将转成dat的html文件转成打印的样子
            try
            {
                PdfConverter converter = new PdfConverter();
                ////去掉所有编码文件
                converter.PdfDocumentOptions.EmbedFonts = false;

                converter.PdfDocumentOptions.ShowFooter = false;
                converter.PdfDocumentOptions.ShowHeader = false;
                //生成可复制文本pdf
                converter.PdfDocumentOptions.GenerateSelectablePdf = true;
                converter.PdfDocumentOptions.JpegCompressionEnabled = true;
                
                converter.BatchConversion = true;
                converter.SavePdfFromUrlToFile(newCopHtml, newPdf);
                File.Delete(newCopHtml);//删除复制的dat文件,需要生成pdf后才能删除
                return newPdf;
            }
            catch (Exception ex)
            {
                BundleActivator.log.Error(ex);
               return null;
            }


        }

        /// <summary>
        /// 打开阅读Pdf文件
        /// </summary>
        public void OpenPdf()
        {
            PdfReader?.OpenFile(FilePath, "");

            HtmlTypebtnVisibility = Visibility.Collapsed;
            EditorHtmlbtnVisibility = Visibility.Visible;
        }



        private ContentControl _pdfview;
        /// <summary>
        /// Raises a change notification so the view rebinds when InitPdfView swaps modules or
        /// OpenHtml puts a WebBrowser in as Content.
        /// </summary>
        public ContentControl PdfView
        {
            get { return _pdfview; }
            set
            {
                _pdfview = null;
                _pdfview = value;
                RaisePropertyChanged("PdfView");
            }
        }

        // 关于将金额数字转化为中文大写的方法的相关算法
        private  bool StringIsNumber(string str)
        {
            double value;
            return double.TryParse(str, out value);
        }
        /// <summary>
        /// 小写金额转化为中文大写
        /// </summary>
        /// <param name="LowerMoney">小写金额,如123.45</param>
        /// <returns>金额的中文大写，如壹佰贰拾叁元肆角伍分</returns>
        public string MoneyToChinese(string LowerMoney)
        {
            if (!StringIsNumber(LowerMoney))
            {
                return "";
            }
            bool IsNegative = false; // 是否是负数
            if (LowerMoney.Trim().Substring(0, 1) == "-")
            {
                // 是负数则先转为正数
                LowerMoney = LowerMoney.Trim().Remove(0, 1);
                IsNegative = true;
            }
            string strLower = null;
            string strUpart = null;
            string strUpper = null;
            int position = 0;
            // 保留两位小数 123.489→123.49　　123.4→123.4
            LowerMoney = Math.Round(double.Parse(LowerMoney), 2).ToString();
            if (LowerMoney.IndexOf(".") > 0)
            {
                if (LowerMoney.IndexOf(".") == LowerMoney.Length - 2)
                {
                    LowerMoney = LowerMoney + "0";
                }
            }
            else
            {
                LowerMoney = LowerMoney + ".00";
            }
            strLower = LowerMoney;
            position = 1;
            strUpper = "";
            // Walks the digits from right to left. position 1 is fen, 2 is jiao, 3 is the decimal
            // point (written as 元), and 4 is the units digit, which takes no place word. From 5
            // upward come 拾, 佰, 仟, 万, then 拾, 佰, 仟, 亿, then 拾, 佰, 仟, 万. Beyond 16 positions a
            // digit gets no place word. For "1005.50" the loop builds 壹仟零佰零拾伍元伍角零分.
            while (!(position > strLower.Length))
            {
                switch (strLower.Substring(strLower.Length - position, 1))
                {
                    case ".":
                        strUpart = "元";
                        break;
                    case "0":
                        strUpart = "零";
                        break;
                    case "1":
                        strUpart = "壹";
                        break;
                    case "2":
                        strUpart = "贰";
                        break;
                    case "3":
                        strUpart = "叁";
                        break;
                    case "4":
                        strUpart = "肆";
                        break;
                    case "5":
                        strUpart = "伍";
                        break;
                    case "6":
                        strUpart = "陆";
                        break;
                    case "7":
                        strUpart = "柒";
                        break;
                    case "8":
                        strUpart = "捌";
                        break;
                    case "9":
                        strUpart = "玖";
                        break;
                }
                switch (position)
                {
                    case 1:
                        strUpart = strUpart + "分";
                        break;
                    case 2:
                        strUpart = strUpart + "角";
                        break;
                    case 3:
                        // Position 3 is the decimal point, which the first switch has already
                        // turned into 元; position 4 is the units digit and takes no place word.
                        strUpart = strUpart ?? "";
                        break;
                    case 4:
                        strUpart = strUpart ?? "";
                        break;
                    case 5:
                        strUpart = strUpart + "拾";
                        break;
                    case 6:
                        strUpart = strUpart + "佰";
                        break;
                    case 7:
                        strUpart = strUpart + "仟";
                        break;
                    case 8:
                        strUpart = strUpart + "万";
                        break;
                    case 9:
                        strUpart = strUpart + "拾";
                        break;
                    case 10:
                        strUpart = strUpart + "佰";
                        break;
                    case 11:
                        strUpart = strUpart + "仟";
                        break;
                    case 12:
                        strUpart = strUpart + "亿";
                        break;
                    case 13:
                        strUpart = strUpart + "拾";
                        break;
                    case 14:
                        strUpart = strUpart + "佰";
                        break;
                    case 15:
                        strUpart = strUpart + "仟";
                        break;
                    case 16:
                        strUpart = strUpart + "万";
                        break;
                    default:
                        strUpart = strUpart ?? "";
                        break;
                }
                strUpper = strUpart + strUpper;
                position = position + 1;
            }
            // Collapses zeros in the spelled-out form. Tracing 壹仟零佰零拾伍元伍角零分: 零拾 and 零佰 each become
            // 零, 零零 becomes 零, and 零分 becomes 整, which gives 壹仟零伍元伍角整. The order matters, because
            // later patterns expect the runs of zeros already merged.
            strUpper = strUpper.Replace("零拾", "零");
            strUpper = strUpper.Replace("零佰", "零");
            strUpper = strUpper.Replace("零仟", "零");
            strUpper = strUpper.Replace("零零零", "零");
            strUpper = strUpper.Replace("零零", "零");
            strUpper = strUpper.Replace("零角零分", "整");
            strUpper = strUpper.Replace("零分", "整");
            strUpper = strUpper.Replace("零角", "零");
            strUpper = strUpper.Replace("零亿零万零元", "亿元");
            strUpper = strUpper.Replace("亿零万零元", "亿元");
            strUpper = strUpper.Replace("零亿零万", "亿");
            strUpper = strUpper.Replace("零万零元", "万元");
            strUpper = strUpper.Replace("零亿", "亿");
            strUpper = strUpper.Replace("零万", "万");
            strUpper = strUpper.Replace("零元", "元");
            strUpper = strUpper.Replace("零零", "零");
            // 对壹元以下的金额的处理
            if (strUpper.Substring(0, 1) == "元")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "零")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "角")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "分")
            {
                strUpper = strUpper.Substring(1, strUpper.Length - 1);
            }
            if (strUpper.Substring(0, 1) == "整")
            {
                strUpper = "零元整";
            }

            if (IsNegative == true)
            {
                return "负" + strUpper;
            }
            else
            {
                return strUpper;
            }
        }

        /// <summary>
        /// 关闭时，释放sdk打开的文件
        /// </summary>
        public void Dispose()
        {
            PdfReader?.CloseFile();
        }
    }
}
