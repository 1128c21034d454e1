/*
 * Manages one PDF attachment for a module: it resolves a temp-folder file path from the attachment
 * entry whose token matches the context hint, and shows that file in a PDF reader control obtained
 * from the platform. It also supports importing, exporting and clearing the file. An import copies
 * a PDF, or converts a Word file, onto that fixed path and then makes sure an attachment entry
 * exists. Clearing closes the reader, blanks the entry's value and deletes the file.
 * TbModuleContext must be set before Init, LoadPdfFile and the file actions, since they read it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PMSCommonApi.PDF;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia;
using System.Windows.Controls;
using DevExpress.Mvvm;
using log4net;
using Microsoft.Win32;
using ServiceContract.drarolia.Public;
using System.IO;
using System.Reflection;
using PMSPlatFrameWork;
using PMSPlatFrameWork.ui;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;

namespace PMSTBZZPDF.ViewModel
{
    internal class TbpdfViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// The reader is the same object as PdfView, cast to the reader interface. If the created
        /// module does not implement that interface it stays null, and the ?. calls then do
        /// nothing.
        /// </summary>
        private IPdfReader PdfReader { get; set; }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        private string _hint;

        /// <summary>
        /// Fallback file name used when no attachment matches the hint, made of a new GUID followed
        /// by the PDF extension constant. It is also the value given to an attachment that
        /// LoadContext adds.
        /// </summary>
        private string _value = Guid.NewGuid().ToString() + PmsConsts.ExtPdf;

        private ContentControl _pdfview;

        /// <summary>
        /// Static, so a single wait dialog reference is shared by all instances; it is replaced on
        /// every Word import.
        /// </summary>
        private static LoadingPage Tip { get; set; }

        public TbpdfViewModel()
        {
            InitPdfView();
        }

        private void InitPdfView()
        {
            // Runs from the constructor, before TbModuleContext can be set, so the label and ref
            // passed here are null.
            PdfView =
                BundleActivator.GetModuleSvr()
                            .CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara, TbModuleContext?.Label,
                                TbModuleContext?.Ref) as ContentControl;
            PdfReader = PdfView as IPdfReader;

            PdfReader?.SetBrowerType(PdfBrowerType.Webbrowser);
            PdfReader?.DisplayToolbar(1);
            PdfReader?.HideSignButton();
        }

        public void Init()
        {
            // Reset so the emptiness check below can tell when no attachment matched.
            FileName = "";
            if (TbModuleContext == null) return;
            string tempFileFullPath = TbModuleContext.GetDataContex().TemporaryPath;
            _hint = TbModuleContext.Hint;
            foreach (var attachment in TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList)
            {
                // If several entries share the token, the last one decides both FileName and
                // _value.
                if (attachment.Token.Equals(_hint))
                {
                    if (string.IsNullOrEmpty(attachment.Value))
                    {
                        // Writes the new name back into the shared attachment, so later loads find
                        // the same file.
                        attachment.Value = Guid.NewGuid().ToString() + ".pdf";
                    }
                    FileName = Path.Combine(tempFileFullPath, attachment.Value);
                    _value = attachment.Value;
                }
            }
            if (string.IsNullOrEmpty(FileName))
            {
                // When nothing matched, a temp path of C:\tmp and a _value of x.pdf give
                // C:\tmp\x.pdf. No attachment is added until LoadContext runs.
                FileName = Path.Combine(tempFileFullPath, _value);
            }
        }

        public ITbModuleContext TbModuleContext { get; set; }

        public string FileName { get; set; }

        public void LoadPdfFile()
        {
            PdfReader?.SynchronyScrol(0);
            PdfReader?.DisplayToolbar(1);
            PdfReader?.OpenFile(FileName);
        }

        /// <summary>
        /// Matches on the hint, as Init does. The value is blanked rather than the entry removed,
        /// so a later import reuses the token. Errors are logged and swallowed so that clearing
        /// can still continue.
        /// </summary>
        private void RemoveFileInforFromFileManager()
        {
            try
            {
                if (TbModuleContext == null) return;
                // Reads the list through the console's data context, while Init and LoadContext
                // use GetDataContex.
                var attachment =TbModuleContext.GetConsole()
                        .TbDataContext.Configuration.Attachments.AttachmentList.FirstOrDefault(
                            p => p.Token.Equals(TbModuleContext.Hint));
                if (attachment == null) return;
                attachment.Value = "";
            }
            catch (Exception ex)
            {
                ErrorWrap.Log(Log, ex, "RemoveFileInforFromFileManager.Error=");
            }
        }

        public void BtnOut()
        {
            // The current file's extension builds the filter, so .pdf gives a *.pdf filter. The
            // suggested name is the module's Ref.
            var fileExt = Path.GetExtension(FileName);
            string resultPath = string.Empty;
            var sfd = new SaveFileDialog
            {
                Filter = string.Format("导出文件(*{0})|*{1}", fileExt, fileExt),
                FileName = TbModuleContext.Ref
            };
            if (sfd.ShowDialog() == true)
            {
                resultPath = sfd.FileName;
            }
            else
            {
                return;
            }
            // The copy overwrites an existing target. If the source is gone, the user is told and
            // the loss is logged.
            if (File.Exists(FileName))
            {
                File.Copy(FileName, resultPath, true);
                BZMessageBoxEx.Info("导出完成！", null);
            }
            else
            {
                BZMessageBoxEx.Info("文件已丢失！", null);
                ErrorWrap.Log(Log, null, "文件丢失！");
            }
        }

        public void ClearFile()
        {
            // Nothing happens when the file is absent. The reader closes the file before deletion
            // so it is not held open, and the attachment value is blanked before the file is
            // removed.
            if (File.Exists(FileName))
            {
                PdfReader?.CloseFile();
                RemoveFileInforFromFileManager();
                GC.Collect();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// Makes sure an attachment entry with the hint token exists, adding one whose value is
        /// _value if not, then reopens the file when it is present. It always returns true. A null
        /// context throws here, and OpenFile catches and logs that error.
        /// </summary>
        public bool LoadContext()
        {
            var attachment =
                TbModuleContext.GetDataContex()
                    .Configuration.Attachments.AttachmentList.Find(a => a.Token.Equals(_hint));
            if (attachment == null)
                TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Add(new Attachment
                {
                    FileType = "",
                    Relation = "",
                    Token = _hint,
                    Value = _value,
                    DisplayName = PmsConsts.TbAttachmentDisplayName
                });
            if (File.Exists(FileName))
            {
                PdfReader.OpenFile(FileName);
            }
            return true;

        }

        public void GotoPage(ITbModuleContext tbModuleContext)
        {
            TbModuleContext = tbModuleContext;
            // An offset of 0 means no jump, but the context is stored either way.
            if (tbModuleContext.Offset != 0)
            {
                PdfReader.GotoPage(tbModuleContext.Offset);
            }
        }

        public int GetCurrentPage()
        {
            try
            {
                // Any failure, including a null reader, reports page 0.
                return PdfReader.GetCurPdfNum();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        private static System.Windows.Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as System.Windows.Window;
        }

        public void OpenFile()
        {
            // Whatever name the picked file has, its content lands on FileName, so the attachment
            // entry keeps pointing at the same file.
            const string filters = "导入文件(*.pdf;*.PDF;*.doc;*.docx;)|*.pdf;*.PDF;*.doc;*.docx;";
            OpenFileDialog ofd = new OpenFileDialog { Filter = filters, Multiselect = true };
            var isPick = ofd.ShowDialog();
            if (isPick == true)
            {
                // The currently shown file is closed before it can be overwritten.
                PdfReader?.CloseFile();
                var sFile = ofd.FileName;
                // Compares the extension case-insensitively against four constants. Any other type
                // shows a message and returns before the attachment is touched.
                if (!string.Equals(Path.GetExtension(sFile), PmsConsts.ExtPdf, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(Path.GetExtension(sFile), PmsConsts.ExtPdf2, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(Path.GetExtension(sFile), PmsConsts.ExtWord, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(Path.GetExtension(sFile), PmsConsts.ExtWorddocx, StringComparison.OrdinalIgnoreCase))
                {
                    BZMessageBoxEx.Info("不支持的文件格式！", null);
                    return;
                }
                if (string.Equals(Path.GetExtension(sFile), PmsConsts.ExtWord, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(Path.GetExtension(sFile), PmsConsts.ExtWorddocx, StringComparison.OrdinalIgnoreCase))
                {

                    Tip = new LoadingPage(GetActiveWind());
                    // The conversion runs on a task while the wait dialog is shown. Both outcomes
                    // close the dialog, and on failure the user may be offered an online converter
                    // in the browser.
                    var task = new Task<bool>(() =>
                    {
                        if (!AppHelper.WordToPDF(sFile, FileName))
                        {
                            ErrorWrap.Log(Log, null, "word转pdf失败！");
                            if (BZMessageBoxEx.Question("word转pdf失败，是否前往 http://word2.converter.example/ 进行转换？", null))
                            {
                                System.Diagnostics.Process.Start("http://word.converter.example/");
                            }
                            Tip.Close();
                            return false;
                        }
                        Tip.Close();
                        return true;
                    });
                    task.Start();
                    Tip?.ShowDialog("Word转PDF中,请稍候...");
                }
                else
                    File.Copy(sFile, FileName, true);
            }
            // Runs whether or not a file was picked, so a cancelled dialog still adds the
            // attachment entry if it is missing. Only errors from LoadContext are caught and
            // logged here.
            try
            {
                LoadContext();
            }
            catch (Exception ex)
            {
                ErrorWrap.Log(Log, ex, "文件copy失败：");
            }
            GC.Collect();
        }

        public ContentControl PdfView
        {
            get { return _pdfview; }
            set
            {
                _pdfview = null;
                _pdfview = value;
                // Notifies bindings that the reader control has changed.
                RaisePropertyChanged("PdfView");
            }
        }

        public void Dispose()
        {
            // Closes the open file when the view is disposed.
            PdfReader?.CloseFile();
        }

    }
}
