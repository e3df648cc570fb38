// Stand-in for Microsoft.Reporting.WinForms.LocalReport and its helper types (Microsoft ReportViewer,
// local mode), in plain form. It reads the report definition (.rdlc) named by ReportEmbeddedResource
// from the embedded resources of the loaded assemblies and, like the real one, refuses a parameter the
// definition does not declare and a data source that is not one of its data sets. It does not lay out
// or render pages: Process() (called by ReportViewer.RefreshReport and by Render, which gives plain text) collects the parameter values and,
// per data set, the declared fields of the bound rows; ParameterValues and RenderedTables show them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Microsoft.Reporting.WinForms
{
    public sealed class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
        private string resource;
        private ReportDefinition definition;

        internal LocalReport()
        {
            ParameterValues = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());
            RenderedTables = new ReadOnlyCollection<DataTable>(new List<DataTable>());
        }

        public ReportDataSourceCollection DataSources { get { return dataSources; } }

        public string DisplayName { get; set; }

        /// <summary>Manifest resource name of the .rdlc; setting it drops the loaded definition and the parameter values.</summary>
        public string ReportEmbeddedResource
        {
            get { return resource; }
            set { resource = value; definition = null; values.Clear(); }
        }

        /// <summary>Declared parameters (declaration order) with the values shown by the last RefreshReport; null = no value.</summary>
        public IDictionary<string, string> ParameterValues { get; private set; }

        /// <summary>One table per data set of the definition (TableName = data set name, columns = its fields), as shown by the last RefreshReport.</summary>
        public IList<DataTable> RenderedTables { get; private set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            ReportDefinition def = Definition();
            List<ReportParameter> list = new List<ReportParameter>(parameters);
            foreach (ReportParameter p in list)
                if (!def.Parameters.Contains(p.Name))
                    throw new LocalProcessingException("An attempt was made to set a report parameter '" + p.Name + "' that is not defined in this report (" + resource + ").");
            foreach (ReportParameter p in list) values[p.Name] = p.Value;
        }

        internal void Process()
        {
            ReportDefinition def = Definition();
            foreach (ReportDataSource src in dataSources)
            {
                if (!def.DataSets.Exists(d => d.Name == src.Name))
                    throw new LocalProcessingException("The data source '" + src.Name + "' is not a data set of the report definition '" + resource + "'.");
            }

            Dictionary<string, string> shown = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string name in def.Parameters)
            {
                string v;
                values.TryGetValue(name, out v);
                shown[name] = v;
            }

            List<DataTable> tables = new List<DataTable>();
            foreach (DataSetDefinition ds in def.DataSets)
            {
                ReportDataSource src = null;
                foreach (ReportDataSource s in dataSources) if (s.Name == ds.Name) src = s;
                tables.Add(Fill(ds, src == null ? null : src.Value));
            }
            ParameterValues = new ReadOnlyDictionary<string, string>(shown);
            RenderedTables = new ReadOnlyCollection<DataTable>(tables);
        }

        /// <summary>The processed report as plain text, whatever format is asked: parameters, then each data set's rows.</summary>
        public byte[] Render(string format)
        {
            Process();
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (KeyValuePair<string, string> p in ParameterValues) text.AppendLine(p.Key + " = " + p.Value);
            foreach (DataTable t in RenderedTables)
            {
                text.AppendLine("[" + t.TableName + "]");
                foreach (DataRow r in t.Rows) text.AppendLine(string.Join("\t", r.ItemArray));
            }
            return System.Text.Encoding.UTF8.GetBytes(text.ToString());
        }

        // The program binds BindingSources: one lists the DataView of its DataSource/DataMember, with its Filter and Sort.
        private static DataTable Fill(DataSetDefinition ds, object value)
        {
            ITypedList list = value as ITypedList;
            PropertyDescriptorCollection props = list == null ? PropertyDescriptorCollection.Empty : list.GetItemProperties(null);

            DataTable table = new DataTable(ds.Name);
            PropertyDescriptor[] sources = new PropertyDescriptor[ds.Fields.Count];
            for (int i = 0; i < ds.Fields.Count; i++)
            {
                string dataField = ds.Fields[i].Value;
                sources[i] = dataField == null ? null : props.Find(dataField, true);
                Type type = sources[i] == null ? typeof(string) : sources[i].PropertyType;
                type = Nullable.GetUnderlyingType(type) ?? type;
                table.Columns.Add(ds.Fields[i].Key, type);
            }
            if (list != null)
                foreach (object item in (IEnumerable)list)
                {
                    object[] cells = new object[sources.Length];
                    for (int i = 0; i < sources.Length; i++)
                        cells[i] = sources[i] == null ? DBNull.Value : (sources[i].GetValue(item) ?? DBNull.Value);
                    table.Rows.Add(cells);
                }
            table.AcceptChanges();
            return table;
        }

        private ReportDefinition Definition()
        {
            if (definition == null) definition = ReportDefinition.Load(resource);
            return definition;
        }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        internal ReportDataSourceCollection() { }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value ?? "";
        }
        public string Name { get; private set; }
        internal string Value { get; private set; }
    }

    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message) { }
    }

    internal sealed class DataSetDefinition
    {
        public string Name;
        public List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>(); // field name -> DataField (null if calculated)
    }

    internal sealed class ReportDefinition
    {
        public List<string> Parameters = new List<string>();
        public List<DataSetDefinition> DataSets = new List<DataSetDefinition>();

        public static ReportDefinition Load(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new LocalProcessingException("The report definition has not been specified (ReportEmbeddedResource is empty).");
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic) continue;
                string[] names;
                try { names = a.GetManifestResourceNames(); } catch (NotSupportedException) { continue; }
                if (Array.IndexOf(names, name) < 0) continue;
                XmlDocument doc = new XmlDocument();
                using (Stream s = a.GetManifestResourceStream(name)) doc.Load(s);
                return Parse(doc, name);
            }
            throw new LocalProcessingException("The report definition '" + name + "' was not found among the embedded resources of the loaded assemblies.");
        }

        private static ReportDefinition Parse(XmlDocument doc, string name)
        {
            if (doc.DocumentElement == null || doc.DocumentElement.LocalName != "Report")
                throw new LocalProcessingException("The report definition '" + name + "' is not a valid report definition (no Report root element).");
            ReportDefinition def = new ReportDefinition();
            foreach (XmlElement p in doc.SelectNodes("/*[local-name()='Report']/*[local-name()='ReportParameters']/*[local-name()='ReportParameter']"))
                def.Parameters.Add(p.GetAttribute("Name"));
            foreach (XmlElement d in doc.SelectNodes("/*[local-name()='Report']/*[local-name()='DataSets']/*[local-name()='DataSet']"))
            {
                DataSetDefinition ds = new DataSetDefinition { Name = d.GetAttribute("Name") };
                foreach (XmlElement f in d.SelectNodes("*[local-name()='Fields']/*[local-name()='Field']"))
                {
                    XmlNode dataField = f.SelectSingleNode("*[local-name()='DataField']");
                    ds.Fields.Add(new KeyValuePair<string, string>(f.GetAttribute("Name"), dataField == null ? null : dataField.InnerText.Trim()));
                }
                def.DataSets.Add(ds);
            }
            return def;
        }
    }
}
