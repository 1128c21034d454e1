/*
 * Supports the wizard that creates a bid project from a tender file. Setting ZbFilePath does all
 * of the import work. It copies the file into a temp folder, unpacks and 7z-extracts it into a new
 * GUID-named folder, and reads the template configuration XML to fill ProjectName, ProjectBM,
 * SectionName and SectionCode. EdtTargetName and EdtTargetPath describe where the new project will
 * be written. Their path is built from DefaultPath, the name and a fixed extension, and the folder
 * part can be changed through PathCommand.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using WPF.PMSUI.views;
using log4net;
using System.Reflection;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Public;
using System.IO;
using System.Windows.Forms;
using PMZip;

namespace PMSCore.ViewModel
{
    public class NewTbWizardViewModel : ViewModelBase
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string _zbFilePath;
        public string ZbFilePath
        {
            get { return _zbFilePath; } 
            set
            {
                _zbFilePath = value;

                // On a missing file, the new value is kept, but the setter returns without raising
                // ZbFilePath or reading any summary values.
                if (!File.Exists(_zbFilePath))
                {
                    BZMessageBoxEx.Error("招标文件不存在！！");
                    return;
                }
                if (!Directory.Exists(AppHelper.AppTempCopeDir))//如果不存在临时目录则创建
                {
                    Directory.CreateDirectory(AppHelper.AppTempCopeDir);
                }
                // This is a plain concatenation, so it relies on AppTempCopeDir ending with a
                // directory separator. An earlier copy with the same file name is overwritten.
                TempZbFile = AppHelper.AppTempCopeDir + Path.GetFileName(_zbFilePath);//临时的招标文件
                File.Copy(_zbFilePath, TempZbFile,true);
                //解压
                bool bUnpackFile = FileDoc.UnPackFile(TempZbFile, "", FileType.FILE_TYPE_ZB);
                if (!bUnpackFile)
                {
                    ErrorWrap.Log(Log, null, "unpack file error..");
                    BZMessageBoxEx.Error("解析招标文件失败！！");
                }

                // A fresh GUID folder per selection keeps each extraction separate from earlier
                // ones.
                UnzipDirectory = Path.Combine(AppHelper.AppTemporaryDir, Guid.NewGuid().ToString());
                if (!Directory.Exists(UnzipDirectory))
                {
                    Directory.CreateDirectory(UnzipDirectory);
                }
                bool Bun7z=PmZipUtils.Un7Z(TempZbFile, UnzipDirectory, "");
                if (!Bun7z)
                {
                    ErrorWrap.Log(Log, null, "Un7Z file error..");
                    BZMessageBoxEx.Error("解压招标文件失败！！");
                    return;
                }
                var zbpath = Path.Combine(UnzipDirectory, PmsConsts.TbTemplateFile);
                // Expects the summary title with SummaryTitleToken to exist and to have at least
                // one item. Its child items are then scanned, and tokens other than the four known
                // ones are ignored. If a token appears twice, the later value wins.
                var configuration = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(zbpath, System.Text.Encoding.UTF8, true);
                if (configuration != null)
                {
                    var LocalSummarys = configuration.Summarys.SummaryTitleList.Find(a => a.Token.Equals(PmsConsts.SummaryTitleToken))
                            .SummaryItemList[0].SummaryItemList;
                    foreach (var localSummary in LocalSummarys)
                    {
                        if (localSummary.Token.Equals(PmsConsts.TokenZbProjectName))
                        {
                            ProjectName = localSummary.Value;
                        }
                        else if (localSummary.Token.Equals(PmsConsts.TokenZbProjectBm))
                        {
                            ProjectBM = localSummary.Value;
                        }
                        else if (localSummary.Token.Equals(PmsConsts.TokenZbSectionName))
                        {
                            SectionName = localSummary.Value;
                        }
                        else if (localSummary.Token.Equals(PmsConsts.TokenZbSectionCode))
                        {
                            SectionCode = localSummary.Value;
                        }
                    }
                }
                RaisePropertyChanged("ZbFilePath");
            }
        }
        /// <summary>
        /// Set by the ZbFilePath setter to the working copy that is unpacked and extracted.
        /// </summary>
        public string TempZbFile;
        /// <summary>
        /// Set by the ZbFilePath setter to the folder holding the extracted tender contents.
        /// </summary>
        public string UnzipDirectory;
        private string projectName;
        public string ProjectName
        { 
            get
            {
                return projectName;
            }
            set
            {
                projectName = value;
                RaisePropertyChanged("ProjectName");
            }
        }
        private string _projectBM;
        public string ProjectBM 
        { 
            get { return _projectBM; }
            set
            {
                _projectBM = value;

                RaisePropertyChanged("ProjectBM");
            }
        }
        private  string _sectionName;
        public string SectionName
        { 
            get { return _sectionName; }
            set
            {
                _sectionName = value;
                RaisePropertyChanged("SectionName");
            }
        }
        private  string _sectionCode;
        public string SectionCode
        { 
            get { return _sectionCode; }
            set
            {
                _sectionCode = value;
                RaisePropertyChanged("SectionCode");
            }
        }

        /// <summary>
        /// Set once in the constructor and used as a string prefix, so it is expected to end with a
        /// separator.
        /// </summary>
        public string DefaultPath { get; set; }
        public string SourceFileName { get; set; }


        private string _dtTargetPath = "";
        /// <summary>
        /// Equal values are ignored, so no notification is raised when the path does not change.
        /// </summary>
        public string EdtTargetPath
        {
            get => _dtTargetPath;
            set
            {
                if (_dtTargetPath == value) return;
                _dtTargetPath = value;
                RaisePropertiesChanged("EdtTargetPath");
            }
        }

        private string _edtTargetName = "";
        /// <summary>
        /// Setting a name rebuilds the whole target path and discards any folder chosen through
        /// PathCommand. For example, the name "foo" gives DefaultPath + "foo" + ExtTbprjEx.
        /// </summary>
        public string EdtTargetName
        {
            get => _edtTargetName;
            set
            {
                _edtTargetName = value;
                EdtTargetPath = DefaultPath + _edtTargetName + PmsConsts.ExtTbprjEx;
                RaisePropertiesChanged("EdtTargetName");
            }
        }

        public NewTbWizardViewModel()
        {
            DefaultPath = AppHelper.AppMyProjectDir;
            EdtTargetPath = DefaultPath + _edtTargetName + PmsConsts.ExtTbprj;
        }

        public ICommand FileCommand => DelegateCommandFactory.Create(OnFileCommand);

        public ICommand PathCommand => DelegateCommandFactory.Create(OnPathCommand);

        /// <summary>
        /// The dialog result is not checked. A cancel leaves SelectedPath empty, which triggers the
        /// early return. Otherwise the current file name is kept and moved into the chosen folder.
        /// </summary>
        private void OnPathCommand()
        {
            FolderBrowserDialog fbd=  new FolderBrowserDialog();
            fbd.ShowDialog();
            var path = fbd.SelectedPath;
            if (path==string.Empty|| !Directory.Exists(path))
            {
                return;
            }
            var fileName = Path.GetFileName(EdtTargetPath);
            if (!string.IsNullOrEmpty(fileName))
            {
                EdtTargetPath = Path.Combine(path, fileName);
            }
        }

        /// <summary>
        /// Although Multiselect is enabled, only the first selected file is used. ZbFilePath is set
        /// first so that extraction and the summary fields are done before the target name is
        /// derived from the tender file name.
        /// </summary>
        private void OnFileCommand()
        {
            //source file
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = PmsConsts.FilterZbfile,
                Multiselect=true,
            };
            if (dialog.ShowDialog() == true)
            {
                ZbFilePath = dialog.FileName;
                EdtTargetPath = DefaultPath + _edtTargetName + PmsConsts.ExtTbprjEx;
                EdtTargetName = Path.GetFileNameWithoutExtension(ZbFilePath);
            }
        }
    }
}
