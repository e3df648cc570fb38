/*
 * A payment-voucher entry form. The header holds a paying account, which must be in group 100201
 * or 100202, and a grid holds up to 25 debit lines with amount, credit type, linked bill (TRANSID)
 * and narration. Focus movement drives the flow: ProcessCmdKey turns Enter into Tab, leaving the
 * voucher number loads an existing voucher or keeps a fresh number, and leaving the account box
 * validates it. Grid events look up names and opening balances and keep the running total. Save
 * runs WritePayments, which writes one debit and one credit ledger row per filled line inside one
 * SQL transaction, then offers to print.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using ZenviLin;
using Microsoft.Win32;
using RenlaVelPal;

namespace RenlaVel.Accounts
{
    public partial class Payments : Form
    {
        /// <summary>
        /// 0 while the voucher is new and 1 after txtVoucherNo_Leave found it in the ledger.
        /// WritePayments uses it to decide whether to reverse old entries first and which success
        /// message to show.
        /// </summary>
        private int x_Recno = 0;
        /// <summary>
        /// True while Cancel, Delete or Save has focus, so ProcessCmdKey lets Enter reach the
        /// button instead of turning it into Tab.
        /// </summary>
        private bool vf = false;
        /// <summary>
        /// Set only by the parameterised constructor. When true, the form opens on a given voucher,
        /// does not renumber it, and closes after save or cancel.
        /// </summary>
        private bool v_CalledRoutine = false;
        /// <summary>
        /// Shared scratch counter, reused for row-affected counts, credit type and padding row
        /// counts.
        /// </summary>
        private int v_Count = 0;
        private bool _Success = true;
        /// <summary>
        /// Number of grid rows shown, both for a blank voucher and as the padding target when a
        /// voucher is loaded.
        /// </summary>
        private int v_maxrows = 25;
        /// <summary>
        /// Index of the loaded detail row that matched p_AccountCode and v_TransAmt; only used when
        /// the form was opened by the parameterised constructor.
        /// </summary>
        private int v_StartingRownum = 0;
        private String v_billnos = String.Empty;
        private decimal v_TransAmt = 0;
        private String v_AccountCode = String.Empty;
        private string p_AccountCode = String.Empty;
        private String v_ButtonPressed = String.Empty;
        private String v_ProcedureName = String.Empty;
        /// <summary>
        /// Tells DisplayAccounts and its closing handler whether account help was opened from
        /// txtAccountCode or from the grid, so the chosen code lands in the right place.
        /// </summary>
        private String v_HelpInvokedAtTextBox = String.Empty;
        private String v_LastKeyPressed = String.Empty;
        /// <summary>
        /// Connection and transaction used only inside WritePayments. The connection is opened and
        /// closed on each save.
        /// </summary>
        private SqlTransaction Tran;
        SqlConnection Conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
        SqlHelp ObjSqlHelp = new SqlHelp();
        Utility ObjUtility = new Utility();
        /// <summary>
        /// Shared parameter object passed to every lookup. Its fields keep their values between
        /// calls, so each caller sets the ones its query needs before calling.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        decimal v_Amount = 0, x_Amount = 0;

        public Payments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form on an existing voucher and points it at the line with the given account
        /// code and amount. The passed values are put in place before any focus event runs.
        /// </summary>
        public Payments(DateTime p_voucherdate, string p_voucherno, string p_accountcode, decimal p_transamt)
        {
            InitializeComponent();
            // Reset rebuilds the grid and clears the header, so it must run before the passed
            // voucher number and date are filled in.
            Reset();

            // Completing the Control Structure
            v_CalledRoutine = true;
            txtVoucherNo.Text = p_voucherno;
            dtpTransdate.Value = p_voucherdate;
            p_AccountCode = p_accountcode;
            v_TransAmt = p_transamt;

            // Simulating the effect of the PERFORMCLICK as the Control Structure is taken care off while the UI loads
            SendKeys.Send("{enter 5}");
        }

        /// <summary>
        /// Builds the unbound table the grid is bound to. The designer turns off
        /// AllowUserToAddRows, so the form gets all its entry lines from the v_maxrows blank rows
        /// added here.
        /// </summary>
        private DataTable InitdataGridView1()
        {
            DataTable dtbl = new DataTable();

            dtbl.Columns.Add("ACCOUNTCODE", typeof(String));
            dtbl.Columns.Add("ACCOUNTNAME", typeof(String));
            dtbl.Columns.Add("AMOUNT", typeof(System.Decimal));
            dtbl.Columns.Add("CREDITTYPE", typeof(int));
            dtbl.Columns.Add("TRANSID", typeof(String));
            dtbl.Columns.Add("NARRATION", typeof(String));

            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow dr0 = dtbl.NewRow();
                dtbl.Rows.Add(dr0);
            }
            return dtbl;
        }

        /// <summary>
        /// Only a standalone form needs this. The called form drives its own focus through the
        /// keystrokes queued in the constructor.
        /// </summary>
        private void Payments_Load(object sender, EventArgs e)
        {
            if (v_CalledRoutine == false)
            {
                SendKeys.Send("{END}");
            }
        }

        /// <summary>
        /// Returns the form to a blank new voucher: x_Recno 0, a fresh 25-row grid, cleared totals
        /// and labels, Save enabled and Delete disabled. It does not clear txtVoucherNo or
        /// txtAccountCode.
        /// </summary>
        private void Reset()
        {
            x_Recno = 0;
            if (dataGridView1.ReadOnly == true) dataGridView1.ReadOnly = false;
            dataGridView1.DataSource = InitdataGridView1();
            dtpPostedOn.Value = System.DateTime.Today.Date;
            dtpPostedOn.Enabled = false;
            lblNarration.Visible = false;
            cbPostedYN.Checked = false;
            txtAccountName.Text = String.Empty;
            txtOpBalAmt.Text = String.Empty;
            txtTotalPymtAmt.Text = String.Empty;
            lbl1timeamt.Text = "0.00";
            lblinstamt.Text = "0.00";
            btnSave.Enabled = true;
            btnPrint.Enabled = true;
            btnDelete.Enabled = false;
            btnSave.Text = "&Save";
            // The voucher date defaults to today. If today is outside the current financial year
            // range, it is set to the year's end date instead.
            dtpTransdate.Value = (DateTime.Today < Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM) || DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO)) ? Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO) : System.DateTime.Today;
            // Read-only sessions can browse but never save. This overrides the Save enabling a few
            // lines above.
            if (MyGlobals.G_READONLY == true)
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

        /// <summary>
        /// Proposes a voucher number. In a standalone form it takes the VOUCHERNO column of the
        /// first row returned for this year and "PAYMENTS". It returns "1" when no row comes back
        /// or when the form was opened by the parameterised constructor.
        /// </summary>
        private String NextVoucherNo()
        {
            Int32 v_Voucherno = 1;
            if (v_CalledRoutine == false)
            {
                Property.FY = MyGlobals.G_FY;
                Property.PASSEDFROM = "PAYMENTS";
                DataTable dt = ObjSml.Accounts_MaxVoucherNo(Property);
                if (dt.Rows.Count > 0)
                {
                    v_Voucherno = Convert.ToInt32(dt.Rows[0]["VOUCHERNO"].ToString());
                    // When a number is returned and no paying account has been typed yet, the
                    // header account defaults to CASH.
                    if (string.IsNullOrEmpty(txtAccountCode.Text.Trim()))
                    {
                        txtAccountCode.Text = "CASH";
                    }
                }
            }
            return v_Voucherno.ToString();
        }

        /// <summary>
        /// Remembers the last key as an upper-case name, with Up and Enter stored as "UP" and
        /// "ENTER". F1 opens the voucher list, Escape closes the form, and Up moves focus back one
        /// field.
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
                Close();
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

        /// <summary>
        /// Only digits and Backspace (char 8) can be typed into the voucher number. Any other
        /// character is swallowed.
        /// </summary>
        private void txtVoucherNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Makes Enter act like Tab on every field, which is how the form moves from field to
        /// field. The exception is while vf is set, when Enter presses the focused button. WParam
        /// 13 is the Enter key code.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (vf == false)
            {
                if (msg.WParam.ToInt32() == 13)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            v_HelpInvokedAtTextBox = "txtAccountCode";
            DisplayAccounts();
        }

        /// <summary>
        /// Validates the paying account when focus leaves the box. Only accounts whose ACTGROUPCODE
        /// is 100201 or 100202 are accepted. Anything else is replaced by CASH and focus is sent
        /// back with Shift+Tab.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtAccountCode.Text))
            {
                try
                {
                    DataTable dt = new DataTable();
                    Property.ACCOUNTCODE = txtAccountCode.Text;
                    dt = ObjSml.Common_AccountDetails(Property); // check whether a valid account code
                    // ACTGROUPCODE = "100201"/"100202"
                    if (dt.Rows.Count > 0 && (dt.Rows[0]["ACTGROUPCODE"].ToString() == "100201" || dt.Rows[0]["ACTGROUPCODE"].ToString() == "100202"))
                    {
                        txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        // Accounts in group 100202 cannot change the posted flag or date. Accounts
                        // in group 100201 get both controls enabled.
                        if (dt.Rows[0]["ACTGROUPCODE"].ToString() == "100202")
                        {
                            cbPostedYN.Enabled = false;
                            dtpPostedOn.Enabled = false;
                        }
                        else
                        {
                            cbPostedYN.Enabled = true;
                            dtpPostedOn.Enabled = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Payment can me made through 'CASH' and 'BANK' only", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        txtAccountCode.Text = "CASH";
                        SendKeys.Send("+{TAB}");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            else
            {
                MessageBox.Show("Invalid CASH/BANK codes", "Mandatory field", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                SendKeys.Send("+{TAB}");
            }
        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            v_HelpInvokedAtTextBox = String.Empty;
        }

        /// <summary>
        /// Double-click help: the account-code column opens account help, and the TRANSID column
        /// opens the bill list for the row's account. The narration hint is hidden when the current
        /// cell is not in the narration column.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() != "NARRATION")
            {
                lblNarration.Visible = false;
            }
            if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE")) // Check for Account-Help
            {
                // Clearing the marker makes DisplayAccounts seed the help from the current grid
                // cell and put the choice back there.
                v_HelpInvokedAtTextBox = String.Empty;
                DisplayAccounts();
            }
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "TRANSID") // Check for TransID-Help Section
            {
                DisplayPurchase();
            }
        }

        /// <summary>
        /// Grid keyboard handling. F1 opens account or bill help, F12 copies the narration from the
        /// row above (not on the first row), F3 opens the account master for the typed code, and
        /// Escape jumps to the row's account-code cell or, from that column, to Save. Other keys
        /// recalculate the total in the amount column or refresh balances in the account column.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE")) // Check for Account-Help
            {
                v_HelpInvokedAtTextBox = string.Empty;
                DisplayAccounts();
            }
            else if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "TRANSID") // Check for TransID-Help Section
            {
                DisplayPurchase();
            }
            else if (e.KeyCode == Keys.F12 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "NARRATION" && dataGridView1.CurrentRow.Index > 0)
            {
                // The row above is read through EditedFormattedValue, so a narration still being
                // edited there is also copied.
                dataGridView1.CurrentCell.Value = (dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells["NARRATION"].EditedFormattedValue.ToString());
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.F3 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
            {
                AccountMaster openAccountMaster = new AccountMaster(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                openAccountMaster.ShowDialog();
            }
            else if (e.KeyCode == Keys.Escape && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() != "ACCOUNTCODE")
            {
                // This lookup works even though the column is named ACCOUNTCODE, because
                // DataGridView column names match regardless of case.
                dataGridView1.CurrentCell = dataGridView1["AccountCode", dataGridView1.CurrentRow.Index];
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnSave.Focus();
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "AMOUNT")
            {
                CalculateRows();
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
            {
                if (!string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
                {
                    // Refreshes the one-time and instalment balances for the typed code, then the
                    // account's overall opening balance as of the voucher date.
                    getopenings(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                    Property.FY = MyGlobals.G_FY;
                    Property.VOUCHERNO = txtVoucherNo.Text;
                    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                    DataTable dt2 = ObjSml.Accounts_OpeningBalance(Property);
                    // The balance is shown unsigned with a side marker. Negative means credit, for
                    // example -1500 shows as "1500 Cr", and zero or positive shows "Dr".
                    if (dt2.Rows.Count > 0) txtOpBalaAmt2.Text = Math.Abs(Convert.ToDecimal(dt2.Rows[0]["OPBALAMT"].ToString())) + " " + (Convert.ToDecimal(dt2.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                }
            }
        }

        /// <summary>
        /// Fills the one-time and instalment balance labels. Two result rows are taken in order as
        /// one-time then instalment. A single row goes to the label matching its credittype, 0 or
        /// 1. With no rows, the labels keep their previous text. The account code is taken from the
        /// current grid cell.
        /// </summary>
        private void getopenings(string p_accountcode)
        {
            DataTable dt = new DataTable();
            Property.FY = MyGlobals.G_FY;
            Property.VOUCHERNO = txtVoucherNo.Text;
            Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
            Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
            dt = ObjSml.Accounts_OpeningBalance1TimeandInst(Property);
            if (dt.Rows.Count == 2)
            {
                lbl1timeamt.Text = dt.Rows[0]["amount"].ToString();
                lblinstamt.Text = dt.Rows[1]["amount"].ToString();
            }
            else if (dt.Rows.Count == 1 && dt.Rows[0]["credittype"].ToString() == "0")
            {
                lbl1timeamt.Text = dt.Rows[0]["amount"].ToString();
            }
            else if (dt.Rows.Count == 1 && dt.Rows[0]["credittype"].ToString() == "1")
            {
                lblinstamt.Text = dt.Rows[0]["amount"].ToString();
            }
        }

        /// <summary>
        /// Blanks every cell of the current row. It is used when an account code is erased, so no
        /// stale name, amount or bill stays on that line.
        /// </summary>
        private void InitDataGridView1Row() // Initialise row
        {
            for (int i = 0; i < dataGridView1.ColumnCount; i++)
            {
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Runs after a grid cell edit is committed, and each column gets its own rule. Account
        /// codes are checked against the account master, amounts are normalised and totalled, and
        /// the credit type is kept to 0, 1 or 9.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE")) // Validate Account-Help
            {
                // v_AccountCode holds the code as it was on entering the cell. A code that was
                // changed to blank clears the whole row and moves focus back.
                if ((dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode) && (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0))
                {
                    if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
                    {
                        InitDataGridView1Row();
                        SendKeys.Send("+{TAB}");
                    }
                }
                else if ((dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode) && v_AccountCode.Length != 0) // User changed account code
                {
                    dataGridView1.CurrentRow.Cells["AccountName"].Value = DBNull.Value;
                }

                if (!string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()))
                {
                    DataTable dt = new DataTable();
                    DataTable dt2 = new DataTable();
                    Property.FY = MyGlobals.G_FY;
                    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                    // A non-empty result means the code exists. The opening balance is fetched in
                    // the same pass for the total line under the grid.
                    dt = ObjSml.Common_AccountDetails(Property); // check whether a valid account code
                    dt2 = ObjSml.Accounts_OpeningBalance(Property);
                    if (dt.Rows.Count > 0)
                    {
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        // The account name column shows the name followed directly by ADDRESS1,
                        // with no separator added.
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value += dt.Rows[0]["ADDRESS1"].ToString();
                        if (dt2.Rows.Count > 0) txtOpBalaAmt2.Text = Math.Abs(Convert.ToDecimal(dt2.Rows[0]["OPBALAMT"].ToString())) + " " + (Convert.ToDecimal(dt2.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                        SendKeys.Send("{TAB}");
                    }
                    else
                    {
                        // For an unknown code, the user is told, focus goes back, and the cell is
                        // emptied.
                        MessageBox.Show("Invalid account code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        SendKeys.Send("+{TAB}");
                        dataGridView1.CurrentCell.Value = DBNull.Value;
                    }
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNT")
            {
                // Stores the amount as text with two decimals, with blank read as zero. For
                // example, "12.5" becomes "12.50" and "" becomes "0.00". The footer total is
                // recomputed straight after.
                dataGridView1.CurrentCell.Value = Convert.ToDecimal((dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "0.00").ToString("0.00");
                CalculateRows();
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "CREDITTYPE")
            {
                // A blank credit type is read as 9. Any value other than 0, 1 or 9 is replaced by
                // 9, so "5" is stored as 9.
                v_Count = Convert.ToInt32((dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "9");
                if (!(v_Count == 0 || v_Count == 1 || v_Count == 9)) dataGridView1.CurrentCell.Value = 9;
                // An entered type other than 9 fills a blank narration with a default that names a
                // one-time adjustment for 0 and an instalment adjustment otherwise. A narration
                // the user typed is never overwritten.
                if (dataGridView1.CurrentRow.Cells["Narration"].EditedFormattedValue.ToString().Trim().Length == 0 && v_Count != 9)
                {
                    dataGridView1.CurrentRow.Cells["Narration"].Value = ("By " + ((v_Count == 0) ? " 1Time Payment adj" : "Installment Payment adj"));
                }
            }
        }

        /// <summary>
        /// Sums the amount of every row that has an account code. A blank amount counts as 0, and
        /// rows without a code are ignored even if they hold an amount. For example, rows of 100
        /// and 250.5 give "350.50" in the total box.
        /// </summary>
        private void CalculateRows()
        {
            x_Amount = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                {
                    x_Amount += Convert.ToDecimal((dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0.00");
                }
            }
            txtTotalPymtAmt.Text = x_Amount.ToString("0.00");
        }

        /// <summary>
        /// Saves the voucher in one SQL transaction and returns whether it succeeded. Any exception
        /// rolls back and shows its message.
        /// </summary>
        private bool WritePayments()
        {
            _Success = true;
            Int32 v_Ordinalno = 0;
            try
            {
                Conn.Open();
                Tran = Conn.BeginTransaction();
                SqlCommand cmd;
                // An existing voucher (x_Recno 1) first has its ledger rows reversed by voucher
                // number, so the grid can be written again in full.
                if (x_Recno != 0)
                {
                    cmd = new SqlCommand("LedgerInsert_Reverse", Conn); // Ledger Master Entry
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                    cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "PAYMENTS";
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();
                }
                if (x_Recno == 0 || x_Recno == 1)
                {
                    // A new voucher gets its number only now, at save time, so the number shown
                    // before saving can change.
                    if (x_Recno == 0) txtVoucherNo.Text = NextVoucherNo();
                    for (int i = 0; i < dataGridView1.Rows.Count; i++) // Account Transactions Master
                    {
                        // Rows without an account code are skipped, and so are rows whose amount
                        // is blank or zero.
                        if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                        {
                            continue;
                        }
                        v_Amount = Convert.ToDecimal((dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0");
                        if (v_Amount != 0)
                        {
                            // Each line is written as two ledger rows. First a debit ("D") against
                            // the grid account, then a matching credit ("C") against the header
                            // account.
                            cmd = new SqlCommand("LedgerInsert_Forward", Conn); // Ledger Master Entry
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                            cmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                            cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                            cmd.Parameters.Add("@P_PACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                            cmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
                            cmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = "D";
                            cmd.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString() : "9";
                            cmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = (v_Amount != 0) ? v_Amount : 0;
                            // Passing null rather than DBNull.Value leaves the parameter's value
                            // unset. ADO.NET then lets the procedure's default apply for a blank
                            // bill or narration.
                            cmd.Parameters.Add("@P_TRANSID", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString() : null;
                            cmd.Parameters.Add("@P_ACCOUNTCODE2", SqlDbType.VarChar).Value = txtAccountCode.Text;
                            cmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString() : null;
                            cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "PAYMENTS";
                            // Payments from CASH are always marked posted. Other accounts are
                            // posted only when the checkbox is ticked. The posted-on date is the
                            // posted picker's date when posted and the voucher date otherwise.
                            cmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = ((txtAccountCode.Text.Trim().ToUpper() == "CASH") || (cbPostedYN.Checked.Equals(true))) ? "Y" : "N";
                            cmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = ((txtAccountCode.Text.Trim().ToUpper() == "CASH") || (cbPostedYN.Checked.Equals(true))) ? dtpPostedOn.Text : dtpTransdate.Text;
                            // The pre-increment gives the first saved line ordinal 1. The credit
                            // row below reuses the same value, so each debit and credit pair
                            // shares an ordinal.
                            cmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++v_Ordinalno;
                            cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                            cmd.Transaction = Tran;
                            v_Count = cmd.ExecuteNonQuery();

                            cmd = new SqlCommand("LedgerInsert_Forward", Conn); // Ledger Master Entry
                            cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                            cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                            cmd.Parameters.Add("@P_PACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                            cmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                            cmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = "C";
                            cmd.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString() : "9";
                            cmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = (v_Amount != 0) ? v_Amount : 0;
                            cmd.Parameters.Add("@P_TRANSID", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString() : null;
                            cmd.Parameters.Add("@P_ACCOUNTCODE2", SqlDbType.VarChar).Value = txtAccountCode.Text;
                            cmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString() : null;
                            cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "PAYMENTS";
                            cmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = ((txtAccountCode.Text.Trim().ToUpper() == "CASH") || (cbPostedYN.Checked.Equals(true))) ? "Y" : "N";
                            cmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = ((txtAccountCode.Text.Trim().ToUpper() == "CASH") || (cbPostedYN.Checked.Equals(true))) ? dtpPostedOn.Text : dtpTransdate.Text;
                            cmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = v_Ordinalno;
                            cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                            cmd.Transaction = Tran;
                            v_Count = cmd.ExecuteNonQuery();
                        }
                    }
                }
                // The registry step runs only after the commit. Once committed, Tran.Connection is
                // null, so an error after this point skips the rollback in the catch but still
                // marks the save as failed.
                Tran.Commit();
                DateTime v_LastRunDate = Convert.ToDateTime("1999/01/01");
                RegistryKey objRKey;
                // The per-user LastRunDate value only moves forward. It is rewritten with this
                // voucher's date when that date is on or after the stored one, and nothing happens
                // if the key does not exist.
                objRKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                if (objRKey != null)
                {
                    v_LastRunDate = Convert.ToDateTime(objRKey.GetValue("LastRunDate").ToString());
                    if (dtpTransdate.Value.Date >= v_LastRunDate)
                    {
                        objRKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                        objRKey.SetValue("LastRunDate", dtpTransdate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                    }
                }
                if (objRKey != null) objRKey.Close();
            }
            catch (Exception ex)
            {
                // The Connection check skips Rollback when the transaction has already finished or
                // was never started.
                if (Tran != null && Tran.Connection != null) Tran.Rollback();
                _Success = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }
                if (_Success == true)
                {
                    // v_Count here is the row count from the last command run. The created message
                    // appears only for a new voucher whose final insert affected rows.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("Voucher created successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (x_Recno == 1)
                    {
                        MessageBox.Show("Voucher updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (x_Recno == 2)
                    {
                        MessageBox.Show("Voucher deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return _Success;
        }

        /// <summary>
        /// Also wired to Save's and Delete's Enter event. While any of the three buttons has focus,
        /// Enter presses the button instead of moving on.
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
        /// Recomputes the total, saves, and on success offers to print. A failed save leaves the
        /// form as it is. Afterwards a standalone form goes back to the voucher number, whose Enter
        /// handler resets it for the next voucher, and a called form closes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            CalculateRows();
            if (WritePayments())
            {
                PrintVoucher();
            }
            else
            {
                return;
            }
            if (!v_CalledRoutine)
            {
                txtVoucherNo.Focus();
            }
            else
            {
                Close();
            }
        }

        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
        }

        /// <summary>
        /// Escape closes the form, Up moves back to the previous field, and F1 opens account help
        /// restricted to the cash/bank groups.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.F1)
            {
                v_HelpInvokedAtTextBox = "txtAccountCode";
                DisplayAccounts();
            }
        }

        /// <summary>
        /// Records which header field asked for help, then opens the list of payment vouchers
        /// modally. The choice comes back through objVoucherList_Closing.
        /// </summary>
        private void DisplayVoucherList()
        {
            if ((dtpTransdate.Focused).ToString().ToUpper() == "TRUE")
            {
                v_HelpInvokedAtTextBox = "VOUCHERDATE";
            }
            else if ((txtVoucherNo.Focused).ToString().ToUpper() == "TRUE")
            {
                v_HelpInvokedAtTextBox = "VOUCHERNO";
            }
            else
            {
                v_HelpInvokedAtTextBox = String.Empty;
            }
            Help_AccountVoucherList objVoucherList = new Help_AccountVoucherList("PAYMENTS");
            objVoucherList.Closing += new CancelEventHandler(objVoucherList_Closing);
            objVoucherList.ShowDialog();
        }

        /// <summary>
        /// Only a confirmed pick (Enter or double-click) is used. The picked date and number are
        /// copied in and three Tabs move focus on, and leaving the voucher number then loads that
        /// voucher.
        /// </summary>
        protected void objVoucherList_Closing(object sender, EventArgs e)
        {
            Help_AccountVoucherList SenderForm = (Help_AccountVoucherList)sender;
            if (SenderForm.v_KeyPressed == "ENTER" || SenderForm.v_KeyPressed == "DOUBLECLICK")
            {
                dtpTransdate.Text = SenderForm._voucharDate.ToString("dd/MM/yyyy");
                txtVoucherNo.Text = SenderForm.v_VoucherNo;
                SendKeys.Send("{tab 3}");
            }
        }

        /// <summary>
        /// Each time a standalone form enters the voucher number, it is cleared to a new voucher
        /// with a proposed number and the caret is sent to the end. A called form keeps the number
        /// it was opened with.
        /// </summary>
        private void txtVoucherNo_Enter(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                Reset();
                txtVoucherNo.Text = NextVoucherNo();
                SendKeys.Send("{end}");
            }
        }

        private void txtVoucherNo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayVoucherList();
        }

        /// <summary>
        /// Shows the F12 copy-narration hint only in the narration column, from the second row on,
        /// because the first row has no row above to copy.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() != "NARRATION")
            {
                lblNarration.Visible = false;
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                v_AccountCode = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                txtOpBalaAmt2.Text = String.Empty;
            }
            else if (e.RowIndex > 0 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "NARRATION")
            {
                lblNarration.Visible = true;
            }
        }

        /// <summary>
        /// Paints a 1-based row number in each row header, zero-padded to the digit count of
        /// RowCount. With 25 rows, the first row shows "01". The header is widened to the text
        /// width plus 20 when it is too narrow.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string rowNumber = (e.RowIndex + 1).ToString();
            while (rowNumber.Length < dataGridView1.RowCount.ToString().Length)
                rowNumber = "0" + rowNumber;

            SizeF size = e.Graphics.MeasureString(rowNumber, this.Font);
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);

            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(rowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        /// <summary>
        /// In a standalone form, Cancel tabs from the date into the voucher number, whose Enter
        /// handler resets the form. A called form just closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                dtpTransdate.Focus();
                SendKeys.Send("{tab}{END}");
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Clicking the voucher number empties the grid and, in a standalone form, proposes a new
        /// number.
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

        /// <summary>
        /// Opens account help seeded with the current text. From the header box it passes the group
        /// filter "100201,100202". From the grid it passes no filter and uses the current cell's
        /// text.
        /// </summary>
        private void DisplayAccounts()
        {
            Help_Accounts objAccountHelpList = new Help_Accounts(((v_HelpInvokedAtTextBox == "txtAccountCode") ? txtAccountCode.Text : dataGridView1.CurrentCell.EditedFormattedValue.ToString()), ((v_HelpInvokedAtTextBox == "txtAccountCode") ? "100201,100202" : null));
            objAccountHelpList.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();
        }

        /// <summary>
        /// On a confirmed pick, F2 is queued so the grid cell goes into edit mode. The code is then
        /// written to the header box or the current grid cell, and Tab moves on so the usual leave
        /// or end-edit validation runs.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts SenderForm = (Help_Accounts)sender;
            if (SenderForm.v_KeyPressed == "ENTER" || SenderForm.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{F2}");
                if (v_HelpInvokedAtTextBox == "txtAccountCode") txtAccountCode.Text = SenderForm.v_AccountCode; else dataGridView1.CurrentCell.Value = SenderForm.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Opens the bill list only when the row already has an account code. Bills already used on
        /// other rows are passed as an exclusion list.
        /// </summary>
        private void DisplayPurchase()
        {
            if (dataGridView1.CurrentRow.Cells["accountcode"].EditedFormattedValue.ToString().Trim().Length > 0)
            {
                Help_AccountLedgerPurchaseList ObjPurchaseList = new Help_AccountLedgerPurchaseList(txtVoucherNo.Text, v_billnos = ExcludeBillnos(), dataGridView1.CurrentRow.Cells["accountcode"].EditedFormattedValue.ToString(), dataGridView1.CurrentRow.Cells["transid"].EditedFormattedValue.ToString(), Convert.ToDateTime(dtpTransdate.Text));
                ObjPurchaseList.Closing += new CancelEventHandler(ObjPurchaseList_Closing);
                ObjPurchaseList.ShowDialog();
            }
        }

        /// <summary>
        /// On a confirmed pick with a bill number, that number goes into TRANSID, and the row's
        /// amount and narration are filled from the purchase record of the financial year the
        /// dialog returned.
        /// </summary>
        protected void ObjPurchaseList_Closing(object sender, EventArgs e)
        {
            Help_AccountLedgerPurchaseList SenderForm = (Help_AccountLedgerPurchaseList)sender;
            if (SenderForm.v_Billno.Length > 0 && (SenderForm.v_KeyPressed == "ENTER" || SenderForm.v_KeyPressed == "DOUBLECLICK"))
            {
                SendKeys.Send("{f2}");
                dataGridView1.CurrentCell.Value = SenderForm.v_Billno;
                DataSet ds = new DataSet();
                Property.FY = SenderForm.v_fy;
                Property.BILLNO = SenderForm.v_Billno;
                ds = ObjSml.Purchase_PurchDetails(Property);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DateTime v_Transdate = Convert.ToDateTime(ds.Tables[0].Rows[0]["TRANSDATE"].ToString());
                    DateTime v_Invoicedate = Convert.ToDateTime(ds.Tables[0].Rows[0]["INVOICEDATE"].ToString());
                    dataGridView1.CurrentRow.Cells["amount"].Value = Convert.ToDecimal((ds.Tables[0].Rows[0]["INVAMT"].ToString().Trim().Length > 0) ? ds.Tables[0].Rows[0]["INVAMT"].ToString() : "0.00");
                    // The narration drops the first six characters of the bill number and adds the
                    // receipt and invoice dates as dd/MM/yy with the invoice number.
                    dataGridView1.CurrentRow.Cells["narration"].Value = ("SRV " + SenderForm.v_Billno.Substring(6) + ",Dt " + v_Transdate.ToString("dd/MM/yy") + ",Invno " + ds.Tables[0].Rows[0]["INVOICENO"].ToString() + ",Dt " + v_Invoicedate.ToString("dd/MM/yy"));
                    SendKeys.Send("{tab 2}");
                }
            }
        }

        /// <summary>
        /// When auto-fill is ON and the user enters an empty row right below a filled one, the
        /// previous row's account code is copied in and focus moves past it. The first row is never
        /// auto-filled.
        /// </summary>
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > 0 && string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["accountcode"].EditedFormattedValue.ToString().Trim()) && !string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString().Trim()) && btnAutoAccountHelpYN.Text.Contains("ON"))
            {
                SendKeys.Send("{F2}");
                dataGridView1.Rows[e.RowIndex].Cells["accountcode"].Value = dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString();
                SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// The ON/OFF state lives only in the button text. Clicking swaps the word and returns
        /// focus to the grid.
        /// </summary>
        private void btnAutoAccountHelpYN_Click(object sender, EventArgs e)
        {
            if (btnAutoAccountHelpYN.Text.Contains("ON")) btnAutoAccountHelpYN.Text = btnAutoAccountHelpYN.Text.Replace("ON", "OFF"); else btnAutoAccountHelpYN.Text = btnAutoAccountHelpYN.Text.Replace("OFF", "ON");
            dataGridView1.Focus();
        }

        /// <summary>
        /// Joins every non-blank TRANSID in the grid with "','". Rows A and B give "A','B", which
        /// becomes the quoted list 'A','B' once wrapped in single quotes. The result is also kept
        /// in v_billnos.
        /// </summary>
        private string ExcludeBillnos()
        {
            v_billnos = String.Empty;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim().Length > 0)
                {
                    if (v_billnos.Length > 0) v_billnos += "','";
                    v_billnos += dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim();
                }
            }
            return v_billnos;
        }

        /// <summary>
        /// Looks up the number as a payment voucher when focus leaves the box. The first result
        /// table holds the header and the second the lines. When a header row is found, the form
        /// switches to update mode (x_Recno 1).
        /// </summary>
        private void txtVoucherNo_Leave(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(txtVoucherNo.Text))
            {
                DataSet ds = new DataSet();
                x_Recno = 0;
                Property.FY = MyGlobals.G_FY;
                Property.VOUCHERNO = txtVoucherNo.Text;
                Property.PASSEDFROM = "PAYMENTS";
                Property.TTYPE = "D";
                ds = ObjSml.Accounts_VoucherDetails(Property);
                if (ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0)
                {
                    x_Recno = 1;
                    txtAccountCode.Text = ds.Tables[0].Rows[0]["PACCOUNTCODE"].ToString();
                    cbPostedYN.Checked = (ds.Tables[0].Rows[0]["Postedyn"].ToString() == "Y") ? true : false;
                    cbPostedYN.Text = ds.Tables[0].Rows[0]["Postedyn"].ToString() == "Y" ? "Posted" : "Pending";
                    // The posted checkbox caption mirrors the stored flag: "Posted" for Y and
                    // "Pending" otherwise.
                    dtpPostedOn.Text = ds.Tables[0].Rows[0]["POSTEDON"].ToString();

                    dtpTransdate.Value = Convert.ToDateTime(ds.Tables[0].Rows[0]["TRANSDATE"].ToString()).Date;
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // When opened by the parameterised constructor, the first line with the
                        // same account code and amount becomes the starting row.
                        if (!string.IsNullOrEmpty(p_AccountCode))
                        {
                            for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                            {
                                if (ds.Tables[1].Rows[i]["AccountCode"].ToString() == p_AccountCode && Convert.ToDecimal(ds.Tables[1].Rows[i]["AMOUNT"].ToString()) == v_TransAmt)
                                {
                                    v_StartingRownum = i;
                                    break;
                                }
                            }
                        }
                        // Pads the loaded lines to v_maxrows with blank rows, and adds one spare
                        // when there are already 25 or more. For example, 3 lines get 22 blanks
                        // and 30 lines get 1.
                        v_Count = (ds.Tables[1].Rows.Count < v_maxrows) ? (v_maxrows - ds.Tables[1].Rows.Count) : 1;
                        for (int i = 0; i < v_Count; i++)
                        {
                            ds.Tables[1].Rows.Add();
                        }
                        dataGridView1.DataSource = ds.Tables[1];
                        // Scrolls to the matched line and selects its amount cell (column 2). A
                        // match on the first line leaves the grid where it is.
                        if (v_CalledRoutine && v_StartingRownum != 0)
                        {
                            dataGridView1.FirstDisplayedScrollingRowIndex = v_StartingRownum;
                            dataGridView1.CurrentCell = dataGridView1[2, ((v_StartingRownum == 0) ? dataGridView1.Rows.Count - 1 : v_StartingRownum)];
                            dataGridView1.Columns["Amount"].Selected = true;
                        }
                    }
                    btnSave.Text = "&Update";
                    btnDelete.Enabled = true;
                }
                // The total is recomputed even when no voucher was found, so it matches whatever
                // the grid holds.
                CalculateRows();
                if (MyGlobals.G_READONLY == true)
                {
                    btnSave.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Ticking the box enables the posted-on date and tabs into it. Unticking does not disable
        /// the date again.
        /// </summary>
        private void cbPostedYN_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPostedYN.Checked)
            {
                dtpPostedOn.Enabled = true;
                dtpPostedOn.TabStop = true;
                SendKeys.Send("{tab}");
            }
        }

        /// <summary>
        /// Asks before printing. Yes opens the payment voucher report modally. No presses Cancel,
        /// which readies a standalone form for the next voucher or closes a called one.
        /// </summary>
        private void PrintVoucher()
        {
            DialogResult dlgResult;
            dlgResult = MessageBox.Show("Print this voucher ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgResult == DialogResult.Yes)
            {
                ReportVoucherPrintJournalContra op = new ReportVoucherPrintJournalContra(txtVoucherNo.Text, dtpTransdate.Value.Date, "PAYMENTS");
                op.ShowDialog();
            }
            else
            {
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Save, Delete and Print stay disabled after printing from here until Reset enables Save
        /// and Print again.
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
