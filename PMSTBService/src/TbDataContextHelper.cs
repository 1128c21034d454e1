/*
 * Saves tender project folders as 7z archives and opens or writes CA-encrypted bid files. The two
 * save methods first persist the context and then compress a working folder on a background task.
 * While that runs, the UI thread is blocked in a modal LoadingPage, and the task closes the page
 * before returning. OpenTbFile verifies and decrypts a bid file into a temporary archive, then
 * unpacks it into the context's TemporaryPath. SaveTbFile encrypts the project file with a fresh
 * key, writes a headed file, signs that file's MD5 through the CA service and writes it again. All
 * dialogs go through the shared static Tip, which each operation replaces.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using log4net;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using PMZip;
using WPF.PMSUI.WaitControl;

namespace PMSTBService
{
    /// <summary>
    /// Static helpers with no instance state; the only shared state is the Tip dialog and the
    /// logger.
    /// </summary>
    internal class TbDataContextHelper
    {
        /// <summary>
        /// Each long operation assigns a new dialog here, and its background task closes it so that
        /// the blocking ShowDialog call returns.
        /// </summary>
        private static LoadingPage Tip { get; set;}
        private static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns false when the context is null, when Save fails, or when compression fails or
        /// the archive comes out under 10 KB.
        /// </summary>
        public static bool SaveProject(ITbDataContext tbDataContext)
        {
            if (tbDataContext == null)
            {
                ErrorWrap.Log(Log,null, "tbDataContext is null");
                return false;
            }
            // Path.GetExtension yields null only for a null path, and the fallback keeps Equals
            // from throwing; the comparison is ordinal, so differently cased extensions are not
            // extended.
            string ext = Path.GetExtension(tbDataContext.SaveProjectName) ?? "";
            if (ext.Equals(PmsConsts.ExtTbprj))
            {
                tbDataContext.SaveProjectName = tbDataContext.SaveProjectName + PmsConsts.ExtTbprjEx;
            }
            var isSuccess = tbDataContext.Save();
            if (!isSuccess)
            {
                ErrorWrap.Log(Log, null, "save error");
                return false;
            }
            if (!Directory.Exists(Path.GetFullPath(tbDataContext.SaveProjectName)))//如果不存在
            {
                string dir = Path.GetDirectoryName(tbDataContext.SaveProjectName);
                if(dir!=null)Directory.CreateDirectory(dir); //创建新路径
            }

            // The dialog must exist before the task starts, because the task closes it from the
            // worker thread.
            Tip = new LoadingPage(GetActiveWind(), false);
            Tip?.SetProgress(0, "");
            var task = new Task<bool>(() =>
            {
                // Compresses the whole TemporaryPath folder into SaveProjectName, passing 0 as the
                // last argument where SaveProjectUseBuild passes 3.
                var isSccess =
                    PmZipUtils.Zip7Z(
                        tbDataContext.TemporaryPath,
                        tbDataContext.SaveProjectName, "", 0);
                var fi = new FileInfo(tbDataContext.SaveProjectName);
                // The size is whole kilobytes by integer division: a 10239-byte archive gives 9
                // and is rejected, while 10240 bytes gives 10 and passes.
                var msize = fi.Exists ? fi.Length/1024 : 0;
                if (!isSccess || msize < 10)
                {
                    ErrorWrap.Log(Log, null, "压缩文件失败!");
                    Tip?.Close();
                    return false;
                }
                Tip?.Close();
                return true;
            });
            // The task is started before ShowDialog because ShowDialog blocks this thread until
            // the task calls Close; Result then returns the task's outcome.
            task.Start();
            Tip?.ShowDialog("正在压缩文件,请稍候...");
            return task.Result;
        }

        /// <summary>
        /// The `as` cast yields null when the active workbench is not a WPF Window, and the dialog
        /// then gets that null as its owner.
        /// </summary>
        private static System.Windows.Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as System.Windows.Window; ;
        }

 
        /// <summary>
        /// Same flow as SaveProject, but it renames and writes FileName instead of SaveProjectName
        /// and compresses BuildPath instead of TemporaryPath.
        /// </summary>
        public static bool SaveProjectUseBuild(ITbDataContext tbDataContext)
        {
            if (tbDataContext == null)
            {
                ErrorWrap.Log(Log, null, "tbDataContext is null");
                return false;
            }
            string ext = Path.GetExtension(tbDataContext.FileName) ?? "";
            if (ext.Equals(PmsConsts.ExtTbprj))
            {
                tbDataContext.FileName = tbDataContext.FileName + PmsConsts.ExtTbprjEx;
            }
            var isSuccess = tbDataContext.Save();
            if (!isSuccess)
            {
                ErrorWrap.Log(Log, null, "save error");
                return false;
            }


            if (!Directory.Exists(Path.GetFullPath(tbDataContext.FileName)))//如果不存在
            {
                string dir = Path.GetDirectoryName(tbDataContext.FileName);
                if (dir != null) Directory.CreateDirectory(dir);
             }

            Tip = new LoadingPage(GetActiveWind(), false);
            Tip?.SetProgress(0, "");
            var task = new Task<bool>(() =>
            {
                var isSccess =
                    PmZipUtils.Zip7Z(
                        tbDataContext.BuildPath,
                        tbDataContext.FileName, "", 3);
                var fi = new FileInfo(tbDataContext.FileName);
                var msize = fi.Exists ? fi.Length/1024 : 0;
                if (!isSccess || msize < 10)
                {
                    ErrorWrap.Log(Log, null, "压缩文件失败!");
                    // The progress is reset before closing on both the failure and success paths.
                    Tip?.SetProgress(0, "");
                    Tip?.Close();
                    return false;
                }
                Tip?.SetProgress(0, "");
                Tip?.Close();
                return true;
            });
            task.Start();
            Tip?.ShowDialog("正在压缩文件,请稍候...");
            return task.Result;
        }
        /// <summary>
        /// Writes the decrypted content of bidInfo.FileName to zipfile. Nothing is attempted unless
        /// the CA service both initialises and has a certificate selected. It returns false on any
        /// failed check or exception.
        /// </summary>
        private static bool CheckDecryptFileState(BidFileInfor bidInfo, ICaService caSvr, string zipfile)
        {
            string caToken = bidInfo.FileCryptType;
            string strSign = bidInfo.SignData;
            string enCoder = bidInfo.EncryptData;
            Log.Info("caToken:" + caToken + " strSign:" + strSign + " enCoder:" + enCoder);
            try
            {
                if (caSvr.Init() && caSvr.SelectCaCert())
                {
                    Tip = new LoadingPage(GetActiveWind(), false);
                    Tip?.SetProgress(0, "");
                    var task = new Task<bool>(() =>
                    {
                        try
                        {
                        string decode = "";

                        // A signature is required only for the two signed statuses; it must be
                        // non-blank and must verify against FileMd5, the same MD5 that SaveTbFile
                        // signs.
                        if ((bidInfo.FileStatus == FileStatus.LayOutSigned ||
                             bidInfo.FileStatus == FileStatus.EncryptLayoutSigned) && (string.IsNullOrWhiteSpace(strSign) ||
                            !caSvr.VerifyString(bidInfo.FileMd5, strSign))) //验证签名
                        {
                            BundleActivator.Log.Error("签名验证失败!");
                            Tip.Close();
                            return false;
                        }
                        // Only the encrypted statuses recover a key from EncryptData; for other
                        // statuses decode keeps its initial value.
                        if ((bidInfo.FileStatus == FileStatus.Encrypted || bidInfo.FileStatus == FileStatus.EncryptLayoutSigned)
                            && !caSvr.DecryptString(enCoder, out decode))
                        {
                            BundleActivator.Log.Error("解密失败encoder=" + enCoder + "!");
                            Tip.Close();
                            return false;
                        }
                        var isSccess = FileDoc.DescryptFile(bidInfo.FileName, decode, zipfile);
                        if (!isSccess)
                        {
                            BundleActivator.Log.Error("解密文件失败file=" + bidInfo.FileName + "!");
                            Tip.Close();
                            return false;
                        }
                        Tip.Close();
                        return true;
                        }
                        catch (Exception e)
                        {
                            BundleActivator.Log.Error(e);
                            Tip.Close();
                            return false;
                        }
                    });
                    task.Start();
                    Tip?.ShowDialog("正在打开文件...");
                    return task.Result;
                }
                else
                {
                    BundleActivator.Log.Error("CA锁未找到!");
                    return false;
                }
            }
            catch (Exception e)
            {
                BundleActivator.Log.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Unpacks the archive at FileName into TemporaryPath.
        /// </summary>
        public static bool Un7ZProject(ITbDataContext tbDataContext)
        {
            return PmZipUtils.Un7Z(tbDataContext.FileName, tbDataContext.TemporaryPath, "");
        }

        /// <summary>
        /// Same as above with explicit paths, as OpenTbFile uses it for the decrypted temporary
        /// archive.
        /// </summary>
        public static bool Un7ZProject(string zipFile,string zipPath)
        {
            return PmZipUtils.Un7Z(zipFile, zipPath, "");
        }

        /// <summary>
        /// For a "B"-format GUID such as {00112233-4455-6677-8899-aabbccddeeff} (38 characters),
        /// removing braces and hyphens leaves the 32 hex digits.
        /// </summary>
        private static string GetSourceKey(string akey)
        {
            string sourceKey = akey.Replace("{", "");
            sourceKey = sourceKey.Replace("}", "");
            sourceKey = sourceKey.Replace("-", "");
            return sourceKey;
        }

        /// <summary>
        /// Path.GetTempPath ends with a directory separator, so plain concatenation forms a valid
        /// path for the intermediate archive. Both decryption and unpacking must succeed.
        /// </summary>
        public static bool OpenTbFile(BidFileInfor bidInfo, TbDataContext dc, ICaService caSvr)
        {
            var tempZipFile = Path.GetTempPath() + Path.GetFileName(dc.FileName);
            var isSccess = CheckDecryptFileState(bidInfo, caSvr, tempZipFile);
            if (!isSccess)
            {
                ErrorWrap.Log(Log, null, "解密失败!");
                return false;
            }
            isSccess = Un7ZProject(tempZipFile, dc.TemporaryPath);
            if (!isSccess)
            {
                ErrorWrap.Log(Log,null, "解压文件:" + dc.FileName + "失败");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the signed, encrypted bid file in three temporary files under AppTempCopeDir and
        /// overwrites finallyOutFilePath with the result. It returns false if the CA cannot encrypt
        /// the key or if any step throws.
        /// </summary>
        public static bool SaveTbFile(ITbDataContext tbDataContext, ICaService caSvr, string caToken, string bidderName,string finallyOutFilePath)
        {
            // A fresh GUID per call, so every saved file gets its own key.
            var sourceToken = Guid.NewGuid().ToString("B");
            var sourceKey = GetSourceKey(sourceToken); //32位字符串  AES
            string encryptKey;
            try
            {
                // The CA service turns the 32-character key into encryptKey, which is stored in
                // the document alongside the key.
                var isSccess = caSvr.EncryptString(sourceKey, out encryptKey, "");
                if (!isSccess)
                {
                    BundleActivator.Log.Error("CA生成密钥失败!");
                    BundleActivator.Log.Error("CA生成密钥失败!");
                    return false;
                }
                using (var fileDoc = new FileDoc())
                {
                    var fileHead = new FileHeader();
                    // The header starts as Encrypted; it is changed to EncryptLayoutSigned only
                    // after signing, before the second save.
                    fileHead.FileStatus_v1 = (int)FileStatus.Encrypted;
                    // The header keeps a fresh braced token of the same form; the key itself is
                    // stored only in its CA-protected form.
                    fileHead.token_v1 = FileDoc.CodeBytes(Guid.NewGuid().ToString("B"), 39);
                    fileHead.FileMajorVer_v1 = 1;//投标文件
                    fileHead.FileMinorVer_v1 = 0;
                    fileHead.FileType_v1 = (int)FileType.TbDoc;
                    // Project GUID, version and the CA token type are written into fixed-width
                    // header byte fields.
                    fileHead.PrjGuid_v3 = FileDoc.CodeBytes(tbDataContext.Configuration.PrjGuid,39);
                    fileHead.PrjVersion_v3 = FileDoc.CodeBytes(tbDataContext.Configuration.Version,11);
                    fileHead.JM_Class_v2 = FileDoc.CodeBytes(caToken, 21);
                    fileDoc.FileHead = fileHead;
                    fileDoc.Bidder = bidderName;
                    fileDoc.EncryptKey = encryptKey;
                    fileDoc.SourceKey = sourceKey;

                    Log.Info("encryptKey: " + encryptKey);

                    if (!Directory.Exists(AppHelper.AppTempCopeDir))
                    {
                        Directory.CreateDirectory(AppHelper.AppTempCopeDir);
                    }
                    // The first temp name is derived from the project file name and the other two
                    // are GUID-based, so repeated saves do not collide on them.
                    var counterfeitFile = Path.Combine(AppHelper.AppTempCopeDir, Path.GetFileName(tbDataContext.FileName) + ".tmp");
                    var headedFile = Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid() + ".tmp");
                    var encryptedFile = Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid() + ".tmp");

                   
                    // The encrypted content goes to counterfeitFile, which is then reopened as the
                    // document's data stream for SaveToFile.
                    fileDoc.EncryptFile(tbDataContext.FileName, counterfeitFile);
                    fileDoc.DataStream = new FileStream(counterfeitFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);

                    // Saving and reloading gives the MD5 exactly as a reader computes it, which is
                    // the value CheckDecryptFileState later verifies the signature against.
                    fileDoc.SaveToFile(headedFile);
                   
                    BidFileInfor fileInfor;
                    fileDoc.LoadFromFile(headedFile, out fileInfor);
                    string aFileMd5 = fileInfor.FileMd5;

                    string signData;
                    caSvr.SignString(aFileMd5, out signData);


                    fileDoc.SignData = signData;
                    fileHead.FileStatus_v1 = (int)FileStatus.EncryptLayoutSigned;

                    fileDoc.FileHead = fileHead;

                    Log.Info("filemd5:" + aFileMd5 + "  signData: " + signData + "   fileName: " + tbDataContext.FileName);

                    // Second save, now carrying the signature and updated status; File.Copy with
                    // overwrite replaces any existing output.
                    fileDoc.SaveToFile(encryptedFile);
                    File.Copy(encryptedFile, finallyOutFilePath, true);
                }
            }
            catch (Exception e)
            {
                BundleActivator.Log.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delegates to FileDoc.GetFileFileType to read the file type of the given file.
        /// </summary>
        public static FileType GetFileType(string file)
        {
            return FileDoc.GetFileFileType(file);
        }
    }
}
