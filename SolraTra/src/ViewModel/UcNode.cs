/*
 * View-model node that wraps one UserControl for binding in a selectable list or tree. The same
 * control is also exposed as IPmsUserControl, which is null when the control does not implement
 * that interface. Selecting a node points its SelectUc at itself.
 */
using System.Windows.Controls;
using PMSCommonApi.System;
using DevExpress.Mvvm;


// ReSharper disable once CheckNamespace
namespace SolraTra.ViewModel
{
    public class UcNode : ViewModelBase
    {
        #region member fields
        private System.Windows.Controls.UserControl _boxItem;

        private UcNode _selectUc;
        private bool _isUcSelected;
       
        #endregion // member fields


        public UcNode(UserControl boxItem)
        {
            _boxItem = boxItem;
            // The cast happens once here, so replacing BoxItem later does not update PmsUc.
            PmsUc = boxItem as IPmsUserControl;
        }


        #region Properties

        public IPmsUserControl PmsUc { get; set; }

        public System.Windows.Controls.UserControl BoxItem
        {
            get { return _boxItem; }
            set
            {
                _boxItem = value;
                RaisePropertyChanged("BoxItem");
            }
        }

        public UcNode SelectUc
        {
            get { return _selectUc; }
            set
            {
                if (_selectUc == value) return;
                _selectUc = value;
                RaisePropertiesChanged("SelectUc");
            }
        }

        public bool IsUcSelected
        {
            get { return _isUcSelected; }
            set
            {
                if (_isUcSelected == value) return;
                _isUcSelected = value;
                RaisePropertyChanged("IsUcSelected");
                // Only selection sets SelectUc. Setting IsUcSelected to true makes SelectUc this
                // node and raises its notification, while setting it to false leaves SelectUc
                // unchanged.
                if (_isUcSelected)
                {
                    SelectUc = this;
                }
            }
        }

        #endregion // Properties




    }
}
