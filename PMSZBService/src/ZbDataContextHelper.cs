using System;
using System.IO;
using WPF.PMSUI.WaitControl;
using ServiceContract.drarolia.zb;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using PMSZBService;
using ServiceContract.drarolia;
using ServiceContract.drarolia.CustomSingInformation;

namespace PMSZBService
{
    /// <summary>
    /// Packs and unpacks project files. Projects and tender files are 7z archives of a folder with
    /// a FileDoc header. Control-price files are plain zips. A modal wait page is shown while an
    /// archive is being made.
    /// </summary>
    class ZbDataContextHelper
    {
        static log4net.ILog Log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// One wait page is shared by all saves. It is replaced before each packing task starts and
        /// closed by that task.
        /// </summary>
        private static LoadingPage Tip
        {
            get;
            set;
        }
        /// <summary>
        /// 保存招标文件
        /// </summary>
        /// <param name="zbDataContext"></param>
        /// <returns></returns>
        public static bool SaveProject(IZbDataContext zbDataContext)
        {
            if (zbDataContext == null)
            {
                Log.Error("zbDataContext is null");
                return false;
            }

            // The extension for the kind is appended only if FileName does not already contain it
            // anywhere. Any other kind keeps the default file type and leaves the name unchanged.
            FileType fileType = default(FileType);
            if (zbDataContext.BidFileType == BidFileType.Pmszbprj)
            {
                fileType = FileType.Pmszbprj;
                if (!zbDataContext.FileName.Contains(PmsConsts.ExtZbprjExtend))
                {
                    zbDataContext.FileName = zbDataContext.FileName + PmsConsts.ExtZbprjExtend;
                }
            }
            else if (zbDataContext.BidFileType == BidFileType.PmszbprjPmframe)
            {
                fileType = FileType.Pmframesszbprj;
                if (!zbDataContext.FileName.Contains(PmsConsts.ExtAddprjExtend))
                {
                    zbDataContext.FileName = zbDataContext.FileName + PmsConsts.ExtAddprjExtend;
                }
            }
            else if (zbDataContext.BidFileType == BidFileType.Pmkzj)
            {
                fileType = FileType.Pmkzj;
                if (!zbDataContext.FileName.Contains(PmsConsts.ExtKzjprjExtend))
                {
                    zbDataContext.FileName = zbDataContext.FileName + PmsConsts.ExtKzjprjExtend;
                }
            }

            // The settings are written into the working folder first so that the archive made from
            // it contains them.
            bool result = zbDataContext.Save();
            if (result == false)
            {
                Log.Error("save error");
                return false;
            }
            else
            {
                if (!Directory.Exists(Path.GetFullPath(zbDataContext.FileName)))
                {
                    // Creates the target file's folder before packing.
                    var dir = Path.GetDirectoryName(zbDataContext.FileName);
                    if (dir != null) Directory.CreateDirectory(dir);
                }
                
                Tip = new LoadingPage(GetActiveWind(), false);

                // Packing runs on a worker thread while ShowDialog holds this thread. Tip.Close is
                // called on every path out of the task before task.Result is read.
                var task = new System.Threading.Tasks.Task<bool>(() =>
                {
                    // Compresses at 7-Zip level 3 on the 0 to 9 scale. An empty password means no
                    // encryption.
                    var result1 = PMZip.PmZipUtils.Zip7Z(zbDataContext.TemporaryPath, zbDataContext.FileName, "", 3);
                    if (result1 == false)
                    {
                        Log.Error("压缩文件失败!");
                        Tip?.Close();
                        return false;
                    }

                    // The header is written onto the finished archive, so this step must come
                    // after the compression step.
                    result1 = FileDoc.PackFile(zbDataContext.FileName, "", fileType, zbDataContext.MajVer, zbDataContext.MinVer, 2, zbDataContext);
                    if (result1 == false)
                    {
                        Log.Error("写文件头错误!");
                        Tip?.Close();
                        return false;
                    }
               
                    Tip?.Close();
                    return true;
                });
                task.Start();
                Tip?.ShowDialog("正在压缩文件,请稍候...");
                // Blocks until the worker has finished.
                return task.Result;
            }
        }
        private static System.Windows.Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as System.Windows.Window;
        }

        /// <summary>
        /// If no ICustomSingInformation service is registered, this counts as success and the
        /// release goes ahead without it.
        /// </summary>
        private static bool BuildCustomInformation()
        {
            var customService = PlatFormHelper.GetBundleService<ICustomSingInformation>(BundleActivator.BundleContext);
            if (customService == null)
            {
                return true;
            }
            return customService.BuildSingInformationToConfiguration();
        }

        /// <summary>
        /// 生成招标文件
        /// </summary>
        /// <param name="zbDataContext"></param>
        /// <param name="bulidfileName"></param>
        /// <returns></returns>
        public static bool SaveZbFile(IZbDataContext zbDataContext, string bulidfileName)
        {
            if (zbDataContext == null)
            {
                Log.Error("zbDataContext is null");
                return false;
            }

            if (!BuildCustomInformation())
            {
                Log.Error("Failed to BuildCustomInformation");
                return false;
            }

            // Only tender and frame projects can be released here. Control-price projects go
            // through SaveKzjFile.
            FileType fileType = default(FileType);
            if (zbDataContext.BidFileType == BidFileType.Pmszbprj)
            {
                fileType = FileType.Pmszb;
            }
            else if (zbDataContext.BidFileType == BidFileType.PmszbprjPmframe)
            {
                fileType = FileType.PmframeZbys;
            }
            else
            {
                Log.Error("filetype error");
                return false;
            }
            bool result = zbDataContext.Save();
            if (result == false)
            {
                Log.Error("save error");
                return false;
            }
            else
            {
                if (!Directory.Exists(Path.GetFullPath(zbDataContext.FileName)))
                {
                    var dir = Path.GetDirectoryName(zbDataContext.FileName);
                    if (dir != null) Directory.CreateDirectory(dir);
                }

                Tip = new LoadingPage(GetActiveWind(), false);

                var task = new System.Threading.Tasks.Task<bool>(() =>
                {
                    // Packs the build folder into bulidfileName. FileName and the working folder
                    // are left as they are.
                    var result1 = PMZip.PmZipUtils.Zip7Z(zbDataContext.BuildPath, bulidfileName, "", 3);
                    if (result1 == false)
                    {
                        Log.Error("压缩文件失败!");
                        Tip?.Close();
                        return false;
                    }
                    
                    result1 = FileDoc.PackFile(bulidfileName, "", fileType, zbDataContext.MajVer, zbDataContext.MinVer, 2, zbDataContext);
                    if (result1 == false)
                    {
                        Log.Error("写文件头错误!");
                        Tip?.Close();
                        return false;
                    }
                 
                    Tip?.Close();
                    return true;
                });
                task.Start();
                Tip?.ShowDialog("正在压缩文件,请稍候...");
                return task.Result;
            }
        }

        /// <summary>
        /// 生成kzj招标文件
        /// </summary>
        /// <param name="zbDataContext"></param>
        /// <param name="bulidfileName"></param>
        /// <returns></returns>
        public static bool SaveKzjFile(IZbDataContext zbDataContext, string bulidfileName)
        {
            if (zbDataContext == null)
            {
                Log.Error("zbDataContext is null");
                return false;
            }
            bool result = zbDataContext.Save();
            if (result == false)
            {
                Log.Error("save error");
                return false;
            }
            else
            {
                // Save has just written the build copy. This marks every item under the "zb"
                // summary title as read-only in that copy only, so the working folder keeps
                // editable items. Index 0 must exist for each "zb" title.
                var configurPath = Path.Combine(zbDataContext.BuildPath, PmsConsts.ZbTemplateFile);
                var configuration = XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(configurPath, System.Text.Encoding.UTF8);
                if (configuration != null)
                {
                    foreach (var summaryTitle in configuration.Summarys.SummaryTitleList)
                    {
                        if (summaryTitle.Token.Equals("zb"))
                        {
                            foreach (var summaryItem in summaryTitle.SummaryItemList[0].SummaryItemList)
                            {
                                summaryItem.IsReadOnly = "1";
                            }
                        }
                    }
                    XmlSerializerHelper.XmlSerializeToFile(configuration, configurPath, System.Text.Encoding.UTF8);
                    Log.Info("SaveCfgXml finish..");
                }

                if (!Directory.Exists(Path.GetFullPath(zbDataContext.FileName)))
                {
                    var dir = Path.GetDirectoryName(zbDataContext.FileName);
                    if (dir != null) Directory.CreateDirectory(dir);
                }

                Tip = new LoadingPage(GetActiveWind(), false);
                Tip?.SetProgress(0, "");

                var task = new System.Threading.Tasks.Task<bool>(() =>
                {
                    // Writes a plain zip without a FileDoc header, which is why opening a
                    // control-price file skips the CRC check.
                    var result1 = PMZip.PmZipUtils.ZipPmFile(zbDataContext.BuildPath, bulidfileName, "");
                    if (result1 == false)
                    {
                        Log.Error("压缩文件失败!");                     
                        Tip?.Close();
                        return false;
                    }
                    Tip?.Close();
                    return true;
                });
                task.Start();
                Tip?.ShowDialog("正在压缩文件,请稍候...");
                return task.Result;
            }
        }

        /// <summary>
        /// Control-price files are unzipped directly. Other files must pass the CRC check, then
        /// have their header removed, be unpacked with 7-Zip, and have the header written back onto
        /// the file.
        /// </summary>
        public static bool OpenProject(IZbDataContext zbDataContext, FileType packFileType)
        {
            if (packFileType == FileType.Pmkzj)
            {
                // The path is joined with '\', which PmZipUtils converts to '/' when not running
                // on Windows.
                var result = PMZip.PmZipUtils.UnZipPm(zbDataContext.FileName, zbDataContext.TemporaryPath + "\\", "");
                if (result == false)
                {
                    Log.Error("kzjUnZippm file error..");
                    return false;
                }
            }
            else
            {
                if (FileDoc.VerifyFileCrc(zbDataContext.FileName))
                {
                    // UnPackFile is given no output path, and Un7Z then reads FileName itself as a
                    // 7z archive. That is why the header is packed back on afterwards.
                    var result = FileDoc.UnPackFile(zbDataContext.FileName, "", packFileType);
                    if (result == false)
                    {
                        Log.Error("unpack file error..");
                        return false;
                    }
                    var result1 = PMZip.PmZipUtils.Un7Z(zbDataContext.FileName, zbDataContext.TemporaryPath, "");
                    if (result1 == false)
                    {
                        Log.Error("Un7Z file error..");
                        return false;
                    }
                    var result2 = FileDoc.PackFile(zbDataContext.FileName, "", packFileType, zbDataContext.MajVer, zbDataContext.MinVer, 2, zbDataContext);
                    if (result2 == false)
                    {
                        Log.Error("pack file error..");
                        return false;
                    }
                }
                else
                {
                    Log.Error("verify file crc error..");
                    return false;
                }
            }
            return true;
        }

        public static FileType GetFileType(string file)
        {
            Log.Info("file:" + file);
            return FileDoc.GetFileFileType(file);
        }
    }
}
