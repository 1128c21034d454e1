using System;
using ServiceContract.drarolia;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;

namespace PMSCore
{
    /// <summary>
    /// Module context built from outline nodes; it does not support child contexts or focus and
    /// throws NotSupportedException for those.
    /// </summary>
    class TbModuleContext : ITbModuleContext
    {

        public ITbConsole GetConsole()
        {
            // Returns null when the active main window does not implement ITbConsole, and the
            // null-conditional calls below then also return null.
            return PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext)) as ITbConsole;
        }

        public ITbDataContext GetDataContex()
        {
            return GetConsole()?.TbDataContext;
        }

        public Node GetCurrentNode()
        {
            return GetConsole()?.GetSelectNode();
        }

        public Node GetParentNode()
        {
            return null;
        }

        /// <summary>
        /// pndoe is ignored. Each call returns a new top-level context that copies the node's
        /// token, text, refs, hint and page offset.
        /// </summary>
        public ITbModuleContext AddModuleNode(Node pndoe, Node node)
        {
            TbModuleContext contextModeule = new TbModuleContext();
            contextModeule.Init(node.Token, node.Text, node.ModuleRef, node.Hint);
            contextModeule.Data = node;
            contextModeule.SubjectRef = node.Ref;
            contextModeule.Hint = node.Hint;
            contextModeule.Offset = node.Offset;
            contextModeule.RootModuleRef = node.RootNodeName;
            contextModeule.ParentModuleContext = null;
            return contextModeule;
        }



        public ITbModuleContext AddModuleChildNode(Node node)
        {
            throw new NotSupportedException();
        }

        public void RemoveModuleChildNodes()
        {
            throw new NotSupportedException();
        }

        public void SetFocus()
        {
            throw new NotSupportedException();
        }

        public ITbModuleContext ParentModuleContext { get; set; }
        public ITbModuleContext ChildModuleContext { get; set; }

        public string RootModuleRef { get; set; }

        public string SubjectRef { get; set; }

        public string Hint { get; set; }

        public int Offset { get; set; }

        private string _token;

        private string _label;

        private string _refer;

        private string _desc;
        /// <summary>
        /// Sets the four read-only identity values; before Init they are all null.
        /// </summary>
        public void Init(string token, string label, string refer, string desc)
        {
            _token = token;
            _label = label;
            _refer = refer;
            _desc = desc;
        }
        public string Token
        {
            get { return _token; }
        }

        public string Label
        {
            get { return _label; }
        }

        public string Ref
        {
            get { return _refer; }
        }

        public string Desc
        {
            get { return _desc; }
        }

        public object Data { get; set; }

    }
}
