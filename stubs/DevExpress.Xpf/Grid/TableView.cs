// Stand-in for DevExpress.Xpf.Grid.TableView: the grid's view options. The stand-in grid has no
// group panel and its cells edit through their templates, so both options are only kept.
namespace DevExpress.Xpf.Grid
{
    public class TableView
    {
        public bool ShowGroupPanel { get; set; }

        public bool AllowEditing { get; set; }
    }
}
