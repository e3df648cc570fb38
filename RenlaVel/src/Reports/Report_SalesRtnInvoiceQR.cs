/*
 * Shows a sales return invoice for one bill number in a report viewer that fills the form. The
 * constructor stores the bill number, and the Load handler fills three tables of the typed dataset
 * for the current financial year and that bill; the designer binds these tables to the embedded
 * report as SalesDetails, SalesDetails2 and SalesBreakup. When the item table has rows, the
 * handler renders a QR image into the first header row and passes 37 report parameters: firm
 * details from MyGlobals plus header values and totals. It then pads the item table with blank
 * rows and renders the report.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ZenviLin;
using RenlaVelPal;

namespace RenlaVel.Reports
{
    public partial class Report_SalesRtnInvoiceQR : Form
    {
        /// <summary>
        /// Item rows per page, used both as the padding target and as the maxrows report parameter,
        /// so the two stay in step.
        /// </summary>
        int xMaxRows = 18;
        /// <summary>
        /// Scratch count of blank rows to add; overwritten on each load.
        /// </summary>
        int vCount = 0;
        string xbillno = string.Empty;
        /// <summary>
        /// The bill number is only stored here; every query runs in the Load handler.
        /// </summary>
        public Report_SalesRtnInvoiceQR(string p_billno)
        {
            InitializeComponent();
            xbillno = p_billno;
        }

        private void Report_SalesRtnInvoiceQR_Load(object sender, EventArgs e)
        {
            // Switched off before filling so that the fills, and the blank padding rows added
            // later, are not checked against the dataset's constraints.
            dataSet_DailySalesReport.EnforceConstraints = false;

            salesReturn_SalesDetailsTableAdapter.Fill(dataSet_DailySalesReport.SalesReturn_SalesDetails, MyGlobals.G_FY, xbillno);
            salesReturn_SalesDetails2TableAdapter.Fill(dataSet_DailySalesReport.SalesReturn_SalesDetails2, MyGlobals.G_FY, xbillno);
            // This query takes the bill number twice, once for each of two query parameters.
            sales_BreakupTableAdapter.Fill(dataSet_DailySalesReport.Sales_Breakup, MyGlobals.G_FY, xbillno, xbillno);

            // Everything below, including the refresh, runs only when the bill has item rows;
            // otherwise the viewer is left unrendered. Header values are read from row 0 of
            // SalesReturn_SalesDetails.
            if (dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Count > 0)
            {
                // QRImg is read-only in the schema, and writing to it would throw without this.
                dataSet_DailySalesReport.SalesReturn_SalesDetails.Columns["QRImg"].ReadOnly = false;
                // A blank or whitespace-only QRCode leaves QRImg as it was filled.
                if (dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["QRCode"].ToString().Trim().Length > 0)
                {
                    dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["QRImg"] = Utility.CreateQRImage(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["QRCode"].ToString());

                }
                
                // Each name must match a parameter declared in the embedded .rdlc, since
                // SetParameters rejects unknown names.
                ReportParameter p1 = new ReportParameter("myfirmname", MyGlobals.G_FIRMNAME);
                ReportParameter p2 = new ReportParameter("myaddress1", MyGlobals.G_ADDRESS1);
                ReportParameter p3 = new ReportParameter("myaddress2", MyGlobals.G_ADDRESS2);
                ReportParameter p4 = new ReportParameter("myaddress3", MyGlobals.G_ADDRESS3);
                ReportParameter p5 = new ReportParameter("mycity", MyGlobals.G_CITY);
                ReportParameter p6 = new ReportParameter("mystatecode", MyGlobals.G_STATECODE);
                ReportParameter p7 = new ReportParameter("mystatename", MyGlobals.G_STATENAME);
                ReportParameter p8 = new ReportParameter("mygstin", MyGlobals.G_GSTIN);
                ReportParameter p9 = new ReportParameter("myfl1", MyGlobals.G_FLNO);
                ReportParameter p10 = new ReportParameter("myphoneno", MyGlobals.G_PHONENO);
                ReportParameter p11 = new ReportParameter("myemailid", MyGlobals.G_EMAILID);
                ReportParameter p12 = new ReportParameter("username", MyGlobals.G_USERNAME);
                ReportParameter p13 = new ReportParameter("billno", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["billno"].ToString());
                // The date goes through its string form and is reformatted as day, short month
                // name and four-digit year.
                ReportParameter p14 = new ReportParameter("billdate", Convert.ToDateTime(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["transdate"].ToString()).ToString("dd-MMM-yyyy"));
                ReportParameter p15 = new ReportParameter("accountcode", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["accountcode"].ToString());
                ReportParameter p16 = new ReportParameter("accountname", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["accountname"].ToString());
                ReportParameter p17 = new ReportParameter("address1", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["address1"].ToString());
                ReportParameter p18 = new ReportParameter("address2", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["address2"].ToString());
                ReportParameter p19 = new ReportParameter("address3", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["address3"].ToString());
                ReportParameter p20 = new ReportParameter("statename", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["statename"].ToString());
                ReportParameter p21 = new ReportParameter("statecode", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["statecode"].ToString());
                ReportParameter p22 = new ReportParameter("gstin", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["gstin"].ToString());
                ReportParameter p23 = new ReportParameter("phoneno", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["mobileno"].ToString());
                ReportParameter p24 = new ReportParameter("emailid", dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["emailid"].ToString());
                // Converts rndamt, not billamt, so the words match the rounded figure; the text is
                // prefixed with "Rs.".
                ReportParameter p25 = new ReportParameter("amtinwords", "Rs." + Utility.Number2WordsConverter(Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["rndamt"].ToString())));
                // Each amount is parsed to decimal and turned back into a string, so it reaches
                // the report in decimal's default format for the current culture.
                ReportParameter p26 = new ReportParameter("saleamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["saleamt"].ToString()).ToString());
                ReportParameter p27 = new ReportParameter("discamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["discamt"].ToString()).ToString());
                ReportParameter p28 = new ReportParameter("cd1", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["cd1perc"].ToString()).ToString());
                ReportParameter p29 = new ReportParameter("cd1amt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["cd1amt"].ToString()).ToString());
                ReportParameter p30 = new ReportParameter("gstamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["gstamt"].ToString()).ToString());
                ReportParameter p31 = new ReportParameter("cgstamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["cgstamt"].ToString()).ToString());
                ReportParameter p32 = new ReportParameter("sgstamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["sgstamt"].ToString()).ToString());
                ReportParameter p33 = new ReportParameter("igstamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["igstamt"].ToString()).ToString());
                ReportParameter p34 = new ReportParameter("cessamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["cessamt"].ToString()).ToString());
                ReportParameter p35 = new ReportParameter("billamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["billamt"].ToString()).ToString());
                ReportParameter p36 = new ReportParameter("rndamt", Convert.ToDecimal(dataSet_DailySalesReport.SalesReturn_SalesDetails.Rows[0]["rndamt"].ToString()).ToString());

                // Lets the report lay out pages with the same row count used for padding below.
                ReportParameter p37 = new ReportParameter("maxrows", xMaxRows.ToString());

                // Parameters are set before the padding rows are added and before RefreshReport,
                // which renders with these values.
                this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, 
                                                                                     p11, p12, p13, p14, p15, p16, p17, p18, p19, p20,
                                                                                      p21, p22, p23, p24, p25, p26, p27, p28, p29, p30,
                                                                                      p31, p32, p33, p34, p35, p36, p37
                });

                // Padding fills the last page of the item table to xMaxRows rows. With 5 items,
                // 18 - 5 adds 13 blank rows. With 20 items, 20 % 18 is 2 and 16 are added; an exact
                // multiple of xMaxRows adds none.
                vCount = dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Count % xMaxRows;

                // Below one page, the remainder computed above is replaced by the plain shortfall
                // from xMaxRows.
                if (dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Count < xMaxRows)
                {
                    vCount = xMaxRows - dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Count;

                    for (int i = 0; i < vCount; i++)
                    {
                        // Rows.Add with no values adds a row of column defaults, which prints as
                        // an empty line.
                        dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Add();
                    }
                }
                else
                {
                    // The outer modulo turns a zero remainder into zero added rows rather than a
                    // whole blank page of xMaxRows.
                    vCount = (xMaxRows - vCount) % xMaxRows;

                    for (int i = 0; i < vCount; i++)
                    {
                        dataSet_DailySalesReport.SalesReturn_SalesDetails2.Rows.Add();
                    }
                }
                // "Invoice" is joined to the bill number with no separator.
                reportViewer1.LocalReport.DisplayName = "Invoice" + xbillno;
                reportViewer1.ZoomMode = ZoomMode.FullPage;
                // Renders with the padded table, since the report's binding sources read the same
                // dataset table.
                reportViewer1.RefreshReport();
            }
        }
    }
}
