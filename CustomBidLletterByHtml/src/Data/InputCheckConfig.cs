/*
 * Holds the list of Property entries that XML serialization reads and writes under a Propertys
 * element.
 */
using DevExpress.Mvvm;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CustomBidLletterByHtml.Data
{
    [System.Serializable]
    public class InputCheckConfig
    {
        [XmlArray("Propertys")]
        public List<Property> Properties { get; set; } = new List<Property>();
    }
}
