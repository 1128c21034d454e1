using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class 计日工表标题
    {
		
		private List<object> itemsField;
		
		private string 序号Field;
		
		private string 名称Field;
		
		private decimal 合价Field;

		[System.Xml.Serialization.XmlElementAttribute("计日工表标题", typeof(计日工表标题))]
		[System.Xml.Serialization.XmlElementAttribute("计日工表记录", typeof(计日工表记录))]
		public List<object> Items
        {
			get
            {
				return this.itemsField;
			}
			set
            {
				this.itemsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string 序号
        {
			get
            {
				return this.序号Field;
			}
			set
            {
				this.序号Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string 名称
        {
			get
            {
				return this.名称Field;
			}
			set
            {
				this.名称Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal 合价
        {
			get
            {
				return this.合价Field;
			}
			set
            {
				this.合价Field = value;
			}
		}
	}
}
