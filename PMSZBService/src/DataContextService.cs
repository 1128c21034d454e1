/*
 * Each file to open is routed by its detected type, and that type also decides the bid kind
 * recorded on the context. The helper unpacks the file under a root folder, and the context is
 * then loaded and tagged. Every failure is logged and returns null. Saving and releasing go back
 * through the same helper, and releasing is chosen by the bid kind set when the file was opened.
 */
using System.IO;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.zb;

namespace PMSZBService
{
    /// <summary>
    /// Opens tender, supplementary and control-price projects into a ZbDataContext and saves or
    /// releases them, through ZbDataContextHelper.
    /// </summary>
    class DataContextService : IZbDataContextBuilder
    {
        /// <summary>
        /// 由已解开的招标文件目录生成DataContext
        /// </summary>
        public IZbDataContext CreateDataContext(string unzipPath)
        {
            // No file check, unpacking or Load happens here, unlike the two-argument overload
            // below.
            return new ZbDataContext(unzipPath);
        }

        /// <summary>
        /// 打开招标项目、补充工程项目、招标文件或控制价文件，解到临时目录
        /// </summary>
        public IZbDataContext CreateDataContext(string rootpath, string filename)
        {
            if (!File.Exists(filename))
            {
                BundleActivator.Log.Error("文件不存在:" + filename);
                return null;
            }
            // Attributes are reset to Normal, clearing read-only, before the helper opens the
            // file.
            File.SetAttributes(filename, FileAttributes.Normal);
            FileType fileType = ZbDataContextHelper.GetFileType(filename);
            BidFileType bidFileType;
            // For example, Pmszbprj and Pmszb both become BidFileType.Pmszbprj, while
            // Pmframesszbprj and PmframeZbys both become PmszbprjPmframe.
            switch (fileType)
            {
                case FileType.Pmszbprj:
                case FileType.Pmszb:
                    bidFileType = BidFileType.Pmszbprj;
                    break;
                case FileType.Pmframesszbprj:
                case FileType.PmframeZbys:
                    bidFileType = BidFileType.PmszbprjPmframe;
                    break;
                case FileType.Pmkzj:
                    bidFileType = BidFileType.Pmkzj;
                    break;
                default:
                    // 控制价文件（SaveKzjFile）是不带文件头的压缩包
                    if (!Path.GetFileName(filename).Contains(PmsConsts.ContainsExtKzjFile))
                    {
                        BundleActivator.Log.Error("无效文件类型:" + filename);
                        return null;
                    }
                    // From here on, a file matched by name is opened and tagged exactly like a
                    // detected Pmkzj file.
                    fileType = FileType.Pmkzj;
                    bidFileType = BidFileType.Pmkzj;
                    break;
            }
            // A null or empty rootpath falls back to the application's temporary folder.
            var dataContext = new ZbDataContext(string.IsNullOrEmpty(rootpath) ? AppHelper.AppTemporaryDir : rootpath, filename);
            if (!ZbDataContextHelper.OpenProject(dataContext, fileType))
            {
                BundleActivator.Log.Error("打开文件失败:" + filename);
                return null;
            }
            dataContext.Load();
            // The bid kind is assigned after Load, so the value chosen above is the one the caller
            // sees.
            dataContext.BidFileType = bidFileType;
            return dataContext;
        }

        public FileType GetFileType(string filename)
        {
            return ZbDataContextHelper.GetFileType(filename);
        }

        /// <summary>
        /// 保存招标（控制价）项目
        /// </summary>
        public bool SaveDataContext(IZbDataContext dataContext)
        {
            return ZbDataContextHelper.SaveProject(dataContext);
        }

        /// <summary>
        /// 生成招标文件；控制价项目生成控制价文件
        /// </summary>
        public bool ReleaseZbFile(IZbDataContext dataContext, string filename)
        {
            // With a null context the comparison yields false, so control falls through to
            // SaveZbFile with that null.
            if (dataContext?.BidFileType == BidFileType.Pmkzj)
            {
                return ZbDataContextHelper.SaveKzjFile(dataContext, filename);
            }
            return ZbDataContextHelper.SaveZbFile(dataContext, filename);
        }
    }
}
