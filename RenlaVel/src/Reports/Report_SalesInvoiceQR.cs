/*
 * Shows a printable sales invoice for one bill number in a report viewer whose two data sources
 * and embedded report layout are wired up in InitializeComponent. On load, the sales detail and
 * breakup tables are filled for the current financial year and bill. If any detail rows come back,
 * the first row's QR text is turned into an image and report parameters are built from global firm
 * settings and first-row header values. The item table is then padded with blank rows and the
 * viewer refreshed. With no detail rows, the viewer is never refreshed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel.Reports
{
    public partial class Report_SalesInvoiceQR: Form
    {
        /// <summary>
        /// Rows per printed page; it is both sent to the report as the maxrows parameter and used
        /// to size the blank-row padding.
        /// </summary>
        int xMaxRows = 18;
        /// <summary>
        /// First holds the remainder of rows per page, then the number of blank rows to add.
        /// </summary>
        int vCount = 0;
        String xbillno = String.Empty;

        /// <summary>
        /// Only stores the bill number; the queries run in the Load handler, not here.
        /// </summary>
        public Report_SalesInvoiceQR(String p_billno)
        {
            InitializeComponent();

            xbillno = p_billno;
        }

        private void Report_SalesInvoiceQR_Load(object sender, EventArgs e)
        {
            // Unique and foreign key constraints are not enforced, so the filled rows and the
            // empty rows added later are not checked against them.
            dataSetSalesPrinting.EnforceConstraints = false;
            // ClearBeforeFill is set in InitializeComponent, so each fill replaces rather than
            // appends.
            sales_SalesDetails2TableAdapter.Fill(dataSetSalesPrinting.Sales_SalesDetails2, MyGlobals.G_FY, xbillno);
            sales_BreakupTableAdapter.Fill(dataSetSalesPrinting.Sales_Breakup, MyGlobals.G_FY, xbillno, xbillno);

            // An unknown or empty bill skips everything below, leaving the viewer unrendered.
            if (dataSetSalesPrinting.Sales_SalesDetails2.Rows.Count > 0)
            {
                // The typed column is read-only by default and must be unlocked before the image
                // is written into it.
                dataSetSalesPrinting.Sales_SalesDetails2.Columns["QRImg"].ReadOnly = false;

                // Only the first row gets an image; whitespace-only QR text leaves QRImg as
                // loaded.
                if (dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["QRCode"].ToString().Trim().Length > 0)
                {
                    dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["QRImg"] = Utility.CreateQRImage(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["QRCode"].ToString());
                }

                // Each parameter name must match one declared in the report definition, or
                // SetParameters throws.
                ReportParameter p_myfirmname = new ReportParameter("myfirmname", MyGlobals.G_FIRMNAME);
                ReportParameter p_address1 = new ReportParameter("myaddress1", MyGlobals.G_ADDRESS1);
                ReportParameter p_address2 = new ReportParameter("myaddress2", MyGlobals.G_ADDRESS2);
                ReportParameter p_address3 = new ReportParameter("myaddress3", MyGlobals.G_ADDRESS3);
                ReportParameter p_mycity = new ReportParameter("mycity", MyGlobals.G_CITY);
                ReportParameter p_mystatecode = new ReportParameter("mystatecode", MyGlobals.G_STATECODE);
                ReportParameter p_mystatename = new ReportParameter("mystatename", MyGlobals.G_STATENAME);
                ReportParameter p_mygstin = new ReportParameter("mygstin", MyGlobals.G_GSTIN);
                ReportParameter p_fl1 = new ReportParameter("myfl1", MyGlobals.G_FLNO);
                ReportParameter p_myphoneno = new ReportParameter("myphoneno", MyGlobals.G_PHONENO);
                ReportParameter p_myemailid = new ReportParameter("myemailid", MyGlobals.G_EMAILID);
                ReportParameter p_username = new ReportParameter("username", MyGlobals.G_USERNAME);
                // Header values are read from the first detail row only.
                ReportParameter p_billno = new ReportParameter("billno", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["billno"].ToString());
                // The date round-trips through its string form, so an empty value makes
                // Convert.ToDateTime throw and the load fails.
                ReportParameter p_transdate = new ReportParameter("billdate", Convert.ToDateTime(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["transdate"].ToString()).ToString("dd-MMM-yyyy"));
                ReportParameter p_accountcode = new ReportParameter("accountcode", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["accountcode"].ToString());
                ReportParameter p_accountname = new ReportParameter("accountname", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["accountname"].ToString());
                ReportParameter p_address1a = new ReportParameter("address1", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["address1"].ToString());
                ReportParameter p_address2a = new ReportParameter("address2", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["address2"].ToString());
                ReportParameter p_address3a = new ReportParameter("address3", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["address3"].ToString());
                ReportParameter p_statename = new ReportParameter("statename", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["statename"].ToString());
                ReportParameter p_statecode = new ReportParameter("statecode", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["statecode"].ToString());
                ReportParameter p_gstin = new ReportParameter("gstin", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["gstin"].ToString());
                ReportParameter p_phoneno = new ReportParameter("phoneno", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["mobileno"].ToString());
                ReportParameter p_emailid = new ReportParameter("emailid", dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["emailid"].ToString());
                // A null rndamt becomes an empty string, which Convert.ToDecimal rejects with a
                // FormatException; the same holds for each amount below.
                ReportParameter p_amtinwords = new ReportParameter("amtinwords", "Rs." + Utility.Number2WordsConverter(Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["rndamt"].ToString())));
                ReportParameter p_saleamt = new ReportParameter("saleamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["saleamt"].ToString()).ToString());
                ReportParameter p_discamt = new ReportParameter("discamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["discamt"].ToString()).ToString());
                ReportParameter p_cd1 = new ReportParameter("cd1", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["cd1perc"].ToString()).ToString());
                ReportParameter p_cd1amt = new ReportParameter("cd1amt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["cd1amt"].ToString()).ToString());
                ReportParameter p_gstamt = new ReportParameter("gstamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["gstamt"].ToString()).ToString());
                ReportParameter p_cgstamt = new ReportParameter("cgstamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["cgstamt"].ToString()).ToString());
                ReportParameter p_sgstamt = new ReportParameter("sgstamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["sgstamt"].ToString()).ToString());
                ReportParameter p_igstamt = new ReportParameter("igstamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["igstamt"].ToString()).ToString());
                ReportParameter p_cessamt = new ReportParameter("cessamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["cessamt"].ToString()).ToString());
                ReportParameter p_billamt = new ReportParameter("billamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["billamt"].ToString()).ToString());
                ReportParameter p_rndamt = new ReportParameter("rndamt", Convert.ToDecimal(dataSetSalesPrinting.Sales_SalesDetails2.Rows[0]["rndamt"].ToString()).ToString());
                ReportParameter p_maxrows = new ReportParameter("maxrows", xMaxRows.ToString());

                // Parameters must be set before RefreshReport so the first render uses them.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p_myfirmname, p_address1, p_address2, p_address3, p_mycity, p_mystatecode, p_mystatename, p_mygstin, p_fl1, p_myphoneno, p_myemailid, p_username,
                                                                           p_billno, p_transdate, p_accountcode, p_accountname, p_address1a, p_address2a, p_address3a, p_statename, p_statecode, 
                                                                           p_gstin, p_phoneno, p_emailid, p_amtinwords, p_saleamt, p_discamt, p_cd1, p_cd1amt, p_gstamt, p_cgstamt, p_sgstamt, p_igstamt,
                                                                           p_cessamt, p_billamt, p_rndamt, p_maxrows });

                // Blank rows pad the item list so the printed table fills its last page of
                // xMaxRows rows. For 5 item rows, 18 - 5 = 13 empty rows are added; for 20, 20 % 18
                // is 2 and 16 are added; an exact multiple of xMaxRows adds none.
                vCount = dataSetSalesPrinting.Sales_SalesDetails2.Rows.Count % xMaxRows;

                // With 0 < count < 18, the table is filled up to exactly one page, e.g. 5 rows
                // gets 13 blanks.
                if (dataSetSalesPrinting.Sales_SalesDetails2.Rows.Count < xMaxRows)
                {
                    vCount = xMaxRows - dataSetSalesPrinting.Sales_SalesDetails2.Rows.Count;

                    for (int i = 0; i < vCount; i++)
                    {
                        // Rows added with no values carry column defaults; since they go after the
                        // existing rows, row 0 read above stays first.
                        dataSetSalesPrinting.Sales_SalesDetails2.Rows.Add();
                    }
                }
                else
                {
                    // The outer modulo turns a full last page into zero padding: 36 rows gives 36
                    // % 18 = 0, then (18 - 0) % 18 = 0 instead of 18 extra rows.
                    vCount = (xMaxRows - vCount) % xMaxRows;

                    for (int i = 0; i < vCount; i++)
                    {
                        dataSetSalesPrinting.Sales_SalesDetails2.Rows.Add();
                    }
                }

                // The report's display name is used as the default name when exporting, so each
                // bill exports under its own number.
                this.reportViewer1.LocalReport.DisplayName = "Invoice" + xbillno;
                this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
                // Renders the report from the binding sources set up in InitializeComponent, now
                // including the padded rows and the QR image.
                this.reportViewer1.RefreshReport();
            }
        }
    }
}
