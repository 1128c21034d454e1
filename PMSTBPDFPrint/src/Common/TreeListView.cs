/*
 * A TreeView whose generated item containers are TreeListViewItem, and which uses items already of
 * that type as their own containers.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSTBPDFPrint.Common
{
    public class TreeListView : TreeView
    {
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
