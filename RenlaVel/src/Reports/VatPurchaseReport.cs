/*
 * Builds a GST purchase register for the current financial year and shows it in the grid, then
 * exports it to Excel or writes it as a fixed-width text file sent to the default printer.
 * ShowReport first asks the database for the distinct GST rates in range and makes one purchase
 * column and one tax column per rate. It then pivots the grouped purchase rows, per day or per
 * bill, into that table and adds a grand total as the last row. Printing and Excel read back from
 * the grid, so they reflect whatever ShowReport last built. The vf flag, set while the grid or a
 * button has focus, decides whether Enter acts as Tab.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Drawing.Printing;
using ZenviLin;
using RenlaVelPal;

namespace RenlaVel.Reports
{
    public partial class VatPurchaseReport : Form
    {
        public VatPurchaseReport()
        {
            InitializeComponent();
        }
        /// <summary>
        /// True while the grid or one of the Show, Print and Excel buttons has focus. While it is
        /// false, ProcessCmdKey turns Enter into Tab.
        /// </summary>
        bool vf = false;
        /// <summary>
        /// Page counter for the printout. PrintHead resets it to 1, each page break in PrintDetails
        /// raises it, and PrintHeading prints it from page 2 on.
        /// </summary>
        int pctr = 1;
        /// <summary>
        /// Holds the SQL text being built. ShowReport overwrites it first for the rate query and
        /// then for the detail query.
        /// </summary>
        string v_SqlQuery = string.Empty;
        DataSet ds = new DataSet();
        DataSet dsCompany = new DataSet();
        DataSet dsTradeTax = new DataSet();
        /// <summary>
        /// Parameter holder filled in txtAccountCode_Leave for the account lookup.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        /// <summary>
        /// Clears the grid and the focus flag and switches the layout back to bill-wise detail
        /// (index 0).
        /// </summary>
        void Reset()
        {
            vf = false;
            dataGridView1.DataSource = null;
            ddlSummaryYN.SelectedIndex = 0;
        }

        /// <summary>
        /// Show always starts with the first row selected; only the reload after editing a bill
        /// passes another row.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowReport(0);
        }

        /// <summary>
        /// Runs two queries and pivots the second into a new table bound to the grid. The
        /// single-pass pivot works only because the detail query is ordered by date (summary) or by
        /// date then bill (detail). That ordering puts all rows of one day or one bill next to each
        /// other, and grouping by rate gives each of them one row per rate.
        /// </summary>
        private void ShowReport(int p_StartingRownum)
        {
            // Export stays disabled until a report has been built.
            btnExcel.Enabled = false;
            dataGridView1.DataSource = null;
            // Single quotes are doubled so the code can sit inside a quoted SQL literal. The
            // escaped value is reused by both queries.
            string v_AccountCode = txtAccountCode.Text.Replace("'", "''");
            // First query: the distinct combined rate (CGST+SGST+IGST, cast to two decimals) of
            // the purchase lines in range, in ascending order. Each rate becomes a pair of report
            // columns; for example, lines at 2.5+2.5 and 0+0+12 give rates 5.00 and 12.00. The
            // company choice is applied only to the detail query below, not here.
            v_SqlQuery = "SELECT DISTINCT cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(7,2)) gst";
            v_SqlQuery += " FROM HISTORY H join ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE";
            v_SqlQuery += " JOIN PurchaseMaster P ON H.BILLNO = P.BILLNO and h.fy=p.fy";
            v_SqlQuery += " JOIN ACCOUNTMASTER A ON P.ACCOUNTCODE=A.ACCOUNTCODE";
            // Keeps only HISTORY rows with TTYPE 'P'. The fy condition ties both HISTORY and the
            // PurchaseMaster join to the logged-in financial year.
            v_SqlQuery += " WHERE TTYPE ='P' and h.fy='" + MyGlobals.G_FY + "'";
            // Style 102 turns TRANSDATE into yyyy.mm.dd text, so the BETWEEN is a string
            // comparison. It still orders correctly because the year comes first and every part
            // has a fixed width. Both ends are inclusive, and the picker text is reparsed into the
            // same format.
            v_SqlQuery += " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";
            if (txtAccountCode.Text.Trim().Length != 0) v_SqlQuery += " AND H.ACCOUNTCODE='" + v_AccountCode + "'";
            // Index 1 keeps suppliers with a GSTIN, index 2 those without, and index 0 adds no
            // condition.
            if (ddlbilltype.SelectedIndex == 1) v_SqlQuery += " AND a.gstin is not null";
            else if (ddlbilltype.SelectedIndex == 2) v_SqlQuery += " AND a.gstin is null";
            v_SqlQuery += " ORDER BY gst";

            // The rate table decides both whether there is anything to show and which columns the
            // report has.
            DataTable dtGSTs = ObjSqlHelp.U_ExecuteQueryDataTable(v_SqlQuery);
            if (dtGSTs.Rows.Count > 0)
            {
                #region Select query
                // Day-wise summary: one row per date and rate, with amounts summed across all
                // bills of that day.
                if (ddlSummaryYN.SelectedIndex == 1)
                {
                    v_SqlQuery = " SELECT H.TRANSDATE";
                    v_SqlQuery += "      ,cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(7,2)) AS gst";
                    // AMOUNT is purchase rate times quantity less the line discount, summed.
                    // GSTAmt adds the three stored tax amounts, counting missing values as zero.
                    v_SqlQuery += "      ,cast(SUM((h.PurchRate * qty )-isnull(h.DiscAmt,0)) as decimal(14,2))AMOUNT";
                    v_SqlQuery += "      ,SUM(ISNULL(H.cgstamt, 0) + ISNULL(H.sgstamt, 0)+ ISNULL(H.igstamt, 0)) AS GSTAmt";
                    v_SqlQuery += " FROM HISTORY H JOIN ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE";
                    v_SqlQuery += " JOIN PurchaseMaster P ON H.BILLNO=P.BILLNO and h.fy=p.fy";
                    v_SqlQuery += " JOIN ACCOUNTMASTER A ON P.ACCOUNTCODE=A.ACCOUNTCODE";
                    v_SqlQuery += " WHERE TTYPE ='P' and h.fy='" + MyGlobals.G_FY + "'";
                    v_SqlQuery += " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN  '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";
                    if (txtAccountCode.Text.Trim().Length != 0) v_SqlQuery += " AND H.ACCOUNTCODE='" + v_AccountCode + "'";
                    if (ddlcompanycode.SelectedIndex > 0) v_SqlQuery = v_SqlQuery + " and i.companycode='" + ddlcompanycode.SelectedValue.ToString().Replace("'", "''") + "'";
                    if (ddlbilltype.SelectedIndex == 1) v_SqlQuery += " AND a.gstin is not null";
                    else if (ddlbilltype.SelectedIndex == 2) v_SqlQuery += " AND a.gstin is null";
                    // Grouping by the rate expression as well as the date gives each date at most
                    // one row per rate. The pivot below relies on this when it assigns cell values
                    // rather than adding to them.
                    v_SqlQuery += " GROUP BY H.TRANSDATE";
                    v_SqlQuery += "         ,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                    v_SqlQuery += " ORDER BY H.TRANSDATE,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                }
                else
                {
                    // Bill-wise detail: one row per bill and rate, with the invoice and supplier
                    // fields carried through the GROUP BY.
                    v_SqlQuery = " SELECT H.TRANSDATE";
                    v_SqlQuery += "      ,H.BILLNO";
                    v_SqlQuery += "      ,P.INVOICENO";
                    v_SqlQuery += "      ,P.INVOICEDATE";
                    // Builds 'name,address1,address2' and drops any address part that is blank,
                    // because LTRIM turns the single space written for a blank part into nothing.
                    // For example, address1 'MAIN RD' and a blank address2 give 'ABC,MAIN RD'.
                    v_SqlQuery += "      ,A.ACCOUNTNAME + LTRIM(CASE WHEN LEN(LTRIM(RTRIM(ISNULL(A.ADDRESS1, '')))) = 0 THEN ' ' ELSE ',' + ISNULL(A.ADDRESS1, '') END) +";
                    v_SqlQuery += "       LTRIM(CASE WHEN LEN(LTRIM(RTRIM(ISNULL(A.ADDRESS2, '')))) <> 0 THEN ',' + ISNULL(A.ADDRESS2, '') ELSE ' ' END) ACCOUNTNAME";
                    v_SqlQuery += "      ,A.GSTIN";
                    v_SqlQuery += "      ,cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(7,2)) AS gst";
                    v_SqlQuery += "      ,cast(SUM((h.PurchRate * qty )-isnull(h.DiscAmt,0)) as decimal(14,2))AMOUNT";
                    v_SqlQuery += "      ,SUM(ISNULL(H.cgstamt, 0) + ISNULL(H.sgstamt, 0)+ ISNULL(H.igstamt, 0)) AS GSTAmt";
                    v_SqlQuery += " FROM HISTORY H JOIN ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE";
                    v_SqlQuery += " JOIN PurchaseMaster P ON H.BILLNO=P.BILLNO and h.fy=p.fy";
                    v_SqlQuery += " JOIN ACCOUNTMASTER A ON P.ACCOUNTCODE=A.ACCOUNTCODE";
                    v_SqlQuery += " WHERE TTYPE ='P' and h.fy='" + MyGlobals.G_FY + "'";
                    if (txtAccountCode.Text.Trim().Length != 0) v_SqlQuery += " AND H.ACCOUNTCODE='" + v_AccountCode + "'";
                    if (ddlcompanycode.SelectedIndex > 0) v_SqlQuery = v_SqlQuery + " and i.companycode='" + ddlcompanycode.SelectedValue.ToString().Replace("'", "''") + "'";
                    if (ddlbilltype.SelectedIndex == 1) v_SqlQuery += " AND a.gstin is not null";
                    else if (ddlbilltype.SelectedIndex == 2) v_SqlQuery += " AND a.gstin is null";
                    v_SqlQuery += " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN  '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";
                    if (txtAccountCode.Text.Trim().Length != 0)v_SqlQuery += " AND H.ACCOUNTCODE='" + v_AccountCode + "'";
                    v_SqlQuery += " GROUP BY H.TRANSDATE,H.BILLNO,P.INVOICEDATE";
                    v_SqlQuery += "       ,P.INVOICENO";
                    v_SqlQuery += "       ,A.ACCOUNTNAME";
                    v_SqlQuery += "       ,A.ADDRESS1";
                    v_SqlQuery += "       ,A.ADDRESS2";
                    v_SqlQuery += "       ,A.GSTIN";
                    v_SqlQuery += "       ,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                    // Sorting by date then bill keeps every rate row of a bill together, which the
                    // pivot loop needs in order to merge them into one report row.
                    v_SqlQuery += " ORDER BY H.TRANSDATE,H.BILLNO";
                }
                #endregion
                DataTable dtBills = ObjSqlHelp.U_ExecuteQueryDataTable(v_SqlQuery);
                string[] strGST = new string[dtGSTs.Rows.Count];
                for (int i = 0; i < dtGSTs.Rows.Count; i++)
                {
                    strGST[i] = dtGSTs.Rows[i]["gst"].ToString();
                }
                if (ddlSummaryYN.SelectedIndex == 1)
                {
                    // Summary table layout: TRANSDATE, then a PUR/GST pair per rate, then the two
                    // row totals. With rates 5.00 and 12.00 the columns are TRANSDATE, PUR5.00%,
                    // GST5.00%, PUR12.00%, GST12.00%, TOTPURAMT and TOTGSTAMT.
                    DataTable dtReport = new DataTable();
                    dtReport.Columns.Add("TRANSDATE", typeof(DateTime));
                    for (int i = 0; i < dtGSTs.Rows.Count; i++)
                    {
                        // Column names are built from the same decimal(7,2) text as the detail
                        // rows' gst field, which is how the loop below finds the matching column
                        // by name.
                        dtReport.Columns.Add("PUR" + dtGSTs.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                        dtReport.Columns.Add("GST" + dtGSTs.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                    }
                    dtReport.Columns.Add("TOTPURAMT", typeof(decimal));
                    dtReport.Columns.Add("TOTGSTAMT", typeof(decimal));

                    decimal totpuramt = 0, totgstamt = 0;
                    // One running total per column, indexed like the columns. Index 0 stays
                    // unused, and the last two slots collect the grand totals.
                    decimal[] totals = new decimal[dtReport.Columns.Count];
                    // Each outer pass starts a new report row for the date at row i. The inner
                    // loop advances i together with j across all rows of that date. The i-- at the
                    // end undoes the outer i++, so the next pass starts on the first row of the
                    // next date.
                    for (int i = 0; i < dtBills.Rows.Count; i++)
                    {
                        totpuramt = 0; totgstamt = 0;
                        dtReport.Rows.Add();
                        dtReport.Rows[dtReport.Rows.Count - 1]["TRANSDATE"] = dtBills.Rows[i]["TRANSDATE"].ToString();
                        // The date is compared as text against the value just written into the
                        // report row.
                        for (int j = i; j < dtBills.Rows.Count && dtBills.Rows[j]["TRANSDATE"].ToString() == dtReport.Rows[dtReport.Rows.Count - 1]["TRANSDATE"].ToString(); j++, i++)
                        {
                            for (int k = 1; k < dtReport.Columns.Count; k++)
                            {
                                // Only PUR columns can match, so k lands on a purchase column, and
                                // k+1 is its GST partner because the columns were added in pairs.
                                if (dtReport.Columns[k].ToString() == "PUR" + dtBills.Rows[i]["gst"].ToString() + "%")
                                {
                                    dtReport.Rows[dtReport.Rows.Count - 1][k] = Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    dtReport.Rows[dtReport.Rows.Count - 1][k + 1] = Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totpuramt += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totgstamt += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totals[k] += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totals[k + 1] += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totals[totals.Length - 2] += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totals[totals.Length - 1] += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    break;
                                }
                            }
                        }
                        // Row totals go into the last two columns, whatever the number of rates.
                        dtReport.Rows[dtReport.Rows.Count - 1][dtReport.Columns.Count - 2] = totpuramt;
                        dtReport.Rows[dtReport.Rows.Count - 1][dtReport.Columns.Count - 1] = totgstamt;
                        i--;
                    }
                    // Worked example: detail rows (day 1, 5.00, 1000, 50), (day 1, 12.00, 200, 24)
                    // and (day 2, 5.00, 300, 15). They give day 1 = 1000, 50, 200, 24 with totals
                    // 1200, 74, and day 2 = 300, 15, blanks, with totals 300, 15. This total row
                    // then holds 1300, 65, 200, 24, 1500, 89.
                    dtReport.Rows.Add();
                    // The loop starts at 1, so the TRANSDATE cell of the total row stays empty.
                    for (int i = 1; i < dtReport.Columns.Count; i++)
                    {
                        dtReport.Rows[dtReport.Rows.Count - 1][i] = totals[i];
                    }

                    dataGridView1.DataSource = dtReport;
                    // Users cannot add rows, so the total is the grid's last row. It is
                    // highlighted here, and PrintDetails also treats the last row as the total.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightYellow;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                    // Freezing keeps the date visible while the rate columns scroll sideways.
                    dataGridView1.Columns["TRANSDATE"].Frozen = true;
                    for (int i = 1; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Width = 65;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                    // Sorting is blocked so the total stays the last row, which the highlight, the
                    // printout and the row re-selection rely on.
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dataGridView1.Columns["TRANSDATE"].Width = 75;
                    dataGridView1.Columns["TRANSDATE"].HeaderText = "PurchDate";
                    dataGridView1.Columns["TRANSDATE"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                {
                    // Bill-wise table: six fixed text and date columns, so the rate pairs start at
                    // index 6, followed by the two totals.
                    DataTable dtReport = new DataTable();
                    dtReport.Columns.Add("BILLNO", typeof(string));
                    dtReport.Columns.Add("TRANSDATE", typeof(DateTime));
                    dtReport.Columns.Add("INVOICENO", typeof(string));
                    dtReport.Columns.Add("INVOICEDATE", typeof(DateTime));
                    dtReport.Columns.Add("ACCOUNTNAME", typeof(string));
                    dtReport.Columns.Add("GSTIN", typeof(string));
                    for (int i = 0; i < dtGSTs.Rows.Count; i++)
                    {
                        dtReport.Columns.Add("PUR" + dtGSTs.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                        dtReport.Columns.Add("GST" + dtGSTs.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                    }
                    dtReport.Columns.Add("TOTPURAMT", typeof(decimal));
                    dtReport.Columns.Add("TOTGSTAMT", typeof(decimal));

                    decimal totpuramt = 0, totgstamt = 0;
                    decimal[] totals = new decimal[dtReport.Columns.Count];
                    for (int i = 0; i < dtBills.Rows.Count; i++)
                    {
                        totpuramt = 0; totgstamt = 0;
                        dtReport.Rows.Add();
                        dtReport.Rows[dtReport.Rows.Count - 1]["BILLNO"] = dtBills.Rows[i]["BILLNO"].ToString();
                        dtReport.Rows[dtReport.Rows.Count - 1]["TRANSDATE"] = dtBills.Rows[i]["TRANSDATE"].ToString();
                        dtReport.Rows[dtReport.Rows.Count - 1]["INVOICENO"] = dtBills.Rows[i]["INVOICENO"].ToString();
                        dtReport.Rows[dtReport.Rows.Count - 1]["INVOICEDATE"] = dtBills.Rows[i]["INVOICEDATE"].ToString();
                        dtReport.Rows[dtReport.Rows.Count - 1]["ACCOUNTNAME"] = dtBills.Rows[i]["ACCOUNTNAME"].ToString();
                        dtReport.Rows[dtReport.Rows.Count - 1]["GSTIN"] = dtBills.Rows[i]["GSTIN"].ToString();
                        // Same merge as the summary loop, keyed on BILLNO instead of the date.
                        for (int j = i; j < dtBills.Rows.Count && dtBills.Rows[j]["BILLNO"].ToString() == dtReport.Rows[dtReport.Rows.Count - 1]["BILLNO"].ToString(); j++, i++)
                        {
                            for (int k = 1; k < dtReport.Columns.Count; k++)
                            {
                                if (dtReport.Columns[k].ToString() == "PUR" + dtBills.Rows[i]["gst"].ToString() + "%")
                                {
                                    dtReport.Rows[dtReport.Rows.Count - 1][k] = Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    dtReport.Rows[dtReport.Rows.Count - 1][k + 1] = Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totpuramt += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totgstamt += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totals[k] += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totals[k + 1] += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    totals[totals.Length - 2] += Convert.ToDecimal(dtBills.Rows[j]["AMOUNT"].ToString());
                                    totals[totals.Length - 1] += Convert.ToDecimal(dtBills.Rows[j]["GSTAMT"].ToString());
                                    break;
                                }
                            }
                        }
                        dtReport.Rows[dtReport.Rows.Count - 1][dtReport.Columns.Count - 2] = totpuramt;
                        dtReport.Rows[dtReport.Rows.Count - 1][dtReport.Columns.Count - 1] = totgstamt;
                        i--;
                    }
                    dtReport.Rows.Add();
                    // Labels the total row. Its date and invoice cells stay empty, which
                    // PrintDetails turns into blanks. Its length of 5 makes OpenSaleBill2Edit
                    // refuse to open it.
                    dtReport.Rows[dtReport.Rows.Count - 1]["BILLNO"] = "Total";
                    // The loop starts at 6, so only the rate and total columns get totals.
                    for (int i = 6; i < dtReport.Columns.Count; i++)
                    {
                        dtReport.Rows[dtReport.Rows.Count - 1][i] = totals[i];
                    }

                    dataGridView1.DataSource = dtReport;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightYellow;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                    // Freezing GSTIN also freezes every column to its left, so the bill and
                    // supplier fields stay in place while the rate columns scroll.
                    dataGridView1.Columns["GSTIN"].Frozen = true;
                    for (int i = 6; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Width = 75;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dataGridView1.Columns["BILLNO"].Width = 75;
                    dataGridView1.Columns["TRANSDATE"].Width = 75;
                    dataGridView1.Columns["ACCOUNTNAME"].Width = 150;
                    dataGridView1.Columns["GSTIN"].Width = 115;
                    dataGridView1.Columns["TRANSDATE"].HeaderText = "PurchDate";
                }
                // p_StartingRownum is 0 for Show; after the edit dialog closes it is the opened bill's
                // row (v_StartRownum), so the same row is selected again, or the last row when the
                // reload has fewer rows.
                p_StartingRownum = Math.Min(p_StartingRownum, dataGridView1.Rows.Count - 1);
                // The total row gives the grid at least one row, so the index here is never
                // negative.
                dataGridView1.Rows[p_StartingRownum].Selected = true;
                dataGridView1.CurrentCell = dataGridView1[0, p_StartingRownum];
                btnExcel.Enabled = true;
                btnPrint.Enabled = true;
            }
            else
            {
                // Reached when no purchase line matches. The grid was cleared at the start, so
                // nothing from an earlier run remains.
                MessageBox.Show("No data found for selected criteria", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dtpFromDate.Focus(); return;
            }
        }
        /// <summary>
        /// Exports whatever the grid currently holds, under three heading lines for the firm, the
        /// filters and the period. The export itself is done by Utility.Export2Excel, which also
        /// receives the progress bar.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            string outputFile = string.Empty;
            const string dir = @"C:\ASPLREPORTS\GST_Reports";
            // The export folder is created on first use.
            if (!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
            string[] heading = new string[3];
            heading[0] = "GST PURCHASE REPORT";
            if(MyGlobals.G_GSTIN.Length!=0) heading[0] = heading[0] + " [GSTIN " + MyGlobals.G_GSTIN + "]";
            heading[1] = MyGlobals.G_FIRMNAME + " " + MyGlobals.G_ADDRESS1 + " " + MyGlobals.G_ADDRESS2;
            heading[2] = string.Empty;
            // The third line lists only the filters that are set, then the layout name and the
            // period as shown in the pickers.
            if (ddlcompanycode.SelectedIndex > 0) heading[2] = heading[2] + " Company :" + ddlcompanycode.Text;
            if(!string.IsNullOrEmpty(txtAccountCode.Text.Trim())) heading[2] = heading[2] + " Account :" + txtAccountName.Text;
            if(ddlSummaryYN.SelectedIndex==1) heading[2] = heading[2] + "Day wise summary";
            else heading[2] = heading[2] + "Bill wise detail";
            heading[2] = heading[2] + " from " + dtpFromDate.Text.Trim() + " - " + dtpToDate.Text.Trim();

            // The file name carries both dates in ddMMMyyyy form and the layout, so each period
            // and layout has its own name, and repeating one reuses that name.
            outputFile = dir + "\\GSTPurch_" + Convert.ToDateTime(dtpFromDate.Text).ToString("ddMMMyyyy") + "_" + Convert.ToDateTime(dtpToDate.Text).ToString("ddMMMyyyy");
            if (ddlSummaryYN.SelectedIndex == 1) outputFile += "_Summary";
            else outputFile += "_BillWise";

            Utility.Export2Excel(dataGridView1, heading, outputFile, "GST PURCHASE", progressBar1);
        }

        #region printing process
        /// <summary>
        /// Grid row of the bill opened for editing, selected again when the report reloads.
        /// </summary>
        int v_StartRownum;
        /// <summary>
        /// v_len is the width of the printed column heading and is used to centre titles and size
        /// the rule line. lctr counts the detail lines on the current page.
        /// </summary>
        int v_len, lctr;
        /// <summary>
        /// v_head1 is the column heading line, v_hl is a rule of '=' as wide as it, and v_dline is
        /// the line being built.
        /// </summary>
        string v_head1, v_hl, v_dline, v_prnfilename;
        /// <summary>
        /// Writer for the print file. It is opened in btnPrint_Click and shared by the three print
        /// methods.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// Must run before PrintHeading because it sets v_len, v_head1 and v_hl from the current
        /// grid columns. Each rate column adds '|' plus its name right-aligned in 11 characters,
        /// the same width PrintDetails gives the values.
        /// </summary>
        private void PrintHead()
        {
            pctr = 1;
            if (ddlSummaryYN.SelectedIndex == 0)
            {
                v_head1 = "Purchaseno|PurchDate|Invoiceno |InvDate |Supplier Name                |GSTIN          ";
                // The fixed header segments are exactly as wide as the fixed fields PrintDetails
                // writes, so the '|' separators line up.
                for (int i = 6; i < dataGridView1.Columns.Count; i++)
                {
                    v_head1 += "|" + dataGridView1.Columns[i].Name.PadLeft(11, ' ');
                }
            }
            else
            {
                v_head1 = "INV DATE";
                for (int i = 1; i < dataGridView1.Columns.Count; i++)
                {
                    v_head1 += "|" + dataGridView1.Columns[i].Name.PadLeft(11, ' ');
                }
            }
            v_len = v_head1.Length;
            v_hl = "=".PadRight(v_len, '=');
        }

        /// <summary>
        /// Writes four centred title lines, then rule, heading, rule, and resets the per-page line
        /// count. PrintDetails calls it again at every page break.
        /// </summary>
        private void PrintHeading()
        {
            v_dline = string.Empty;
            // Each page heading starts with control character 15; from page 2 on, the page number
            // follows it.
            v_dline = (char)(15) + " ";
            if (pctr > 1) v_dline += "Pg " + pctr.ToString();
            // Centring pads on the left to a width of (v_len - length) / 2 + length. For example,
            // v_len 120 and a 20-character name give width 70, so 50 spaces. Text longer than
            // v_len is left unchanged because the width then falls below its length.
            v_dline += MyGlobals.G_FIRMNAME.PadLeft(((v_len - MyGlobals.G_FIRMNAME.Length) / 2) + MyGlobals.G_FIRMNAME.Length, ' ');
            sw.WriteLine(v_dline);

            v_dline = MyGlobals.G_ADDRESS1;
            if (MyGlobals.G_ADDRESS2.Length != 0)
            {
                v_dline += ", " + MyGlobals.G_ADDRESS2;
            }
            if (MyGlobals.G_ADDRESS3.Length != 0)
            {
                v_dline += ", " + MyGlobals.G_ADDRESS3;
            }
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);

            v_dline = "GST Purchase Report";
            if (MyGlobals.G_GSTIN.Length != 0) v_dline += " [GSTIN " + MyGlobals.G_GSTIN + "]";
            v_dline += " from :";
            v_dline += dtpFromDate.Value.ToString("dd.MM.yyyy") + " - " + dtpToDate.Value.ToString("dd.MM.yyyy");
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);

            // An empty account code means all accounts, matching how ShowReport skips the account
            // filter.
            v_dline = "Account(s) : " + (txtAccountCode.Text.Trim().Length != 0 ? txtAccountName.Text : "All");
            v_dline += ", " + (ddlbilltype.SelectedIndex == 0 ? "All bill types" : "Bill Type :" + ddlbilltype.Text);
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);

            sw.WriteLine(v_hl);
            sw.WriteLine(v_head1);
            sw.WriteLine(v_hl);
            // Heading lines are not counted, so a page holds 55 detail lines plus the heading.
            lctr = 0;
        }

        /// <summary>
        /// Writes one fixed-width line per grid row, treating the last row as the total and putting
        /// a rule before it. After 55 lines it closes the page with a rule, a right-aligned
        /// continuation note and control character 12, then repeats the heading.
        /// </summary>
        private void PrintDetails()
        {
            if (ddlSummaryYN.SelectedIndex == 0)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (i == dataGridView1.Rows.Count - 1)
                    {
                        sw.WriteLine(v_hl);
                    }
                    // Widths mirror the heading segments in PrintHead: 10 for the bill, 8 plus a
                    // space for the date, 10 for the invoice and 8 for its date.
                    v_dline = dataGridView1.Rows[i].Cells["BILLNO"].Value.ToString().PadRight(10, ' ') + "|";
                    // An empty cell, as in the total row, prints as blanks instead of going
                    // through the date conversion.
                    v_dline += (dataGridView1.Rows[i].Cells["TRANSDATE"].Value.ToString().Trim().Length != 0 ? Convert.ToDateTime(dataGridView1.Rows[i].Cells["TRANSDATE"].Value.ToString()).ToString("dd/MM/yy") : "").PadRight(8, ' ') + " |";
                    v_dline += dataGridView1.Rows[i].Cells["invoiceno"].Value.ToString().PadRight(10, ' ') + "|";
                    v_dline += (dataGridView1.Rows[i].Cells["invoicedate"].Value.ToString().Trim().Length != 0 ? Convert.ToDateTime(dataGridView1.Rows[i].Cells["invoicedate"].Value.ToString()).ToString("dd/MM/yy") : "").PadRight(8, ' ') + "|";
                    // Padding and then cutting makes the name exactly 29 characters; longer names
                    // are cut.
                    v_dline += dataGridView1.Rows[i].Cells["ACCOUNTNAME"].Value.ToString().PadRight(29, ' ').Substring(0, 29) + "|";
                    // A present GSTIN is printed as stored, without padding, and a blank one is
                    // replaced by 15 spaces.
                    v_dline += dataGridView1.Rows[i].Cells["GSTIN"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["GSTIN"].Value.ToString() : "".PadLeft(15, ' ');
                    for (int j = 6; j < dataGridView1.Columns.Count; j++)
                    {
                        v_dline += "|";
                        // Values print in the grid's text form, right-aligned to 11 characters.
                        // Longer values are not cut and push the later columns to the right.
                        v_dline += (dataGridView1.Rows[i].Cells[j].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells[j].Value.ToString() : "").PadLeft(11, ' ');
                    }

                    sw.WriteLine(v_dline);
                    // The break fires after the 55th line of a page, and PrintHeading then resets
                    // lctr to 0.
                    if (++lctr >= 55)
                    {
                        pctr++;
                        sw.WriteLine(v_hl);
                        v_dline = "Cont'd to Pg " + pctr.ToString();
                        sw.WriteLine(v_dline.PadLeft(v_len, ' '));
                        sw.WriteLine((char)(12));
                        PrintHeading();
                    }
                }
            }
            else
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    v_dline = string.Empty;
                    if (i == dataGridView1.Rows.Count - 1)
                    {
                        sw.WriteLine(v_hl);
                        // The summary total row has no date, so 'Total' fills the 8-character date
                        // field.
                        v_dline += "Total".PadRight(8, ' ');
                    }
                    else
                    {
                        v_dline += Convert.ToDateTime(dataGridView1.Rows[i].Cells["transdate"].Value.ToString()).ToString("dd/MM/yy");
                    }
                    for (int j = 1; j < dataGridView1.Columns.Count; j++)
                    {
                        v_dline += "|";
                        v_dline += (dataGridView1.Rows[i].Cells[j].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells[j].Value.ToString() : "").PadLeft(11, ' ');
                    }
                    sw.WriteLine(v_dline);
                    if (++lctr >= 55)
                    {
                        pctr++;
                        sw.WriteLine(v_hl);
                        v_dline = "Cont'd to Pg " + pctr.ToString();
                        sw.WriteLine(v_dline.PadLeft(v_len, ' '));
                        sw.WriteLine((char)(12));
                        PrintHeading();
                    }
                }
            }
            // Closes the last page with a rule and control character 12.
            sw.WriteLine(v_hl);
            sw.WriteLine((char)(12));
        }

        /// <summary>
        /// Writes the report to a text file named after the user id, closes it, and sends the file
        /// raw to the default printer set in MyGlobals. Any failure is shown in a message box
        /// instead of being thrown.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                v_prnfilename = @"C:\ASPLREPORTS\GSTPurchaseReport_" + MyGlobals.G_USERID + ".txt";
                sw = new StreamWriter(v_prnfilename);
                PrintHead();
                PrintHeading();
                PrintDetails();
                // The writer must be closed before the file goes to the printer helper, so that
                // all buffered text is on disk.
                sw.Close();
                sw.Dispose();
                RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, v_prnfilename);
                MessageBox.Show("Report sent to printer");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // After a normal Close, BaseStream is null and this step is skipped. It closes the
                // file when an exception happened between opening and closing it.
                if (sw != null && sw.BaseStream != null)
                    sw.Close();
            }
        }
        #endregion

        /// <summary>
        /// While vf is false, Enter (key code 13 in WParam) is replaced by Tab so the filter fields
        /// can be filled using Enter. On the grid and the three buttons, Enter keeps its normal
        /// meaning.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!vf)
            {
                int v_tmp = (int)(msg.WParam);
                if (v_tmp == 13)
                {
                    SendKeys.Send("{Tab}"); return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Draws a 1-based row number in the row header, zero-padded to the digit count of the row
        /// total; with 120 rows, row 7 shows '007'. The header is widened to the text width plus 20
        /// pixels when needed and never narrowed.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string v_strlen = (e.RowIndex + 1).ToString();
            while (v_strlen.Length < dataGridView1.RowCount.ToString().Length)
            {
                v_strlen = "0" + v_strlen;
            }
            SizeF size = e.Graphics.MeasureString(v_strlen, this.Font);
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(v_strlen, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        /// <summary>
        /// Escape closes the form. Enter opens the bill only in the bill-wise layout, since summary
        /// rows have no bill.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Return && ddlSummaryYN.SelectedIndex == 0)
            {
                OpenSaleBill2Edit();
            }
        }

        /// <summary>
        /// Opens the current row's bill in the Purchase form as a modal dialog and reloads the
        /// report when that dialog closes.
        /// </summary>
        private void OpenSaleBill2Edit()
        {
            // A grid without bill numbers (none shown yet, or the day-wise summary) has no bill to open.
            if (!dataGridView1.Columns.Contains("BILLNO")) return;
            string v_BILLNO = dataGridView1.CurrentRow.Cells["BILLNO"].Value.ToString();
            // Only a 10-character value is taken as a bill number, so the 'Total' row and blank
            // cells get the message instead.
            if (v_BILLNO.Length == 10)
            {
                // Saved before the dialog opens, because ObjPurch_Closing reloads the grid with
                // this row selected.
                v_StartRownum = dataGridView1.CurrentRow.Index;
                Purchase objPurch = new Purchase(v_BILLNO);
                objPurch.Closing += new CancelEventHandler(ObjPurch_Closing);
                objPurch.ShowDialog();
            }
            else
            {
                MessageBox.Show("Please select proper billno",
                    "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs while the Purchase dialog is closing, so edits made there appear in the rebuilt
        /// report.
        /// </summary>
        private void ObjPurch_Closing(object sender, CancelEventArgs e)
        {
            ShowReport(v_StartRownum);
        }

        /// <summary>
        /// Enter on the grid must reach dataGridView1_KeyDown, so ProcessCmdKey is told not to turn
        /// it into Tab.
        /// </summary>
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ddlSummaryYN.SelectedIndex == 0) OpenSaleBill2Edit();
        }

        #region account search
        /// <summary>
        /// Opens the account picker seeded with the typed text; the choice comes back through the
        /// picker's Closing event.
        /// </summary>
        private void DisplayAccountList()
        {
            Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountCode.Text, null);
            objAccountHelpList.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();
        }
        protected void objAccountHelpList_Closing(object sender, System.EventArgs e)
        {
            Help_Accounts SL = (Help_Accounts)sender;
            // Only a selection made by Enter or double-click copies the code. The Tab then moves
            // focus on, which runs txtAccountCode_Leave to look up and show the name.
            if (SL.v_KeyPressed == "ENTER" || SL.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = SL.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Validates the code when focus leaves. A known code fills the read-only name box with
        /// 'name,address1'; an unknown one shows an error and puts focus back. An empty code clears
        /// the name and means all accounts.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            txtAccountName.Text = string.Empty;
            if (txtAccountCode.Text.Trim().Length != 0)
            {
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.ACCOUNTCODE = txtAccountCode.Text;
                // The lookup is made for the current financial year, dated from its first day.
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                dt = ObjSml.Common_AccountDetails(Property);
                if (dt.Rows.Count > 0)
                {
                    txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString() + "," + dt.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid Account Code", "Press F1 for Help",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus(); return;
                }
            }
            else
            {
                txtAccountName.Text = string.Empty;
            }
        }

        /// <summary>
        /// F1 opens the account list, Escape closes the form, and the Up arrow moves focus back one
        /// field.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "F1")
            {
                DisplayAccountList();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{tab}");
            }
        }
        /// <summary>
        /// Also wired to the Enter and Leave events of Show and Print, so Enter presses whichever
        /// of the three buttons has focus.
        /// </summary>
        private void btnExcel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void btnExcel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccountList();
        }
        #endregion

        /// <summary>
        /// Defaults are all bill types and the day-wise summary layout.
        /// </summary>
        private void VatPurchaseReport_Load(object sender, EventArgs e)
        {
            ddlbilltype.SelectedIndex = 0;
            ddlSummaryYN.SelectedIndex = 1;
        }

    }
}

namespace RenlaVel.Efiling
{
    /// <summary>The name the menu's E-Filling > GST Purchase gives the GST Purchase Report.</summary>
    public class GSTPurchase : Reports.VatPurchaseReport { }
}
