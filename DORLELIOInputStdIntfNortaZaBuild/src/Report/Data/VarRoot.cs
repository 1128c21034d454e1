/*
 * Defines the XML shape of the report configuration and loads it. A Root holds cover-level Report
 * elements and Monomial elements; each Monomial holds its own Reports and Unit elements, and each
 * Unit holds its own Reports. A Report names a template file and lists Sql nodes, each giving a
 * query, the table name it fills and optional placeholder strings. LoadReportConfig turns a
 * missing file into an empty VarRoot, so callers get empty lists rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace DORLELIO.InputStdIntfNortaZaBuild.Report.Data
{
    /// <summary>
    /// 根节点
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Root", Namespace = "", IsNullable = false)]
    public class VarRoot
    {
        /// <summary>
        /// The lists start empty, so a document with no matching elements still yields empty lists
        /// rather than null.
        /// </summary>
        private List<VarReport> _rootReports = new List<VarReport>();

        /// <summary>
        /// XmlElement with no wrapper element means that repeated Report elements sit directly
        /// under Root.
        /// </summary>
        [XmlElement("Report")]
        public List<VarReport> RootReports
        {
            get { return _rootReports; }
            set { _rootReports = value; }
        }

        private List<VarMonomial> _monomials = new List<VarMonomial>();
        [XmlElement("Monomial")]
        public List<VarMonomial> Monomials
        {
            get { return _monomials; }
            set { _monomials = value; }
        }
    }

    /// <summary>
    /// 单项数据
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Monomial")]
    public class VarMonomial
    {
        private List<VarReport> _monomialReports = new List<VarReport>();

        /// <summary>
        /// With no attributes, Name and MonomialID serialize as child elements of the same names.
        /// </summary>
        public string Name { get; set; }
        public string MonomialID { get; set; }

        [XmlElement("Report")]
        public List<VarReport> MonomialReports    //报表数据
        {
            get { return _monomialReports; }
            set { _monomialReports = value; }
        }

        private List<VarUnit> _units = new List<VarUnit>();
        [XmlElement("Unit")]
        public List<VarUnit> Units
        {
            get { return _units; }
            set { _units = value; }
        }
    }

    /// <summary>
    /// 单位工程数据
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Unit")]
    public class VarUnit
    {
        private List<VarReport> _unitReports = new List<VarReport>();

        public string Name { get; set; }
        public string UnitID { get; set; }

        [XmlElement("Report")]
        public List<VarReport> UnitReports
        {
            get { return _unitReports; }
            set { _unitReports = value; }
        }
    }

    /// <summary>
    /// 报表存取
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Report")]
    public class VarReport
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        [XmlAttribute("GUID")]
        public string Guid { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// Space is kept as text; ReportHelper converts it with Convert.ToInt32 into the RowCount
        /// parameter, so "20" becomes 20.
        /// </summary>
        [XmlAttribute("Space")]
        public string Space { get; set; }

        /// <summary>
        /// This list has no initializer, so it stays null when a Report has no Sql child.
        /// </summary>
        [XmlElement("Sql")]
        public List<Sql> Sqlnode { get; set; }
    }
    [Serializable]
    [System.Xml.Serialization.XmlRoot("LastSql")]
    public class LastSql
    {
        [XmlElement("Operation")]
        public List<Operation> SqlOperation { get; set; }
    }
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Sql")]
    public class Sql
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }

        /// <summary>
        /// ParameterSql, when set, is a query whose rows supply report parameters: column 1 is the
        /// name and column 0 is the value.
        /// </summary>
        [XmlAttribute("ParameterSql")]
        public string ParameterSql { get; set; }

        /// <summary>
        /// Mon and Sin hold the placeholder text that GetSqliteData replaces with the monomial ID
        /// and the unit ID when Token is "1".
        /// </summary>
        [XmlAttribute("Mon")]
        public string Mon { get; set; }
        [XmlAttribute("Sin")]
        public string Sin { get; set; }
        [XmlAttribute("DbTab")]
        public string DbTab { get; set; }
        [XmlAttribute("SqlCode")]
        public string SqlCode { get; set; }

        [XmlElement("LastSql")]
        public LastSql LastSqlnode { get; set; }
        [XmlElement("Operation")]
        public List<Operation> SqlOperation { get; set; }
    }
    [Serializable]
    [System.Xml.Serialization.XmlRoot("Operation")]
    public class Operation
    {
        [XmlAttribute("Code")]
        public string Code { get; set; }
    }
    public static class ReportConfigHelper
    {
        public static VarRoot LoadReportConfig(string fileName)
        {
            // A missing file returns an empty configuration; malformed XML still throws, and
            // BuildDataTree catches that.
            if (!File.Exists(fileName))
            {
                return new VarRoot();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(VarRoot));
            using (FileStream fileStream = File.OpenRead(fileName))
            {
                XmlTextReader xmlReader = new XmlTextReader(fileStream);
                // A null XmlResolver stops the reader from fetching external entities or DTDs that
                // the file references.
                xmlReader.XmlResolver = null;

                return (VarRoot)serializer.Deserialize(xmlReader);
            }
        }
    }
}
