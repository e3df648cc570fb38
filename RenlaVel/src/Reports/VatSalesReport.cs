/*
 * Builds a GST sales report on a Windows form and shows it in a grid that can be exported to
 * Excel, printed as plain text, or used to open a bill for editing. The report comes either from
 * an HSN breakup fetched through ObjSml or from SQL that pivots sales into one column pair per tax
 * rate. ShowReport is the entry point: it clears the grid, then either totals the HSN table itself
 * or calls GSTSalesReport, which reads the distinct rates first and then fills one row per day or
 * per bill. Printing must run PrintHead, PrintHeading and PrintDetails in that order, because they
 * share the writer sw, the line width v_len and the page counters. Opening a bill saves the
 * current row in v_StartRownum, and the sale form's Closing handler reruns ShowReport so the
 * report reloads at that row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using RenlaVelPal;
using ZenviLin;
using System.IO;

namespace RenlaVel.Reports
{
    public partial class VatSalesReport : Form
    {

        /// <summary>
        /// Grid row index saved just before a bill is opened, so the reload after the sale form
        /// closes can select the same row again.
        /// </summary>
        int v_StartRownum;
        int v_len;
        /// <summary>
        /// lctr counts detail lines on the current printed page and is reset by PrintHeading; pctr
        /// is the page number, set to 1 by PrintHead and raised at each page break.
        /// </summary>
        int lctr, pctr = 1;
        /// <summary>
        /// v_head1 is the column heading line and v_hl a rule of '=' of the same length, both built
        /// by PrintHead; v_dline is a scratch buffer reused for every printed line.
        /// </summary>
        string v_head1, v_hl, v_dline;
        string v_prnfilename;
        /// <summary>
        /// Column totals for the HSN breakup, summed in ShowReport and written into the totals row
        /// appended to that table.
        /// </summary>
        decimal x_TotalQty, x_TaxableValue, x_cgstamt, x_sgstamt, x_igstamt, x_cessamt, x_TotalValue;
        private string v_SqlQuery = string.Empty;
        private DataSet ds = new DataSet();

        /// <summary>
        /// Print file writer opened by btnPrint_Click; PrintHeading and PrintDetails write to it,
        /// so they can only run while it is open.
        /// </summary>
        StreamWriter sw;
        DataSet dsCompany = new DataSet();
        DataSet dsTradeTax = new DataSet();

        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();
        /// <summary>
        /// True while the grid or one of the Show, Print and Excel buttons has focus; ProcessCmdKey
        /// then lets Enter through instead of turning it into Tab.
        /// </summary>
        bool vf = false;

        public VatSalesReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the grid and returns the layout choice to index 0, 'Bill Wise Details'.
        /// </summary>
        private void Reset()
        {
            vf = false;
            dataGridView1.DataSource = null;
            ddlSummaryYN.SelectedIndex = 0;

        }

        /// <summary>
        /// Starts from row 0; the sale form's Closing handler calls ShowReport with the saved row
        /// instead.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowReport(0);
        }

        /// <summary>
        /// p_StartingRownum is used only by the GST sales branch, where it picks the row to select
        /// after loading.
        /// </summary>
        private void ShowReport(int p_StartingRownum)
        {
            // Export is turned off and the grid cleared before loading, so a run that finds
            // nothing leaves no earlier rows to export.
            btnExcel.Enabled = false;
            dataGridView1.DataSource = null;

            if (rbtGSTSalesReport.Checked)
            {
                GSTSalesReport(p_StartingRownum);
            }
            else
            {
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.XDT1 = dtpFromDate.Value.Date;
                Property.XDT2 = dtpToDate.Value.Date;
                // Bill type index 1 maps to "Y", index 2 to "N", and index 0 (All Bills) to null,
                // which is passed to the helper as it is.
                Property.ACTIVEYN = ddlbilltype.SelectedIndex == 1 ? "Y" : ddlbilltype.SelectedIndex == 2 ? "N" : null;
                dt = ObjSml.Efile_HSNBreakup(Property);
                if (dt.Rows.Count > 0)
                {
                    

                    // The totals are reset before each pass because the fields keep their values
                    // between runs; without this, a second Show would add onto the first run's
                    // totals.
                    x_TotalQty = x_TaxableValue = x_cgstamt = x_sgstamt = x_igstamt = x_cessamt = x_TotalValue = 0;

                    // Each value goes through ToString and Convert.ToDecimal, so a null cell
                    // becomes an empty string and makes the conversion throw.
                    foreach(DataRow dr in dt.Rows)
                    {
                    /////For Find Total

                    x_TotalQty += Convert.ToDecimal(dr["TotalQty"].ToString());
                    x_TaxableValue += Convert.ToDecimal(dr["TaxableValue"].ToString());
                    x_cgstamt += Convert.ToDecimal(dr["cgstamt"].ToString());
                    x_sgstamt += Convert.ToDecimal(dr["sgstamt"].ToString());
                    x_igstamt += Convert.ToDecimal(dr["igstamt"].ToString());
                    x_cessamt += Convert.ToDecimal(dr["cessamt"].ToString());
                    x_TotalValue += Convert.ToDecimal(dr["TotalValue"].ToString());
                    }
                    // The totals row is added only after summing, so it is never counted in its
                    // own totals; its billno cell carries the 'Total' label.
                    dt.Rows.Add();
                    dt.Rows[dt.Rows.Count - 1]["billno"] = "Total";
                    dt.Rows[dt.Rows.Count - 1]["TotalQty"] = x_TotalQty;
                    dt.Rows[dt.Rows.Count - 1]["TaxableValue"] = x_TaxableValue;
                    dt.Rows[dt.Rows.Count - 1]["cgstamt"] = x_cgstamt;
                    dt.Rows[dt.Rows.Count - 1]["sgstamt"] = x_sgstamt;
                    dt.Rows[dt.Rows.Count - 1]["igstamt"] = x_igstamt;
                    dt.Rows[dt.Rows.Count - 1]["cessamt"] = x_cessamt;
                    dt.Rows[dt.Rows.Count - 1]["TotalValue"] = x_TotalValue;

                    dataGridView1.DataSource = dt;

                    // Columns from index 6 on are laid out as amounts, with a fixed width and
                    // right alignment; the first six keep their default layout.
                    dataGridView1.Columns["GSTIN"].Frozen = true;
                    for (int i = 6; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Width = 65;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    btnExcel.Enabled = true;
                }
                else
                {
                    MessageBox.Show("No data found for selected criteria", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dtpFromDate.Focus();
                }
            }
        }

        private void GSTSalesReport(int p_StartingRownum)
        {

            // The first query returns the distinct combined rates (cgst + sgst + igst, as
            // decimal(6,2)) for sales in the year and date range, optionally limited to one
            // account and one company. Each rate becomes a SALE/GST column pair, so this list sets
            // the width of the report.
            v_SqlQuery = "SELECT DISTINCT cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(6,2)) gst";
            v_SqlQuery += " FROM HISTORY H join ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE";
            v_SqlQuery += " JOIN SALESMASTER S ON H.BILLNO = S.BILLNO and h.fy=s.fy";
            v_SqlQuery = v_SqlQuery + " WHERE TTYPE ='S' and s.fy='" + MyGlobals.G_FY + "'";
            // Both sides of BETWEEN are yyyy.MM.dd text, which is the same shape as SQL style 102
            // and sorts like the dates it stands for. Because the time of day is dropped, any sale
            // made during the to-date still matches.
            v_SqlQuery = v_SqlQuery + " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";

            if (txtAccountCode.Text.Trim().Length != 0)
                v_SqlQuery = v_SqlQuery + " AND H.ACCOUNTCODE='" + txtAccountCode.Text.Replace("'", "''") + "'";

            // Index 0 of the company list means no filter; only a later entry adds the company
            // condition.
            if (ddlcompanycode.SelectedIndex > 0)
                v_SqlQuery = v_SqlQuery + " and i.companycode='" + ddlcompanycode.SelectedValue.ToString().Replace("'", "''") + "'";

            v_SqlQuery =v_SqlQuery+ " ORDER BY gst";

            DataTable dtgst = ObjSqlHelp.U_ExecuteQueryDataTable(v_SqlQuery);
            // When no rate is found there is nothing to pivot, so the no-data message is shown
            // instead.
            if (dtgst.Rows.Count > 0)
            {
                // Index 1 is 'Day Wise Summary', which groups by sale date and rate.
                if (ddlSummaryYN.SelectedIndex == 1)
                {
                    v_SqlQuery = " SELECT H.TRANSDATE";
                    v_SqlQuery = v_SqlQuery + "      ,cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(6,2)) AS gst";
                    // AMOUNT is basic rate times quantity, less both discounts, summed per group
                    // and cast to decimal(9,2), so each group's amount must stay within
                    // 9999999.99.
                    v_SqlQuery = v_SqlQuery + "      ,cast(SUM((basicrate * qty )-isnull(h.DiscAmt,0)-isnull(h.CD1Amt,0)) as decimal(9,2))AMOUNT";
                    v_SqlQuery = v_SqlQuery + "      ,SUM(ISNULL(H.cgstamt, 0) + ISNULL(H.sgstamt, 0)+ ISNULL(H.igstamt, 0)) AS GSTAmt";

                    v_SqlQuery = v_SqlQuery + " FROM HISTORY H JOIN ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE AND H.TTYPE='S'";
                    v_SqlQuery = v_SqlQuery + " JOIN SALESMASTER S ON H.BILLNO=S.BILLNO and  h.fy=s.fy";
                    v_SqlQuery = v_SqlQuery + " JOIN ACCOUNTMASTER A ON S.ACCOUNTCODE=A.ACCOUNTCODE";
                    v_SqlQuery = v_SqlQuery + " WHERE TTYPE ='S' and h.fy='" + MyGlobals.G_FY + "'";
                    v_SqlQuery = v_SqlQuery + " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN  '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";

                    if (txtAccountCode.Text.Trim().Length != 0)
                        v_SqlQuery = v_SqlQuery + " AND H.ACCOUNTCODE='" + txtAccountCode.Text.Replace("'", "''") + "'";

                    if (ddlcompanycode.SelectedIndex > 0)
                        v_SqlQuery = v_SqlQuery + " and i.companycode='" + ddlcompanycode.SelectedValue.ToString().Replace("'", "''") + "'";
                    // The bill-type filter applies only to the detail queries, not to the rate
                    // query. A rate column can therefore stay empty when every sale at that rate
                    // is filtered out; its cells stay blank and its total stays zero.
                    if (ddlbilltype.SelectedIndex==1)
                        v_SqlQuery = v_SqlQuery + " AND a.gstin is not null";
                    else if (ddlbilltype.SelectedIndex==2)
                        v_SqlQuery = v_SqlQuery + " AND a.gstin is null";

                    v_SqlQuery = v_SqlQuery + " GROUP BY H.TRANSDATE";
                    v_SqlQuery = v_SqlQuery + "         ,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                    // Ordering by date keeps each day's rate rows next to each other, which the
                    // pivot loop below needs in order to collect a whole day in one pass.
                    v_SqlQuery = v_SqlQuery + " ORDER BY H.TRANSDATE,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                }
                else
                {
                    // Bill-wise layout, which groups by bill and rate and carries the party's name
                    // and GSTIN.
                    v_SqlQuery = " SELECT H.TRANSDATE";
                    v_SqlQuery = v_SqlQuery + "       ,H.BILLNO";
                    // Each address line is added after a comma only when it is not blank after
                    // trimming; a blank line adds a single space instead.
                    v_SqlQuery = v_SqlQuery + "       ,A.ACCOUNTNAME + LTRIM(CASE WHEN LEN(LTRIM(RTRIM(ISNULL(A.ADDRESS1, '')))) = 0 THEN ' ' ELSE ',' + ISNULL(A.ADDRESS1, '') END) +";
                    v_SqlQuery = v_SqlQuery + "        LTRIM(CASE WHEN LEN(LTRIM(RTRIM(ISNULL(A.ADDRESS2, '')))) <> 0 THEN ',' + ISNULL(A.ADDRESS2, '') ELSE ' ' END) ACCOUNTNAME";
                    v_SqlQuery = v_SqlQuery + "       ,A.GSTIN";
                    v_SqlQuery = v_SqlQuery + "       ,cast(ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0) + ISNULL(H.igst, 0) as decimal(6,2)) AS gst";
                    v_SqlQuery = v_SqlQuery + "       ,cast(SUM((basicrate * qty )-isnull(h.DiscAmt,0)-isnull(h.CD1Amt,0)) as decimal(9,2))AMOUNT";
                    v_SqlQuery = v_SqlQuery + "       ,SUM(ISNULL(H.cgstamt, 0) + ISNULL(H.sgstamt, 0)+ ISNULL(H.igstamt, 0)) AS GSTAmt";

                    v_SqlQuery = v_SqlQuery + " FROM HISTORY H JOIN ITEMMASTER I ON H.ITEMCODE=I.ITEMCODE AND H.TTYPE='S'";
                    v_SqlQuery = v_SqlQuery + " JOIN SALESMASTER S ON H.BILLNO=S.BILLNO and  h.fy=s.fy";
                    v_SqlQuery = v_SqlQuery + " JOIN ACCOUNTMASTER A ON S.ACCOUNTCODE=A.ACCOUNTCODE";
                    v_SqlQuery = v_SqlQuery + " WHERE TTYPE ='S' and h.fy='" + MyGlobals.G_FY + "'";

                    if (txtAccountCode.Text.Trim().Length != 0)
                        v_SqlQuery = v_SqlQuery + " AND H.ACCOUNTCODE='" + txtAccountCode.Text.Replace("'", "''") + "'";

                    if (ddlcompanycode.SelectedIndex > 0)
                        v_SqlQuery = v_SqlQuery + " and i.companycode='" + ddlcompanycode.SelectedValue.ToString().Replace("'", "''") + "'";
                    if (ddlbilltype.SelectedIndex == 1)
                        v_SqlQuery = v_SqlQuery + " AND a.gstin is not null";
                    else if (ddlbilltype.SelectedIndex == 2)
                        v_SqlQuery = v_SqlQuery + " AND a.gstin is null";
                    v_SqlQuery = v_SqlQuery + " AND CONVERT(VARCHAR(20),H.TRANSDATE,102) BETWEEN  '" + Convert.ToDateTime(dtpFromDate.Text).ToString("yyyy.MM.dd") + "' AND '" + Convert.ToDateTime(dtpToDate.Text).ToString("yyyy.MM.dd") + "'";

                    if (txtAccountCode.Text.Trim().Length != 0)
                        v_SqlQuery = v_SqlQuery + " AND H.ACCOUNTCODE='" + txtAccountCode.Text.Replace("'", "''") + "'";

                    v_SqlQuery = v_SqlQuery + " GROUP BY H.TRANSDATE";
                    v_SqlQuery = v_SqlQuery + "       ,H.BILLNO";
                    v_SqlQuery = v_SqlQuery + "       ,A.ACCOUNTNAME";
                    v_SqlQuery = v_SqlQuery + "       ,A.ADDRESS1";
                    v_SqlQuery = v_SqlQuery + "       ,A.ADDRESS2";
                    v_SqlQuery = v_SqlQuery + "       ,A.GSTIN";
                    v_SqlQuery = v_SqlQuery + "       ,ISNULL(H.cgst, 0) + ISNULL(H.sgst, 0)+ ISNULL(H.igst, 0)";
                    // Ordering by date and then bill keeps the rate rows of one bill together,
                    // which the bill-wise pivot loop relies on.
                    v_SqlQuery = v_SqlQuery + " ORDER BY H.TRANSDATE,H.BILLNO";
                }

                DataTable dtbill = ObjSqlHelp.U_ExecuteQueryDataTable(v_SqlQuery);

                string[] columns = new string[dtgst.Rows.Count];
                for (int i = 0; i < dtgst.Rows.Count; i++)
                {
                    columns[i] = dtgst.Rows[i]["gst"].ToString();
                }

                if (ddlSummaryYN.SelectedIndex == 1)
                {
                    // The summary table has TRANSDATE at index 0, then a SALE and a GST column for
                    // each rate in rate order, then TOTSALAMT and TOTGSTAMT as the last two. With
                    // rates 5.00 and 12.00 the columns are TRANSDATE, SALE5.00%, GST5.00%,
                    // SALE12.00%, GST12.00%, TOTSALAMT, TOTGSTAMT.
                    DataTable t = new DataTable();
                    t.Columns.Add("TRANSDATE", typeof(System.DateTime));

                    for (int i = 0; i < dtgst.Rows.Count; i++)
                    {
                        t.Columns.Add("SALE" + dtgst.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                        t.Columns.Add("GST" + dtgst.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                    }
                    t.Columns.Add("TOTSALAMT", typeof(decimal));
                    t.Columns.Add("TOTGSTAMT", typeof(decimal));

                    decimal totSale = 0;
                    decimal toteGST = 0;
                    // totrow has one slot per column and collects the grand totals that become the
                    // last row; slot 0 is never filled.
                    decimal[] totrow = new decimal[t.Columns.Count];

                    // i walks dtbill; the inner loop advances j and i together over every row with
                    // the same date as the new output row, so each day lands in a single row.
                    for (int i = 0; i < dtbill.Rows.Count; i++)
                    {
                        totSale = 0;
                        toteGST = 0;
                        t.Rows.Add();
                        t.Rows[t.Rows.Count - 1]["TRANSDATE"] = dtbill.Rows[i]["TRANSDATE"].ToString();

                        // With rows [D1 at 5%, D1 at 12%, D2 at 5%], i = 0 starts the D1 row; j =
                        // 0 and j = 1 match, and j = 2 breaks with i = 2.
                        for (int j = i; j < dtbill.Rows.Count; j++, i++)
                        {
                            if (dtbill.Rows[j]["TRANSDATE"].ToString() != t.Rows[t.Rows.Count - 1]["TRANSDATE"].ToString())
                                break;

                            // Only SALE column names are compared, so a match is always the sale
                            // column for the row's rate, and k + 1 is its GST partner. Because i
                            // and j move together, dtbill.Rows[i] here is the same row as Rows[j].
                            for (int k = 1; k < t.Columns.Count; k++)
                            {

                                if (t.Columns[k].ToString() == "SALE" + dtbill.Rows[i]["gst"].ToString() + "%")
                                {
                                    t.Rows[t.Rows.Count - 1][k] = Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    t.Rows[t.Rows.Count - 1][k + 1] = Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    totSale += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    toteGST += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    totrow[k] += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    totrow[k + 1] += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    // The last two totrow slots collect the grand sale and GST
                                    // totals across all rates.
                                    totrow[totrow.Length - 2] += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    totrow[totrow.Length - 1] += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    break;
                                }
                            }
                        }
                        t.Rows[t.Rows.Count - 1][t.Columns.Count - 2] = totSale;
                        t.Rows[t.Rows.Count - 1][t.Columns.Count - 1] = toteGST;
                        // The inner loop leaves i on the first row of the next date, or at the
                        // end. Stepping back one cancels the outer i++ so that row is not skipped;
                        // in the example above, i goes from 2 to 1 and back to 2.
                        i--;
                    }
                    // The totals row's TRANSDATE stays null; PrintDetails labels the row 'Total'
                    // by its position instead.
                    t.Rows.Add();
                    for (int k = 1; k < t.Columns.Count; k++)
                    {
                        t.Rows[t.Rows.Count - 1][k] = totrow[k];
                    }

                    dataGridView1.DataSource = t;
                    // The totals row is always the grid's last row, because the designer turns off
                    // AllowUserToAddRows and so no blank new row follows it.
                    dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightYellow;

                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;
                    dataGridView1.Columns["TRANSDATE"].Frozen = true;
                    for (int i = 1; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].Width = 65;
                        dataGridView1.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dataGridView1.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                    // Sorting is turned off so the totals row stays last, which the highlighting
                    // above and PrintDetails both assume.
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    dataGridView1.Columns["TRANSDATE"].Width = 75;
                    dataGridView1.Columns["TRANSDATE"].HeaderText = "SaleDate";
                    dataGridView1.Columns["TRANSDATE"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
                else
                {
                    // The bill-wise table has four text columns, BILLNO, TRANSDATE, ACCOUNTNAME
                    // and GSTIN, at indexes 0 to 3, followed by the same rate pairs and the two
                    // total columns.
                    DataTable t = new DataTable();
                    t.Columns.Add("BILLNO", typeof(string));
                    t.Columns.Add("TRANSDATE", typeof(System.DateTime));
                    t.Columns.Add("ACCOUNTNAME", typeof(string));
                    t.Columns.Add("GSTIN", typeof(string));

                    for (int i = 0; i < dtgst.Rows.Count; i++)
                    {
                        t.Columns.Add("SALE" + dtgst.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                        t.Columns.Add("GST" + dtgst.Rows[i]["gst"].ToString() + "%", typeof(decimal));
                    }
                    t.Columns.Add("TOTSALAMT", typeof(decimal));
                    t.Columns.Add("TOTGSTAMT", typeof(decimal));

                    decimal totSale = 0;
                    decimal totGST = 0;
                    decimal[] totrow = new decimal[t.Columns.Count];

                    for (int i = 0; i < dtbill.Rows.Count; i++)
                    {
                        totSale = 0;
                        totGST = 0;
                        t.Rows.Add();
                        t.Rows[t.Rows.Count - 1]["BILLNO"] = dtbill.Rows[i]["BILLNO"].ToString();
                        t.Rows[t.Rows.Count - 1]["TRANSDATE"] = dtbill.Rows[i]["TRANSDATE"].ToString();
                        t.Rows[t.Rows.Count - 1]["ACCOUNTNAME"] = dtbill.Rows[i]["ACCOUNTNAME"].ToString();
                        t.Rows[t.Rows.Count - 1]["GSTIN"] = dtbill.Rows[i]["GSTIN"].ToString();

                        // This is the same grouping as the summary, keyed on BILLNO instead of the
                        // date; the party details come from the first row of each bill.
                        for (int j = i; j < dtbill.Rows.Count; j++, i++)
                        {
                            if (dtbill.Rows[j]["BILLNO"].ToString() != t.Rows[t.Rows.Count - 1]["BILLNO"].ToString())
                                break;

                            for (int k = 1; k < t.Columns.Count; k++)
                            {

                                if (t.Columns[k].ToString() == "SALE" + dtbill.Rows[i]["gst"].ToString() + "%")
                                {
                                    t.Rows[t.Rows.Count - 1][k] = Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    t.Rows[t.Rows.Count - 1][k + 1] = Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    totSale += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    totGST += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    totrow[k] += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    totrow[k + 1] += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    totrow[totrow.Length - 2] += Convert.ToDecimal(dtbill.Rows[j]["AMOUNT"].ToString());
                                    totrow[totrow.Length - 1] += Convert.ToDecimal(dtbill.Rows[j]["GSTAMT"].ToString());
                                    break;
                                }
                            }
                        }
                        t.Rows[t.Rows.Count - 1][t.Columns.Count - 2] = totSale;
                        t.Rows[t.Rows.Count - 1][t.Columns.Count - 1] = totGST;
                        // The same step back as in the summary pivot, so the first row of the next
                        // bill is not skipped.
                        i--;
                    }
                    t.Rows.Add();
                    t.Rows[t.Rows.Count - 1]["BILLNO"] = "Total";

                    // The loop starts at 4 to skip the text columns, whose totrow slots stay zero.
                    for (int k = 4; k < t.Columns.Count; k++)
                    {
                        t.Rows[t.Rows.Count - 1][k] = totrow[k];
                    }

                    dataGridView1.DataSource = t;
                    dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightYellow; 

                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Red;

                    // Freezing GSTIN also freezes the columns to its left, so all four party
                    // columns stay in view while the rate columns scroll.
                    dataGridView1.Columns["GSTIN"].Frozen = true;
                    for (int i = 4; i < dataGridView1.Columns.Count; i++)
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
                    dataGridView1.Columns["TRANSDATE"].HeaderText = "SaleDate";
                }
                // This restores the row that was selected before a bill was opened for editing, or
                // the last row when the reload has fewer rows. It defaults to 0 on the first run.
                p_StartingRownum = Math.Min(p_StartingRownum, dataGridView1.Rows.Count - 1);
                dataGridView1.Rows[p_StartingRownum].Selected = true;
                dataGridView1.CurrentCell = dataGridView1[0, p_StartingRownum];

                // Print is enabled only on this path; the HSN path enables Excel alone.
                btnExcel.Enabled = true;
                btnPrint.Enabled = true;
            }
            else
            {
                MessageBox.Show("No data found for selected criteria", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                dtpFromDate.Focus();
            }

        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            string EXCELWBNAME = string.Empty;

            // CreateDirectory also creates the parent report folder, which btnPrint_Click writes
            // its print file into.
            string savepath = "C:\\ASPLREPORTS\\GST_Reports" ;
            if (!System.IO.Directory.Exists(savepath))
            {
                System.IO.Directory.CreateDirectory(savepath);
            }
            // s[0] is the title, with the firm's GSTIN when one is set; s[1] is the firm name and
            // address; s[2] lists the filters in use, the layout and the date range.
            string[] s = new string[3];            
            s[0] = "GST SALES REPORT";
            if(MyGlobals.G_GSTIN.Length!=0)
                s[0]=s[0] + " [GSTIN " +MyGlobals.G_GSTIN+"]" ;
            s[1] = MyGlobals.G_FIRMNAME + " " + MyGlobals.G_ADDRESS1 + " " + MyGlobals.G_ADDRESS2;
            s[2] = string.Empty;
            if (ddlcompanycode.SelectedIndex>0)
                s[2] = s[2] + " Company :"+ddlcompanycode.Text;
            if (!string.IsNullOrEmpty(txtAccountCode.Text.Trim()))
                s[2] = s[2] + " Account :" + txtAccountName.Text;
            if(ddlSummaryYN.SelectedIndex==1)
                s[2] = s[2] + "Day wise summary";
            else
                s[2] = s[2] + "Bill wise detail";
            s[2] = s[2] + " from " + dtpFromDate.Text.Trim() + " - " + dtpToDate.Text.Trim();

            // The name carries both dates in ddMMMyyyy form plus a _Summary or _BillWise suffix,
            // so exports for different ranges or layouts get different names, while repeating the
            // same choice reuses the same name.
            EXCELWBNAME = savepath + "\\GSTSales_" + Convert.ToDateTime(dtpFromDate.Text).ToString("ddMMMyyyy") + "_" + Convert.ToDateTime(dtpToDate.Text).ToString("ddMMMyyyy");
            if (ddlSummaryYN.SelectedIndex == 1)
                EXCELWBNAME = EXCELWBNAME + "_Summary";
            else
                EXCELWBNAME = EXCELWBNAME + "_BillWise";

            Utility.Export2Excel(dataGridView1, s, EXCELWBNAME, "GST SALES", progressBar1);
        }

        /// <summary>
        /// Builds the heading line from the grid's current columns, so it must run after a report
        /// is shown and before PrintHeading and PrintDetails, which use v_head1 and v_len. In
        /// bill-wise mode, the fixed labels line up with the detail widths of 10, 8, 29 and 15
        /// characters; each amount column adds a '|' and its name padded to 11.
        /// </summary>
        private void PrintHead()
        {
            pctr = 1;
            int i = 0;
            if (ddlSummaryYN.SelectedIndex == 0)
            {
                v_head1 = "BILLNO    |INV DATE|PARTY NAME                   |GSTIN          ";
                for (i = 4; i < dataGridView1.Columns.Count; i++)
                {
                    v_head1 = v_head1 + "|" + (dataGridView1.Columns[i].Name).PadLeft(11, ' ');
                }

            }
            else
            {
                v_head1 = "INV DATE";
                for (i = 1; i < dataGridView1.Columns.Count; i++)
                {
                    v_head1 = v_head1 + "|" + (dataGridView1.Columns[i].Name).PadLeft(11, ' ');
                }
            }

            v_len = v_head1.Length;
            // v_len is the printed line width, used to center the heading lines and to size the
            // '=' rule.
            v_hl = "=".PadRight(v_len, '=');

        }


        /// <summary>
        /// Writes the centered firm, address, title and filter lines, then the ruled column
        /// heading, and restarts the page's line count.
        /// </summary>
        private void PrintHeading()
        {
            // A control character and a space start the first line; from page 2 on, the page
            // number follows them.
            v_dline = "\x0F ";
            if (pctr > 1) v_dline = v_dline + "Pg " + pctr.ToString();
            // Centering pads to half the spare width plus the text length. With v_len 100 and a
            // 20-character name the width is 60, which gives 40 leading spaces; text longer than
            // v_len gets a width below its own length and is written unpadded.
            v_dline = v_dline + MyGlobals.G_FIRMNAME.PadLeft(
                ((v_len - MyGlobals.G_FIRMNAME.Length) / 2) + MyGlobals.G_FIRMNAME.Length, ' ');
            sw.WriteLine(v_dline);

            v_dline = MyGlobals.G_ADDRESS1;
            // The second and third address lines are appended only when they are not empty, so no
            // stray commas appear.
            if (MyGlobals.G_ADDRESS2.Length != 0)
            {
                v_dline = v_dline + ", " + MyGlobals.G_ADDRESS2;
            }
            if (MyGlobals.G_ADDRESS3.Length != 0)
            {
                v_dline = v_dline + ", " + MyGlobals.G_ADDRESS3;
            }
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);

            v_dline = "GST Sales Report";
            if (MyGlobals.G_GSTIN.Length != 0)
                v_dline = v_dline + " [GSTIN " + MyGlobals.G_GSTIN + "]";
            v_dline = v_dline + " from :";
            v_dline = v_dline + dtpFromDate.Value.ToString("dd.MM.yyyy") + " - " + dtpToDate.Value.ToString("dd.MM.yyyy");
      
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);
      
            v_dline = "Account(s) : " + (txtAccountCode.Text.Trim().Length!= 0 ? txtAccountName.Text : "All");

            v_dline = v_dline + "Bill Type :" + (ddlbilltype.SelectedIndex == 0 ? "All bill types" : ddlbilltype.Text);

            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);

            sw.WriteLine(v_hl);
            sw.WriteLine(v_head1);
            sw.WriteLine(v_hl);

            lctr = 0;
        }

        /// <summary>
        /// Writes one line per grid row, with the totals row last, then closes the report with a
        /// rule and a form feed.
        /// </summary>
        private void PrintDetails()
        {
            int i = 0,j=0,r;

            if (ddlSummaryYN.SelectedIndex == 0)
            {

                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The last grid row is the totals row, so a rule is drawn above it.
                    if (i == dataGridView1.Rows.Count - 1)
                    {
                        sw.WriteLine(v_hl);
                    }

                    v_dline = dataGridView1.Rows[i].Cells["BILLNO"].Value.ToString().PadRight(10, ' ');
                    // The totals row has no date; an empty date prints as 8 blanks instead of
                    // being converted, which would throw.
                    v_dline = v_dline + "|" + (dataGridView1.Rows[i].Cells["TRANSDATE"].Value.ToString().Trim().Length != 0 ? Convert.ToDateTime(dataGridView1.Rows[i].Cells["TRANSDATE"].Value.ToString()).ToString("dd/MM/yy") : "").PadRight(8, ' ');
                    // The party name is padded and then cut to exactly 29 characters so the
                    // following columns stay aligned.
                    v_dline = v_dline + "|" + dataGridView1.Rows[i].Cells["ACCOUNTNAME"].Value.ToString().PadRight(29, ' ').Substring(0, 29);
                    v_dline = v_dline + "|";
                    // A blank GSTIN prints as 15 spaces; a non-blank one is written unpadded.
                    v_dline = v_dline + (dataGridView1.Rows[i].Cells["GSTIN"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["GSTIN"].Value.ToString() : "".PadLeft(15, ' '));
                    for (j = 4; j < dataGridView1.Columns.Count; j++)
                    {
                        v_dline = v_dline + "|"; 
                        // Each amount is right-aligned in 11 characters, matching the heading's
                        // padded column names.
                        v_dline = v_dline + (dataGridView1.Rows[i].Cells[j].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells[j].Value.ToString() : "").PadLeft(11, ' ');
                    }
                    sw.WriteLine(v_dline);

                    
                    lctr = r = lctr + 1;
                    // After 55 detail lines the page is closed with a rule, a 'Cont'd to Pg n'
                    // line right-aligned to v_len, and a form feed. The heading is then repeated,
                    // and PrintHeading sets lctr back to 0.
                    if (r >= 55)
                    {
                        pctr = pctr + 1;
                        sw.WriteLine(v_hl);
                        v_dline = "Cont'd to Pg " + pctr.ToString();
                        sw.WriteLine(v_dline.PadLeft(v_len, ' '));
                        sw.WriteLine("\x0C");
                        PrintHeading();
                    }
                }
            }
            else
            {
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    v_dline = string.Empty;
                    if (i == dataGridView1.Rows.Count - 1)
                    {
                        sw.WriteLine(v_hl);
                        // In the summary the last row's date is null, so the label 'Total' fills
                        // the 8-character date slot instead.
                        v_dline = "Total".PadRight(8, ' ');
                     }
                    else
                    {
                        // Every other row must have a date, since the conversion throws on an
                        // empty value.
                        v_dline = v_dline + Convert.ToDateTime(dataGridView1.Rows[i].Cells["transdate"].Value.ToString()).ToString("dd/MM/yy");
                    }

                    for (j = 1; j < dataGridView1.Columns.Count; j++)
                    {
                        v_dline = v_dline + "|";
                        v_dline = v_dline + (dataGridView1.Rows[i].Cells[j].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells[j].Value.ToString() : "").PadLeft(11, ' ');
                    }                 
                    

                    sw.WriteLine(v_dline);
                    lctr = r = lctr + 1;
                    if (r >= 55)
                    {
                        pctr = pctr + 1;
                        sw.WriteLine(v_hl);
                        v_dline = "Cont'd to Pg " + pctr.ToString();
                        sw.WriteLine(v_dline.PadLeft(v_len, ' '));
                        sw.WriteLine("\x0C");
                        PrintHeading();
                    }
                }
            }
            sw.WriteLine(v_hl);
            sw.WriteLine("\x0C");
        }

        /// <summary>
        /// Writes the report to a text file named for the user, sends the raw file to the default
        /// printer and confirms; any exception is shown as its message.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                v_prnfilename = "C:\\ASPLREPORTS\\GSTSalesReport_" + MyGlobals.G_USERID + ".txt";
                sw = new StreamWriter(v_prnfilename);
                // PrintHead comes first because PrintHeading and PrintDetails read the v_len and
                // v_head1 that it builds.
                PrintHead();
                PrintHeading();
                PrintDetails();

                // The file is closed before it is sent, so all the text written has reached the
                // disk.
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
                // After Close, the writer's BaseStream is null, so this closes the file only when
                // an exception skipped the normal close.
                if (sw != null && sw.BaseStream != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Turns Enter into Tab so that Enter moves between the filter fields. While vf is true
        /// (the grid or a button has focus), Enter passes through, so a button can be clicked and
        /// the grid's KeyDown can open a bill.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (vf == false)
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Paints a row number in each row header, padded with zeros to the digit count of
        /// RowCount; with 120 rows, row index 4 shows as 005.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            //This is to give the Row Number on the Left Hand Side of the Grid
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridView1.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }

            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            // The header is only ever widened, to the text width plus 20, and never narrowed.
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);

            Brush b = SystemBrushes.ControlText;
            // The number is drawn 15 pixels in from the row's left edge and centered vertically in
            // the row.
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15,
                e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
            //Row Numbering Over
        }

        /// <summary>
        /// Escape closes the form; Enter opens a bill only in the bill-wise layout (index 0).
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter && ddlSummaryYN.SelectedIndex == 0)
            {
                OpenSaleBill2Edit();
            }
        }


        /// <summary>
        /// Opens the selected bill in a modal Sales form.
        /// </summary>
        private void OpenSaleBill2Edit()
        {
            // A grid without bill numbers (none shown yet, or the day-wise summary) has no bill to open.
            if (!dataGridView1.Columns.Contains("BILLNO")) return;
            {
                string billno = dataGridView1.CurrentRow.Cells["BILLNO"].Value.ToString();
                // Only a 10-character bill number is opened; the totals row's 'Total' has 5
                // characters and gets the message instead.
                if (billno.Length == 10)
                {
                    v_StartRownum = dataGridView1.CurrentRow.Index;
                    Sales objSales = new Sales(billno);
                    // The Closing handler is attached before ShowDialog so that, when the sale
                    // form closes, the report is rerun from the database at the saved row.
                    objSales.Closing += new System.ComponentModel.CancelEventHandler(objSales_Closing);
                    objSales.ShowDialog();

                }
                else
                {
                    MessageBox.Show("Please select proper billno", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

        }

        /// <summary>
        /// Reruns the report with the saved row; ShowReport lowers it to the last row if the reload
        /// is shorter.
        /// </summary>
        void objSales_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            ShowReport(v_StartRownum);
        }

        /// <summary>
        /// Marks the grid as focused so ProcessCmdKey passes Enter to it.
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
            if(ddlSummaryYN.SelectedIndex==0)
            OpenSaleBill2Edit();
        }

        /// <summary>
        /// Opens the account help list modally, seeded with the code typed so far.
        /// </summary>
        private void DisplayAccountList()
        {
            {

                Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountCode.Text, null);
                objAccountHelpList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
                objAccountHelpList.ShowDialog();
            }
        }

        /// <summary>
        /// Only a pick made with Enter or a double click copies the code. The Tab that follows
        /// moves focus off the code box, whose Leave handler then looks the account up and fills in
        /// the name.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, System.EventArgs e)
        {
            Help_Accounts s = ((Help_Accounts)(sender));
            if (s.v_KeyPressed == "ENTER" || s.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = s.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Looks the code up for the current year. A found account shows as its name, a comma and
        /// its first address line; an unknown code shows an error and returns focus to the box.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            txtAccountName.Text = string.Empty;
            if (txtAccountCode.Text.Trim().Length != 0)
            {
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.ACCOUNTCODE = txtAccountCode.Text;
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                dt = ObjSml.Common_AccountDetails(Property);
                if (dt.Rows.Count > 0)
                {
                    txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString() + "," + dt.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid Account Code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus();
                }
            }
            else
            {
                // A blank code leaves the name empty, which the queries and titles treat as all
                // accounts.
                txtAccountName.Text = string.Empty;
            }
        }

        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 is detected by the key's name and opens the account help list.
            if ((e.KeyCode).ToString() == "F1")
            {
                DisplayAccountList();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                // The Up arrow sends Shift+Tab, moving focus back to the previous field.
                SendKeys.Send("+{tab}");
            }
        }

        /// <summary>
        /// Shared by all three buttons so that Enter clicks the focused button instead of tabbing
        /// past it.
        /// </summary>
        private void btnExcel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void btnExcel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        /// <summary>
        /// Starts with the day-wise summary, all bill types and the GST sales report selected.
        /// </summary>
        private void VatSalesReport_Load(object sender, EventArgs e)
        {
            ddlSummaryYN.SelectedIndex = 1;
            ddlbilltype.SelectedIndex = 0;
            rbtGSTSalesReport.Checked = true;
            
        }

        /// <summary>
        /// A double click opens the same account help list as F1.
        /// </summary>
        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccountList();
        }
    }
}
