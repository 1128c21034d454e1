/*
 * ParameterListGroup collects the Parameter nodes of one edit dialog and keeps a combined
 * description for them. Whenever a node sends IsChange 2, Description is rebuilt by appending each
 * node's Text and then its OutDescription, in list order.
 */
using DevExpress.Mvvm;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BindableAttribute = System.ComponentModel.BindableAttribute;

namespace SolraTra.ViewModel
{
    /// <summary>
    /// 参数列表（各内容组合在一起）
    /// </summary>
    public class ParameterListGroup :ViewModelBase
    {
        private string _description;

        private ObservableCollection<Parameter> _ParameterList=new ObservableCollection<Parameter>();

        public ParameterListGroup()
        {
            // Every instance registers, so a message from any Parameter rebuilds every registered
            // group.
            Messenger.Default.Register<NeedDescriptionChang>(this, OnNeedDescriptionChangMessage);
        }

        private void OnNeedDescriptionChangMessage(NeedDescriptionChang needchange)
        {
            if (needchange.IsChange == 2)
            {
                // Starting from null works because string concatenation treats null as empty; e.g.
                // nodes A/"x1" and B/"y2" give "Ax1By2", with PropertyChanged raised on each
                // append.
                Description = null;
                foreach (Parameter parameter in _ParameterList)
                {
                    this.Description += parameter.Text;
                    this.Description += parameter.OutDescription;
                }
            }
        }

        /// <summary>
        /// 输入输出列表
        /// </summary>
        public ObservableCollection<Parameter> ParameterList
        {
            get { return _ParameterList; }
            set
            {
                _ParameterList = value;
                this.RaisePropertyChanged("ParameterList");
            }
        }

        /// <summary>
        /// clb考评的说明
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                this.RaisePropertyChanged("Description");
            }
        }
    }
}
