/*
 * XML-serialisable root element named Configuration. Its only content is the Directorys list of
 * Directory items, which MainViewModel deserialises from Configuration.xml to build its left tree.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace PMSCore.Data
{
    /// <summary>
    ///配置文件实体类
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "Configuration")]
    public class Configuration
    {
        [XmlArray("Directorys"), XmlArrayItem("Directory", IsNullable = false)]
        public ObservableCollection< Directory> Directory
        {
            get
            {
                return _directory;
            }
            set
            {
                _directory = value;
            }
        }

        private ObservableCollection<Directory> _directory;
    }
}
