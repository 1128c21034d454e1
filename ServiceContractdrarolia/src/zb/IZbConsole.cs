/*
 * Tender-side counterparts of the bid console contracts. They cover a console that holds an
 * IZbDataContext and adds module contexts from a FileDirectory, and module contexts that gain
 * child nodes. They also cover modules that initialise, refresh and save through their context,
 * and a builder that fills a console from a data context.
 */
namespace ServiceContract.drarolia.zb
{
    /// <summary>
    /// 招标主窗口（控制台）
    /// </summary>
    public interface IZbConsole
    {
        IZbDataContext ZbDataContext { get; set; }

        IZbModuleContext AddModuleContext(FileDirectory fileDirectory);
    }

    /// <summary>
    /// 招标模块上下文
    /// </summary>
    public interface IZbModuleContext
    {
        IZbModuleContext AddModuleNode(Node pnode, Node node);

        string SubjectRef { get; set; }
    }

    /// <summary>
    /// 招标控制台中显示的模块
    /// </summary>
    public interface IZbModule
    {
        void Init(IZbModuleContext zbModuleContext);

        void UpdateModule(IZbModuleContext zbModuleContext);

        bool SaveData(IZbModuleContext zbModuleContext);
    }

    /// <summary>
    /// 按工程目录生成招标控制台的模块上下文
    /// </summary>
    public interface IZbConsleBuilder
    {
        bool Build(IZbConsole console, IZbDataContext dataContext);

        void ReBuildBc(IZbConsole console, IZbDataContext dataContext);
    }
}
