using System.Collections.Generic;
using System.Xml.Serialization;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The toolbar's layout, read from XML (Config\UI\ToolBar.xml):
    /// &lt;ToolBarList&gt;&lt;ToolBarItem Token="Open" Caption="打开" /&gt;...&lt;/ToolBarList&gt;.
    /// Each item is a button, in the file's order; Token is the key of its action and of its
    /// update handler.
    /// </summary>
    [XmlRoot("ToolBarList")]
    public class ToolBarList
    {
        [XmlElement("ToolBarItem")]
        public List<ToolBarItem> Items { get; set; } = new List<ToolBarItem>();
    }

    public class ToolBarItem
    {
        [XmlAttribute]
        public string Token { get; set; }

        [XmlAttribute]
        public string Caption { get; set; }
    }
}
