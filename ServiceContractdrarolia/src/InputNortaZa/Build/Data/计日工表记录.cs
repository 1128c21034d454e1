using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class 计日工表记录
    {
		
		private string 序号Field;
		
		private string 名称Field;
		
		private string 单位Field;
		
		private decimal 数量Field;
		
		private decimal 单价Field;
		
		private decimal 合价Field;

		private string 备注Field;
		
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
		public string 单位
        {
			get
            {
				return this.单位Field;
			}
			set
            {
				this.单位Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal 数量
        {
			get
            {
				return this.数量Field;
			}
			set
            {
				this.数量Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal 单价
        {
			get
            {
				return this.单价Field;
			}
			set
            {
				this.单价Field = value;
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
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string 备注
        {
			get
            {
				return this.备注Field;
			}
			set
            {
				this.备注Field = value;
			}
		}
	}
}
