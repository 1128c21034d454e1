/*
 * A single parameterless method returning bool is all implementers provide.
 */
namespace ServiceContract.drarolia.CustomSingInformation
{
    /// <summary>
    /// 自定义唱标信息：生成招标文件前把唱标信息写入工程配置
    /// </summary>
    public interface ICustomSingInformation
    {
        bool BuildSingInformationToConfiguration();
    }
}
