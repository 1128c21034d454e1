/*
 * Modal WPF window implementing ICheckDetail that shows check-result rows in a grid, one group of
 * results per call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.View
{
    /// <summary>
    /// DetailErrorInfo.xaml 的交互逻辑
    /// </summary>
    public partial class DetailErrorInfo : Window, ICheckDetail
    {
        public DetailErrorInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="lists"></param>
        public void ShowDetail(Dictionary<string,List<CheckResultData>> lists)
        {
            // Only the list under the dictionary's first enumerated key is bound; other keys are
            // ignored, and an empty dictionary makes First throw InvalidOperationException.
            DgErrorInfo.ItemsSource = lists[lists.Keys.First()];
            // Blocks the caller until the user closes the window.
            this.ShowDialog();
        }
    }
}
