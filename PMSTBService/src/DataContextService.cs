/*
 * Opens, saves and releases bid project files. Opening runs in two phases: a background task loads
 * the file and, for an encrypted bid file, obtains and checks a CA service and copies the file to
 * a temporary name, while a loading page is shown modally. After the page closes, the caller's
 * thread decrypts with that same CA service and checks the file-format version. Releasing saves
 * the project under a temporary .tmp name, saves it with the project's crypt type after checking
 * the CA lock against the bidder name, and for lock-based types writes a second copy with the PMCA
 * service.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using log4net;
using PMSFramework.Service;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.tb;
 
using ServiceContract.drarolia.Public;
using System.Windows.Threading;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;
using System.Threading.Tasks;
namespace PMSTBService
{
    internal class DataContextService:ITbDataContextBuilder
    {
        /// <summary>
        /// A new page is created on each CreateDataContext call. Every exit path of the background
        /// task closes it, and the caller waits in ShowDialog until that happens.
        /// </summary>
        private LoadingPage Tip { get; set; }
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 获取当前激活的Window
        /// </summary>
        /// <returns></returns>
        private Window GetActiveWind()
        {

            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        /// <summary>
        /// 生成DataContext,如果是投标文件执行解密
        /// </summary>
        /// <param name="rootpath"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public ITbDataContext CreateDataContext(string rootpath, string filename)
        {
            BidFileInfor bidInfor = null;
            ICaService caSvr = null;
            TbDataContext dataContext = null;
            Tip = new LoadingPage(GetActiveWind(),false);
            Tip?.SetProgress(0, "");
            // The task assigns the captured bidInfor, caSvr and dataContext, so the code after the
            // wait reads the values it set. It returns dataContext on success and null on any
            // failure.
            Task<ITbDataContext> task = new Task<ITbDataContext>(() =>
            {
              
            try
            {
            // Setting Normal attributes clears flags such as read-only before the file is opened.
            File.SetAttributes(filename, FileAttributes.Normal);
 
                using (FileDoc fileDoc = new FileDoc())
                {
                    dataContext = new TbDataContext(AppHelper.AppTemporaryDir, filename);
                    // A null bidInfor marks a plain project. That project is handed to Un7ZProject
                    // instead of going through the CA checks, and a false result there rejects the
                    // file.
                    fileDoc.LoadFromFile(filename, out bidInfor);
                   //普通标书
                    if (null == bidInfor)
                    {
                    if (!TbDataContextHelper.Un7ZProject(dataContext))
                        {
                            BundleActivator.Log.Error("无效文件类型!");
                            Tip?.Close();
                            return null;
                        }
                        dataContext.BidFileType = BidFileType.File;
                        Tip?.Close();
                        return dataContext;
                    }
                  
                   var caFactoryReference = BundleActivator.BundleContext.GetServiceReference<ICaServiceFactory>();
                    var caFactory = BundleActivator.BundleContext.GetService<ICaServiceFactory>(caFactoryReference);
                    if (null == caFactory)
                    {
                        BundleActivator.Log.Error("获取CA工厂失败!");
                        Tip?.Close();
                        return null;
                    }
                    //获取需要的加密方式
                    string tmpFileCryptType = bidInfor.FileCryptType;
                    //判断是否是中立互信的加密方式
                    bool isZLHXConst= ((tmpFileCryptType.Equals("PMCA") || tmpFileCryptType.Equals("PMCA_LH")) ||
                          tmpFileCryptType.Equals("CAHelper"));
                    // PMCA, PMCA_LH and CAHelper are treated as the neutral type here and skip the
                    // serial-number comparison below. Any other type must match the recorded
                    // serial.
                    caSvr = caFactory.CreateCaService(tmpFileCryptType);
                    if (null == caSvr)
                    {
                        BundleActivator.Log.Error("CA服务不存在!");
                        Tip?.Close();
                        return null;
                    }
                    // Init must succeed first; because of short-circuiting, SelectCaCert is never
                    // tried when Init fails.
                    if (!caSvr.Init() || !caSvr.SelectCaCert())
                    {
                        BundleActivator.Log.Error("未找到CA锁!");
                        Tip?.Close();
                        return null;
                    }
                    //如果不是中立互信的加密方式，检查插入的CA锁与编制投标文件恩CA锁是否一致
                    if (!isZLHXConst)
                    {
                        string readSn = caSvr.GetCertSerialNumber();
                       // The comparison applies only when PmsConsts.CaSnValue is set, so an empty
                       // value lets any inserted lock pass. On a mismatch the message box is
                       // queued on the UI dispatcher, because this code runs inside the task.
                       if ((!string.IsNullOrEmpty(PmsConsts.CaSnValue)) && (!readSn.Equals(PmsConsts.CaSnValue)))
                        {
                            BundleActivator.Log.Error("加密序列号与锁序列号不一致，请确认插入的锁是否正确！投标文件中：["+ PmsConsts.CaSnValue + "]----插入的CA锁["+ readSn + "]");
                           System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new System.Action(()=> {
                               BZMessageBoxEx.Error("加密序列号与锁序列号不一致，请确认插入的锁是否正确！投标文件中：[" + PmsConsts.CaSnValue + "]----插入的CA锁[" + readSn + "]");
                           }));
                           Tip?.Close();
                            return null;
                        }
                    }

                    // A file whose status is Tbbz is rejected even after all the CA checks have
                    // passed.
                    if (bidInfor.FileStatus== FileStatus.Tbbz)
                    {
                        BundleActivator.Log.Error("非投标文件类型!");
                        Tip?.Close();
                        return null;
                    }
                    //解密文件
                    if (!Directory.Exists(AppHelper.AppTempCopeDir))
                    {
                        BundleActivator.Log.Error(AppHelper.AppTempCopeDir);
                        Directory.CreateDirectory(AppHelper.AppTempCopeDir);
                    }

                    //取得现在的解密文件
                    string localDocPath = System.IO.Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid().ToString());
                    // The bid file is copied to a Guid-named file in the temp copy directory, and
                    // bidInfor is repointed at that copy. This way the decryption after the wait
                    // reads the copy instead of the file the user chose.
                    File.Copy(bidInfor.FileName, localDocPath, true);
                    bidInfor.FileName = localDocPath;
                    dataContext.BidFileType = BidFileType.EncrypTbFile;
                    Tip?.Close();
                    return dataContext;
                }
            }
            catch (Exception e)
            {
                ErrorWrap.Log(Log, e, "打开文件失败" + filename);
                Tip?.Close();
                return null;
            }
            });
            task.Start();
            Tip?.ShowDialog("正在打开文件...");
            // Decryption and the version check run here, on the caller's thread after the dialog
            // closes, and only for encrypted bid files; a plain project was already unpacked
            // inside the task. dataContext is non-null here because a non-null result is that same
            // object.
            if (task.Result!=null && dataContext.BidFileType ==BidFileType.EncrypTbFile)
            {
                if (!TbDataContextHelper.OpenTbFile(bidInfor, dataContext, caSvr))
                {
                    BundleActivator.Log.Error("打开文件失败"+filename);
                    Tip?.Close();
                    return null;
                }
                // A version mismatch rejects the file, so the method returns null even though
                // decryption succeeded.
                if (!this.CheckVerson(dataContext.TemporaryPath))
                {
                    Tip?.Close();
                    return null;
                }
            }
           
            // By this point the task has already finished, since it closed the dialog before
            // returning.
            return task.Result;
        }

        /// <summary>
        /// 检查文件版本是否一致
        /// </summary>
        /// <param name="temPath"></param>
        private bool CheckVerson(string temPath) {
            try
            {
                // The project's file format version is compared with the program's own
                // version.ini; a project without one is accepted, as a tender without one is.
                PMSFramework.Utils.Ini version = new PMSFramework.Utils.Ini(temPath+"\\version.ini");
                string clientversion = version.ReadValue("version", "tfileformat");
                string serversion = new PMSFramework.Utils.Ini(AppHelper.AppversionPath).ReadValue("version", "tfileformat");
                // Example: tfileformat 3 in the project against 4 in the program returns false,
                // while an empty project value returns true. Any exception, such as one from a
                // missing file, is logged and also yields true.
                if (clientversion != string.Empty && !serversion.Equals(clientversion))
                {
                    ErrorWrap.Log(Log, null, "文件版本"+ clientversion+"与软件版本"+serversion+"不一致!");
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {

                ErrorWrap.Log(Log,e, "配置文件不存在!");
                return true;
            }
        }
        /// <summary>
        /// 关联招标文件生成dataContext
        /// </summary>
        /// <param name="zbDataContext"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public ITbDataContext CreateDataContext(ServiceContract.drarolia.zb.IZbDataContext zbDataContext, string filename)
        {
            // Builds the context from a linked tender context and marks it as a plain file, so no
            // CA checks or decryption follow.
            var tbDataContext = new TbDataContext(zbDataContext, AppHelper.AppTemporaryDir, filename);
            tbDataContext.BidFileType = BidFileType.File;
            return tbDataContext;
        }

        /// <summary>
        /// Reads the TBFile key of the SaveAsExt section. A read that throws is logged and yields
        /// an empty string, which ReleaseBidFile treats as having no configured extension.
        /// </summary>
        private string GetTbSaveFileExt(string file)
        {
        
            PMSFramework.Utils.Ini ini = new PMSFramework.Utils.Ini(file);
            try
            {
                return ini.ReadValue("SaveAsExt", "TBFile");
            }
            catch (Exception e)
            {

                ErrorWrap.Log(Log, e, "");
                return "";
            }
        }

        public FileType GetFileType(string filename)
        {
            return TbDataContextHelper.GetFileType(filename);
        }
        /// <summary>
        /// 生成投标文件-自己编制
        /// </summary>
        /// <param name="tbDataContext"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool ReleaseBidFile(ITbDataContext tbDataContext ,string filename)
        {
            try
            {
              
            
                // oldfilename keeps the user's target path for SaveTbFile, while the project
                // itself is saved under a .tmp name in the temp copy directory. For example,
                // D:\out\bid.abc gives bid.tmp in that directory.
                var oldfilename = filename;
                string tmpPath = AppHelper.AppTempCopeDir;
                string tmpFileName =  System.IO.Path.GetFileNameWithoutExtension(filename);
                string newFileName = System.IO.Path.Combine(tmpPath, tmpFileName)  + ".tmp";
                tbDataContext.FileName = newFileName;
                //先保存项目信息
                if (!this.SaveDataContextUseBuild(tbDataContext))
                {
                    return false;
                }
                //投标文件加密类型
                string tmpFileCryptType = tbDataContext.JmClass;
                // The bidder name is found by taking the summary title with token NodeTokenTb,
                // then its first summary item, then the entry in that item's list with token
                // TokenTbr. The null-conditional steps give null when a title, list or entry along
                // the way is null.
                string tmpTbr = tbDataContext?.BulidConfiguration?.Summarys?.SummaryTitleList?.Find(a=>a.Token.Equals(PmsConsts.NodeTokenTb))?.SummaryItemList[0]?.SummaryItemList?.Find(a=>a.Token.Equals(PmsConsts.TokenTbr))?.Value;
                //获取CA工厂
                var caFactoryReference = BundleActivator.BundleContext.GetServiceReference<ICaServiceFactory>();
                var caFactory = BundleActivator.BundleContext.GetService<ICaServiceFactory>(caFactoryReference);
                //获取CA服务
                var caSvr = caFactory.CreateCaService(tmpFileCryptType);
                if (null == caSvr)
                {
                    BundleActivator.Log.Error("获取CA服务失败!");
                    return false;
                }
                //判断是否是CA服务
                bool isCA = ((tmpFileCryptType.Equals("PMCA") || tmpFileCryptType.Equals("CAHelper")) || tmpFileCryptType.Equals("CAHelper"));
                //如果不是CA服务需要校验CA锁
                if (!isCA)
                {
                    if (!caSvr.Init() || !caSvr.SelectCaCert())
                    {
                        BundleActivator.Log.Error("未找到CA锁!");
                        BZMessageBoxEx.Error("证书初始化失败！请检查CA锁！",BundleActivator.GetMainWindow());
                        return false;
                    }
                  
                     string tmpCaTbr = caSvr.GetCertificateName();
                    if (!tmpCaTbr.Equals(tmpTbr))
                    {
                        BundleActivator.Log.Error("CA锁中投标单位名称["+ tmpCaTbr + "]与项目信息中投标单位名称["+ tmpTbr + "]不一致");
                        BZMessageBoxEx.Error("CA锁中投标单位名称["+  tmpCaTbr + "]与项目信息中投标单位名称["+  tmpTbr + "]不一致!");
                        return false;
                    }
                    // Any earlier serial is removed before the new one is added, so ValidationInfo
                    // holds only the serial of the lock used for this release.
                    if (PmsConsts.ValidationInfo.ContainsKey(PmsConsts.CaSnToken))
                    {
                        PmsConsts.ValidationInfo.Remove(PmsConsts.CaSnToken);
                    }
                    PmsConsts.ValidationInfo.Add(PmsConsts.CaSnToken, caSvr.GetCertSerialNumber());
                }
 
                // SaveTbFile receives the CA service, crypt type, bidder name and the user's
                // target path. If it fails, the .tmp project file named by FileName is removed.
                bool saved = TbDataContextHelper.SaveTbFile(tbDataContext, caSvr, tmpFileCryptType, tmpTbr, oldfilename);
                if (!saved)
                {
                    if (File.Exists(tbDataContext.FileName))
                    {
                        File.Delete(tbDataContext.FileName);
                    }

                    return false;
                }
                //如果是CA加密方式，到此结束
                if (isCA)
                {
                }
                else
                {

                    // For lock-based types a second copy is produced with the PMCA service. Its
                    // extension comes from Config.ini in the project's temporary path, or is
                    // .未加密投标文件 when none is configured. For example, a configured .xyz turns
                    // D:\out\bid.abc into D:\out\bid.xyz.
                    string configIniPath = tbDataContext.TemporaryPath + "\\Config.ini";
                    string tmpsaveFileExt = GetTbSaveFileExt(configIniPath);
                    if (!tmpsaveFileExt.Equals(""))
                    {

                        var caSvr2 = caFactory.CreateCaService("PMCA");
                        tbDataContext.FileName = System.IO.Path.ChangeExtension(tbDataContext.FileName, tmpsaveFileExt);
                        var oldfilename2 = System.IO.Path.ChangeExtension(oldfilename, tmpsaveFileExt);
                        // The project is saved again under the renamed temporary file before
                        // SaveTbFile runs. The method's result becomes the outcome of this second
                        // save, replacing the first.
                        saved = SaveDataContextUseBuild(tbDataContext) && TbDataContextHelper.SaveTbFile(tbDataContext, caSvr2, "PMCA", tmpTbr, oldfilename2);
                        if (!saved)
                        {
                            if (File.Exists(tbDataContext.FileName))
                            {
                                File.Delete(tbDataContext.FileName);
                            }
                        }
                        else
                        {
                            // On success, FileName points at the final copy beside the user's
                            // target instead of the temporary file.
                            tbDataContext.FileName = oldfilename2;
                        }
                    }
                    else
                    {
                        tmpsaveFileExt = ".未加密投标文件";
                        //生成未加密文件
                        var caSvr2 = caFactory.CreateCaService("PMCA");
                        tbDataContext.FileName = System.IO.Path.ChangeExtension(tbDataContext.FileName, tmpsaveFileExt);
                        var oldfilename2 = System.IO.Path.ChangeExtension(oldfilename, tmpsaveFileExt);
                        // These are the same steps as in the configured-extension branch, using
                        // the fixed extension instead.
                        saved = SaveDataContextUseBuild(tbDataContext) && TbDataContextHelper.SaveTbFile(tbDataContext, caSvr2, "PMCA", tmpTbr, oldfilename2);
                        if (!saved)
                        {
                            if (File.Exists(tbDataContext.FileName))
                            {
                                File.Delete(tbDataContext.FileName);
                            }
                        }
                        else
                        {
                            tbDataContext.FileName = oldfilename2;
                        }

                    }
                }
                return saved;
            }
            catch (Exception e)
            {
                // Any exception is logged, and the file that FileName last pointed to is removed
                // before returning false.
                BundleActivator.Log.Error($"投标文件生成失败！原因：{e}");
                if (File.Exists(tbDataContext.FileName))
                {
                    File.Delete(tbDataContext.FileName);
                }

                return false;
            }
        }

        /// <summary>
        /// 保存投标文件
        /// </summary>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        public bool SaveDataContext(ITbDataContext dataContext)
        {
            // Saves through SaveProject, whereas releasing goes through SaveProjectUseBuild via
            // SaveDataContextUseBuild.
            return TbDataContextHelper.SaveProject(dataContext);
        }
        /// <summary>
        /// 保存投标文件
        /// </summary>
        /// <param name="dataContext"></param>
        /// <returns></returns>
        public bool SaveDataContextUseBuild(ITbDataContext dataContext)
        {
            return TbDataContextHelper.SaveProjectUseBuild(dataContext);
        }
    }
}
