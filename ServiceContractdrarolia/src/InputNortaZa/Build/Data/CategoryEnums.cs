/*
 * Named enums for the numeric category codes in the other-items list, the provisional-price table
 * and the general-contracting service fee table. XmlSerializer reads and writes each member by the
 * text in its XmlEnum attribute, not by its integer value. The title enum and the record enum for
 * the same table list the same codes with the same names in the same order.
 */
namespace ServiceContract.drarolia.InputNortaZa.Build.Data
{
	/// <summary>
	/// 其他项目清单表标题的类别（XML中为编号）
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum 其他项目清单表标题类别
	{
		/// <summary>
		/// The attribute text "1" deserializes to this member, but its underlying int value is 0.
		/// Casting the enum to int therefore gives the code minus one, not the code in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("2")]
		标化工地暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("3")]
		优质工程暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("4")]
		其他暂列金额,

		/// <summary>
		/// Code "5" is the fifth member, so its int value is 4.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("5")]
		暂估价,

		/// <summary>
		/// 专业工程暂估价
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("6")]
		专项工程暂估价,

		[System.Xml.Serialization.XmlEnumAttribute("7")]
		专项技术措施暂估价,

		[System.Xml.Serialization.XmlEnumAttribute("8")]
		计日工,

		/// <summary>
		/// Code "9" is the last member, with int value 8. A code outside 1 to 9 in the XML makes
		/// deserialization throw instead of producing an undefined member.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("9")]
		总承包服务费
	}

	/// <summary>
	/// 其他项目清单表记录的类别（XML中为编号），与标题类别相同
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum 其他项目清单表记录类别
	{
		/// <summary>
		/// These codes and names repeat the title enum above one for one, so a title code and a
		/// record code with the same text map to members with the same name.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("2")]
		标化工地暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("3")]
		优质工程暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("4")]
		其他暂列金额,

		[System.Xml.Serialization.XmlEnumAttribute("5")]
		暂估价,

		/// <summary>
		/// 专业工程暂估价
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("6")]
		专项工程暂估价,

		[System.Xml.Serialization.XmlEnumAttribute("7")]
		专项技术措施暂估价,

		[System.Xml.Serialization.XmlEnumAttribute("8")]
		计日工,

		[System.Xml.Serialization.XmlEnumAttribute("9")]
		总承包服务费
	}

	/// <summary>
	/// 暂估价表记录的类别（XML中为编号）
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum 暂估价表记录类别
	{
		/// <summary>
		/// Only codes "1" to "3" are defined here. Codes that are valid in the other-items enums,
		/// such as "6", are not accepted by this type.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		材料暂估价,

		[System.Xml.Serialization.XmlEnumAttribute("2")]
		工程设备暂估价,

		/// <summary>
		/// 专业工程暂估价
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("3")]
		专项工程暂估价
	}

	/// <summary>
	/// 总承包服务费项目标题的类别（XML中为编号）
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum 总承包服务费项目标题类别
	{
		/// <summary>
		/// Employer-supplied work, materials and equipment are codes "1", "2" and "3", held as int
		/// values 0, 1 and 2.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		发包人发包专业工程,

		[System.Xml.Serialization.XmlEnumAttribute("2")]
		发包人提供材料,

		[System.Xml.Serialization.XmlEnumAttribute("3")]
		发包人提供设备
	}

	/// <summary>
	/// 总承包服务费项目表记录的类别（XML中为编号），与标题类别相同
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	public enum 总承包服务费项目表记录类别
	{
		/// <summary>
		/// This enum keeps the same three codes as the title enum above, so a title and its records
		/// use matching text.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		发包人发包专业工程,

		[System.Xml.Serialization.XmlEnumAttribute("2")]
		发包人提供材料,

		[System.Xml.Serialization.XmlEnumAttribute("3")]
		发包人提供设备
	}
}
