/*
 * Backs the PDF print screen by hosting a PDF reader module, listing the PDF attachments of the
 * bid data context, and printing or exporting the nodes the user has ticked. The constructor
 * creates the viewer. The host then sets TbModuleContext, calls Init to fill PDFList, and calls
 * UpdateModule to show the first file. Changing SelectedItem opens that file in the viewer.
 * Printing a node whose token is PmsConsts.BusToken first shows a modal bookmark chooser, and that
 * chooser's Closed handler does the print using the shared NoprintList and SelectedItem.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using PMSCommonApi.PDF;
using PMSPDFHelperByITextSharp;
using PMSTBPDFPrint.View;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using WPF.PMSUI.views;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using MessageBox = System.Windows.MessageBox;

namespace PMSTBPDFPrint.ViewModel
{
    public class PdfPrintViewModel : ViewModelBase
    {
        private ObservableCollection<PdfTreeNode> _pdfList;
        /// <summary>
        /// Filled from the bookmark chooser when it closes and passed to PDFHelper.PrintShow. It
        /// keeps its last value if the closing sender is not a chooser.
        /// </summary>
        public List<int> NoprintList = new List<int>();

        /// <summary>
        /// The viewer control cast to IPdfReader. If the module does not implement it, this is
        /// null: selection opens nothing, and batch print, export and SetPdfListIsCheck do nothing.
        /// </summary>
        private IPdfReader PdfReader
        {
            get;
            set;
        }

        public ICommand DocPrintCommand
        {
            // Each read builds a new command object that wraps the handler.
            get
            {
                return DelegateCommandFactory.Create<object>(OnDocPrintCommand);
            }
        }

        public ICommand BatchDocPrintCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(OnBatchDocPrintCommand);
            }
        }

        public ICommand ExportFileCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(OnExportFileCommand);
            }
        }

        public ObservableCollection<PdfTreeNode> PDFList
        {
            get { return _pdfList; }
            set
            {
                _pdfList = value;
                RaisePropertiesChanged("PDFList");
            }
        }

        public ITbModuleContext TbModuleContext
        {
            get;set;
        }

        /// <summary>
        /// Folder that attachment file names are combined with. Init sets it from either the
        /// temporary path or the build path.
        /// </summary>
        private string BuildPath;

        private ContentControl _pdfview;

        public ContentControl PdfView
        {
            get { return _pdfview; }
            set { _pdfview = null; _pdfview = value; RaisePropertyChanged("PdfView"); }
        }

        private PdfTreeNode _selectNode;

        public PdfTreeNode SelectedItem
        {
            get { return _selectNode; }
            // Setting a different node also points the reader at that node's file and opens it.
            // Setting the same node returns early.
            set
            {
                if (_selectNode == value)
                    return;
                _selectNode = value;
                RaisePropertiesChanged("SelectedItem");
                if (PdfReader != null)
                {
                    PdfReader.FileName = _selectNode.FileName;
                    PdfReader?.OpenFile(_selectNode.FileName, "");
                }
            }
        }

        public PdfPrintViewModel()
        {
            PDFList = new ObservableCollection<PdfTreeNode>();
            // TbModuleContext has not been assigned while the constructor runs, so the ?.
            // operators pass null for the label and ref here.
            PdfView =
                BundleActivator.GetModuleSvr()
                    .CreateModule(null, PdfReaderUtils.StrModuleTokenRenvara, TbModuleContext?.Label, TbModuleContext?.Ref, "") as ContentControl;
            PdfReader = PdfView as IPdfReader;
            PdfReader?.SetBrowerType(PdfBrowerType.bptFreeFile);
        }

        /// <summary>
        /// Requires TbModuleContext to be set first. It appends to PDFList without clearing it, so
        /// a second call adds every node again. For example, BuildPath C:\tmp and attachment value
        /// a.pdf give FileName C:\tmp\a.pdf.
        /// </summary>
        public void Init()
        {
            // For encrypted files, attachments and the temporary folder come from the active main
            // window's console, while display names still come from TbModuleContext's
            // Configuration. If the main window is not an ITbConsole, nothing is added.
            if (TbModuleContext.GetDataContex().BidFileType == BidFileType.EncrypTbFile)
            {
                var activeWorkBench = PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext);
                var module =
                    PlatFormHelper.GetMainWindow(activeWorkBench)
                        as ITbConsole;
                if (module != null)
                {
                    BuildPath = module.TbDataContext.TemporaryPath;
                    foreach (Attachment attachment in module.TbDataContext.Configuration.Attachments.AttachmentList)
                    {
                        var ext = Path.GetExtension(attachment.Value);
                        if (string.IsNullOrEmpty(ext))
                            continue;
                        // An exact ordinal compare, so an extension with different casing is
                        // skipped.
                        if (!ext.Equals(PmsConsts.ExtPdf))
                            continue;
                        string nodeName = attachment.Token;
                        // The display name is the Text of the directory entry with the same token.
                        // It falls back to the attachment token when no entry matches.
                        FileDirectory fileDir =
                            TbModuleContext.GetDataContex().Configuration.FileDirectorys.DirectoryList.Find(
                                a => a.Token.Equals(attachment.Token));
                        if (fileDir != null)
                        {
                            nodeName = fileDir.Text;
                        }
                        PDFList.Add(new PdfTreeNode
                        {
                            NodeName = nodeName,
                            NodeToken = attachment.Token,
                            NodeContent = Path.Combine(BuildPath, attachment.Value),
                            FileName = Path.Combine(BuildPath, attachment.Value)
                        });
                    }
                }
            }
            else
            {
                // Other file types read from the build path and build configuration. Each node
                // also gets a copy of its own data as its child node.
                BuildPath = TbModuleContext.GetDataContex().BuildPath;
                foreach (Attachment attachment in TbModuleContext.GetDataContex().BulidConfiguration.Attachments.AttachmentList)
                {
                    var ext = Path.GetExtension(attachment.Value);
                    if (string.IsNullOrEmpty(ext))
                        continue;
                    if (!ext.Equals(PmsConsts.ExtPdf))
                        continue;

                    string nodeName = attachment.Token;
                    FileDirectory fileDir =
                        TbModuleContext.GetDataContex().BulidConfiguration.FileDirectorys.DirectoryList.Find(
                            a => a.Token.Equals(attachment.Token));
                    if (fileDir != null)
                    {
                        nodeName = fileDir.Text;
                    }
                    PDFList.Add(new PdfTreeNode
                    {
                        NodeName = nodeName,
                        NodeToken = attachment.Token,
                        NodeContent = Path.Combine(BuildPath, attachment.Value),
                        FileName = Path.Combine(BuildPath, attachment.Value),
                        PdfTreeNodeList =
                            new PdfTreeNode()
                            {
                                NodeName = nodeName,
                                NodeToken = attachment.Token,
                                NodeContent = Path.Combine(BuildPath, attachment.Value),
                                FileName = Path.Combine(BuildPath, attachment.Value)
                            }
                    });
                }
            }
        }

        /// <summary>
        /// Shows the first node's file without changing SelectedItem; an empty list does nothing.
        /// </summary>
        public void UpdateModule()
        {
            if (PDFList.Count > 0)
            {
                PdfReader?.OpenFile(PDFList[0].FileName, "");
            }
        }

        /// <summary>
        /// obj must be a PdfTreeNode. Assigning it to SelectedItem also loads it in the viewer
        /// before printing.
        /// </summary>
        public void OnDocPrintCommand(object obj)
        {
            SelectedItem = (PdfTreeNode) obj;
            if (SelectedItem.NodeToken.Equals(PmsConsts.BusToken))
            {
                // ShowDialog is modal and Closed fires while it runs, so printing happens before
                // this method returns.
                var messageBox =
                    new ChoseBookMartpage((List<Dictionary<string, object>>)PDFHelper.GetBookMark(SelectedItem.FileName),
                        PDFHelper.GetNumberOfPages(SelectedItem.FileName));
                messageBox.Closed += new EventHandler(ChoseBookMartpage_Closed);
                messageBox.ShowDialog();
            }
            else
                PDFHelper.PrintShow(SelectedItem.FileName, new List<int>());
        }

        /// <summary>
        /// Prints the file of SelectedItem, so SelectedItem must still be the node the chooser was
        /// opened for. Both print paths set it before showing the dialog.
        /// </summary>
        void ChoseBookMartpage_Closed(object sender, EventArgs e)
        {
            var fm = sender as ChoseBookMartpage;
            if (fm != null) NoprintList = fm.NoPrintList;
            PDFHelper.PrintShow(SelectedItem.FileName, NoprintList);
        }

        /// <summary>
        /// Walks the ticked top-level nodes in list order and makes each one SelectedItem, so the
        /// viewer follows along and the Closed handler prints the right file. Each BusToken node
        /// shows its own modal chooser before the loop moves on.
        /// </summary>
        public void OnBatchDocPrintCommand(object obj)
        {
            if (null != PdfReader)
            {
                foreach (PdfTreeNode node in PDFList)
                {
                    if (node.IsSelected)
                    {
                        SelectedItem = node;
                        PdfReader.FileName = node.FileName;
                        if (node.NodeToken.Equals(PmsConsts.BusToken))
                        {
                            var messageBox =
                                new ChoseBookMartpage((List<Dictionary<string, object>>)PDFHelper.GetBookMark(node.FileName),
                                    PDFHelper.GetNumberOfPages(node.FileName));
                            messageBox.Closed += new EventHandler(ChoseBookMartpage_Closed);
                            messageBox.ShowDialog();
                        }
                        else
                            PDFHelper.PrintShow(node.FileName, new List<int>());
                    }
                }
            }
        }

        /// <summary>
        /// Copies each ticked node whose file exists into the chosen folder, named NodeName plus
        /// PmsConsts.ExtPdf, overwriting any file of that name. Two nodes with the same NodeName
        /// therefore leave only the later copy. The info message appears only when at least one
        /// file was copied, and copy exceptions are not caught here.
        /// </summary>
        public void OnExportFileCommand(object obj)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                string foldername = folder.SelectedPath;
                if (null != PdfReader)
                {
                    var isEx = false;
                    foreach (PdfTreeNode node in PDFList)
                    {
                        if (node.IsSelected && File.Exists(node.FileName))
                        {
                            var filename = Path.GetFileName(node.FileName);
                            if (string.IsNullOrEmpty(filename))
                                continue;
                            isEx = true;
                            File.Copy(node.FileName, Path.Combine(foldername, node.NodeName + PmsConsts.ExtPdf), true);
                        }
                    }
                    if (isEx)
                    {
                        BZMessageBoxEx.Info("导出成功！！", null);
                    }

                }
            }
        }

        /// <summary>
        /// Ticks or unticks every top-level node; child nodes held in PdfTreeNodeList are left
        /// unchanged.
        /// </summary>
        public void SetPdfListIsCheck(bool ischeck)
        {
            if (null != PdfReader)
            {
                foreach (PdfTreeNode node in PDFList)
                {
                    node.IsSelected = ischeck;
                }
            }
        }

    }
}
