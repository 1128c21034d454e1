/*
 * Hosts the method library's activity list; the code-behind only loads the content defined in
 * XAML.
 */
#region Imports

using System.Windows.Controls;

#endregion Imports

namespace SolraTra.View
{
    /// <summary>
    /// 方法库活动集
    /// </summary>
    public partial class ActivityTemplateList : UserControl
    {
       
        public ActivityTemplateList()
        {
            InitializeComponent();
        }
    }
}
