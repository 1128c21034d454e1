using System.Xml.Serialization;

namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public partial class 组织措施项目清单表记录
    {
		
		private string 序号Field;
		
		private string 编码Field;
		
		private string 名称Field;
		
		private decimal 取费基数Field;
		
		private decimal 费率Field;
		
		private decimal 金额Field;
		
		private int 数据类型Field;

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
		public string 编码
        {
			get
            {
				return this.编码Field;
			}
			set
            {
				this.编码Field = value;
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
		public decimal 取费基数
        {
			get
            {
				return this.取费基数Field;
			}
			set
            {
				this.取费基数Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal 费率
        {
			get
            {
				return this.费率Field;
			}
			set
            {
				this.费率Field = value;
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
		public int 数据类型
        {
			get
            {
				return this.数据类型Field;
			}
			set
            {
				this.数据类型Field = value;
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
