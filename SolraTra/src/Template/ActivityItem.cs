/*
 * Two serializable classes that have only empty constructors, and ActivityItems is written and
 * read as an XML element named Configuation.
 */
using System;
using System.Xml.Serialization;

namespace SolraTra.Template
{
    /// <summary>
    /// 活动项目
    /// </summary>
    [Serializable]
    public class ActivityItem
    {
        public ActivityItem()
        {
        }
    }

    /// <summary>
    /// 活动项目集合
    /// </summary>
    [Serializable]
    [XmlRootAttribute("Configuation")]
    public class ActivityItems
    {
        public ActivityItems()
        {
        }
    }
}
