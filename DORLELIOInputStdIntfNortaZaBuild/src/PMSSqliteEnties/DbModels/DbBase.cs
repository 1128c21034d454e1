/*
 * Declares how the program's SQLite tables map to C# record classes through SqliteORM attributes.
 * DbBase lists one public field per table, each tagged with its table name. Each record class
 * defined here carries the same table name in its own Table attribute, so renaming a table means
 * changing both places. Inside a record class, [PrimaryKey] marks the key property, and
 * [Field(Name = ...)] binds a property to a stored column whose name differs from the property,
 * such as N or Sc. Every record class derives from a generic table base that takes the class
 * itself as its type argument.
 */
using System;
using SqliteORM;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels
{
	/// <summary>
	/// Each public field pairs a table name, in its Table attribute, with the record class for that
	/// table; nothing in this file assigns the fields.
	/// </summary>
	public class DbBase
	{

        /// <summary>
        /// Uses the positional Table form, while most record classes below use Table(Name = ...);
        /// both carry the same table name.
        /// </summary>
        [Table("BP_Monomial")]
	    public BpMonomial bP_Monomial;
        [Table("BP_oTecSubRCJ")]
	    public BpOTecSubRcj bP_oTecSubRCJ;
        [Table("BP_SingleUnit")]
	    public BpSingleUnit bP_SingleUnit;
        /// <summary>
        /// Field name and class name differ from the table name here: BP_xFBFXSubRCJ is read
        /// through InpatientFbfxSubRecord, so search by the table string, not by the field name.
        /// </summary>
        [Table("BP_xFBFXSubRCJ")]
	    public InpatientFbfxSubRecord InpatientFbfxSubTable;
        [Table("BP_xTecSubRCJ")]
	    public BpXTecSubRcj bP_xTecSubRCJ;
        [Table("HardwareInfo")]
	    public HardwareInfo hardwareInfo;
        [Table("oA")]
	    public OaRecord OaTable;
        [Table("oCL")]
	    public OclRecord OclTable;
        [Table("oFee")]
	    public OfeeRecord ofee;
        [Table("oH")]
	    public OhRecord OhTable;
        [Table("oInfo")]
	    public OInfo oinfo;
        [Table("oJG")]
	    public OjgRecord OjgTable;
        [Table("oJX")]
	    public OjxRecord OjxTable;
        [Table("oL")]
	    public OlRecord OlTable;
        [Table("oOdd")]
	    public OoddRecord oodd;
        [Table("oOrg")]
	    public OOrg oorg;
        [Table("oOther")]
	    public OOther oother;
        /// <summary>
        /// The field typed OrgRecord maps oRG, not oOrg; oOrg is mapped by OOrg above.
        /// </summary>
        [Table("oRG")]
	    public OrgRecord org;
        [Table("oStdFee")]
	    public OstdFeeRecord ostdFee;
        [Table("oTec")]
	    public OtecRecord otec;
        [Table("oW")]
	    public OwRecord OwTable;
        [Table("qCLLimited")]
	    public QclLimited qcLLimited;
        /// <summary>
        /// qFee and qStdFee use FeeType and StandardFeeType, while xStdFee below uses
        /// StandardFeeType2, so the q and x fee tables map to distinct classes.
        /// </summary>
        [Table("qFee")]
	    public FeeType QfeeTable;
        [Table("qLimited")]
	    public QLimited qlimited;
        [Table("qOther")]
	    public QOther qother;
        [Table("qRGLimited")]
	    public QRgLimited qrgLimited;
        [Table("qServerFee")]
	    public QServerFee qserverFee;
        [Table("qStdFee")]
	    public StandardFeeType QstdFeeTable;
        [Table("qUnitLimited")]
	    public QUnitLimited qunitLimited;
        [Table("xCL")]
	    public BillItem XclTable;
        [Table("xCLDiffer")]
	    public XClDiffer xclDiffer;
        [Table("xCLExp")]
	    public XClExp xclExp;
        [Table("xCLLimited")]
	    public XClLimited xclLimited;
        [Table("xFBFX")]
	    public BillDivisionItem XfbfxTable;
        [Table("xFee")]
	    public FeeRow XfeeTable;
        [Table("xJG")]
	    public JgType XjgTable;
        [Table("xJX")]
	    public JxType XjxTable;
        [Table("xLimited")]
	    public XLimited xlimited;
        [Table("xOdd")]
	    public OddType XoddTable;
        [Table("xOrg")]
	    public XOrg xorg;
        [Table("xOther")]
	    public XOther xother;
        [Table("xRG")]
	    public RgType XrgTable;
        [Table("xRGLimited")]
	    public XRgLimited xrgLimited;
        [Table("xServerFee")]
	    public XServerFee xserverFee;
        [Table("xStdFee")]
	    public StandardFeeType2 XstdFeeTable;
        [Table("xTec")]
	    public BillTechItem xtec;
        [Table("xTecLimited")]
	    public XTecLimited xtecLimited;
        [Table("xUnitLimited")]
	    public XUnitLimited xunitLimited;
        /// <summary>
        /// These last three entries sit outside the alphabetical order of the list above;
        /// FeeDetailRecord and SettlementRecord, for xBkjzf and xSj, are declared in
        /// XiaoBanSqliteDbModel.cs.
        /// </summary>
        [Table("oZbResponseCl")]
	    public oZbResponseCl oZbResponseCl;
        [Table("xBkjzf")]
	    public FeeDetailRecord FeeDetailTable;
        [Table("xSj")]
	    public SettlementRecord SettlementTable;

	}

    /// <summary>
    /// Stores its columns under short names (N, Sc, P, Zgj, Awh, Gf, Sj, Bz), and the numeric
    /// amounts are double?, so a row can hold null instead of 0.
    /// </summary>
    [Table("BP_Monomial")]
    public class BpMonomial : PmTable<BpMonomial>
    {
        /// <summary>
        /// Id is the key; Pid is a plain long column with no key or relation attribute, so nothing
        /// in the mapping ties it to another row.
        /// </summary>
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "Sc")]
        public long SubCode { get; set; }

        [Field(Name = "P")]
        public double? Price { get; set; }

        [Field]
        public string Guid { get; set; }

        [Field(Name = "Zgj")]
        public double? PaymentCap { get; set; }

        [Field(Name = "Awh")]
        public double? AmountWhole { get; set; }

        [Field(Name = "Gf")]
        public double? Surcharge { get; set; }

        [Field(Name = "Sj")]
        public double? Duration { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Adds only the T column, as Type; any other columns come from SubRcj, which BpXTecSubRcj and
    /// InpatientFbfxSubRecord share.
    /// </summary>
    [Table(Name = "BP_oTecSubRCJ")]
    public class BpOTecSubRcj : SubRcj<BpOTecSubRcj>
    {
        [Field(Name = "T")]
        public long Type { get; set; }
    }

    /// <summary>
    /// Repeats the Price, PaymentCap, AmountWhole, Surcharge, Duration and Remark columns of
    /// BpMonomial under the same stored names, and adds folder, type, area and device columns.
    /// </summary>
    [Table(Name = "BP_SingleUnit")]
    public class BpSingleUnit : PmTable<BpSingleUnit>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field(Name = "Fid")]
        public long FolderId { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "N")]
        public string Name { get; set; }

        [Field(Name = "Sc")]
        public long SubCode { get; set; }

        [Field]
        public string Guid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }

        /// <summary>
        /// Area is a non-nullable decimal, unlike the double? amounts, so a new instance starts at
        /// 0 rather than null.
        /// </summary>
        [Field(Name = "Mj")]
        public decimal Area { get; set; }

        [Field]
        public string Sname { get; set; }

        [Field]
        public string Snum { get; set; }

        [Field(Name = "Dnum")]
        public string DeviceNumber { get; set; }

        [Field]
        public string Mac { get; set; }

        [Field(Name = "P")]
        public double? Price { get; set; }

        [Field(Name = "Zgj")]
        public double? PaymentCap { get; set; }

        [Field(Name = "Awh")]
        public double? AmountWhole { get; set; }

        [Field(Name = "Gf")]
        public double? Surcharge { get; set; }

        [Field(Name = "Sj")]
        public double? Duration { get; set; }

        [Field(Name = "Bz")]
        public string Remark { get; set; }
    }

    [Table(Name = "BP_xFBFXSubRCJ")]
    public class InpatientFbfxSubRecord : SubRcj<InpatientFbfxSubRecord>
    {
        [Field(Name = "T")]
        public long Type { get; set; }
    }

    [Table(Name = "BP_xTecSubRCJ")]
    public class BpXTecSubRcj : SubRcj<BpXTecSubRcj>
    {
        [Field(Name = "T")]
        public long Type { get; set; }
    }

    /// <summary>
    /// FileId is the only column here given an explicit name, the snake_case file_id.
    /// </summary>
    [Table(Name = "HardwareInfo")]
    public class HardwareInfo : PmTable<HardwareInfo>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public string Cpu { get; set; }

        [Field]
        public string Motherboard { get; set; }

        [Field]
        public string Harddisk { get; set; }

        [Field]
        public string Mac { get; set; }

        [Field]
        public string Bidlock { get; set; }

        [Field]
        public string Budgetlock { get; set; }

        [Field(Name = "file_id")]
        public long FileId { get; set; }
    }

    /// <summary>
    /// Declares just Id and Pid; OaRecord, OhRecord, OlRecord, OOrg and OwRecord all follow this
    /// shape on OrgTable, so any other columns they have come from that base.
    /// </summary>
    [Table(Name = "oA")]
    public class OaRecord : OrgTable<OaRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    /// <summary>
    /// Like OjgRecord, OjxRecord and OrgRecord, it adds T as Type on RcjTable; only this class also
    /// maps St, held as text in Status.
    /// </summary>
    [Table(Name = "oCL")]
    public class OclRecord : RcjTable<OclRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }

        [Field(Name = "St")]
        public string Status { get; set; }
    }

    /// <summary>
    /// OfeeRecord, OInfo and OstdFeeRecord share this Id-and-Pid shape on FetchFeeTable.
    /// </summary>
    [Table(Name = "oFee")]
    public class OfeeRecord : FetchFeeTable<OfeeRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oH")]
    public class OhRecord : OrgTable<OhRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oInfo")]
    public class OInfo : FetchFeeTable<OInfo>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oJG")]
    public class OjgRecord : RcjTable<OjgRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }
    }

    [Table(Name = "oJX")]
    public class OjxRecord : RcjTable<OjxRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }
    }

    [Table(Name = "oL")]
    public class OlRecord : OrgTable<OlRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    /// <summary>
    /// OoddRecord and OOther share the Id-and-Pid shape on OtherTable.
    /// </summary>
    [Table(Name = "oOdd")]
    public class OoddRecord : OtherTable<OoddRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oOrg")]
    public class OOrg : OrgTable<OOrg>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oOther")]
    public class OOther : OtherTable<OOther>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    [Table(Name = "oRG")]
    public class OrgRecord : RcjTable<OrgRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }
    }

    [Table(Name = "oStdFee")]
    public class OstdFeeRecord : FetchFeeTable<OstdFeeRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }

    /// <summary>
    /// The only class here built on FbfxTable; it adds T as Type, like the RcjTable records.
    /// </summary>
    [Table(Name = "oTec")]
    public class OtecRecord : FbfxTable<OtecRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }

        [Field(Name = "T")]
        public long Type { get; set; }
    }

    [Table(Name = "oW")]
    public class OwRecord : OrgTable<OwRecord>
    {
        [PrimaryKey]
        public long Id { get; set; }

        [Field]
        public long Pid { get; set; }
    }
}
