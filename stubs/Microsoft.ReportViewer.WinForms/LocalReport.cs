// Stand-in for the local report processing of Microsoft.ReportViewer.WinForms: LocalReport keeps
// the report definition's resource name and data sources and, on refresh, raises
// SubreportProcessing for each subreport that the definition names. Nothing is rendered.
// On Windows the real ReportViewer package can replace this project.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public event SubreportProcessingEventHandler SubreportProcessing;

        // Reads the definition from the program's resources; each Subreport gets its parameters
        // evaluated against the data sources, then SubreportProcessing is raised for it.
        internal void Refresh()
        {
            if (ReportEmbeddedResource == null)
                return;
            XDocument rdl;
            using (var stream = Assembly.GetEntryAssembly().GetManifestResourceStream(ReportEmbeddedResource))
                rdl = XDocument.Load(stream);
            foreach (var subreport in Elements(rdl.Root, "Subreport"))
            {
                var args = new SubreportProcessingEventArgs();
                foreach (var parameter in Elements(subreport, "Parameter"))
                    args.Parameters[parameter.Attribute("Name").Value] = new ReportParameterInfo(Evaluate(rdl, Elements(parameter, "Value").First().Value));
                SubreportProcessing?.Invoke(this, args);
            }
        }

        static IEnumerable<XElement> Elements(XElement parent, string name)
        {
            return parent.Descendants().Where(x => x.Name.LocalName == name);
        }

        // An expression =First(Fields!Name.Value, "DataSet") gives the field's value in the first
        // row of that data set's source; any other text is taken as it is.
        string Evaluate(XDocument rdl, string expression)
        {
            var match = Regex.Match(expression, "^=First\\(Fields!(\\w+)\\.Value,\\s*\"(\\w+)\"\\)$");
            if (!match.Success)
                return expression;
            var dataSet = Elements(rdl.Root, "DataSet").First(x => x.Attribute("Name").Value == match.Groups[2].Value);
            var field = Elements(dataSet, "Field").First(x => x.Attribute("Name").Value == match.Groups[1].Value);
            var source = DataSources.FirstOrDefault(x => x.Name == match.Groups[2].Value);
            var table = source == null ? null : source.Value as DataTable;
            if (table == null || table.Rows.Count == 0)
                return null;
            return table.Rows[0][Elements(field, "DataField").First().Value].ToString();
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public IDictionary<string, ReportParameterInfo> Parameters { get; } = new Dictionary<string, ReportParameterInfo>();

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string value)
        {
            Values = new List<string> { value };
        }

        public IList<string> Values { get; }
    }
}
