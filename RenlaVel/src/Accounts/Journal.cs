/*
 * Edits double-entry journal vouchers in a grid of fixed blank rows, loads a saved voucher by its
 * number and posts balanced lines to the ledger inside one SQL transaction. Entering the voucher
 * number box resets the form and proposes the next number. Leaving it loads any saved voucher with
 * that number and turns Save into Update. Cell-end-edit handlers look up account names and
 * balances, enforce the Dr/Cr letter, lock the opposite amount cell and keep the running totals in
 * x_AmountDebit and x_AmountCredit, which Save compares before calling WriteJournal. When the form
 * is built for a given voucher, v_CalledRoutine stops number generation, the matching line gets
 * the cursor, and Save or Cancel close the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;
using Microsoft.Win32;

namespace RenlaVel.Accounts
{
    public partial class Journal : Form
    {
        /// <summary>
        /// Sets up no voucher state; for a standalone form that happens in txtVoucherNo_Enter,
        /// which calls Reset when the number box gains focus.
        /// </summary>
        public Journal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form on one existing voucher; the account, type and amount are kept so that
        /// txtVoucherNo_Leave can find the matching line and put the cursor on its amount cell.
        /// </summary>
        public Journal(System.DateTime p_VoucherDate, string p_Voucherno, string P_ACCOUNTCODE, string p_ttype, decimal p_transamt)
		{
			InitializeComponent();
			Reset();
			// Setting this flag stops NextVoucherNo, Journal_Load, txtVoucherNo_Enter and
			// dtpTransdate_Leave from replacing the passed voucher number.
			v_CalledRoutine = true;
			txtVoucherNo.Text = p_Voucherno;
			// Assigned after Reset, which would otherwise leave today's date or the financial year
			// end in the picker.
			dtpTransdate.Value = p_VoucherDate;
			v_AccountID2 = P_ACCOUNTCODE;
			v_Ttype = p_ttype;
			v_TransAmt = p_transamt;
		}

        /// <summary>
        /// Builds an unbound table with the grid's column names and v_maxrows empty rows, so a new
        /// voucher always starts with a full page of blank lines.
        /// </summary>
        private System.Data.DataTable InitdataGridView1()
		{
			System.Data.DataTable Dt = new System.Data.DataTable();
			Dt.Columns.Add("transdate", typeof(System.DateTime));
			Dt.Columns.Add("ACCOUNTCODE", typeof(string));
			Dt.Columns.Add("ACCOUNTNAME", typeof(string));
			Dt.Columns.Add("TTYPE", typeof(string));
			Dt.Columns.Add("AMOUNTDEBIT", typeof(decimal));
			Dt.Columns.Add("AMOUNTCREDIT", typeof(decimal));
			Dt.Columns.Add("CREDITTYPE", typeof(int));
			Dt.Columns.Add("NARRATION", typeof(string));
			Dt.Columns.Add("editableyn", typeof(string));
			// With v_maxrows at 25, the grid gets exactly 25 blank rows.
			for (int i = 0; i < v_maxrows; i++)
			{
				System.Data.DataRow Dr = Dt.NewRow();
				Dt.Rows.Add(Dr);
			}
			return Dt;
		}

        /// <summary>
        /// Returns the form to a blank new-voucher state: grid shown instead of the report, fresh
        /// empty rows, totals and balance labels cleared, Print and Delete off, and the Save
        /// caption restored.
        /// </summary>
        private void Reset()
		{
			x_Recno = 0;
			if (!dataGridView1.Visible)
			{
				dataGridView1.Visible = true;
				reportViewer1.Visible = false;
			}
			dataGridView1.DataSource = InitdataGridView1();
			lblNarration.Visible = false;
			txtAmountDebit.Text = string.Empty;
			txtAmountCredit.Text = string.Empty;

            lbl1timeamt.Text = "0.00";
            lblinstamt.Text = "0.00";

			btnSave.Enabled = true;
			btnPrint.Enabled = false;
			btnDelete.Enabled = false;
			btnSave.Text = "&Save";
			// Today is used when it falls inside the financial year set in the globals; otherwise
			// the year's end date is used, so a voucher is never proposed outside the year.
			dtpTransdate.Value = System.DateTime.Today >= System.Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM) && System.DateTime.Today <= System.Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO) ? System.DateTime.Today : System.Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO);
			// A read-only session can never save, whatever was enabled above.
			if (MyGlobals.G_READONLY)
			{
				btnSave.Enabled = false;
			}
			else
			{
				btnSave.Enabled = true;
			}
		}

        /// <summary>
        /// Reads the next number for this financial year from the master-list query with PASSEDFROM
        /// "JOURNAL". It returns "1" when the form was opened for an existing voucher or when the
        /// query yields no rows.
        /// </summary>
        private string NextVoucherNo()
		{
			int VNo = 1;
			if (!v_CalledRoutine)
			{
				Property.FY = MyGlobals.G_FY;
				Property.PASSEDFROM = "JOURNAL";
				System.Data.DataTable Dt = ObjSml.Accounts_MaxVoucherNo(Property);
				// Convert.ToInt32 throws if VOUCHERNO is empty or not a whole number.
				if (Dt.Rows.Count > 0)
					VNo = Convert.ToInt32(Dt.Rows[0]["VOUCHERNO"].ToString());
			}
			return VNo.ToString();
		}

		/// <summary>
		/// Only a standalone form queues an End keystroke, which reaches whichever control holds
		/// focus when it is processed.
		/// </summary>
		private void Journal_Load(object sender, EventArgs e)
		{
			if (!v_CalledRoutine)
				SendKeys.Send("{END}");
		}

		/// <summary>
		/// Stores the key name in upper case; Return is stored as "ENTER" instead of its enum name.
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
			else if (e.KeyCode == Keys.Return)
			{
				v_LastKeyPressed = "ENTER";
			}
		}

        /// <summary>
        /// While vf is false, Enter is turned into Tab so that Enter walks through fields and grid
        /// cells. vf is true only while Save, Delete or Cancel has focus, and then Enter gets the
        /// normal button handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (!this.vf)
			{
				// 13 is the Enter key code; returning true marks the key as handled so the grid
				// does not also act on it.
				if (msg.WParam.ToInt32() == 13)
				{
					SendKeys.Send("{Tab}");
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

        /// <summary>
        /// Starts at column 1 so the hidden transaction date column keeps its value while every
        /// other cell of the current row is cleared.
        /// </summary>
        private void InitDataGridView1Row()
		{
			for (int icol = 1; icol < dataGridView1.ColumnCount; icol++)
			{
				dataGridView1.CurrentRow.Cells[icol].Value = System.DBNull.Value;
			}
		}
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// The ColumnIndex check skips the row header, whose index is -1.
			if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name == "ACCOUNTCODE")
			{
				DisplayAccounts();
			}
		}

        /// <summary>
        /// Keys are checked in order. F1 or F3 on an account code opens the account picker or the
        /// account master. F12 on a narration below the first row copies the previous row's
        /// narration. Escape goes to the row's account code, or from there to Save. Any other key
        /// on a non-empty account code refreshes the balance figures.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1 && this.dataGridView1.Columns[this.dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
			{
				this.DisplayAccounts();
				return;
			}
			if (e.KeyCode == Keys.F3 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE")
			{
				AccountMaster objMaster = new AccountMaster(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
				objMaster.ShowDialog();
			}
			else if (e.KeyCode == Keys.F12 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "NARRATION" && dataGridView1.CurrentRow.Index > 0)
			{
				dataGridView1.CurrentCell.Value = dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells["NARRATION"].EditedFormattedValue.ToString();
				// After the copy, Tab moves on, as if the narration had been typed.
				SendKeys.Send("{TAB}");
			}
			else if (e.KeyCode == Keys.Escape && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name != "ACCOUNTCODE")
			{
				dataGridView1.CurrentCell = dataGridView1["AccountCode", dataGridView1.CurrentRow.Index];
			}
			else if (e.KeyCode == Keys.Escape)
			{
				btnSave.Focus();
			}
			else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE" && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
			{
                // getopenings fills the one-time and instalment labels first. The opening balance
                // is then shown as an absolute amount plus Cr when negative and Dr otherwise, so
                // -1500 shows "1500 Cr".
                getopenings(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                Property.FY = MyGlobals.G_FY;
			    Property.VOUCHERNO = txtVoucherNo.Text;
			    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
			    Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
			    System.Data.DataTable Dt = ObjSml.Accounts_OpeningBalance(Property);
			    if (Dt.Rows.Count > 0)
			    {
			    	txtOpBalaAmt.Text = Math.Abs(Convert.ToDecimal(Dt.Rows[0]["OPBALAMT"].ToString())).ToString() + " " + ((Convert.ToDecimal(Dt.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr"));
			    }
			}
		
		}

        /// <summary>
        /// Reads the account code from the current grid cell. Two returned rows are taken by
        /// position as one-time, then instalment. A single row goes to the label its credittype
        /// names, 0 or 1. A label that is not matched keeps its previous text.
        /// </summary>
        private void getopenings(string p_accountcode)
		{
			System.Data.DataTable Dt = new System.Data.DataTable();
			Property.FY = MyGlobals.G_FY;
			Property.VOUCHERNO = txtVoucherNo.Text;
			Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
			Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
			Dt = ObjSml.Accounts_OpeningBalance1TimeandInst(Property);
			if (Dt.Rows.Count == 2)
			{
				lbl1timeamt.Text = Dt.Rows[0]["amount"].ToString();
				lblinstamt.Text = Dt.Rows[1]["amount"].ToString();
			}
			else if (Dt.Rows.Count == 1 && Dt.Rows[0]["credittype"].ToString() == "0")
			{
				lbl1timeamt.Text = Dt.Rows[0]["amount"].ToString();
			}
			else if (Dt.Rows.Count == 1 && Dt.Rows[0]["credittype"].ToString() == "1")
			{
				lblinstamt.Text = Dt.Rows[0]["amount"].ToString();
			}
		}

        /// <summary>
        /// Runs after a cell edit is committed, with a separate follow-up for each column.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (dataGridView1.Columns[e.ColumnIndex].Name == "ACCOUNTCODE")
			{
				// v_AccountCode holds the code as it was on entering the cell (see CellEnter). A
				// code that was changed to blank wipes the whole row; a changed non-blank code
				// clears only the old name.
				if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode && dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0)
				{
					InitDataGridView1Row();
				}
				else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode && dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0)
				{
					dataGridView1.CurrentRow.Cells["AccountName"].Value = System.DBNull.Value;
				}
				if (!string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
				{
					// Codes are stored upper case. Tab is sent only when the account exists, so an
					// unknown code leaves the cursor where it is and the name empty.
					dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
					System.Data.DataTable Dt = new System.Data.DataTable();
					System.Data.DataTable op = new System.Data.DataTable();
					Property.FY = MyGlobals.G_FY;
					Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
					Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
					Dt = ObjSml.Common_AccountDetails(Property);
					op = ObjSml.Accounts_OpeningBalance(Property);
                    getopenings(Property.ACCOUNTCODE);
					if (Dt.Rows.Count > 0)
					{
						dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = Dt.Rows[0]["ACCOUNTNAME"].ToString();
						DataGridViewCell cell = dataGridView1.CurrentRow.Cells["ACCOUNTNAME"];
						// The shown name is ACCOUNTNAME followed directly by ADDRESS1, with
						// nothing added between them.
						cell.Value = cell.Value + Dt.Rows[0]["ADDRESS1"].ToString();
						if (op.Rows.Count > 0)
						{
                               txtOpBalaAmt.Text = Math.Abs(Convert.ToDecimal(op.Rows[0]["OPBALAMT"].ToString())).ToString() + " " + (Convert.ToDecimal(op.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
						}
						SendKeys.Send("{TAB}");
					}
				}
			}
			else if (dataGridView1.Columns[e.ColumnIndex].Name == "TTYPE")
			{
                // The type is upper-cased before the check; text with neither D nor C brings up a
                // hint and is cleared.
                dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                if (! dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("D") && ! dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("C"))
                {
                    MessageBox.Show("'D' for Debit\n'C' for Credit", "Enter transaction type", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.CurrentCell.Value = DBNull.Value;
                }
				else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("D"))
				{
					// For a debit line the credit cell is locked and emptied. If credits then
					// exceed debits and this row's debit is blank or 0, the gap is filled in.
					// Example: other rows give 500 Cr and 200 Dr, so the debit becomes 300 and the
					// totals balance.
					dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].ReadOnly = false;
					dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].ReadOnly = true;
					dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].Value = System.DBNull.Value;
					CalculateRows();
					if (x_AmountCredit > x_AmountDebit && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString() : "0") == 0)
					{
						// F2 is queued to put the current grid cell into edit mode.
						SendKeys.Send("{F2}");
						dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].Value = x_AmountCredit - x_AmountDebit;
						CalculateRows();
					}
				}
				else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Contains("C"))
				{
					// This mirrors the debit case: the debit cell is locked and emptied, and an
					// excess of debits over credits is filled into a blank credit.
					dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].ReadOnly = true;
					dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].ReadOnly = false;
					dataGridView1.CurrentRow.Cells["AMOUNTDEBIT"].Value = System.DBNull.Value;
					CalculateRows();
					if (x_AmountDebit > x_AmountCredit && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString() : "0") == 0)
					{
						SendKeys.Send("{F2}");
						dataGridView1.CurrentRow.Cells["AMOUNTCREDIT"].Value = x_AmountDebit - x_AmountCredit;
						CalculateRows();
					}
					SendKeys.Send("{tab}");
				}
			}
			else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNTDEBIT")
			{
				CalculateRows();
				// Each queued Enter becomes a Tab in ProcessCmdKey, so the cursor moves two cells
				// on and passes the credit cell.
				SendKeys.Send("{enter}{enter}");
			}
			else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNTCREDIT")
			{
				CalculateRows();
				SendKeys.Send("{tab}");
			}
			else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "CREDITTYPE")
			{
				// The TransID column accepts only 0, 1 or 9. Blank is read as 9, and any other
				// number is replaced by 9. Text that is not a number makes Convert.ToInt32 throw.
				v_Count = Convert.ToInt32(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "9");
				if (v_Count != 0 & v_Count != 1 && v_Count != 9)
					dataGridView1.CurrentCell.Value = 9;
			}
		}

        /// <summary>
        /// Sums amounts only over rows that have an account code, counting blank cells as 0, and
        /// shows the totals with two decimals. Example: 100 Dr, 60 Cr and 40 Cr give 100.00 and
        /// 100.00. Text that is not a number throws FormatException.
        /// </summary>
        private void CalculateRows()
		{
			x_AmountDebit = 0;
			x_AmountCredit = 0;
			for (int irow = 0; irow<dataGridView1.Rows.Count; irow++)
			{
			    if (string.IsNullOrEmpty(dataGridView1.Rows[irow].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
			    {
			        continue;
			    }
			    x_AmountDebit = x_AmountDebit + Convert.ToDecimal(dataGridView1.Rows[irow].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString() : "0");
			    x_AmountCredit = x_AmountCredit + Convert.ToDecimal(dataGridView1.Rows[irow].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString() : "0");
			}
			txtAmountDebit.Text = x_AmountDebit.ToString("0.00");
			txtAmountCredit.Text = x_AmountCredit.ToString("0.00");
		}

        /// <summary>
        /// When x_Recno is 1, the posted entries for this voucher are first reversed and every line
        /// is then posted again. When it is 0, a fresh number is taken first. Any exception shows
        /// its message and returns false, and the connection is closed in every case.
        /// </summary>
        private bool WriteJournal()
		{
			_Success = true;
			v_Transdate = Convert.ToDateTime(dtpTransdate.Text);

			try
			{
				int ordinalno = 0;
				Conn.Open();
				Tran = Conn.BeginTransaction();

				/*-------Reversing for Update Only--------*/
				if (x_Recno != 0)
				{
					SqlCommand Cmd = new SqlCommand("LedgerInsert_Reverse", Conn);
					Cmd.CommandType = CommandType.StoredProcedure;
					Cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
					Cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
					Cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "JOURNAL";
					Cmd.Transaction = Tran;
					v_Count = Cmd.ExecuteNonQuery();
				}

				if (x_Recno == 0 || x_Recno == 1)
				{
					// The final number is taken at save time and replaces the one proposed on
					// entry.
					if (x_Recno == 0)
						txtVoucherNo.Text = NextVoucherNo();
					for (int irow = 0; irow<dataGridView1.Rows.Count; irow++)
					{
					    if (string.IsNullOrEmpty(dataGridView1.Rows[irow].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
					    {
					        continue;
					    }
					    if (string.IsNullOrEmpty(dataGridView1.Rows[irow].Cells["TTYPE"].EditedFormattedValue.ToString().Trim()))
					    {
					        continue;
					    }
					    // The amount is read from the column that matches the row's type letter.
					    if (dataGridView1.Rows[irow].Cells["TTYPE"].EditedFormattedValue.ToString() == "D")
					    	v_Amount = Convert.ToDecimal(dataGridView1.Rows[irow].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["AMOUNTDEBIT"].EditedFormattedValue.ToString() : "0");
					    else if (dataGridView1.Rows[irow].Cells["TTYPE"].EditedFormattedValue.ToString() == "C")
					    	v_Amount = Convert.ToDecimal(dataGridView1.Rows[irow].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["AMOUNTCREDIT"].EditedFormattedValue.ToString() : "0");
					    // Lines whose amount is 0 are not posted.
					    if (v_Amount == 0)
					    {
					        continue;
					    }
					    SqlCommand Cmd = new SqlCommand("LedgerInsert_Forward", Conn);
					    Cmd.CommandType = CommandType.StoredProcedure;
					    Cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
					    Cmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = v_Transdate;
					    Cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
					    Cmd.Parameters.Add("@P_PACCOUNTCODE", SqlDbType.VarChar).Value = dataGridView1.Rows[irow].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
					    Cmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = dataGridView1.Rows[irow].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
					    Cmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = dataGridView1.Rows[irow].Cells["TTYPE"].EditedFormattedValue.ToString();
					    Cmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = v_Amount != 0 ? v_Amount : 0;
					    Cmd.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = dataGridView1.Rows[irow].Cells["CREDITTYPE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["CREDITTYPE"].EditedFormattedValue.ToString() : "9";
					    // A blank narration is passed as null rather than as empty text.
					    Cmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = dataGridView1.Rows[irow].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[irow].Cells["NARRATION"].EditedFormattedValue.ToString() : null;
					    Cmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
					    // The posted-on value is the picker date with its time part removed.
					    Cmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
					    Cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "JOURNAL";
					    Cmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++ordinalno;
					    Cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
					    Cmd.Transaction = Tran;
					    v_Count = Cmd.ExecuteNonQuery();
					}	
				}

				// The commit comes before the registry step, so an exception there returns false
				// even though the ledger rows are already saved.
				Tran.Commit();

				//-------------Write to registry current Transdate-------------

				System.DateTime p_date = (Convert.ToDateTime("1999/01/01"));
				// The stored last-run date only moves forward: it is overwritten when the voucher
				// date is on or after it. A missing key skips this step, and a missing value makes
				// ToString throw.
				RegistryKey regKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
				if (regKey != null)
				{
					p_date = Convert.ToDateTime(regKey.GetValue("LastRunDate").ToString());

                    if ((dtpTransdate.Value.Date) >= p_date)
					{
						regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                        regKey.SetValue("LastRunDate", dtpTransdate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
					}
				}
				if (regKey != null)
					regKey.Close();
			}
			catch (System.Exception exp)
			{
				_Success = false;
				MessageBox.Show(exp.Message);
			}
			finally
			{
				Conn.Close();
			}
			return _Success;
		}

        /// <summary>
        /// Save, Delete and Cancel all share these two handlers, so vf is true exactly while one of
        /// them has focus.
        /// </summary>
        private void btnCancel_Enter(object sender, EventArgs e)
		{
			this.vf = true;
		}
        private void btnCancel_Leave(object sender, EventArgs e)
		{
			this.vf = false;
		}
        private void btnDelete_Click(object sender, EventArgs e)
		{
		}

        private void btnSave_Click(object sender, EventArgs e)
		{
			_Success = true;
			// The totals are recomputed here so the check sees the latest cell edits. For example,
			// 100 Dr against 90 Cr stops the save with a message.
			CalculateRows();
			if (x_AmountCredit != x_AmountDebit)
			{
				_Success = false;
				MessageBox.Show("Total Debit Amount Should be Equal to Total Credit Amount", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				dataGridView1.Select();
			}
			else if (x_AmountDebit == 0 && x_AmountCredit == 0 && x_Recno == 0)
				MessageBox.Show("Cannot save null enteries", "Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			else if (WriteJournal())
			{
				// The print prompt appears only after a successful write.
				PrintVoucher();
			}
			// Every path through Save, except unequal totals or a failed write, returns focus to the
			// voucher number, which resets the form; a form opened from elsewhere is closed instead.
			if (!_Success)
				return;
			if (! v_CalledRoutine)
			{
				txtVoucherNo.Focus();
			}
			else
			{
				Close();
			}
		}

        /// <summary>
        /// Yes opens the report for this voucher number, date and "JOURNAL". No clicks Cancel,
        /// which resets a standalone form or closes a called one.
        /// </summary>
        private void PrintVoucher()
		{
			DialogResult dr = MessageBox.Show("Print this voucher ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (dr == DialogResult.Yes)
			{
				ReportVoucherPrintJournalContra objreports = new ReportVoucherPrintJournalContra(txtVoucherNo.Text, dtpTransdate.Value.Date, "JOURNAL");
				objreports.ShowDialog();
			}
			else
			{
				btnCancel.PerformClick();
			}
		}

        private void btnSave_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape closes the form; Up sends Shift+Tab to step back into the grid.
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
        /// Records which field asked for the list, so that dtpTransdate_Leave does not overwrite a
        /// number chosen from it. The Closing handler is attached before the modal dialog opens.
        /// </summary>
        private void DisplayVoucherList()
		{
			if (dtpTransdate.Focused)
			{
				v_HelpInvokedAtTextBox = "VOUCHERDATE";
			}
			else if (txtVoucherNo.Focused)
			{
				v_HelpInvokedAtTextBox = "VOUCHERNO";
			}
			else
			{
				v_HelpInvokedAtTextBox = string.Empty;
			}
			Help_AccountVoucherList objVoucherList = new Help_AccountVoucherList("JOURNAL");
			objVoucherList.Closing += new System.ComponentModel.CancelEventHandler(objVoucherList_Closing);
			objVoucherList.ShowDialog();
		}

        protected void objVoucherList_Closing(object sender, EventArgs e)
		{
			Help_AccountVoucherList objVoucherList = (Help_AccountVoucherList)sender;
			// Only a selection made by Enter or double-click copies the date and number back. Tab
			// three times then moves focus on, and leaving the number box loads that voucher.
			if (objVoucherList.v_KeyPressed == "ENTER" || objVoucherList.v_KeyPressed == "DOUBLECLICK")
			{
				dtpTransdate.Text = objVoucherList._voucharDate.ToString("dd/MM/yyyy");
				txtVoucherNo.Text = objVoucherList.v_VoucherNo;
				SendKeys.Send("{tab 3}");
			}
		}

        private void txtVoucherNo_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DisplayVoucherList();
		}

        /// <summary>
        /// On an account code cell, the code is saved before editing starts so that CellEndEdit can
        /// spot a change. A blank TransID defaults to 9. The F12 hint is shown only on narrations
        /// below the first row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() != "NARRATION")
			{
				lblNarration.Visible = false;
			}
			if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
			{
				v_AccountCode = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
				txtOpBalaAmt.Text = string.Empty;
			}
			else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "CREDITTYPE")
			{
				if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0)
					dataGridView1.CurrentCell.Value = 9;
			}
			else if (e.RowIndex > 0 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "NARRATION")
			{
				lblNarration.Visible = true;
			}
		}

        /// <summary>
        /// Attaches the letter filter to the grid's text editor only when a TTYPE cell starts
        /// editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "TTYPE")
			{
				if (e.Control is TextBox)
				{
					TextBox innerTextBox = e.Control as TextBox;
					innerTextBox.KeyPress += new KeyPressEventHandler(innerTextBox_KeyPress);
				}
			}
		}

        private void innerTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// The editing textbox can also serve other columns, so the column is checked again on
			// every key press.
			if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "TTYPE")
			{
				char keyChar = e.KeyChar;
				// Only C or D, in either case, are let through; every other key, Backspace
				// included, is discarded.
				if (keyChar.ToString().ToUpper() != "C" && keyChar.ToString().ToUpper() != "D")
				{
					e.Handled = true;
				}
			}
		}

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// Row numbers are zero-padded to the digit count of the row total, so 25 rows show
			// "01" to "25".
			string rowNumber = (e.RowIndex + 1).ToString();
			while (rowNumber.Length < dataGridView1.RowCount.ToString().Length)
			{
				rowNumber = "0" + rowNumber;
			}
			SizeF size = e.Graphics.MeasureString(rowNumber, this.Font);
			// The header is widened to fit the number text plus 20 pixels and is never narrowed
			// here.
			if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
				dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
			Brush brush = SystemBrushes.ControlText;
			e.Graphics.DrawString(rowNumber, this.Font, brush, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
		}

        private void btnCancel_Click(object sender, EventArgs e)
		{
			if (!v_CalledRoutine)
			{
				// Focusing the number box runs txtVoucherNo_Enter, which resets the form and
				// proposes a number before Tab and End are sent.
				txtVoucherNo.Focus();
				SendKeys.Send("{tab}{END}");
			}
			else
			{
				Close();
			}
		}

        private void txtVoucherNo_Click(object sender, EventArgs e)
		{
			// Clicking the number box empties the grid, and a standalone form proposes a fresh
			// number again.
			dataGridView1.DataSource = InitdataGridView1();
			if (!v_CalledRoutine)
			{
				txtVoucherNo.Text = NextVoucherNo();
				SendKeys.Send("{end}");
			}
		}

        private void dtpTransdate_Leave(object sender, EventArgs e)
		{
			// The date text is passed through Utility.DateValidation, and the number is
			// re-proposed unless it came from the voucher list.
			dtpTransdate.Text = Utility.DateValidation(dtpTransdate.Text);
			if (!v_CalledRoutine && string.IsNullOrEmpty(v_HelpInvokedAtTextBox))
				txtVoucherNo.Text = NextVoucherNo();
		}

        private void dtpTransdate_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DisplayVoucherList();
		}

        private void DisplayAccounts()
		{
			// The picker is seeded with the text already typed in the cell.
			Help_Accounts objAccountHelpList = new Help_Accounts(dataGridView1.CurrentCell.EditedFormattedValue.ToString(), (string)null);
			objAccountHelpList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
			objAccountHelpList.ShowDialog();
		}

        protected void objAccountHelpList_Closing(object sender, EventArgs e)
		{
			Help_Accounts objAccountHelpList = (Help_Accounts)sender;
			if (objAccountHelpList.v_KeyPressed == "ENTER" || objAccountHelpList.v_KeyPressed == "DOUBLECLICK")
			{
				// The chosen code is written only when a selection was made; Tab is sent either
				// way so the cursor leaves the cell.
				SendKeys.Send("{F2}");
				dataGridView1.CurrentCell.Value = objAccountHelpList.v_AccountCode;
			}
			SendKeys.Send("{TAB}");
		}

        private void txtVoucherNo_Leave(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtVoucherNo.Text))
			{
				System.Data.DataTable Dt = new System.Data.DataTable();
				System.Data.DataTable DtDetails = new System.Data.DataTable();
				// x_Recno goes from 0 to 1 only when a voucher header is found, and WriteJournal
				// then reverses and re-posts instead of inserting a new voucher.
				x_Recno = 0;
				Property.FY = MyGlobals.G_FY;
				Property.VOUCHERNO = txtVoucherNo.Text;
				Property.PASSEDFROM = "JOURNAL";
				Dt = ObjSml.Accounts_VoucherDetails2(Property);
				DtDetails = ObjSml.Accounts_VoucherDetails3(Property);
				if (Dt.Rows.Count > 0)
				{
					x_Recno = 1;
					dtpTransdate.Text = Convert.ToDateTime(Dt.Rows[0]["TRANSDATE"].ToString()).ToString("dd/MM/yyyy");
					if (DtDetails.Rows.Count > 0)
					{
						if (!string.IsNullOrEmpty(v_AccountID2))
						{
							// For a called form, the first line that matches the account, type and
							// amount becomes the start row. If none matches, v_StartingRownum
							// keeps its previous value, 0 at first.
							for (int irow = 0; irow < DtDetails.Rows.Count; irow++)
							{
								if (DtDetails.Rows[irow]["AccountCode"].ToString() == v_AccountID2 && DtDetails.Rows[irow]["ttype"].ToString() == v_Ttype)
								{
									if (v_Ttype == "D" && Convert.ToDecimal(DtDetails.Rows[irow]["AMOUNTDEBIT"].ToString()) == v_TransAmt)
									{
										v_StartingRownum = irow;
										break;
									}
									if (v_Ttype == "C" && Convert.ToDecimal(DtDetails.Rows[irow]["AMOUNTCREDIT"].ToString()) == v_TransAmt)
									{
										v_StartingRownum = irow;
										break;
									}
								}
							}
						}
						// Pads the voucher up to v_maxrows rows, or adds a single blank row when
						// it already has that many. Example: 3 lines get 22 blanks for 25 rows,
						// while 30 lines become 31.
						v_Count = DtDetails.Rows.Count < v_maxrows ? v_maxrows - DtDetails.Rows.Count : 1;
						for (int irow = 0; irow < v_Count; irow++)
						{
							DtDetails.Rows.Add(DtDetails.NewRow());
						}
						dataGridView1.DataSource = DtDetails;
						CalculateRows();
						btnPrint.Enabled = true;
						// The editableyn flag of the first line decides for the whole voucher.
						if (DtDetails.Rows[0]["editableyn"].ToString() == "N")
						{
							dataGridView1.ReadOnly = true;
							btnSave.Enabled = false;
							btnDelete.Enabled = false;
							MessageBox.Show("Non-editable entry", "message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							btnSave.Text = "&Update";
							btnDelete.Enabled = true;
						}
						// A called form scrolls to the matched line and selects its debit or
						// credit amount.
						if (v_CalledRoutine)
						{
							dataGridView1.FirstDisplayedScrollingRowIndex = v_StartingRownum;
							dataGridView1.CurrentCell = dataGridView1[v_Ttype == "D" ? "AMOUNTDEBIT" : "AMOUNTCREDIT", v_StartingRownum];
							dataGridView1.Columns[v_Ttype == "D" ? "AMOUNTDEBIT" : "AMOUNTCREDIT"].Selected = true;
						}
						else
						{
							SendKeys.Send("{tab}");
						}
					}
				}
			}
			// A read-only session loses Save and Delete even after a voucher has loaded.
			if (MyGlobals.G_READONLY)
			{
				btnSave.Enabled = false;
				btnDelete.Enabled = false;
			}
		}

        private void txtVoucherNo_Enter(object sender, EventArgs e)
		{
			// Each time the box gains focus on a standalone form, the form is reset and the next
			// number proposed; leaving that number unchanged finds no saved rows, so it is treated
			// as a new voucher.
			if (!v_CalledRoutine)
			{
				Reset();
				txtVoucherNo.Text = NextVoucherNo();
				SendKeys.Send("{end}");
			}
		}

        private void btnPrint_Click(object sender, EventArgs e)
		{
			// The buttons stay disabled until Reset runs again; choosing No in the prompt does
			// that through Cancel.
			btnSave.Enabled = false;
			btnDelete.Enabled = false;
			btnPrint.Enabled = false;
			PrintVoucher();
		}
    }
}
