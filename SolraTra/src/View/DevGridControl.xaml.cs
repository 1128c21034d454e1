/*
 * Code-behind for a user control that only loads its XAML layout and holds no logic.
 */
using System.Windows.Controls;

namespace SolraTra.View
{
    /// <summary>
    /// 	DevGridControl.xaml 的交互逻辑
    /// </summary>
    public partial class DevGridControl : UserControl
    {
        public DevGridControl()
        {
            InitializeComponent();
        }
    }
}
