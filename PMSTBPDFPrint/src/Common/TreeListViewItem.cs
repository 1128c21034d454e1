/*
 * A TreeViewItem that creates TreeListViewItem children and reports its nesting depth through
 * Level, so row templates can indent by depth.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSTBPDFPrint.Common
{
    public class TreeListViewItem : TreeViewItem
    {
        private int _level = -1;
        /// <summary>
        /// Computed on first read and then cached, with -1 meaning not yet computed. A row whose
        /// owning items control is not a TreeListViewItem gets 0, and any other row gets its
        /// parent's Level plus 1, so a grandchild row reports 2.
        /// </summary>
        public int Level
        {
            get
            {
                if (_level == -1)
                {
                    var parent =
                        ItemsControlFromItemContainer(this) as TreeListViewItem;
                    _level = (parent != null) ? parent.Level + 1 : 0;
                }
                return _level;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListViewItem;
        }
    }
}
