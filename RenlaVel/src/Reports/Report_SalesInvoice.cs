/*
 * Renders one sales invoice through the embedded local report, either straight to the printer or
 * in an on-screen viewer. Load fills the invoice-detail and breakup tables for MyGlobals.G_FY and
 * the bill number, then passes firm details from MyGlobals and the amount in words as report
 * parameters. The tables must be filled first, because the amount in words is read from the first
 * detail row.
 */
using ZenviLin;
using RenlaVelPal;
using RenlaVel.Reports.Extensions;
using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace RenlaVel.Reports
{
    public partial class Report_SalesInvoice : Form
    {
        /// <summary>
        /// Passed to the report as the newbill parameter.
        /// </summary>
        private Int32 x_recno;
        private String x_billno;
        /// <summary>
        /// True prints without showing the viewer and closes the form.
        /// </summary>
        private bool x_directprn;

        public Report_SalesInvoice(string p_billno, int p_recno, bool p_directprn)
        {
            InitializeComponent();
            x_billno = p_billno;
            x_recno = p_recno;
            x_directprn = p_directprn;
        }

        private void Report_SalesInvoice_Load(object sender, EventArgs e)
        {
            sales_SalesDetails2TableAdapter.Fill(this.dataSet_DailySalesReport.Sales_SalesDetails2, MyGlobals.G_FY, x_billno);
            // The bill number is passed for both of the adapter's last two arguments.
            sales_BreakupTableAdapter.Fill(this.dataSet_DailySalesReport.Sales_Breakup, MyGlobals.G_FY, x_billno, x_billno);
            ReportParameter rp_firmname = new ReportParameter("firmname", MyGlobals.G_FIRMNAME);
            ReportParameter rp_address1 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter rp_address2 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter rp_address3 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter rp_statecode = new ReportParameter("statecode", MyGlobals.G_STATECODE);
            ReportParameter rp_gstin = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            ReportParameter rp_phoneno = new ReportParameter("phoneno", MyGlobals.G_PHONENO);
            ReportParameter rp_username = new ReportParameter("username", MyGlobals.G_USERNAME);
            // The finalamt of the first detail row is converted to words; when the bill has no
            // rows, " Zero Only" is used instead.
            ReportParameter rp_orderamtword = new ReportParameter("amtinwords", (dataSet_DailySalesReport.Sales_SalesDetails2.Rows.Count > 0) ? Utility.Number2WordsConverter(Convert.ToDecimal(dataSet_DailySalesReport.Sales_SalesDetails2.Rows[0]["finalamt"].ToString())) : " Zero Only");
            ReportParameter rp_newbill = new ReportParameter("newbill", x_recno.ToString());
            // Fixed at 25 for every invoice.
            ReportParameter rp_lineperpage = new ReportParameter("lineperpage", "25");
            ReportParameter rp_flno = new ReportParameter("flno", MyGlobals.G_FLNO);
            // Parameters are set before Print or RefreshReport, since both render with them.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rp_firmname, rp_address1, rp_address2, rp_address3, rp_statecode, rp_gstin, rp_phoneno, rp_username, rp_orderamtword, rp_newbill, rp_lineperpage, rp_flno });

            reportViewer1.LocalReport.DisplayName = "SalesInvoice";
            if (x_directprn)
            {
                // Close runs inside Load, so the form is dismissed as soon as printing returns.
                reportViewer1.LocalReport.Print();
                this.Close();
            }
            else
            {
                // The viewer shows a page-layout preview at a fixed 75 percent zoom before
                // rendering.
                reportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                reportViewer1.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
                reportViewer1.ZoomPercent = 75;
                this.reportViewer1.RefreshReport();
            }
        }
    }
}
