/*
 * Shows one button that imports a pricing file. On click it asks for an XML file and stores its
 * path in AppHelper.InputChoseFile. It then runs the input command registered under the bid's
 * ImportTbType token.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;

namespace PMSInputModelService.View
{
    /// <summary>
    /// The bid tree's "已标价工程量清单（软件版格式）" module: the user picks the pricing XML, which the
    /// input action named by the bid's InputInterface (ImportTbType) imports.
    /// </summary>
    public class QdInputView : ModulePart
    {
        public QdInputView()
        {
            var button = new Button { Content = "导入工程量清单", Padding = new Thickness(12, 4, 12, 4), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top, Margin = new Thickness(12) };
            button.Click += (sender, e) => Import();
            Content = button;
        }

        private static void Import()
        {
            var tbConsole = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext)) as ITbConsole;
            var dialog = new OpenFileDialog { Filter = "工程量清单(*.xml)|*.xml" };
            // Because the null check comes first, no dialog opens when the active main window is
            // not an ITbConsole.
            if (tbConsole == null || dialog.ShowDialog() != true)
            {
                return;
            }
            // The path is set before the action is looked up and run, so it is already in place
            // when the action starts.
            AppHelper.InputChoseFile = dialog.FileName;
            var actions = PlatFormHelper.GetInputCommandSvr(BundleActivator.BundleContext).GetAllAction();
            // A missing config or type becomes the empty token. Unless an action is registered
            // under it, nothing runs and nothing is reported.
            if (actions.TryGetValue(tbConsole.TbDataContext.InputInterfaceConfig?.ImportTbType ?? "", out var action))
            {
                action();
            }
        }
    }
}
