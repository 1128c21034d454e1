// Stand-in for DevExpress.Xpf.Docking.LayoutGroup: lays its panels out side by side (Horizontal)
// or one above the other (Vertical), the last one taking the rest of the room.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class LayoutGroup : DockPanel
    {
        private Orientation _orientation = Orientation.Horizontal;

        public LayoutGroup()
        {
            LastChildFill = true;
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                foreach (UIElement child in Children)
                    SetDock(child, DockOf());
            }
        }

        private Dock DockOf() => _orientation == Orientation.Horizontal ? Dock.Left : Dock.Top;

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            if (visualAdded is UIElement added)
                SetDock(added, DockOf());
        }
    }
}
