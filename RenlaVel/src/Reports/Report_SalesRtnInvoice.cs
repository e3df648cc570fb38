/*
 * Shows one sales return in a ReportViewer. The constructor only stores the return number and
 * record number; the Load handler fills three typed dataset tables, sets the report parameters
 * from MyGlobals and renders. The three ReportDataSources are bound by table name to one shared
 * dataset, so the Fill calls on Load feed the report through those bindings. MyGlobals must
 * already be filled by the login, because the financial year and firm details come from it.
 */
using ZenviLin;
using RenlaVelPal;
using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace RenlaVel.Reports
{
    /// <summary>
    /// The sales return note of a customer without a GSTIN (SalesReturn's Print Bill in laser mode):
    /// the return's lines (DataSet1), its GST break-up (DataSet2) and its header (DataSet3) with the
    /// firm's details, as Report_SalesInvoice shows a sales bill.
    /// </summary>
    public class Report_SalesRtnInvoice : Form
    {
        /// <summary>
        /// Passed unchanged to the report's newbill parameter.
        /// </summary>
        private Int32 x_recno;
        private String x_billno;
        private ReportViewer reportViewer1 = new ReportViewer();
        private dataSet_DailySalesReport dataSet_DailySalesReport = new dataSet_DailySalesReport();
        /// <summary>
        /// ClearBeforeFill empties each table before a Fill, so only the requested return's rows
        /// are shown.
        /// </summary>
        private dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetailsTableAdapter salesReturn_SalesDetailsTableAdapter = new dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetailsTableAdapter { ClearBeforeFill = true };
        private dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetails2TableAdapter salesReturn_SalesDetails2TableAdapter = new dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetails2TableAdapter { ClearBeforeFill = true };
        private dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter sales_BreakupTableAdapter = new dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter { ClearBeforeFill = true };

        public Report_SalesRtnInvoice(string p_billno, int p_recno)
        {
            InitializeComponent();
            x_billno = p_billno;
            x_recno = p_recno;
        }

        private void InitializeComponent()
        {
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet1", Value = new BindingSource(dataSet_DailySalesReport, "SalesReturn_SalesDetails2") });
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet2", Value = new BindingSource(dataSet_DailySalesReport, "Sales_Breakup") });
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet3", Value = new BindingSource(dataSet_DailySalesReport, "SalesReturn_SalesDetails") });
            reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_SalesRtnInvoice.rdlc";
            ClientSize = new System.Drawing.Size(486, 622);
            Controls.Add(reportViewer1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sales Return";
            Load += new EventHandler(Report_SalesRtnInvoice_Load);
        }

        private void Report_SalesRtnInvoice_Load(object sender, EventArgs e)
        {
            // All three tables are filtered by financial year and return number; the break-up query
            // takes the number twice.
            salesReturn_SalesDetailsTableAdapter.Fill(dataSet_DailySalesReport.SalesReturn_SalesDetails, MyGlobals.G_FY, x_billno);
            salesReturn_SalesDetails2TableAdapter.Fill(dataSet_DailySalesReport.SalesReturn_SalesDetails2, MyGlobals.G_FY, x_billno);
            sales_BreakupTableAdapter.Fill(dataSet_DailySalesReport.Sales_Breakup, MyGlobals.G_FY, x_billno, x_billno);
            ReportParameter rp_firmname = new ReportParameter("firmname", MyGlobals.G_FIRMNAME);
            ReportParameter rp_address1 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter rp_address2 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter rp_address3 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter rp_statecode = new ReportParameter("statecode", MyGlobals.G_STATECODE);
            ReportParameter rp_gstin = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            ReportParameter rp_phoneno = new ReportParameter("phoneno", MyGlobals.G_PHONENO);
            ReportParameter rp_username = new ReportParameter("username", MyGlobals.G_USERNAME);
            // The amount in words comes from the return's rounded amount; a number with no header
            // prints " Zero Only".
            ReportParameter rp_amtword = new ReportParameter("amtinwords", (dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows.Count > 0) ? Utility.Number2WordsConverter(Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["rndamt"].ToString())) : " Zero Only");
            ReportParameter rp_newbill = new ReportParameter("newbill", x_recno.ToString());
            // A constant 25, sent as text like every other parameter.
            ReportParameter rp_lineperpage = new ReportParameter("lineperpage", "25");
            ReportParameter rp_flno = new ReportParameter("flno", MyGlobals.G_FLNO);
            // Every name here must be declared as a parameter in the rdlc, because LocalReport
            // rejects a parameter the report does not define.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rp_firmname, rp_address1, rp_address2, rp_address3, rp_statecode, rp_gstin, rp_phoneno, rp_username, rp_amtword, rp_newbill, rp_lineperpage, rp_flno });

            reportViewer1.LocalReport.DisplayName = "SalesReturn";
            // PrintLayout shows pages as they will print. The zoom is set after it, and
            // RefreshReport then renders with the tables filled above.
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer1.ZoomMode = ZoomMode.Percent;
            reportViewer1.ZoomPercent = 75;
            this.reportViewer1.RefreshReport();
        }
    }
}
