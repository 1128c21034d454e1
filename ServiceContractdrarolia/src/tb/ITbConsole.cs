/*
 * Contract for the bid console window. It owns the module contexts built for an ITbDataContext,
 * tracks the active and selected entries, and is disposable. Module contexts are added either from
 * a token, label, reference and hint, or from a FileDirectory. They can be found again later by
 * reference.
 */
namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 投标主窗口（控制台）：左栏目录的模块上下文和当前工程
    /// </summary>
    public interface ITbConsole : System.IDisposable
    {
        void UpdateActiveView();

        ITbDataContext TbDataContext { get; set; }

        void ActiveViewPartUpdateModeule();

        ITbModuleContext AddModuleContext(string token, string label, string refer, string hint);

        ITbModuleContext AddModuleContext(FileDirectory fileDirectory);

        ITbModuleContext TbModuleContext { get; }

        /// <summary>
        /// 把界面上的数据写回数据上下文
        /// </summary>
        void SaveUiData(ITbDataContext datacontext);

        void SetModuleEdited(string moduleref, bool edited);

        ITbModuleContext GetModuleContextByRef(string refer);

        ITbModuleContext ActiveDirectoryModuleContext { get; }

        void SetNavBarVisible(bool hide, bool animation);

        bool ParamReadOnly { get; set; }

        Node GetSelectNode();
    }
}
