using System.Windows.Controls;
using System.Windows.Media;

namespace PMSCore
{
    public static class TreeViewItemExtensions
    {
        /// <summary>
        /// Depth counts TreeViewItem ancestors; a top-level item is 0. The while loop runs at most
        /// once because it returns from its body.
        /// </summary>
        public static int GetDepth(this TreeViewItem item)
        {
            TreeViewItem parent;
            while ((parent = GetParent(item)) != null)
            {
                return GetDepth(parent) + 1;
            }
            return 0;
        }

        private static TreeViewItem GetParent(TreeViewItem item)
        {
            var parent = VisualTreeHelper.GetParent(item);

            // Climbs past template elements. Stopping at the TreeView makes the cast below return
            // null, which ends the recursion.
            while (parent != null && !(parent is TreeViewItem || parent is TreeView))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }
    }
}
