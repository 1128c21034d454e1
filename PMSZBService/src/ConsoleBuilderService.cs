using System.Linq;
using ServiceContract.drarolia;
using ServiceContract.drarolia.zb;

namespace PMSZBService
{
    class ConsoleBuilderService : IZbConsleBuilder
    {
        void BuildModuleNodes(Node pnode, Nodes nodes, IZbModuleContext zbModuleContext)
        {
            if (nodes == null || zbModuleContext == null) return;

            foreach (var node in nodes.NodeList)
            {
                // Blank refs get a fresh GUID; existing refs are kept.
                if (string.IsNullOrWhiteSpace(node.ModuleRef))
                {
                    node.ModuleRef = System.Guid.NewGuid().ToString();
                }
                zbModuleContext.AddModuleNode(pnode, node);
                if (node.NodesList.Count > 0)
                {
                    // Only the first child collection is walked; a null one returns at the guard
                    // above.
                    BuildModuleNodes(node, node.NodesList.FirstOrDefault(), zbModuleContext);
                }
            }
        }

        public bool Build(ServiceContract.drarolia.zb.IZbConsole console, ServiceContract.drarolia.zb.IZbDataContext dataContext)
        {
            if (dataContext.Configuration != null)
            {
                foreach (var directory in dataContext.Configuration.FileDirectorys.DirectoryList)
                {
                    // Matches the substring anywhere in the token, not just as a prefix.
                    if (directory.Token.Contains("bus") || directory.Token.Contains("tec") || directory.Token.Contains("cre") || directory.Token.Contains("zg") || directory.Token.Contains("qt"))
                    {
                        continue;
                    }
                    // Always overwritten, so a directory's ref changes on every Build.
                    directory.ModuleRef = System.Guid.NewGuid().ToString();
                    var moduleContext = console.AddModuleContext(directory);
                    BuildModuleNodes(null, directory.NodesList.FirstOrDefault(), moduleContext);
                }
            }
            // Assigned even when Configuration is null and no module contexts were added.
            console.ZbDataContext = dataContext;
            return true;
        }

        public void ReBuildBc(IZbConsole console, IZbDataContext dataContext)
        {
            throw new System.NotSupportedException();
        }
    }
}
