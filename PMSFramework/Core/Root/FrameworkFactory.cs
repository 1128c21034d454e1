namespace PMSFramework.Core.Root
{
    public class FrameworkFactory
    {
        /// <summary>
        /// A new framework whose bundles are the assemblies in the program's folder.
        /// </summary>
        public IFramework CreateFramework()
        {
            return new Framework();
        }
    }
}
