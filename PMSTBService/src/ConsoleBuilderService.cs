/*
 * Fills a tree console from the configuration's directory list. Build keeps only the directories
 * whose tokens pass a name filter, gives each one a fresh Guid module reference and its own module
 * context, and then hands its first node collection to BuildModuleNodes. BuildModuleNodes walks
 * the nodes recursively, filling in any blank module reference before adding each node under its
 * parent. The data context is attached to the console only after every module has been added.
 */
using System.Linq;
using ServiceContract.drarolia.tb;

namespace PMSTBService
{
    internal class ConsoleBuilderService : ITbConsleBuilder
    {
        /// <summary>
        /// 检查配置功能模块中树节点是否拥有Guid类型的ModuleRef
        /// 没有创建ModuleRef并添加到树形控制台
        /// </summary>
        /// <param name="pnode"></param>
        /// <param name="nodes"></param>
        /// <param name="tbModuleContext"></param>
        private void BuildModuleNodes(ServiceContract.drarolia.Node pnode ,ServiceContract.drarolia.Nodes nodes, ServiceContract.drarolia.tb.ITbModuleContext tbModuleContext)
        {
            if ((null != nodes) && (tbModuleContext != null))
            {
                foreach (var item in nodes.NodeList)
                {
                     
                    if (string.IsNullOrWhiteSpace(item.ModuleRef))
                    {
                        item.ModuleRef = System.Guid.NewGuid().ToString();
                    }
                    tbModuleContext.AddModuleNode(pnode,item);
                    if (item.NodesList.Count>0)
                    {
                        // The recursion descends only into the first Nodes entry of the child's
                        // list, with the child as the new parent.
                        BuildModuleNodes(item,item.NodesList.FirstOrDefault(), tbModuleContext);
                    }
                }
            }
        }
        public bool Build(ServiceContract.drarolia.tb.ITbConsole console, ServiceContract.drarolia.tb.ITbDataContext dataContext)
        {
            foreach (var item in dataContext.Configuration.FileDirectorys.DirectoryList)
            {
                //根据规则过滤树形菜单
                if (!((!item.Token.Contains("bus")) && (!item.Token.Contains("tec"))
                    && (!item.Token.Contains("cre")) && (!item.Token.Contains("zg"))) || item.Token.Contains("qt"))
                {
                }
                else
                {
                    // Reached only when the token contains none of "bus", "tec", "cre", "zg" or
                    // "qt". For example, "bus01" and "qt" are skipped, while "other" gets a module
                    // with a new Guid reference.
                    item.ModuleRef = System.Guid.NewGuid().ToString();
                    ITbModuleContext tbModuleContext = console.AddModuleContext(item);
                    BuildModuleNodes(null, item.NodesList.FirstOrDefault(), tbModuleContext);
                }
               
            }

            console.TbDataContext = dataContext;
            
            return true;
        }

        public void ReBuildBc(ITbConsole console, ITbDataContext dataContext)
        {
        }
    }
}
