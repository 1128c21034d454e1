// Stand-in for DevExpress.Xpf.Bars.GalleryCollection<T> (the item collection of DevExpress's gallery
// controls): an observable collection.
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Bars
{
    public class GalleryCollection<T> : ObservableCollection<T>
    {
    }
}
