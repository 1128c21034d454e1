namespace PMSCore.View
{
    /// <summary>
    /// A workbench window that keeps the project history (History.xml); the actions hand it every
    /// project they open or save.
    /// </summary>
    public interface IHistory
    {
        void Save(string filename, string prjname, string zbr, string bzr);
    }
}
