/*
 * Parameter is one tree node of the parameter editor. It holds a category label, candidate
 * methods, the chosen method's key, its description template and editable MyAdd values.
 * OutDescription is the template with each {key} replaced by the matching value, recomputed when
 * the selection changes, when Description is set, or when any MyAdd broadcasts IsChange 1. After a
 * recomputation caused by selection or a value message, the node broadcasts IsChange 2 so
 * ParameterListGroup can rebuild its combined description.
 */
using DevExpress.Mvvm;
using ServiceContract.drarolia.zb.Review;
using System.Collections.ObjectModel;

namespace SolraTra.ViewModel
{
    /// <summary>
    /// （Algorithm 算法  Parameter 参数）
    /// TreeView单个数据实体
    /// </summary>
    public class Parameter : ViewModelBase
    {
        private bool _isRoot; //判断是否是父节点
        /// <summary>
        /// 标题
        /// </summary>
        private string _Text;

        private string _Value; //值
        private string _key;//节点的key
        private bool _IsExpanded;//节点是否可以展开

        private string _description;
        private string _outDescription;

        public Parameter()
        {
            IsExpanded = true;
            // Every Parameter registers with the default messenger. One IsChange 1 message
            // therefore makes each registered node recompute its own OutDescription, not just the
            // node that owns the edited value.
            Messenger.Default.Register<NeedDescriptionChang>(this, OnNeedDescriptionChangMessage);
        }
        private void OnNeedDescriptionChangMessage(NeedDescriptionChang needchanged)
        {
            if (needchanged.IsChange == 1)
            {
                // With an empty AddList nothing is recomputed and no IsChange 2 is sent.
                if (AddList.Count > 0)
                {
                    OutDescription = Description;
                    foreach (MyAdd addItem in AddList)
                    {
                        OutDescription = OutDescription.Replace("{" + addItem.Key + "}", addItem.Value);
                    }

                    Messenger.Default.Send(new NeedDescriptionChang{IsChange = 2});
                }
            }
        }

        /// <summary>
        /// 算法选择
        /// </summary>
        private int _selectedIndex;
        public int SelectedIndex
        {
            set
            {
                _selectedIndex = value;
                this.RaisePropertyChanged("SelectedIndex");

                // -1, meaning FindIndex found no match, leaves the node's key, description, value
                // and parameters as they were.
                if (_selectedIndex != -1)
                {
                    Defaultkey = ComboxItems[SelectedIndex].MethodKey;
                    Description = ComboxItems[SelectedIndex].Description.Value;
                    Value = ComboxItems[SelectedIndex].Text;
                    // Replaces the parameters with fresh copies of the method's default Adds.
                    // Description was already set above using the old list, so OutDescription is
                    // rebuilt again below with the new one. Each copied Value assignment also
                    // broadcasts IsChange 1.
                    AddList = new ObservableCollection<MyAdd>();
                    foreach (var tadd in ComboxItems[SelectedIndex].Adds.AddList)
                    {
                        AddList.Add(new MyAdd
                        {
                            Datatype = tadd.Datatype,
                            Key = tadd.Key,
                            Text = tadd.Text,
                            Tokenref = tadd.Tokenref,
                            Value = tadd.Value,
                            DisplayName = tadd.DisplayName
                        });
                    }
                    // Example: template "use {n} samples" with n = 3 gives "use 3 samples"; a
                    // placeholder without a matching key stays as written.
                    OutDescription = Description;
                    foreach (var addItem in AddList)
                    {
                        this.OutDescription = OutDescription.Replace("{" + addItem.Key + "}", addItem.Value);
                    }
                    Messenger.Default.Send(new NeedDescriptionChang { IsChange = 2 });
                }
            }
            get { return _selectedIndex; }
        }

        private  string _defaultkey;

        /// <summary>
        /// Plain property with no notification. SetParameterViewModel compares it with a category's
        /// default key when writing values back.
        /// </summary>
        public string Defaultkey
        {
            get { return _defaultkey; }
            set { _defaultkey = value; }
        }

        private ObservableCollection<MethodItem> _comboxItems =new ObservableCollection<MethodItem>();

        public ObservableCollection<MethodItem> ComboxItems
        {
            set
            {
                _comboxItems = value;
                this.RaisePropertyChanged("ComboxItems");
            }
            get { return _comboxItems; }
        }

        private ObservableCollection<MyAdd> _addlist=new ObservableCollection<MyAdd>();

        /// <summary>
        /// Set without change notification; only the recomputations in this class write it.
        /// </summary>
        public string OutDescription
        {
            get { return _outDescription; }
            set
            {
                _outDescription = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                // Setting the template refreshes OutDescription from the current AddList at once,
                // but unlike the message path it sends no IsChange 2.
                _description = value;
                OutDescription = Description;
                foreach (MyAdd addItem in AddList)
                {
                    OutDescription = OutDescription.Replace("{" + addItem.Key + "}", addItem.Value);
                }
            }
        }

        /// <summary>
        /// 是否可以展开
        /// </summary>
        public bool IsExpanded
        {
            set
            {
                _IsExpanded = value;
                this.RaisePropertyChanged("IsExpanded");
            }
            get { return _IsExpanded; }
        }

        /// <summary>
        /// 是否是根节点
        /// false 表示子节点
        /// </summary>
        public bool IsRoot
        {
            set
            {
                _isRoot = value;
                this.RaisePropertyChanged("IsRoot");
            }
            get { return _isRoot; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Text
        {
            set
            {
                _Text = value;
                this.RaisePropertyChanged("Text");
            }
            get { return _Text; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            set
            {
                // An equal value returns early, so repeated sets raise no PropertyChanged.
                if (_Value == value)
                {
                    return;
                }
                _Value = value;
                this.RaisePropertyChanged("Value");
            }
            get { return _Value; }
        }

        public string Key
        {
            set
            {
                _key = value;
                this.RaisePropertyChanged("Key");
            }
            get { return _key; }
        }

        public string Datatype
        {
            // The setter discards its value; Datatype always reads list.
            set { }
            get { return "list"; }
        }

        /// <summary>
        /// 参数
        /// </summary>
        public ObservableCollection<MyAdd> AddList
        {
            get { return _addlist; }
            // Replacing the list raises AddList but does not recompute OutDescription.
            set
            {
                _addlist = value;
                RaisePropertyChanged("AddList");
            }
        }
    }
}
