// Stand-in for DevExpress.Xpf.Grid.GridControl: shows ItemsSource as rows with one column per
// GridColumn (a WPF ListView with a GridView inside).
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(GridControl),
            new PropertyMetadata(null, (d, e) => ((GridControl)d)._list.ItemsSource = (IEnumerable)e.NewValue));

        private readonly ListView _list = new ListView();
        private readonly GridView _gridView = new GridView();

        public GridControl()
        {
            _list.View = _gridView;
            Content = _list;
            Columns.CollectionChanged += (s, e) => RebuildColumns();
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// None: only the declared Columns are shown.
        /// </summary>
        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        /// <summary>
        /// Only kept; DevExpress's grid renders through this view.
        /// </summary>
        public TableView View { get; set; }

        private void RebuildColumns()
        {
            _gridView.Columns.Clear();
            foreach (GridColumn column in Columns)
            {
                // Copied only when Columns changes, so later changes to a column's Header or
                // template don't show, unlike DevExpress's columns.
                _gridView.Columns.Add(new GridViewColumn { Header = column.Header, CellTemplate = column.CellTemplate });
            }
        }
    }

    public enum AutoGenerateColumnsMode
    {
        None
    }
}
