// Stands in for FastReport's Report class (FastReport is not served by any registry).
// A template (.frx) is read as FastReport writes it: <Report ReportInfo.Name=".."><ReportPage>
// with a <ReportTitleBand> of <TextObject Text=".."/> lines and <DataBand DataSource="table"> bands,
// each with an optional <DataHeaderBand> of header TextObjects and TextObjects whose Text holds
// expressions such as "[Qd.Code]" (a column of the band's table) or "[UnitName]" (a parameter).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FastReport.Export.Pdf;

namespace FastReport
{
    public class Report : IDisposable
    {
        private static readonly Regex Expression = new Regex(@"\[([^\[\]]+)\]");

        private XElement _template;
        private readonly Dictionary<string, DataTable> _data = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The prepared report: its title lines and its tables (header, then rows).
        /// </summary>
        internal List<string> PreparedTitle { get; } = new List<string>();
        internal List<PreparedTable> PreparedTables { get; } = new List<PreparedTable>();

        /// <summary>
        /// Loads a template; the data and parameters of the previous report are dropped.
        /// </summary>
        public void Load(string fileName)
        {
            _template = XDocument.Load(fileName).Root;
            _data.Clear();
            _parameters.Clear();
            PreparedTitle.Clear();
            PreparedTables.Clear();
        }

        /// <summary>
        /// Registers every table of the data set; a band names its table in DataSource.
        /// </summary>
        public void RegisterData(DataSet data, string name)
        {
            foreach (DataTable table in data.Tables)
                _data[table.TableName] = table;
            if (data.Tables.Count == 1)
                _data[name] = data.Tables[0];
        }

        public void SetParameterValue(string complexName, object value)
        {
            _parameters[complexName] = value;
        }

        public object GetParameterValue(string complexName)
        {
            return _parameters.TryGetValue(complexName, out var value) ? value : null;
        }

        /// <summary>
        /// Fills the template with the registered data and parameters.
        /// </summary>
        public bool Prepare()
        {
            if (_template == null)
                throw new InvalidOperationException("No report template loaded.");
            PreparedTitle.Clear();
            PreparedTables.Clear();
            var title = (string)_template.Attribute("ReportInfo.Name");
            var titleBands = _template.Descendants("ReportTitleBand").Concat(_template.Descendants("PageHeaderBand")).ToList();
            if (titleBands.Count == 0 && !string.IsNullOrEmpty(title))
                PreparedTitle.Add(title);
            foreach (var text in titleBands.SelectMany(b => b.Elements("TextObject")))
                PreparedTitle.Add(Fill((string)text.Attribute("Text"), null));

            foreach (var band in _template.Descendants("DataBand"))
            {
                var source = (string)band.Attribute("DataSource") ?? string.Empty;
                _data.TryGetValue(source, out var table);
                var prepared = new PreparedTable();
                var cells = band.Elements("TextObject").Select(t => (string)t.Attribute("Text") ?? string.Empty).ToList();
                var header = band.Elements("DataHeaderBand").Elements("TextObject").Select(t => (string)t.Attribute("Text")).ToList();
                prepared.Header.AddRange(header.Count > 0 ? header : cells.Select(c => Expression.Replace(c, m => m.Groups[1].Value.Split('.').Last())));
                if (table != null)
                    foreach (DataRow row in table.Rows)
                        prepared.Rows.Add(cells.Select(c => Fill(c, row)).ToArray());
                PreparedTables.Add(prepared);
            }
            return true;
        }

        /// <summary>
        /// Exports the prepared report.
        /// </summary>
        public void Export(PDFExport export, string fileName)
        {
            export.Export(this, fileName);
        }

        private string Fill(string text, DataRow row)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            return Expression.Replace(text, m =>
            {
                var name = m.Groups[1].Value;
                var dot = name.LastIndexOf('.');
                if (row != null && dot > 0)
                {
                    var column = name.Substring(dot + 1);
                    return row.Table.Columns.Contains(column) ? Convert.ToString(row[column]) : string.Empty;
                }
                return Convert.ToString(GetParameterValue(name));
            });
        }

        public void Dispose()
        {
            _data.Clear();
            _parameters.Clear();
        }
    }

    internal class PreparedTable
    {
        public List<string> Header { get; } = new List<string>();
        public List<string[]> Rows { get; } = new List<string[]>();
    }

    /// <summary>
    /// Stands in for FastReport's environment settings.
    /// </summary>
    public class EnvironmentSettings
    {
        public ReportSettings ReportSettings { get; } = new ReportSettings();
    }

    public class ReportSettings
    {
        /// <summary>
        /// Whether a progress window shows while a report prepares (the stand-in shows none).
        /// </summary>
        public bool ShowProgress { get; set; } = true;
    }
}
