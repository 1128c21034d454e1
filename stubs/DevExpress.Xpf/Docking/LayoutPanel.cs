// Stand-in for DevExpress.Xpf.Docking.LayoutPanel: a panel with an optional caption above its content.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class LayoutPanel : HeaderedContentControl
    {
        private object _caption;
        private bool _showCaption = true;
        private GridLength _itemWidth = new GridLength(1, GridUnitType.Star);

        public object Caption
        {
            get { return _caption; }
            set { _caption = value; UpdateHeader(); }
        }

        public bool ShowCaption
        {
            get { return _showCaption; }
            set { _showCaption = value; UpdateHeader(); }
        }

        public bool AllowClose { get; set; } = true;

        public GridLength ItemWidth
        {
            get { return _itemWidth; }
            set
            {
                _itemWidth = value;
                // A star width leaves the size unset, so its ratio is ignored, unlike DevExpress.
                Width = value.IsAbsolute ? value.Value : double.NaN;
            }
        }

        private void UpdateHeader()
        {
            Header = _showCaption ? _caption : null;
        }
    }
}
