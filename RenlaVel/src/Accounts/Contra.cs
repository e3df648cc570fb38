/*
 * Enters, reloads, saves and prints ledger vouchers that are tagged "CONTRA", with one grid row
 * per ledger line. Entering the voucher number box resets the form and fetches a number. Leaving
 * it looks that number up; if the voucher exists, its lines go into the grid and x_Recno becomes
 * 1. Grid edits check each account against two group codes, take a D/C type and amounts, and keep
 * the totals current through CalculateRows. Save requires equal totals. WriteContra then reverses
 * any existing lines and writes each filled row in one transaction. Navigation relies on SendKeys,
 * so queued keys act only after the current handler returns.
 */
using System;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Configuration;
using Microsoft.Win32;

namespace RenlaVel.Accounts
{
    public partial class Contra : Form
    {
        /// <summary>
        /// Shared by every save. It is opened and closed only inside WriteContra; the lookups go
        /// through ObjSml instead.
        /// </summary>
        SqlConnection Conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
        SqlTransaction Tran;
        /// <summary>
        /// Is 0 while the voucher is new, and 1 after txtVoucherNo_Leave finds a stored voucher
        /// with that number. WriteContra uses it to decide whether to reverse the old lines and
        /// whether to draw a fresh voucher number.
        /// </summary>
        int x_Recno = 0;
        /// <summary>
        /// Reused scratch value: it holds the last ExecuteNonQuery row count and, in
        /// txtVoucherNo_Leave, the number of blank rows to append.
        /// </summary>
        int v_Count = 0;
        DateTime v_Transdate;
        /// <summary>
        /// CalculateRows writes the grid totals here. CellEndEdit reads them to auto-balance a row,
        /// and btnSave_Click reads them to require equal totals.
        /// </summary>
        decimal v_Amount, x_AmountDebit, x_AmountCredit;
        /// <summary>
        /// vf is true while any of Save, Print, Cancel or Delete has focus, so ProcessCmdKey lets
        /// Enter click the button. v_CalledRoutine is set only by the constructor that receives a
        /// voucher; it suppresses resets and new numbering and makes Save and Cancel close the
        /// form.
        /// </summary>
        bool vf = false, _success = true, v_CalledRoutine = false;
        /// <summary>
        /// Number of blank rows a new voucher grid starts with.
        /// </summary>
        int v_maxrows = 25;
        /// <summary>
        /// Account code recorded when a code cell is entered. CellEndEdit compares the edited code
        /// with it to tell whether the user changed the account.
        /// </summary>
        string v_AccountCode = string.Empty, v_ButtonPressed = string.Empty;
        string v_ProcedureName = String.Empty;
        string v_HelpInvokedAtTextBox = String.Empty;
        string v_LastKeyPressed = string.Empty;
        SqlHelp ObjSqlHelp = new SqlHelp();
        /// <summary>
        /// One parameter object shared by all lookups. Each call sets the fields it needs, and any
        /// field set by an earlier call keeps its value.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        public Contra()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens the form on a given voucher. The two queued Tabs run once the form is shown and
        /// move focus out of the voucher number box. Its Leave handler then loads the voucher.
        /// txtVoucherNo_Enter skips Reset here, so the supplied number and date survive.
        /// </summary>
        public Contra(DateTime p_VoucherDate, String p_Voucherno)
        {
            InitializeComponent();
            Reset();
            v_CalledRoutine = true;
            dtpTransdate.Value = p_VoucherDate;
            txtVoucherNo.Text = p_Voucherno;
            SendKeys.Send("{tab}{tab}");
        }
        #region "DataGridView"
        /// <summary>
        /// Builds an unbound table whose six column names match the grid columns' DataPropertyName
        /// values, so binding fills the existing columns. It adds v_maxrows empty rows so the user
        /// can type straight into them.
        /// </summary>
        private DataTable InitdataGridView1()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ACCOUNTCODE", typeof(String));
            dt.Columns.Add("ACCOUNTNAME", typeof(String));
            dt.Columns.Add("TTYPE", typeof(String));
            dt.Columns.Add("AMOUNTDEBIT", typeof(decimal));
            dt.Columns.Add("AMOUNTCREDIT", typeof(decimal));
            dt.Columns.Add("NARRATION", typeof(string));

            for (int but = 0; but < v_maxrows; but++)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion

        private void Contra_Load(object sender, EventArgs e)
        {
            // For a normal opening, an End key press is queued for whichever control takes focus
            // first.
            if (!v_CalledRoutine)
            {
                SendKeys.Send("{END}");
            }
        }
        /// <summary>
        /// Clears the voucher for a new entry. It rebinds a fresh blank grid, clears the totals,
        /// marks the voucher as new, and restores the button states.
        /// </summary>
        private void Reset()
        {
            x_Recno = 0;
            dataGridView1.DataSource = InitdataGridView1();
            lblNarration.Visible = false;
            txtAmountDebit.Text = string.Empty;
            txtAmountCredit.Text = string.Empty;
            btnSave.Enabled = true;
            btnPrint.Enabled = false;
            btnDelete.Enabled = false;
            btnSave.Text = "&Save";

            // Defaults the date to today. If today falls before the financial-year start or after
            // its end, the year's last day is used instead.
            dtpTransdate.Value = (System.DateTime.Today < Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM))
                                 || (System.DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
                                 ? Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO) : System.DateTime.Today;
            // The global read-only flag overrides the Save enabling done above.
            if (MyGlobals.G_READONLY == true)
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

        //* Common Routines ********************* //
        private string NextVoucherNo()
        {
            // Under a called routine no lookup runs and "1" is returned.
            int v_No = 1;
            if (!v_CalledRoutine)
            {
                Property.FY = MyGlobals.G_FY;
                Property.PASSEDFROM = "CONTRA";
                // Asks for the voucher number for the current financial year and the CONTRA
                // source. The VOUCHERNO of the first returned row is used, so an empty result
                // throws when it is indexed.
                DataTable dtMaxNo = ObjSml.Accounts_MaxVoucherNo(Property);
                v_No = Convert.ToInt32(dtMaxNo.Rows[0]["VOUCHERNO"].ToString());
            }
            return v_No.ToString();
        }
        /// <summary>
        /// F1 opens the voucher list, Escape closes the form, and Up queues Shift+Tab to move focus
        /// back.
        /// </summary>
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            v_LastKeyPressed = e.KeyCode.ToString().ToUpper();
            if (e.KeyCode == Keys.F1)
            {
                DisplayVoucherList();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                v_LastKeyPressed = "UP";
                SendKeys.Send("+{tab}");
            }
            else if (e.KeyCode == Keys.Return)
            {
                v_LastKeyPressed = "ENTER";
            }
        }
        private void txtVoucherNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (char 8) reach the box; every other key is swallowed.
            if (!(char.IsNumber(e.KeyChar)) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs before the focused control sees a key. While vf is false, Enter is replaced by a
        /// queued Tab and reported as handled, so Enter moves between fields.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!vf) // it is for when you click on "Cancel/Del/Maintenance" then on by press enter tab move to that button
            {
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Blanks every cell of the current row from column 1 onward. Column 0, the account code,
        /// keeps its value.
        /// </summary>
        private void InitDataGridView1Row()
        {
            for (int i = 1; i < dataGridView1.ColumnCount; i++)
            {
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name == "ACCOUNTCODE")
            {
                DisplayAccounts();
            }
        }
        /// <summary>
        /// Keys are handled by the column of the current cell. F1 or F3 on the account code opens
        /// the account list or the account master. F12 on a narration below the first row copies
        /// the narration from the row above. Escape either sends Shift+Home or, on the code column,
        /// jumps to Save.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
            {
                DisplayAccounts();
            }
            else if (e.KeyCode == Keys.F3 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
            {
                AccountMaster objMmaster = new AccountMaster(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                objMmaster.ShowDialog();
            }
            else if (e.KeyCode == Keys.F12 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "NARRATION" && dataGridView1.CurrentRow.Index > 0)
            {
                dataGridView1.CurrentCell.Value = dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells["NARRATION"].EditedFormattedValue.ToString();
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name != "ACCOUNTCODE")
            {
                SendKeys.Send("+{HOME}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnSave.Focus();
            }
            else if (e.KeyCode == Keys.Up && dataGridView1.CurrentRow.Index == 0)
            {
                // Up on the first row does nothing further.
                return;
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE"
                     && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
            {
                // Any other key on a filled account-code cell refreshes the opening balance shown
                // for that code as of the voucher date.
                Property.FY = MyGlobals.G_FY;
                Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                Property.XDT1 = dtpTransdate.Value;
                DataTable dtOpening = ObjSml.Accounts_OpeningBalance(Property);
                if (dtOpening.Rows.Count > 0)
                {
                    // Shows the balance without its sign, with Cr for a negative balance and Dr
                    // otherwise. For example, -1500.50 is shown as "1500.50 Cr".
                    txtOpBalaAmt.Text = Math.Abs(Convert.ToDecimal(dtOpening.Rows[0]["OPBALAMT"].ToString()))
                                        + " " + (Convert.ToDecimal(dtOpening.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                }
            }
        }

        /// <summary>
        /// Runs when a cell edit ends, and validates or derives values according to the edited
        /// column.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name == "ACCOUNTCODE")
            {
                // If the code changed and is now blank, the rest of the row is cleared. If it
                // changed to another code, only the stale account name is cleared before the
                // lookup below refills it.
                if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode
                     && dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0)
                {
                    this.InitDataGridView1Row();
                }
                else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode
                         && dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0)
                {
                    dataGridView1.CurrentRow.Cells["AccountName"].Value = DBNull.Value;
                }
                if (!string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
                {
                    DataTable dt = new DataTable();
                    DataTable dtOpening = new DataTable();
                    Property.FY = MyGlobals.G_FY;
                    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    Property.XDT1 = dtpTransdate.Value;
                    dt = ObjSml.Common_AccountDetails(Property);
                    dtOpening = ObjSml.Accounts_OpeningBalance(Property);
                    // If no account matches, nothing more happens and the name stays blank.
                    if (dt.Rows.Count > 0)
                    {
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        // The name cell shows ACCOUNTNAME and ADDRESS1 run together with no
                        // separator.
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value += dt.Rows[0]["ADDRESS1"].ToString();
                        // Only these two group codes are accepted; they are the same two passed to
                        // the account help list. A valid code moves on to the Dr/Cr cell.
                        if (dt.Rows[0]["ACTGROUPCODE"].ToString() == "100201" || dt.Rows[0]["ACTGROUPCODE"].ToString() == "100202")
                        {
                            if (dtOpening.Rows.Count > 0) txtOpBalaAmt.Text = Math.Abs(Convert.ToDecimal(dtOpening.Rows[0]["OPBALAMT"].ToString()))
                                                + " " + (Convert.ToDecimal(dtOpening.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                            SendKeys.Send("{TAB}");
                        }
                        else
                        {
                            MessageBox.Show("Only Cash and Bank transaction are permitted", "Invalid AccountCode", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // A rejected code is wiped from the row, and focus is queued back to
                            // it.
                            SendKeys.Send("+{TAB}");
                            dataGridView1.CurrentRow.Cells["ACCOUNTCODE"].Value = DBNull.Value;
                            dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = DBNull.Value;
                        }

                    }
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name == "TTYPE")
            {
                // Stored upper-cased, so "d" and "c" are accepted.
                dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                if (!dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("D") && !dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("C"))
                {
                    MessageBox.Show("'D' for Debit\n'C' for Credit", "Enter transaction type", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.CurrentCell.Value = DBNull.Value;
                }
                else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("D"))
                {
                    // Choosing D makes only the debit cell editable and clears any credit. The
                    // totals are recalculated without this row's old credit.
                    dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].ReadOnly = false;
                    dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].ReadOnly = true;
                    dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].Value = DBNull.Value;
                    CalculateRows();
                    // Auto-balance: if credits exceed debits and this row's debit is blank or
                    // zero, the row takes the difference. For example, credits of 500 and debits
                    // of 200 fill in 300. F2 is queued so the grid enters edit mode.
                    if (x_AmountCredit > x_AmountDebit && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString()) == 0)
                    {
                        SendKeys.Send("{F2}");
                        dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].Value = (x_AmountCredit - x_AmountDebit);
                        CalculateRows();
                    }
                }
                else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("C"))
                {
                    dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].ReadOnly = true;
                    dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].ReadOnly = false;
                    dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].Value = DBNull.Value;
                    CalculateRows();
                    // Mirror of the debit case. With debits of 800 and credits of 300, a blank
                    // credit here becomes 500.
                    if (x_AmountDebit > x_AmountCredit && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString()) == 0)
                    {
                        SendKeys.Send("{F2}");
                        dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].Value = (x_AmountDebit - x_AmountCredit);
                        CalculateRows();
                    }
                    SendKeys.Send("{tab}");

                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNTDEBIT")
            {
                // A blank debit becomes "0.00", and any typed number is reformatted to two
                // decimals, such as 12.5 to "12.50". The totals are then refreshed.
                dataGridView1.CurrentCell.Value = Convert.ToDecimal(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0 ? "0.00" : dataGridView1.CurrentCell.EditedFormattedValue.ToString()).ToString("0.00");
                this.CalculateRows();
                SendKeys.Send("{tab}");
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNTCREDIT")
            {
                dataGridView1.CurrentCell.Value = Convert.ToDecimal(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0 ? "0.00" : dataGridView1.CurrentCell.EditedFormattedValue.ToString()).ToString("0.00");
                this.CalculateRows();
            }
        }

        /// <summary>
        /// Recomputes both totals from the visible grid text, counting only rows that have an
        /// account code. A blank amount counts as 0. The result goes to the shared totals and the
        /// read-only total boxes.
        /// </summary>
        private void CalculateRows()
        {
            x_AmountDebit = x_AmountCredit = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                {
                    x_AmountDebit += Convert.ToDecimal(dataGridView1.Rows[i].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString());
                    x_AmountCredit += Convert.ToDecimal(dataGridView1.Rows[i].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString());
                }
            }
            txtAmountDebit.Text = x_AmountDebit.ToString("0.00");
            txtAmountCredit.Text = x_AmountCredit.ToString("0.00");
        }

        /// <summary>
        /// Saves the voucher in one transaction and returns true on success. Any exception shows
        /// its message and returns false, and the finally block always closes the connection.
        /// Closing a connection with an uncommitted transaction rolls it back, so a failed line
        /// leaves the stored voucher unchanged.
        /// </summary>
        private Boolean WriteContra()
        {
            _success = true;
            try
            {
                {
                    int v_Ordinalno = 0;
                    Conn.Open();
                    Tran = Conn.BeginTransaction();
                    // For a loaded voucher, the stored CONTRA lines with this number are reversed
                    // first, so the forward pass below rewrites the voucher from the grid.
                    if (x_Recno != 0)
                    {
                        SqlCommand cmd = new SqlCommand("LedgerInsert_Reverse", Conn);
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add("@P_FY", System.Data.SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd.Parameters.Add("@P_VOUCHERNO", System.Data.SqlDbType.VarChar).Value = txtVoucherNo.Text;
                        cmd.Parameters.Add("@P_PASSEDFROM", System.Data.SqlDbType.VarChar).Value = "CONTRA";
                        cmd.Transaction = Tran;
                        v_Count = cmd.ExecuteNonQuery();
                    }
                    if (x_Recno == 0 || x_Recno == 1)
                    {
                        // A new voucher takes its number only now, at save time, and the box is
                        // updated so printing uses it.
                        if (x_Recno == 0) txtVoucherNo.Text = NextVoucherNo();
                        for (int icnt = 0; icnt < dataGridView1.Rows.Count; icnt++)
                        {
                            // Rows are skipped when they have no account code or no Dr/Cr type.
                            // The amount comes from the column that matches the type.
                            if (string.IsNullOrEmpty(dataGridView1.Rows[icnt].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                            {
                                continue;
                            }
                            else if (string.IsNullOrEmpty(dataGridView1.Rows[icnt].Cells["TTYPE"].EditedFormattedValue.ToString().Trim()))
                            {
                                continue;
                            }
                            else if (dataGridView1.Rows[icnt].Cells["TTYPE"].EditedFormattedValue.ToString() == "D") v_Amount = Convert.ToDecimal(dataGridView1.Rows[icnt].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[icnt].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString());
                            else if (dataGridView1.Rows[icnt].Cells["TTYPE"].EditedFormattedValue.ToString() == "C") v_Amount = Convert.ToDecimal(dataGridView1.Rows[icnt].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[icnt].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString());

                            // Zero-amount lines are not written.
                            if (v_Amount == 0)
                            {
                                continue;
                            }

                            SqlCommand cmd = new SqlCommand("LedgerInsert_Forward", Conn);
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Parameters.Add("@P_FY", System.Data.SqlDbType.VarChar).Value = MyGlobals.G_FY;
                            cmd.Parameters.Add("@P_TRANSDATE", System.Data.SqlDbType.DateTime).Value = dtpTransdate.Value;
                            cmd.Parameters.Add("@P_VOUCHERNO", System.Data.SqlDbType.VarChar).Value = txtVoucherNo.Text;
                            cmd.Parameters.Add("@P_PACCOUNTCODE", System.Data.SqlDbType.VarChar).Value = dataGridView1.Rows[icnt].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
                            // The same code is passed as both account parameters.
                            cmd.Parameters.Add("@P_ACCOUNTCODE", System.Data.SqlDbType.VarChar).Value = dataGridView1.Rows[icnt].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
                            cmd.Parameters.Add("@P_TTYPE", System.Data.SqlDbType.VarChar).Value = dataGridView1.Rows[icnt].Cells["TTYPE"].EditedFormattedValue.ToString();
                            cmd.Parameters.Add("@P_AMOUNT", System.Data.SqlDbType.Decimal).Value = v_Amount == 0 ? 0 : v_Amount;
                            // A blank narration is passed as a null value rather than as an empty
                            // string.
                            cmd.Parameters.Add("@P_NARRATION", System.Data.SqlDbType.VarChar).Value = dataGridView1.Rows[icnt].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length == 0 ? null : dataGridView1.Rows[icnt].Cells["NARRATION"].EditedFormattedValue.ToString();
                            cmd.Parameters.Add("@P_POSTEDYN", System.Data.SqlDbType.VarChar).Value = "Y";
                            cmd.Parameters.Add("@P_POSTEDON", System.Data.SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
                            cmd.Parameters.Add("@P_PASSEDFROM", System.Data.SqlDbType.VarChar).Value = "CONTRA";
                            // Counts only the lines actually written, so ordinals run 1, 2, 3 with
                            // no gaps. For example, filled rows 1 and 3 get ordinals 1 and 2.
                            cmd.Parameters.Add("@P_Ordinalno", System.Data.SqlDbType.Int).Value = ++v_Ordinalno;
                            cmd.Parameters.Add("@P_USERID", System.Data.SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                            cmd.Transaction = Tran;
                            v_Count = cmd.ExecuteNonQuery();
                        }
                    }

                    // Everything after the commit runs outside the transaction. An exception in
                    // the registry step still returns false and shows a message, but the ledger
                    // lines stay saved.
                    Tran.Commit();

                    {/* This portion of code is to set the value of Registry at Microsoft/PathFinder */

                        DateTime v_LastRunDate = Convert.ToDateTime("1999/01/01");

                        // OpenSubKey returns a read-only key, so the key is reopened with
                        // CreateSubKey before writing. If the key is missing, nothing is read or
                        // written. LastRunDate only ever moves forward to a later voucher date.
                        RegistryKey HKCUPathFinders = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\MICROSOFT\PathFinders");

                        if (HKCUPathFinders != null)
                        {
                            v_LastRunDate = Convert.ToDateTime(HKCUPathFinders.GetValue("LastRunDate").ToString());
                            if (dtpTransdate.Value.Date >= v_LastRunDate)
                            {
                                HKCUPathFinders = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\MICROSOFT\PathFinders");
                                HKCUPathFinders.SetValue("LastRunDate", dtpTransdate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                            }
                        }

                        if (HKCUPathFinders != null)
                        {
                            HKCUPathFinders.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _success = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Conn.Close();
            }
            return _success;
        }
        /// <summary>
        /// Checks the totals and saves. On a successful write it offers to print, then either
        /// readies the next voucher or closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            CalculateRows();
            if (x_AmountCredit != x_AmountDebit)
            {
                MessageBox.Show("Total Debit Amount Should be Equal to Total Credit Amount", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                dataGridView1.Select();
                return;
            }
            else if (x_AmountDebit == 0 && x_AmountCredit == 0 && x_Recno == 0)
                MessageBox.Show("Cannot save null enteries", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            else if (this.WriteContra())
            {
                this.PrintVoucher();
            }
            else
            {
                return;
            }
            // When the form was opened for a given voucher it closes after Save; otherwise focus
            // returns to the voucher number for the next entry. Unequal totals or a failed write
            // keep the lines on screen.
            if (!v_CalledRoutine)
            {
                // Focusing the voucher number fires txtVoucherNo_Enter, which resets the grid and
                // fetches a number.
                txtVoucherNo.Focus();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Attached to the Enter and Leave events of Save, Print, Cancel and Delete. It lets
        /// ProcessCmdKey pass Enter through to whichever button has focus.
        /// </summary>
        private void btnCancel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Yes shows the voucher report for the current number and date. No clicks Cancel, which
        /// either resets for the next entry or closes a called form.
        /// </summary>
        private void PrintVoucher()
        {
            DialogResult dlgAction = MessageBox.Show("Print this voucher ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgAction == DialogResult.Yes)
            {
                ReportVoucherPrintJournalContra rpt = new ReportVoucherPrintJournalContra(txtVoucherNo.Text, dtpTransdate.Value.Date, "CONTRA");
                rpt.ShowDialog();
            }
            else
            {
                btnCancel.PerformClick();
            }
        }

        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
        }

        /// <summary>
        /// Escape closes the form, Up moves focus back, and F1 opens the account list.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.F1)
            {
                DisplayAccounts();
            }
        }

        /// <summary>
        /// Shows the CONTRA voucher list modally. Its Closing handler copies a chosen number back.
        /// </summary>
        private void DisplayVoucherList()
        {
            Help_AccountVoucherList objVoucherList = new Help_AccountVoucherList("CONTRA");
            objVoucherList.Closing += new System.ComponentModel.CancelEventHandler(objVoucherList_Closing);
            objVoucherList.ShowDialog();
        }

        protected void objVoucherList_Closing(object sender, System.EventArgs e)
        {
            Help_AccountVoucherList shlp = (Help_AccountVoucherList)sender;
            // Only Enter or a double-click counts as a choice. The queued Tab then leaves the
            // number box, whose Leave handler loads the chosen voucher.
            if (shlp.v_KeyPressed == "ENTER" || shlp.v_KeyPressed == "DOUBLECLICK")
            {
                txtVoucherNo.Text = shlp.v_VoucherNo;
                SendKeys.Send("{tab}");
            }
        }

        private void txtTransdate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayVoucherList();
        }

        private void txtVoucherNo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayVoucherList();
        }

        /// <summary>
        /// The "F12" hint label shows only on narration cells below the first row, since row 0 has
        /// no previous narration to copy.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() != "NARRATION")
            {
                lblNarration.Visible = false;
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
            {
                v_AccountCode = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                txtOpBalaAmt.Text = string.Empty;
            }
            else if (e.RowIndex > 0 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "NARRATION")
            {
                lblNarration.Visible = true;
            }
        }

        /// <summary>
        /// The grid reuses one text editing control for its text columns. A handler is attached
        /// when the Dr/Cr cell opens for editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "TTYPE")
            {
                if (e.Control is TextBox)
                {
                    TextBox tb = e.Control as TextBox;
                    tb.KeyPress += new KeyPressEventHandler(innerTextBox_KeyPress);
                }
            }
        }
        private void innerTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The column is checked again because the same editing control also serves other
            // columns. In the Dr/Cr cell, keys other than C or D in either case, backspace
            // included, are swallowed.
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "TTYPE")
            {
                char ch = e.KeyChar;
                if (ch.ToString().ToUpper() != "C" && ch.ToString().ToUpper() != "D")
                {
                    e.Handled = true;
                }
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Left-pads the row number to the digit count of the row total. With 25 rows, row 3 is
            // drawn as "03".
            var sindx = (e.RowIndex + 1).ToString();
            while (sindx.Length < dataGridView1.RowCount.ToString().Length) sindx = "0" + sindx;

            var sz = e.Graphics.MeasureString(sindx, this.Font);
            // Only widens the row header, keeping it at least 20 pixels wider than the number
            // text.
            if (dataGridView1.RowHeadersWidth < (int)(sz.Width + 20)) dataGridView1.RowHeadersWidth = (int)(sz.Width + 20);

            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(sindx, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sz.Height) / 2));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Focusing the number box fires its Enter reset. The queued Tab and End then move on
            // as they would for a fresh entry.
            if (!v_CalledRoutine)
            {
                txtVoucherNo.Focus();
                SendKeys.Send("{tab}{END}");
            }
            else
            {
                Close();
            }
        }
        private void DisplayAccounts()
        {
            // The help list starts from the code typed so far and is limited to the same two group
            // codes that CellEndEdit accepts.
            Help_Accounts objhlp = new Help_Accounts(dataGridView1.CurrentCell.EditedFormattedValue.ToString(), "100201,100202");
            objhlp.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
            objhlp.ShowDialog();
        }
        protected void objAccountHelpList_Closing(object sender, System.EventArgs e)
        {
            Help_Accounts shlp = (Help_Accounts)sender;
            if (shlp.v_KeyPressed == "ENTER" || shlp.v_KeyPressed == "DOUBLECLICK")
            {
                // On a pick, F2 is queued and the code placed in the cell. The Tab, queued in
                // every case, then moves off the cell, which ends the edit and runs the
                // CellEndEdit lookup.
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = shlp.v_AccountCode;
            }
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Replaces the grid with blank rows and, for a normal opening, shows the voucher number.
        /// </summary>
        private void txtVoucherNo_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = InitdataGridView1();
            if (!v_CalledRoutine)
            {
                txtVoucherNo.Text = NextVoucherNo();
                SendKeys.Send("{end}");
            }
        }

        private void txtVoucherNo_Enter(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                // Every entry into the number box starts a new voucher. The previous grid is
                // discarded and the number is fetched again.
                Reset();
                txtVoucherNo.Text = NextVoucherNo();
                SendKeys.Send("{end}");
            }
        }

        private void txtVoucherNo_Leave(object sender, EventArgs e)
        {
            // Starts from "new". The voucher counts as existing only if the lookup below finds it.
            x_Recno = 0;
            if (!string.IsNullOrEmpty(txtVoucherNo.Text))
            {
                DataTable dt = new DataTable();
                DataTable dtCopy = new DataTable();
                // The current picker date, number and CONTRA tag are sent to both lookups. The
                // first result decides whether the voucher exists, and the second supplies the
                // grid lines.
                Property.TRANSDATE = dtpTransdate.Value.Date;
                Property.VOUCHERNO = txtVoucherNo.Text;
                Property.PASSEDFROM = "CONTRA";
                dt = ObjSml.Accounts_VoucherDetails2(Property);
                dtCopy = ObjSml.Accounts_VoucherDetails3(Property);

                if (dt.Rows.Count > 0)
                {
                    x_Recno = 1;
                    // The date picker takes the stored voucher date.
                    dtpTransdate.Value = Convert.ToDateTime(dt.Rows[0]["TRANSDATE"].ToString()).Date;
                    if (dtCopy.Rows.Count > 0)
                    {
                        // Pads the lines with blank rows for new entries. Fewer than 21 lines are
                        // padded up to 21; 21 or more get one blank row. For example, 5 lines get
                        // 16 blanks, and 30 lines get 1.
                        v_Count = (dtCopy.Rows.Count < 21 ? 21 - dtCopy.Rows.Count : 1);
                        for (int v_Ctr = 0; v_Ctr < v_Count; v_Ctr++)
                        {
                            dtCopy.Rows.Add();
                        }
                        // If the voucher exists but the line lookup returns nothing, the grid
                        // keeps whatever it showed before.
                        dataGridView1.DataSource = dtCopy;
                    }
                    btnSave.Text = "&Update";
                    btnPrint.Enabled = true;
                    btnDelete.Enabled = true;
                }

                // Totals are refreshed whether or not a voucher was found.
                CalculateRows();
                SendKeys.Send("{tab}");
            }

            if (MyGlobals.G_READONLY == true)
            {
                btnSave.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// The buttons stay disabled after printing until Reset or a voucher load enables them
        /// again.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            btnPrint.Enabled = false;
            PrintVoucher();
        }
    }
}
