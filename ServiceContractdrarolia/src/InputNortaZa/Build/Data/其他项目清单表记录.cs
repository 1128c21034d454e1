using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class 其他项目清单表记录
    {
		
		private string 序号Field;
		
		private string 名称Field;
		
		private string 单位Field;
		
		private decimal 金额Field;
		
		private 其他项目清单表记录类别 类别Field;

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
		public decimal 金额
        {
			get
            {
				return this.金额Field;
			}
			set
            {
				this.金额Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public 其他项目清单表记录类别 类别
        {
			get
            {
				return this.类别Field;
			}
			set
            {
				this.类别Field = value;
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
