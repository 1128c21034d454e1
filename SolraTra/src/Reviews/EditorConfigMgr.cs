using System.Collections.Generic;
using System.Text;
using ServiceContract.drarolia.Public;

namespace SolraTra.Reviews
{
    /// <summary>
    /// 编辑器配置文件管理器
    /// </summary>
    public class EditorConfigMgr
    {
        private readonly EditorConfig _config;

        public EditorConfigMgr(string fileName)
        {
            _config = XmlSerializerHelper.XmlDeserializeFromFile<EditorConfig>(fileName, Encoding.UTF8);
        }

        public List<Subject> GetFlowSubjects()
        {
            // Returns the live list, not a copy, so adding or removing items changes what every
            // later call returns.
            return _config.FlowSubjects;
        }

        public List<Task> GetFlowTasks()
        {
            return _config.FlowTasks;
        }
    }
}
