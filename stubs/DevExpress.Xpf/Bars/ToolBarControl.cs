// Stand-in for DevExpress.Xpf.Bars.ToolBarControl: a plain WPF toolbar holding the bar items.
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class ToolBarControl : ToolBar
    {
    }
}
