/*
 * Saves a sales bill and handles the form's keys and lookup dialogs. WriteSales opens a connection
 * from MyGlobals.G_Conn and runs every database step in one transaction. For an existing bill it
 * first reverses the old ledger and stock postings. It then inserts or updates the header, and for
 * x_Recno 0 or 1 writes per-row history, forward stock and ledger postings. Last it updates config
 * variables, commits, and updates a registry date. The helper methods use the shared Conn and Tran
 * fields that WriteSales sets, so they work only when called from inside it. The rest is
 * navigation keys, item and account lookups, and DeleteSales, which blanks quantities and saves
 * with x_Recno 2.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZenviLin;
using System.Data.SqlClient;

namespace RenlaVel
{
    public partial class Sales : System.Windows.Forms.Form
    {
        #region WriteSales
        /// <summary>
        /// Returns true unless an exception is caught before the commit. x_Recno selects the path:
        /// 0 inserts a new bill, 1 reverses then reposts, and 2 (set by DeleteSales) only reverses
        /// and then updates the header.
        /// </summary>
        private bool WriteSales()
        {
            // Reset on every call so a failure from an earlier save does not carry over to this
            // one.
            _Success = true;
            // Lets the catch tell a failure before the commit, which can still be rolled back,
            // from one after it.
            bool v_Committed = false;
            // Cleared so the catch can see whether BeginTransaction was ever reached.
            Tran = null;
            Conn = ZenviLin.MyGlobals.G_Conn();
            try
            {
                // With x_Recno 0 and x_SaleAmt 0 there is nothing to save. The connection is never
                // opened, and the method returns true.
                if (x_Recno != 0 || x_SaleAmt != 0)
                {
                    Conn.Open();
                    Tran = Conn.BeginTransaction();
                    // The reversal has to run while txtBillno still holds the existing number and
                    // before the new postings. Otherwise the old ledger rows and stock quantities
                    // would be counted twice.
                    if (x_Recno == 1 || x_Recno == 2)
                    {
                        //delete previous ledger entries
                        InsertLedgerReverse();
                        //add back qty 
                        SqlCommand sCmd1 = new SqlCommand("Sales_UpdateStock_Reverse", Conn);
                        sCmd1.CommandType = System.Data.CommandType.StoredProcedure;
                        sCmd1.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
                        sCmd1.Parameters.AddWithValue("@P_Billno", txtBillno.Text);
                        sCmd1.Transaction = Tran;
                        v_Count = sCmd1.ExecuteNonQuery();
                    }
                    v_ProcedureName = x_Recno == 0 ? "Sales_Insert" : "Sales_Update";
                    // Chooses Sales_Insert when x_Recno is 0 and Sales_Update for 1 and 2.
                    SqlCommand sCmd = new SqlCommand(((x_Recno == 0) ? "Sales_Insert" : "Sales_Update"), Conn);

                    sCmd.CommandType = System.Data.CommandType.StoredProcedure;
                    sCmd.Parameters.AddWithValue("@P_BT", v_bt);
                    sCmd.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
                    sCmd.Parameters.AddWithValue("@P_SHOPNO", x_Shopno);
                    sCmd.Parameters.AddWithValue("@P_Billno", txtBillno.Text);
                    sCmd.Parameters.AddWithValue("@P_AccountCode", txtAccountCode.Text);
                    sCmd.Parameters.AddWithValue("@P_AccountName", txtAccountName.Text.Trim());
                    // A blank GSTIN is passed as C# null. SqlClient treats a null Value as an
                    // omitted parameter, so the procedure's default applies.
                    sCmd.Parameters.AddWithValue("@P_gstin", txtGSTIN.Text.Trim().Length != 0 ? txtGSTIN.Text : null);
                    // Payment and credit types are sent as dropdown indexes, not text. The ledger
                    // code below relies on the same index meanings.
                    sCmd.Parameters.AddWithValue("@P_PymtTYPE", ddlPymtType.SelectedIndex);
                    sCmd.Parameters.AddWithValue("@P_CreditType", ddlCreditType.SelectedIndex);
                    sCmd.Parameters.AddWithValue("@P_SaleAmt", x_SaleAmt);
                    sCmd.Parameters.AddWithValue("@P_DiscAmt", x_DiscAmt);
                    sCmd.Parameters.AddWithValue("@P_CD1PERC", x_cd1perc);
                    sCmd.Parameters.AddWithValue("@P_CD1AMT", x_CD1Amt);
                    sCmd.Parameters.AddWithValue("@P_CGSTAMT", x_CGSTAMT);
                    sCmd.Parameters.AddWithValue("@P_SGSTAMT", x_SGSTAMT);
                    sCmd.Parameters.AddWithValue("@P_IGSTAMT", x_IGSTAMT);
                    sCmd.Parameters.AddWithValue("@P_CESSAMT", x_CESSAMT);
                    sCmd.Parameters.AddWithValue("@P_CD2PERC", x_cd2perc);
                    sCmd.Parameters.AddWithValue("@P_CD2AMT", x_cd2amt);
                    sCmd.Parameters.AddWithValue("@P_DISC1COUPONAMT", x_disc1couponamt);
                    sCmd.Parameters.AddWithValue("@P_DISC1COUPONPERC", x_disc1couponperc);
                    sCmd.Parameters.AddWithValue("@P_DISC2COUPONAMT", x_disc2couponamt);
                    sCmd.Parameters.AddWithValue("@P_BillAmt", x_BillAmt);
                    sCmd.Parameters.AddWithValue("@P_RndAmt", x_RndAmt);
                    sCmd.Parameters.AddWithValue("@P_DOWNPAYMENTAMT", x_downpaymentamt);
                    sCmd.Parameters.AddWithValue("@P_PROCESSINGFEEAMT", x_processingfeeamt);
                    sCmd.Parameters.AddWithValue("@P_NOOFINSTALLMENTS", x_noofinstallments);
                    sCmd.Parameters.AddWithValue("@P_INSTALLMENTAMT", x_installmentamt);
                    sCmd.Parameters.AddWithValue("@P_FRTAMT", x_frtamt);
                    sCmd.Parameters.AddWithValue("@P_ItCount", x_ItCount);
                    sCmd.Parameters.AddWithValue("@P_Remarks", !string.IsNullOrEmpty(txtRemarks.Text.Trim()) ? txtRemarks.Text : null);
                    // An existing bill keeps its stored owner x_UserID, while @P_UserID2 always
                    // records the current user.
                    sCmd.Parameters.AddWithValue("@P_UserID", x_Recno != 0 ? x_UserID : MyGlobals.G_USERID);
                    sCmd.Parameters.AddWithValue("@P_UserID2", MyGlobals.G_USERID);
                    sCmd.Transaction = Tran;
                    v_Count = sCmd.ExecuteNonQuery();
                    // Only a new bill gets its number this way: it is read from TempBillno inside
                    // the same transaction. Writing it into txtBillno here is what makes the
                    // history, stock and ledger steps below post against the new number. A null
                    // result throws, and the whole save rolls back.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        //FETCH NEW BILLNO
                        SqlCommand sCmd2 = new SqlCommand("Select Billno from TempBillno", Conn);
                        sCmd2.Transaction = Tran;
                        txtBillno.Text = sCmd2.ExecuteScalar().ToString();
                    }
                    // x_Recno 2 skips this block, so a deleted bill stays reversed with no new
                    // history, stock or ledger rows.
                    if (x_Recno == 0 || x_Recno == 1)
                    {
                        //insert new history
                        InsertSalesintoHistory();
                        //update stockregister
                        SqlCommand sCmd1 = new SqlCommand("Sales_UpdateStock_Forward", Conn);
                        sCmd1.CommandType = System.Data.CommandType.StoredProcedure;
                        sCmd1.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
                        sCmd1.Parameters.AddWithValue("@P_Billno", txtBillno.Text);
                        sCmd1.Transaction = Tran;
                        v_Count = sCmd1.ExecuteNonQuery();
                        //insert into ledger
                        InsertLedgerForward();
                    }
                    //Update User&Shop Info
                    SqlCommand sCmd3 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);  //update config table
                    sCmd3.CommandType = System.Data.CommandType.StoredProcedure;
                    // Stores G_SHOPNO under a per-user variable name, "LSS_" followed by the user
                    // id.
                    sCmd3.Parameters.AddWithValue("@P_CFGVARNAME", "LSS_" + MyGlobals.G_USERID);
                    sCmd3.Parameters.AddWithValue("@P_CFGVARVALUE", MyGlobals.G_SHOPNO);
                    sCmd3.Transaction = Tran;
                    v_Count = sCmd3.ExecuteNonQuery();
                    //Update Last Sales Date
                    SqlCommand sCmd4 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);  //update config table
                    sCmd4.CommandType = System.Data.CommandType.StoredProcedure;
                    sCmd4.Parameters.AddWithValue("@P_CFGVARNAME", "LTD_SALES");
                    // Both branches give the picked day, so the stored value is that date in
                    // dd-MMM-yyyy form. The month abbreviation follows the current culture.
                    sCmd4.Parameters.AddWithValue("@P_CFGVARVALUE", dtpTransdate.Value.Date == DateTime.Today ? DateTime.Now.Date.ToString("dd-MMM-yyyy") : dtpTransdate.Value.ToString("dd-MMM-yyyy"));
                    sCmd4.Transaction = Tran;
                    v_Count = sCmd4.ExecuteNonQuery();
                    //update last used printer 
                    SqlCommand sCmd5 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);  //update config table
                    sCmd5.CommandType = System.Data.CommandType.StoredProcedure;
                    // Unlike the other parameters, these two are typed explicitly as VarChar(255).
                    sCmd5.Parameters.Add("@P_CFGVARNAME", SqlDbType.VarChar, 255).Value = MyGlobals.G_USERID + "_SALESPRINTER";
                    // Remembers the selected print mode, DOS or LASER, per user.
                    sCmd5.Parameters.Add("@P_CFGVARVALUE", SqlDbType.VarChar, 255).Value = rbtnDosPrint.Checked ? "DOS" : "LASER";
                    sCmd5.Transaction = Tran;
                    v_Count = sCmd5.ExecuteNonQuery();
                    // The commit comes before the registry work, so a registry error cannot undo a
                    // saved bill.
                    Tran.Commit();
                    v_Committed = true;
                    DateTime RDate = Convert.ToDateTime("1999/01/01");
                    // OpenSubKey with one argument opens the key read-only. That is why the write
                    // below reopens it with CreateSubKey.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MICROSOFT" + @"\PathFinders");
                    if (key != null)
                    {
                        // This throws if the key exists without a LastRunDate value or with a
                        // value that is not a date. The catch then only shows the message, as the
                        // transaction has already committed.
                        RDate = Convert.ToDateTime(key.GetValue("LastRunDate").ToString());
                        // The stored date only moves forward. A bill dated before the stored
                        // LastRunDate leaves the value unchanged.
                        if (dtpTransdate.Value.Date >= RDate)
                        {
                            key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MICROSOFT" + @"\PathFinders");
                            // The value is a midnight Date, so the time part is always written as
                            // 12:00:00 AM.
                            key.SetValue("LastRunDate", dtpTransdate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                        }
                        key.Close();
                    }
                }
            }

            catch (Exception ex)
            {
                // If Open or BeginTransaction is what failed, Tran is null and nothing is rolled
                // back. After the commit, nothing is rolled back either.
                if (!v_Committed)
                {
                    if (Tran != null)
                        Tran.Rollback();
                    // Reached only for failures before the commit, and these are the only case
                    // where the method returns false.
                    _Success = false;
                }
                // Shown for every caught exception, including registry errors after a successful
                // commit.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on every path, including the one where the connection was never opened.
                Conn.Close();
            }
            // The return value is false only when an exception was caught before the commit. The
            // error message has already been shown to the user by then.
            return _Success;
        }
        #endregion
        /// <summary>
        /// Writes one Sales_InsertHistory row per grid row whose QTY is above zero. A blank QTY
        /// counts as 0 and is skipped, and non-numeric text throws, which rolls back the whole
        /// save. The ordinal counts only written rows, so grid rows with quantities 2, blank and 3
        /// get ordinals 1 and 2.
        /// </summary>
        private void InsertSalesintoHistory()
        {
            int x_ordinal = 0;
            for (int v_rowindex = 0; v_rowindex < dataGridView1.Rows.Count; v_rowindex++)
            {
                if (Convert.ToDecimal((dataGridView1.Rows[v_rowindex].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["QTY"].EditedFormattedValue.ToString().Trim() : "0")) > 0)
                {
                    SqlCommand sCmd = new SqlCommand("Sales_InsertHistory", Conn);
                    sCmd.CommandType = System.Data.CommandType.StoredProcedure;
                    sCmd.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
                    sCmd.Parameters.AddWithValue("@P_SHOPNO", x_Shopno);

                    sCmd.Parameters.AddWithValue("@P_Billno", txtBillno.Text);
                    // Parses the date picker's display text, while the ledger uses
                    // dtpTransdate.Value.Date.
                    sCmd.Parameters.AddWithValue("@P_Transdate", Convert.ToDateTime(dtpTransdate.Text));
                    sCmd.Parameters.AddWithValue("@P_AccountCode", txtAccountCode.Text);
                    sCmd.Parameters.AddWithValue("@P_ItemCode", dataGridView1.Rows[v_rowindex].Cells["ITEMCODE"].EditedFormattedValue.ToString());
                    // Unlike the other cells, PurchRate has no blank-to-zero fallback, so every
                    // row with a quantity must carry a parseable purchase rate.
                    sCmd.Parameters.AddWithValue("@P_PurchRate", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["PurchRate"].Value.ToString().Trim().Trim()));
                    // SALERATE and BASICRATE read the committed cell Value, while the other
                    // columns read EditedFormattedValue, which includes text still being edited.
                    sCmd.Parameters.AddWithValue("@P_SaleRate", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["SALERATE"].Value.ToString().Trim().Length > 0 ? dataGridView1.Rows[v_rowindex].Cells["SALERATE"].Value.ToString().Trim() : "0"));
                    sCmd.Parameters.AddWithValue("@P_BasicRate", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["BASICRATE"].Value.ToString().Trim().Length > 0 ? dataGridView1.Rows[v_rowindex].Cells["BASICRATE"].Value.ToString().Trim() : "0"));
                    sCmd.Parameters.AddWithValue("@P_Qty", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["QTY"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_DiscPerc", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["DISCPERC"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_DiscAmt", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["DISCAMT"].EditedFormattedValue.ToString() : "0"));
                    // The bill-level CD1 percentage is repeated on every row, while the CD1 amount
                    // comes from each row.
                    sCmd.Parameters.AddWithValue("@P_CD1Perc", x_cd1perc);
                    sCmd.Parameters.AddWithValue("@P_CD1Amt", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["CD1AMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["CD1AMT"].EditedFormattedValue.ToString() : "0"));

                    sCmd.Parameters.AddWithValue("@P_GST", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["gst"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_CGST", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["cgst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["cgst"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_CGSTAMT", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["CGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["CGSTAMT"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_SGST", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["SGST"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["SGST"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_SGSTAMT", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["SGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["SGSTAMT"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_IGST", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["IGST"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["IGST"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_IGSTAMT", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["IGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["IGSTAMT"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_cess", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["CESS"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["CESS"].EditedFormattedValue.ToString() : "0"));
                    sCmd.Parameters.AddWithValue("@P_cessAMT", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["CESSAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["CESSAMT"].EditedFormattedValue.ToString() : "0"));

                    sCmd.Parameters.AddWithValue("@P_Amount", Convert.ToDecimal(dataGridView1.Rows[v_rowindex].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[v_rowindex].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0"));
                    // Same owner rule as the header: an existing bill keeps x_UserID.
                    sCmd.Parameters.AddWithValue("@P_UserID", x_Recno != 0 ? x_UserID : MyGlobals.G_USERID);
                    sCmd.Parameters.AddWithValue("@P_Ordinalno", ++x_ordinal);
                    sCmd.Transaction = Tran;
                    v_Count = sCmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Posts the bill as debit (D) and credit (C) ledger lines, and posts nothing when
        /// x_SaleAmt is 0. The payer is debited x_RndAmt by payment index: 0 debits CASH, 1 the
        /// customer account, 2 CDCARD, and any other index posts no payer line. SALE and taxes are
        /// credited, and discounts are debited.
        /// </summary>
        private void InsertLedgerForward()
        {
            if (x_SaleAmt != 0)
            {
                if (ddlPymtType.SelectedIndex == 0)
                    InsertLedger(txtBillno.Text, "CASH", "D", x_RndAmt, "By Sales Billno " + txtBillno.Text);
                else if (ddlPymtType.SelectedIndex == 1)
                    InsertLedger(txtBillno.Text, txtAccountCode.Text, "D", x_RndAmt, "By Sales Billno " + txtBillno.Text);
                else if (ddlPymtType.SelectedIndex == 2)
                    InsertLedger(txtBillno.Text, "CDCARD", "D", x_RndAmt, "By Sales Billno " + txtBillno.Text + "/POS Invno " + txtCD2Amt.Text);
                //insert normal sale
                InsertLedger(txtBillno.Text, "SALE", "C", x_SaleAmt, "By Sales Billno " + txtBillno.Text);
                //insert for discount
                if (x_DiscAmt != 0)
                    InsertLedger(txtBillno.Text, "DISC", "D", x_DiscAmt, "By Sales Billno " + txtBillno.Text);
                //insert for cd1
                if (x_CD1Amt != 0)
                    InsertLedger(txtBillno.Text, "DISC", "D", x_CD1Amt, "By Sales Billno (CD1) " + txtBillno.Text);
                //insert for gstamt

                if (x_CGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "CGST", "C", x_CGSTAMT, "By Sales Billno " + txtBillno.Text);
                if (x_SGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "SGST", "C", x_SGSTAMT, "By Sales Billno " + txtBillno.Text);
                if (x_IGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "IGST", "C", x_IGSTAMT, "By Sales Billno " + txtBillno.Text);
                if (x_CESSAMT != 0)
                    InsertLedger(txtBillno.Text, "CESS", "C", x_CESSAMT, "By Sales Billno " + txtBillno.Text);
                //insert for cd2
                if (x_cd2amt != 0)
                    InsertLedger(txtBillno.Text, "DISC", "D", x_cd2amt, "By Sales Billno (CD2) " + txtBillno.Text);
                //insert for Coupon Amount
                if (x_disc2couponamt != 0)
                    InsertLedger(txtBillno.Text, "DISC", "D", x_disc2couponamt, "By Sales Billno (Discount Coupons) " + txtBillno.Text);
                //insert for roundoff
                if (x_RndAmt - x_BillAmt != 0)
                {
                    // Posts the gap between rounded and raw bill amounts. Bill 100.40 rounded to
                    // 100 gives -0.40, so ROUNDOFF is debited 0.40. Bill 99.60 rounded to 100
                    // gives +0.40, so it is credited 0.40.
                    if (x_RndAmt - x_BillAmt < 0)
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "D", Math.Abs(x_RndAmt - x_BillAmt), "By Sales Billno " + txtBillno.Text);
                    else
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "C", Math.Abs(x_RndAmt - x_BillAmt), "By Sales Billno " + txtBillno.Text);
                }
                //insert for downpayment
                if (x_downpaymentamt != 0)
                {
                    // The down payment credits the customer account and debits CASH by the same
                    // amount.
                    InsertLedger(txtBillno.Text, txtAccountCode.Text, "C", x_downpaymentamt, "By Sales Billno (Down Payment)" + txtBillno.Text);
                    InsertLedger(txtBillno.Text, "CASH", "D", x_downpaymentamt, "By Sales Billno (Down Payment)" + txtBillno.Text);
                }
                //insert for processingfee
                if (x_processingfeeamt != 0)
                {
                    // The processing fee debits the customer account and credits PROCESSFEE.
                    InsertLedger(txtBillno.Text, txtAccountCode.Text, "D", x_processingfeeamt, "By Sales Billno " + txtBillno.Text + " (Processing Fee) " + txtAccountCode.Text);
                    InsertLedger(txtBillno.Text, "PROCESSFEE", "C", x_processingfeeamt, "By Sales Billno " + txtBillno.Text + " (Processing Fee) " + txtAccountCode.Text);
                }
                // Freight is credited to CRGIN.
                if (x_frtamt != 0)
                    InsertLedger(txtBillno.Text, "CRGIN", "C", x_frtamt, "By Sales Billno " + txtBillno.Text + " (Freight)");
            }
        }
        /// <summary>
        /// Writes one ledger line through LedgerInsert_Forward, with the bill number as voucher
        /// number. The line is marked posted on the transaction date and tagged PASSEDFROM "SALE".
        /// Cash sales (index 0) always get credit type 9; other sales get the credit-type dropdown
        /// index.
        /// </summary>
        private void InsertLedger(string v_billno, string v_AccountCode, string v_ttype, decimal v_Amount, string v_description)
        {
            SqlCommand sCmd = new SqlCommand("LedgerInsert_Forward", Conn);
            sCmd.CommandType = System.Data.CommandType.StoredProcedure;
            sCmd.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
            sCmd.Parameters.AddWithValue("@P_TRANSDATE", dtpTransdate.Value.Date);
            sCmd.Parameters.AddWithValue("@P_VOUCHERNO", v_billno);
            sCmd.Parameters.AddWithValue("@P_ACCOUNTCODE", v_AccountCode);
            sCmd.Parameters.AddWithValue("@P_TTYPE", v_ttype);
            sCmd.Parameters.AddWithValue("@P_CREDITTYPE", ddlPymtType.SelectedIndex == 0 ? 9 : ddlCreditType.SelectedIndex);
            sCmd.Parameters.AddWithValue("@P_AMOUNT", v_Amount);
            sCmd.Parameters.AddWithValue("@P_NARRATION", v_description);
            sCmd.Parameters.AddWithValue("@P_POSTEDYN", "Y");
            sCmd.Parameters.AddWithValue("@P_POSTEDON", dtpTransdate.Value.Date);
            sCmd.Parameters.AddWithValue("@P_PASSEDFROM", "SALE");
            sCmd.Parameters.AddWithValue("@P_USERID", MyGlobals.G_USERID);
            sCmd.Transaction = Tran;
            v_Count = sCmd.ExecuteNonQuery();

        }
        /// <summary>
        /// Calls LedgerInsert_Reverse for this year, the current bill number and PASSEDFROM "SALE".
        /// These are the same keys that InsertLedger writes, so it must run before txtBillno
        /// changes.
        /// </summary>
        private void InsertLedgerReverse()
        {
            SqlCommand sCmd = new SqlCommand("LedgerInsert_Reverse", Conn);
            sCmd.CommandType = System.Data.CommandType.StoredProcedure;
            sCmd.Parameters.AddWithValue("@P_FY", MyGlobals.G_FY);
            sCmd.Parameters.AddWithValue("@P_VOUCHERNO", txtBillno.Text);
            sCmd.Parameters.AddWithValue("@P_PASSEDFROM", "SALE");
            sCmd.Transaction = Tran;
            v_Count = sCmd.ExecuteNonQuery();
        }
        private void DisplayItemList()
        {
            // Opens the item lookup for the current shop, seeded with the text being typed in the
            // current grid cell.
            Help_ItemList objItemList = new Help_ItemList(MyGlobals.G_SHOPNO, dataGridView1.CurrentCell.EditedFormattedValue.ToString());
            objItemList.Closing += new System.ComponentModel.CancelEventHandler(objItemList_Closing);
            objItemList.ShowDialog();
        }
        /// <summary>
        /// Acts only when the lookup was closed with Enter or a double-click. F2 puts the cell into
        /// edit mode before the upper-cased item code is written. SendKeys queues the keys for
        /// whichever control has focus after the dialog closes.
        /// </summary>
        protected void objItemList_Closing(object sender, System.EventArgs e)
        {
            Help_ItemList HL = (Help_ItemList)sender;
            if (HL.v_KeyPressed == "ENTER" || HL.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = HL.v_ItemCode.ToUpper();
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Same pattern for a newly created item, with two tabs queued instead of one.
        /// </summary>
        protected void ObjItemMaster_Closing(object sender, System.EventArgs e)
        {
            ItemMaster ObjItemMaster = (ItemMaster)sender;
            if (!string.IsNullOrEmpty(ObjItemMaster.v_NewItemcode))
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = ObjItemMaster.v_NewItemcode;
                SendKeys.Send("{TAB 2}");
            }
        }
        /// <summary>
        /// vf is true only while the Cancel button has focus, and Leave resets it.
        /// </summary>
        private void btnCancel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }
        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }
        /// <summary>
        /// On a form opened by another routine, Cancel closes it. Otherwise focus returns to the
        /// bill number field for the next bill.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (v_CalledRoutine == false)
                txtBillno.Focus();
            else
                this.Close();
        }
        /// <summary>
        /// After confirmation, sets x_Recno to 2 and clears QTY on rows that have a purchase rate.
        /// RowCalculations then runs on the blanked grid before WriteSales reverses the bill. The
        /// save result is not inspected, and focus returns to the bill number either way.
        /// </summary>
        private void DeleteSales()
        {
            if (DialogResult.Yes == MessageBox.Show("Delete invoice ?", "Confirm deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {

                x_Recno = 2;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Rows with an empty purchase rate, such as the blank entry row, are left
                    // untouched.
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()))
                    {
                        dataGridView1.Rows[i].Cells["QTY"].Value = DBNull.Value;
                    }
                }
                RowCalculations();
                WriteSales();
            }
            txtBillno.Focus();
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSales();
        }

        /// <summary>
        /// Up moves focus backwards with Shift+Tab. Escape closes the form only when another
        /// routine opened it.
        /// </summary>
        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (v_CalledRoutine == true)
                {
                    this.Close();
                }
            }
        }
        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (v_CalledRoutine == true)
                {
                    this.Close();
                }
            }
        }
        /// <summary>
        /// Enter on the Delete button runs the same confirmation and delete as a click.
        /// </summary>
        private void btnDelete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DeleteSales();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (v_CalledRoutine == true)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Escape here closes the form whatever v_CalledRoutine is, and F1 opens the sales list.
        /// </summary>
        private void txtBillno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.F1) //help
            {
                DisplaySalesList();
            }
        }

        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
            // Records the key as upper-case Keys text, so Shift+Tab is stored as "TAB, SHIFT".
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.F1) //help
            {
                DisplayAccountList();
            }
            else if (e.KeyCode == Keys.F3 && string.Equals(MyGlobals.G_USERID, "admin", StringComparison.OrdinalIgnoreCase))
            {

                AccountMaster objAccountMaster = new AccountMaster(txtAccountCode.Text);
                objAccountMaster.ShowDialog();
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Takes the name box out of the tab order before Shift+Tab, so focus skips past
                // it. Nothing here turns TabStop back on.
                txtAccountName.TabStop = false;
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }

        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccountList();
        }
        private void DisplayAccountList()
        {
            // Opens the account lookup seeded with the current code and the fixed second argument
            // shown.
            Help_Accounts objCompanyList = new Help_Accounts(txtAccountCode.Text, "100206");
            objCompanyList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
            objCompanyList.ShowDialog();
        }
        /// <summary>
        /// When the lookup closes with Enter or a double-click, the chosen code is written and two
        /// tabs are queued to move past the name box.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, System.EventArgs e)
        {
            Help_Accounts HL = (Help_Accounts)sender;
            if (HL.v_KeyPressed == "ENTER" || HL.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = HL.v_AccountCode;
                SendKeys.Send("{TAB 2}");
            }
        }
    }
}
