/*
 * Opens the check-result window for a 投标 database file against the 招标 database stored in the same
 * folder, working only on temporary copies of both files. DoCheck returns true when the check
 * leaves HasMustError unset. It returns false when the 招标 file is missing, HasMustError is set or
 * the check throws.
 */
using System;
using System.IO;
using ServiceContract.drarolia.Check;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.View;
using WPF.PMSUI.views;
using ServiceContract.drarolia.Public;
using System.Windows;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Service
{
    public class CheckViewService : ICheckView
    {
        private CheckResultWindow _view;
        /// <summary>
        /// Keeps the window in _view so DoCheck can reach its Vm right after creating it.
        /// </summary>
        private Window CheckViewWindow(string dbFile, string dbFile2,bool isKzjPrj)
        {
            _view = new CheckResultWindow(dbFile, dbFile2, isKzjPrj);
            return _view;
        }

        private static Window GetActiveWind()
        {
            return PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext) as Window;
        }

        /// <summary>
        /// 打开校审界面
        /// </summary>
        /// <param name="dbFile"></param>
        /// <returns></returns>
        public bool DoCheck(string dbFile,bool isKzjPrj = false)
        {
            if (!Directory.Exists(AppHelper.AppTempCopeDir))
            {
                Directory.CreateDirectory(AppHelper.AppTempCopeDir);
            }
            var result = false;
            //招标清单复制到一个临时文件，防止打开工具时修改到招标清单了
            var dbKzj = Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid().ToString());
            File.Copy(dbFile, dbKzj, true);
            //从招标目录查找
            var dbZb = Path.Combine(Path.GetDirectoryName(dbFile), AppHelper.DbName);
            if (!File.Exists(dbZb))
            {
                BundleActivator.Log.ErrorFormat("招标清单文件不存在：{0}", dbZb);
                BZMessageBoxEx.Error("招标清单不存在！");
                return false;
            }
            var zbFile = Path.Combine(AppHelper.AppTempCopeDir, Guid.NewGuid().ToString());
            File.Copy(dbZb, zbFile, true);
            var win = CheckViewWindow(dbKzj, zbFile, isKzjPrj);
            var viewModel = _view.Vm;//生成一个vm，保证 rev在前
            try
            {
                // The dialog is shown modally only when NoViewCheck returns true. Otherwise
                // HasMustError is read straight away without showing a window.
                if (viewModel.NoViewCheck())
                    win.ShowDialog();
                result = viewModel.HasMustError;
            }
            catch (Exception ex)
            {
                // An exception is treated like a HasMustError result, so DoCheck returns false.
                result = true;
                BundleActivator.Log.Error(BundleActivator.Log, ex);
            }
            finally
            {//释放资源
                // Disposing in finally releases the view model whether the check completed or
                // threw.
                viewModel.Dispose();
            }
            return !result;
        }
    }
}
