// Stand-in for DevExpress.Xpf.Bars.BarButtonItem: a toolbar button (Content, Command) whose
// IsVisible can be set.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarButtonItem : Button
    {
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
