namespace SolraTra.ViewModel
{
    /// <summary>
    /// 树型节点类型
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// 根节点
        /// </summary>
        RootNode,
        /// <summary>
        /// 叶节点(资格审查报告)
        /// </summary>
        LeafNode,
        /// <summary>
        /// 结构节点(通知资料)
        /// </summary>
        StructureNode
    }
}
