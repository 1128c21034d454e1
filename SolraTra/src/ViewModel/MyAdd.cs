/*
 * MyAdd is a bindable copy of one method parameter: key, label, value, type and token reference.
 * Changing its Value broadcasts a NeedDescriptionChang message with IsChange 1, so listeners can
 * rebuild descriptions that embed the value in {key} placeholders. NeedDescriptionChang carries a
 * stage number; listeners in this folder treat 1 as a value edit and 2 as a rebuilt parameter
 * description.
 */
using DevExpress.Mvvm;

namespace SolraTra.ViewModel
{
    public class MyAdd : ViewModelBase
    {
        private string _text;
        /// <summary>
        /// 名称
        /// </summary>
        public string Text
        {
            set
            {
                _text = value;
                RaisePropertiesChanged("Text");
            }
            get { return _text; }
        }

        private string _key;

        /// <summary>
        /// key
        /// </summary>
        public string Key
        {
            set
            {
                _key = value;
                RaisePropertiesChanged("Key");
            }
            get { return _key; }
        }

        private string _value;
        public string Value
        {
            set
            {
                _value = value;
                RaisePropertiesChanged("Value");
                // Sent on every set, including sets from an object initializer, so building a
                // MyAdd already notifies every registered listener.
                Messenger.Default.Send(new NeedDescriptionChang { IsChange = 1 });
            }
            get { return _value; }
        }

        private string _tokenref;

        public string Tokenref
        {
            set
            {
                _tokenref = value;
                RaisePropertiesChanged("Tokenref");
            }
            get { return _tokenref; }
        }


        private string _datatype;

        /// <summary>
        /// 数据类型
        /// </summary>
        public string Datatype
        {
            set
            {
                _datatype = value;
                RaisePropertiesChanged("Datatype");
            }
            get { return _datatype; }
        }

        private string _displayName= "TzbReviewAdd";
        /// <summary>
        /// The setter discards its value, so DisplayName always reads TzbReviewAdd.
        /// </summary>
        public string DisplayName { set { } get { return _displayName; } }
    }

    public class NeedDescriptionChang
    {
        public NeedDescriptionChang()
        {
            IsChange = 0;
        }
        public int IsChange { set; get; }
    }
}
