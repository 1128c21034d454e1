using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPF.PMSUI.Common
{
    /// <summary>
    /// A GridView row that draws a line at the right edge of each column and along its bottom.
    /// The lines are redrawn on each arrange, so they follow column resizing.
    /// </summary>
    public class GridViewRowPresenterWithGridLines : GridViewRowPresenter
    {
        private static readonly Pen LinePen = CreatePen();

        private readonly DrawingGroup _lines = new DrawingGroup();

        private static Pen CreatePen()
        {
            Pen pen = new Pen(Brushes.LightGray, 1);
            pen.Freeze();
            return pen;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            Size size = base.ArrangeOverride(arrangeSize);
            using (DrawingContext context = _lines.Open())
            {
                double x = 0;
                if (Columns != null)
                {
                    foreach (GridViewColumn column in Columns)
                    {
                        x += column.ActualWidth;
                        context.DrawLine(LinePen, new Point(x - 0.5, 0), new Point(x - 0.5, size.Height));
                    }
                }
                context.DrawLine(LinePen, new Point(0, size.Height - 0.5), new Point(x, size.Height - 0.5));
            }
            return size;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.DrawDrawing(_lines);
        }
    }
}
