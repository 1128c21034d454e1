// Stand-in for DevExpress.Xpf.Grid.GridColumn: a column's header and the template of its cells
// (the row item is the cell's data context).
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn
    {
        public object Header { get; set; }

        public DataTemplate CellTemplate { get; set; }
    }
}
