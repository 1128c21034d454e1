/*
 * Reads the variable table file at the given path as UTF-8 and deserializes it into a PmsIndexs
 * through XmlSerializerHelper.
 */
using System.Text;
using ServiceContract.drarolia.Public;

namespace ServiceContract.drarolia.InputSS.XmlHelper
{
    /// <summary>
    /// 读取变量表
    /// </summary>
    public static class DzpbVarHelper
    {
        /// <summary>
        /// 读取整个项目的变量表（DzpbVar.xml）
        /// </summary>
        public static PmsIndexs LoadWholeProject(string path)
        {
            return XmlSerializerHelper.XmlDeserializeFromFile<PmsIndexs>(path, Encoding.UTF8);
        }
    }
}
