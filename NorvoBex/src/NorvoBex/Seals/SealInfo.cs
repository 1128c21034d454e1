/*
 * A mutable holder of public string fields with no logic or validation, so every value stays as
 * unparsed text.
 */
namespace NorvoBex.Seals
{
	public class SealInfo
	{
		// Fields
		public string index;
		public string sealname;
		public string sealimg;
		public string sealtype;
		public string sealdata;
		public string sealguid;
		public string encrypttype;
		public string signcert;
		public string dealimgtype;
		public string sealtime;
		public string certname;
		public string sealPicH;
		public string sealPicW;
	}
}
