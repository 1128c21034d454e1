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
	public partial class 总承包服务费项目标题
    {
		
		private List<object> itemsField;
		
		private string 序号Field;
		
		private string 名称Field;
		
		private decimal 项目价值Field;
		
		private string 服务内容Field;
		
		private decimal 费率Field;

		private decimal 金额Field;
		
		private 总承包服务费项目标题类别 类别Field;

		private string 备注Field;

		[System.Xml.Serialization.XmlElementAttribute("总承包服务费项目标题", typeof(总承包服务费项目标题))]
		[System.Xml.Serialization.XmlElementAttribute("总承包服务费项目表记录", typeof(总承包服务费项目表记录))]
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
		public decimal 项目价值
        {
			get
            {
				return this.项目价值Field;
			}
			set
            {
				this.项目价值Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string 服务内容
        {
			get
            {
				return this.服务内容Field;
			}
			set
            {
				this.服务内容Field = value;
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
		public 总承包服务费项目标题类别 类别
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
