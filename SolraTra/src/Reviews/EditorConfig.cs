using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace SolraTra.Reviews
{
    /// <summary>
    /// 编辑器配置（EditorConfig.xml）：流程环节主题与任务
    /// </summary>
    [Serializable]
    [XmlRoot("EditorConfig")]
    public class EditorConfig
    {
        /// <summary>
        /// Subject elements sit inside a FlowSubjects wrapper element. When the wrapper is absent,
        /// the empty default list stays.
        /// </summary>
        [XmlArray("FlowSubjects")]
        [XmlArrayItem("Subject")]
        public List<Subject> FlowSubjects { get; set; } = new List<Subject>();

        [XmlArray("FlowTasks")]
        [XmlArrayItem("Task")]
        public List<Task> FlowTasks { get; set; } = new List<Task>();
    }
}
