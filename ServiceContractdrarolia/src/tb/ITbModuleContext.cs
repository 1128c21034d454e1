/*
 * Contract for one entry in the bid console's module tree. Each context links back to its console
 * and data context, to parent and child contexts, and to the Node it displays. It exposes a
 * read-only token, label, reference and description, plus settable routing fields such as
 * RootModuleRef and SubjectRef.
 */
namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 投标模块上下文：一个目录或节点在控制台中的位置和数据
    /// </summary>
    public interface ITbModuleContext
    {
        ITbConsole GetConsole();

        ITbDataContext GetDataContex();

        Node GetCurrentNode();

        Node GetParentNode();

        ITbModuleContext AddModuleNode(Node pndoe, Node node);

        ITbModuleContext AddModuleChildNode(Node node);

        void RemoveModuleChildNodes();

        void SetFocus();

        ITbModuleContext ParentModuleContext { get; set; }

        ITbModuleContext ChildModuleContext { get; set; }

        string RootModuleRef { get; set; }

        string SubjectRef { get; set; }

        string Hint { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        int Offset { get; set; }

        string Token { get; }

        string Label { get; }

        string Ref { get; }

        string Desc { get; }

        /// <summary>
        /// 目录（FileDirectory）或节点（Node）
        /// </summary>
        object Data { get; set; }
    }
}
