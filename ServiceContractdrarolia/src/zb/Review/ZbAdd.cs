using System;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 评审步骤与评审内容的参数项
    /// </summary>
    [Serializable]
    [XmlRoot("Add")]
    public class ZbAdd : Add
    {
    }
}
