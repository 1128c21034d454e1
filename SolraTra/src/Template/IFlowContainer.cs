
namespace SolraTra.Template
{
    /// <summary>
    /// 流程控制器基类
    /// </summary>
    public interface IFlowContainer
    {
        /// <summary>
        /// Saves the flow and the review to two separate files, one path for each. The other
        /// members add, remove, reorder and refresh nodes, check the flow, and report whether there
        /// are unsaved changes.
        /// </summary>
        void SaveToFile(string flowFile, string reviewFile);

        /// <summary>
        /// 添加流程节点
        /// </summary>
        void AddFlowContent();

        /// <summary>
        /// 删除流程节点
        /// </summary>
        void DelFlowContent();

        /// <summary>
        /// 节点上移
        /// </summary>
        void UpFlowContent();

        /// <summary>
        /// 节点下移
        /// </summary>
        void DownFlowContent();

        /// <summary>
        ///刷新评审流程中列表项	
        /// </summary>
        void ReflashFlowNodes();


        /// <summary>
        /// 检查流程是否正确
        /// </summary>
        /// <returns></returns>
        bool CheckFlow();

        /// <summary>
        /// 是否需要保存
        /// </summary>
        /// <returns></returns>
        bool HasChange(bool value = false);


    }
}
