// Stand-in for DevExpress.Xpf.Bars.ItemClickEventArgs and its handler: a bar item was clicked.
using System;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : EventArgs
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
