/*
 * Contract that fills a bid console with module contexts taken from a bid data context.
 */
namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// 按工程目录生成控制台的模块上下文
    /// </summary>
    public interface ITbConsleBuilder
    {
        bool Build(ITbConsole console, ITbDataContext dataContext);

        void ReBuildBc(ITbConsole console, ITbDataContext dataContext);
    }
}
