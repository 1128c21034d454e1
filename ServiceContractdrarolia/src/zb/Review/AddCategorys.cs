/*
 * Wraps the category list. XmlElement makes each AddCategory a direct child element, with no extra
 * container.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 参数类别集合
    /// </summary>
    [Serializable]
    [XmlRoot("AddCategorys")]
    public class AddCategorys
    {
        [XmlElement("AddCategory")]
        public List<AddCategory> AddCategoryList { get; set; } = new List<AddCategory>();
    }
}
