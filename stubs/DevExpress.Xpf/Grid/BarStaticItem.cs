// Stand-in for DevExpress.Xpf.Bars.BarStaticItem: a bar item showing static content that reports
// double-clicks as ItemDoubleClick.
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Bars
{
    public class BarStaticItem : ContentControl
    {
        public event ItemClickEventHandler ItemDoubleClick;

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ItemDoubleClick?.Invoke(this, new ItemClickEventArgs());
        }
    }
}
