/*
 * Contract for a module shown in the bid console. It is initialised with its module context,
 * refreshed from it, and saves back into it, returning whether the save succeeded.
 */
namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 投标控制台中显示的模块
    /// </summary>
    public interface ITbModule
    {
        void Init(ITbModuleContext tbModuleContext);

        void UpdateModule(ITbModuleContext tbModuleContext);

        bool SaveData(ITbModuleContext tbModuleContext);

        /// <summary>
        /// 当前页码
        /// </summary>
        int GetCurrentPage();
    }
}
