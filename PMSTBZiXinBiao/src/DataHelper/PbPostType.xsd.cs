namespace PMSTBZiXinBiao.DataHelper {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum PbPostType {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        [System.ComponentModel.DescriptionAttribute()]
        Type1,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Type2,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Type3,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Type4,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Type5,
        
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Type6,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Type7,
        
        [System.Xml.Serialization.XmlEnumAttribute("99")]
        Type99 = 99,
    }
}
