// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (Microsoft ReportViewer WinForms control),
// in plain form: only the members the program uses. RefreshReport shows, inside the control, a
// read-only view of the report: the parameters (name = value) and, for each data set of the
// definition, a read-only grid of its declared fields over the bound rows. Zoom and display mode
// change nothing; pages are not laid out, rendered or printed.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { FullPage, PageWidth, Percent }

    public enum DisplayMode { PrintLayout }

    public class ReportViewer : UserControl
    {
        private readonly LocalReport localReport = new LocalReport();
        private readonly Panel body = new Panel { Dock = DockStyle.Fill, AutoScroll = true, Name = "reportBody" };

        public ReportViewer()
        {
            Controls.Add(body);
        }

        public LocalReport LocalReport { get { return localReport; } }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; }

        public void SetDisplayMode(DisplayMode mode) { }

        public void RefreshReport()
        {
            localReport.Process();

            body.SuspendLayout();
            List<Control> old = new List<Control>();
            foreach (Control c in body.Controls) old.Add(c);
            body.Controls.Clear();
            foreach (Control c in old) c.Dispose();

            int width = Math.Max(body.ClientSize.Width - 8, 100);
            int y = 4;
            Add(new Label { Name = "reportTitle", Text = localReport.DisplayName ?? localReport.ReportEmbeddedResource, AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, ref y, width);

            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> p in localReport.ParameterValues)
                text.Append(p.Key).Append(" = ").Append(p.Value).Append("\r\n");
            TextBox parameters = new TextBox
            {
                Name = "reportParameters", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Text = text.ToString(), Height = Math.Min(200, (localReport.ParameterValues.Count + 1) * (Font.Height + 2) + 6)
            };
            Add(parameters, ref y, width);

            foreach (DataTable table in localReport.RenderedTables)
            {
                Add(new Label { Name = "label_" + table.TableName, Text = table.TableName + " (" + table.Rows.Count + " rows)", AutoSize = true }, ref y, width);
                DataGridView grid = new DataGridView
                {
                    Name = "grid_" + table.TableName, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                    Height = Math.Min(400, (table.Rows.Count + 2) * 24), DataSource = table
                };
                grid.DataError += delegate (object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
                Add(grid, ref y, width);
            }
            body.ResumeLayout();
        }

        private void Add(Control c, ref int y, int width)
        {
            c.Location = new Point(4, y);
            if (!c.AutoSize) c.Width = width;
            c.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            body.Controls.Add(c);
            y += c.Height + 4;
        }
    }
}
