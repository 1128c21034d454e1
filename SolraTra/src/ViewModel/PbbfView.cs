/*
 * PbbfView wraps the observable MyAdd list that the parameter dialog binds to; replacing the whole
 * list raises PbbfList.
 */
using DevExpress.Mvvm;
using System.Collections.ObjectModel;

namespace SolraTra.ViewModel
{
    public class PbbfView : ViewModelBase
    {
        private ObservableCollection<MyAdd> _pbbfList = new ObservableCollection<MyAdd>();

        public ObservableCollection<MyAdd> PbbfList
        {
            get { return _pbbfList; }
            set
            {
                _pbbfList = value;
                RaisePropertyChanged("PbbfList");
            }
        }


        public PbbfView()
        {

        }


    }
}
