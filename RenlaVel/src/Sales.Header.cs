/*
 * Drives the header of the sales bill form: looking up a typed bill number or account code,
 * setting payment and credit choices, computing instalments and printing the bill as plain text.
 * Lookups fill the shared Property object and pass it to ObjSml queries, which return DataTables
 * or a DataSet whose first row feeds the text boxes and the x_ fields. txtBillno_Leave sets
 * x_Recno to 1 for an existing bill, and txtAccountCode_Leave applies its credit-limit check only
 * while x_Recno is 0. CalculateInstallments must set x_balanceamt before PopulateProcessingFeeAmt
 * reads it. The printing methods share the writer sw, and PrintHead must run before PrintHeading
 * because it sets the width v_len.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RenlaVelPal;
using ZenviLin;
using RenlaVel.Reports;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace RenlaVel
{
    public partial class Sales : System.Windows.Forms.Form
    {
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            // The purchase ceiling is the global limit plus the per-user limit. It is rebuilt on
            // every leave, so the staff doubling further down never builds on an earlier doubling.
            x_MaxPurchAmtGlobal = MyGlobals.G_MAXCRDAMTGLOBAL;
            x_MaxPurchAmtGlobal += MyGlobals.G_MAXCRDAMTUSER;
            // When v_KeyPressed holds the Shift-key text, the account is not looked up or checked
            // at all.
            if (v_KeyPressed != "SHIFTKEY, SHIFT")
            {
                _Success = true;
                try
                {
                    // Zeroing the credit figures first means an empty or failing lookup leaves no
                    // limits from the previous account.
                    x_OpBalAmt = x_MaxCrdAmtLed = x_MaxCrdAmtAct = x_MaxCrdAmtAllowed = 0m;
                    // An empty code returns with _Success still true, so the finally block leaves
                    // focus where it is.
                    if (string.IsNullOrEmpty(txtAccountCode.Text)) return;
                    DataTable accdt = new DataTable();
                    DataTable opbaltable = new DataTable();
                    DataTable creditcardtable = new DataTable();
                    DataTable opbalonetimetable = new DataTable();
                    Property.FY = MyGlobals.G_FY;
                    Property.ACCOUNTCODE = txtAccountCode.Text;
                    Property.BILLNO = txtBillno.Text;
                    Property.XDT1 = dtpTransdate.Value.Date;
                    Property.XDT2 = dtpTransdate.Value.Date;
                    Property.USERID = MyGlobals.G_USERID;
                    // All four queries read the same Property values, so the fields above must be
                    // set before any of them runs.
                    accdt = ObjSml.Common_AccountDetails(Property);
                    opbaltable = ObjSml.Accounts_OpeningBalance(Property);
                    creditcardtable = ObjSml.Common_AccountCreditCards(Property);
                    opbalonetimetable = ObjSml.Accounts_OpeningBalance1Time2(Property);
                    // Returning here also leaves _Success true, so focus is not forced back to the
                    // code box.
                    if (accdt.Rows.Count == 0)
                    {
                        MessageBox.Show("Invalid Account Code", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    this.Text = "Welcome - " + txtAccountName.Text;
                    txtAccountName.Text = accdt.Rows[0]["ACCOUNTNAME"].ToString();
                    txtAddress1.Text = accdt.Rows[0]["ADDRESS1"].ToString();
                    txtAddress2.Text = accdt.Rows[0]["ADDRESS2"].ToString();
                    txtAddress3.Text = accdt.Rows[0]["ADDRESS3"].ToString();
                    txtStateCode.Text = accdt.Rows[0]["STATECODE"].ToString();
                    txtStateName.Text = accdt.Rows[0]["STATENAME"].ToString();
                    txtAccounttype.Text = accdt.Rows[0]["ACCOUNTTYPE"].ToString();
                    txtGSTIN.Text = accdt.Rows[0]["GSTIN"].ToString();
                    // x_ExUP records whether the customer's state differs from the configured shop
                    // state. Both codes are compared trimmed and upper-cased.
                    if (txtStateCode.Text.Trim().ToUpper() != MyGlobals.G_STATECODE.Trim().ToUpper())
                    {
                        x_ExUP = true;
                    }
                    else
                    {
                        x_ExUP = false;
                    }
                    // This is a substring test on the literal, so account types such as Worker,
                    // Staff or Staff-C all match.
                    if ("WorkerStaffStaff-C".Contains(accdt.Rows[0]["accounttype"].ToString()))
                    {
                        _CheckMaxCrdYN = true;
                    }
                    else
                    {
                        _CheckMaxCrdYN = false;
                    }
                    // Staff accounts get twice the combined limit. For example 5000 + 1000 becomes
                    // 12000.
                    if (accdt.Rows[0]["accounttype"].ToString().ToLower() == "staff")
                    {
                        x_MaxPurchAmtGlobal = x_MaxPurchAmtGlobal * 2;
                    }
                    // Shows the signed balance as a magnitude with a side: -250.50 becomes "250.50
                    // Cr", and 0 or a positive amount becomes "Dr". If the table is empty, Rows[0]
                    // throws and the catch below reports it.
                    txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(opbaltable.Rows[0]["OPBALAMT"].ToString())).ToString() + " "
                        + (Convert.ToDecimal(opbaltable.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                    txtOpBal1Time.Text = opbalonetimetable.Rows[0]["opbalamt"].ToString();
                    // A blank maxcrdamt is read as 0 instead of failing the decimal conversion.
                    x_MaxCrdAmtAct = Convert.ToDecimal(accdt.Rows[0]["maxcrdamt"].ToString().Trim().Length != 0 ? accdt.Rows[0]["maxcrdamt"].ToString() : "0");
                    x_MaxCrdAmtLed = Convert.ToDecimal(opbalonetimetable.Rows[0]["OPBALAMT"].ToString());
                    x_MaxCrdAmtAllowed = Convert.ToDecimal(accdt.Rows[0]["MAXCRDAMT"].ToString().Trim().Length != 0 ? accdt.Rows[0]["MAXCRDAMT"].ToString() : "0");
                    // Allowed credit is ceiling minus ledger balance plus the account's own limit.
                    // With a staff ceiling of 12000, a balance of 3000 and an account limit of
                    // 2000, it comes to 11000.
                    x_MaxCrdAmtAllowed = x_MaxPurchAmtGlobal - x_MaxCrdAmtLed + x_MaxCrdAmtAct;
                    txtMaxCrdAllowed.Text = x_MaxCrdAmtAllowed.ToString();
                    txtCCNO.Text = accdt.Rows[0]["CCNO"].ToString();
                    // The remark gets the "Card Blocked " prefix for the blocked flag and for the
                    // Block A/c and Retired statuses.
                    txtCcnoRemarks.Text = ((accdt.Rows[0]["BLOCKEDYN"].ToString() == "Y" || accdt.Rows[0]["accountstatus"].ToString() == "Block A/c" || accdt.Rows[0]["accountstatus"].ToString() == "Retired") ? "Card Blocked " : "") + accdt.Rows[0]["ccnoremarks"].ToString();
                    // This check runs first, so a blocked or retired account gets this refusal and
                    // never reaches the credit-limit branch.
                    if (accdt.Rows[0]["BLOCKEDYN"].ToString() == "Y" || accdt.Rows[0]["accountstatus"].ToString() == "Retired")
                    {
                        _Success = false;
                        MessageBox.Show("Purchase not allowed to retired people.", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (x_Recno == 0 && MyGlobals.G_USERID.ToLower() != "superuser" && "WorkerStaffStaff-C".Contains(txtAccounttype.Text) && (x_MaxCrdAmtAllowed < 0 && ddlCreditType.SelectedIndex != 1 || accdt.Rows[0]["BLOCKEDYN"].ToString() == "Y" || accdt.Rows[0]["accountstatus"].ToString() == "Block A/c"))
                    {
                        // Reached only for a new bill (x_Recno 0), for a user other than
                        // superuser, and for a matching account type. It also needs a negative
                        // allowed credit with a credit type other than index 1, or the blocked
                        // flag, or Block A/c status. Since && binds tighter than ||, the
                        // credit-type test applies only to the negative-limit case. The bill then
                        // falls back to CASH.
                        _Success = false;
                        txtAccountCode.Text = "CASH";
                        ddlPymtType.SelectedIndex = 0;
                        ddlCreditType.SelectedIndex = 0;
                        MessageBox.Show("Card blocked\nor Credit purchase not allowed\nor MaxCredit limit exceeds.", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (txtAccountCode.Text.Trim().ToUpper() == "CS" || txtAccountCode.Text.Trim().ToUpper() == "CASH")
                    {
                        // The cash codes CS and CASH always use the first payment and credit
                        // types.
                        ddlPymtType.SelectedIndex = 0;
                        ddlCreditType.SelectedIndex = 0;
                    }
                    else
                    {
                        // Any other valid account defaults to payment type 1 and may choose a
                        // credit type.
                        ddlPymtType.SelectedIndex = 1;
                        ddlCreditType.Enabled = true;
                    }
                    // Refreshes the payment-dependent controls after any of the branches above,
                    // including a refused account.
                    PymtTypeToggle();
                }
                catch (Exception ex)
                {
                    _Success = false;
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // After a refusal or an exception, focus returns to the account code for
                    // another entry.
                    if (!_Success)
                    {
                        txtAccountCode.Focus();
                    }
                }
            }
        }
        private void txtBillno_Enter(object sender, EventArgs e)
        {
            // When the form is opened from another routine, entering the bill box keeps the loaded
            // bill instead of clearing the form.
            if (!v_CalledRoutine)
            {
                this.Reset();
                // Reset runs before the number is filled in, so the new number is not wiped.
                txtBillno.Text = NextSalesBillno();
                // Moves the caret to the end of the suggested number so it can be extended or
                // edited.
                if (v_KeyPressed != "SHIFTKEY, SHIFT") SendKeys.Send("{end}");
            }

        }
        private void txtBillno_Leave(object sender, EventArgs e)
        {
            try
            {
                // x_Recno stays 0 unless the bill is found. txtAccountCode_Leave reads it to tell
                // a new bill from an existing one.
                x_Recno = 0;
                DataSet SalesDt = new DataSet();
                DataTable opbaltable = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.CFGVARNAME = "LTD_SALES";
                SalesDt = ObjSml.Sales_SalesDetails(Property);
                opbaltable = ObjSml.DrarobexConfig_VariableDetails(Property);
                // Tables[0] holds the bill header and Tables[1] its item lines.
                if (SalesDt.Tables[0].Rows.Count > 0)
                {
                    x_Recno = 1;
                    x_Shopno = SalesDt.Tables[0].Rows[0]["shopno"].ToString();
                    x_UserID = SalesDt.Tables[0].Rows[0]["USERID"].ToString();
                    v_bt = SalesDt.Tables[0].Rows[0]["BT"].ToString();
                    X_accountcode = SalesDt.Tables[0].Rows[0]["ACCOUNTCODE"].ToString();
                    dtpTransdate.Value = Convert.ToDateTime(SalesDt.Tables[0].Rows[0]["TRANSDATE"].ToString());
                    txtAccountCode.Text = SalesDt.Tables[0].Rows[0]["ACCOUNTCODE"].ToString();
                    txtAccountName.Text = SalesDt.Tables[0].Rows[0]["ACCOUNTNAME"].ToString();
                    txtAddress1.Text = SalesDt.Tables[0].Rows[0]["ADDRESS1"].ToString();
                    txtAddress2.Text = SalesDt.Tables[0].Rows[0]["ADDRESS2"].ToString();
                    txtAddress3.Text = SalesDt.Tables[0].Rows[0]["ADDRESS3"].ToString();
                    txtStateCode.Text = SalesDt.Tables[0].Rows[0]["STATECODE"].ToString();
                    txtStateName.Text = SalesDt.Tables[0].Rows[0]["STATENAME"].ToString();
                    if (txtStateCode.Text.Trim().ToUpper() != MyGlobals.G_STATECODE.Trim().ToUpper())
                    {
                        x_ExUP = true;
                    }
                    else
                    {
                        x_ExUP = false;
                    }
                    txtRemarks.Text = SalesDt.Tables[0].Rows[0]["REMARKS"].ToString();
                    // The stored payment and credit type numbers are used directly as combo box
                    // indexes.
                    ddlPymtType.SelectedIndex = (Int16)Convert.ToInt16(SalesDt.Tables[0].Rows[0]["PYMTTYPE"].ToString());
                    ddlCreditType.SelectedIndex = (Int16)Convert.ToInt16(SalesDt.Tables[0].Rows[0]["credittype"].ToString());
                    txtCD1Perc.Text = SalesDt.Tables[0].Rows[0]["CD1PERC"].ToString();
                    txtCD2Perc.Text = SalesDt.Tables[0].Rows[0]["CD2PERC"].ToString();
                    txtCD2Amt.Text = SalesDt.Tables[0].Rows[0]["CD2AMT"].ToString();
                    txtDisc1CouponAmt.Text = SalesDt.Tables[0].Rows[0]["DISC1COUPONAMT"].ToString();
                    txtDisc1CouponPerc.Text = SalesDt.Tables[0].Rows[0]["DISC1COUPONPERC"].ToString();
                    txtDisc2CouponAmt.Text = SalesDt.Tables[0].Rows[0]["DISC2COUPONAMT"].ToString();
                    txtFrtAmt.Text = SalesDt.Tables[0].Rows[0]["FRTAMT"].ToString();
                    txtDownPaymentAmt.Text = SalesDt.Tables[0].Rows[0]["DOWNPAYMENTAMT"].ToString();
                    txtProcessingFeeAmt.Text = SalesDt.Tables[0].Rows[0]["PROCESSINGFEEAMT"].ToString();
                    txtNoOfInstallments.Text = SalesDt.Tables[0].Rows[0]["NOOFINSTALLMENTS"].ToString();
                    txtInstallmentAmt.Text = SalesDt.Tables[0].Rows[0]["INSTALLMENTAMT"].ToString();
                    // Blank stored amounts and counts are read as 0, so the decimal and integer
                    // conversions do not fail.
                    x_downpaymentamt = Convert.ToDecimal(SalesDt.Tables[0].Rows[0]["DOWNPAYMENTAMT"].ToString().Trim().Length != 0 ? SalesDt.Tables[0].Rows[0]["DOWNPAYMENTAMT"].ToString() : "0");
                    x_processingfeeamt = Convert.ToDecimal(SalesDt.Tables[0].Rows[0]["PROCESSINGFEEAMT"].ToString().Trim().Length != 0 ? SalesDt.Tables[0].Rows[0]["PROCESSINGFEEAMT"].ToString() : "0");
                    x_noofinstallments = Convert.ToInt32(SalesDt.Tables[0].Rows[0]["NOOFINSTALLMENTS"].ToString().Trim().Length != 0 ? SalesDt.Tables[0].Rows[0]["NOOFINSTALLMENTS"].ToString() : "0");
                    x_installmentamt = Convert.ToDecimal(SalesDt.Tables[0].Rows[0]["INSTALLMENTAMT"].ToString().Trim().Length != 0 ? SalesDt.Tables[0].Rows[0]["INSTALLMENTAMT"].ToString() : "0");
                    x_ItCount = Convert.ToInt32(SalesDt.Tables[0].Rows[0]["ITCOUNT"].ToString().Trim().Length != 0 ? SalesDt.Tables[0].Rows[0]["ITCOUNT"].ToString() : "0");
                    this.Text = "Welcome - " + txtAccountName.Text;
                    char[] delimiterChars = { '|', ':' };
                    string[] wordsarr = txtAccountName.Text.Split(delimiterChars);
                    // The opening balance is looked up for the bill's own date and account, not
                    // for what is on screen.
                    Property.XDT1 = dtpTransdate.Value; Property.ACCOUNTCODE = SalesDt.Tables[0].Rows[0]["ACCOUNTCODE"].ToString();
                    DataTable obdt = ObjSml.Accounts_OpeningBalance(Property);
                    if (obdt.Rows.Count > 0)
                        txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(obdt.Rows[0]["OPBALAMT"].ToString())).ToString()
                            + " "
                            + (Convert.ToDecimal(obdt.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                    // Short bills are padded with blank rows up to v_maxrows, and longer ones get
                    // 2 extra. For example, with v_maxrows 20 and 5 lines, 15 rows are added.
                    v_Count = SalesDt.Tables[1].Rows.Count < v_maxrows ? v_maxrows - SalesDt.Tables[1].Rows.Count : 2;
                    for (int cnt = 0; cnt < v_Count; cnt++)
                    {
                        SalesDt.Tables[1].Rows.Add();
                    }
                    dataGridView1.DataSource = SalesDt.Tables[1];
                    btnSave.Text = "&Update";
                    // Starts fully locked. The checks below unlock or relock, and each later check
                    // overrides the earlier ones.
                    dataGridView1.ReadOnly = true;
                    btnSave.Enabled = false;
                    btnDelete.Enabled = false;
                    btnPrintBill.Visible = true;
                    // Only ADMIN may edit the grid and save changes to an existing bill.
                    if (MyGlobals.G_USERID.ToUpper() != "ADMIN")
                    {
                        btnSave.Enabled = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = false;
                        btnSave.Enabled = true;
                    }
                    btnDelete.Enabled = true;
                    // When opened from another routine, the bill can only be viewed.
                    if (v_CalledRoutine)
                    {
                        btnSave.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                    // The global read-only setting disables save last of all, so it wins even for
                    // ADMIN.
                    if (MyGlobals.G_READONLY) { btnSave.Enabled = false; }
                    // When opened for a particular item, the grid selects that item's first
                    // matching line.
                    if (v_ItemCode_Parameterized != null)
                    {
                        for (int xx = 0; xx < SalesDt.Tables[1].Rows.Count; xx++)
                        {
                            if (SalesDt.Tables[1].Rows[xx]["ITEMCODE"].ToString() == v_ItemCode_Parameterized)
                            {
                                int ix = xx;
                                dataGridView1.CurrentCell = dataGridView1["ITEMCODE", ix];
                                break;
                            }
                        }
                    }
                    PymtTypeToggle();
                    // Recomputes totals from the loaded lines so the summary matches the stored
                    // bill.
                    RowCalculations();
                    // Bills from another shop are loaded but held on the bill number, except for
                    // admin.
                    if (SalesDt.Tables[0].Rows[0]["shopno"].ToString() != MyGlobals.G_SHOPNO && MyGlobals.G_USERID.ToLower() != "admin")
                    {
                        MessageBox.Show("This bill does not belongs to you.", "message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtBillno.Focus();
                    }
                    else
                    {
                        // Skips focus two controls ahead, past the fields that were just filled.
                        SendKeys.Send("{tab 2}");
                    }
                }
                else
                {
                    // A number with no stored bill is replaced by the next free bill number.
                    txtBillno.Text = NextSalesBillno();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtBillno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplaySalesList();
        }
        private void dtpTransdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                // Up and Down are swallowed so they move focus back one control instead of
                // changing the date.
                e.Handled = true;
                SendKeys.Send("+{TAB}");
            }
        }
        private void btnAutoItemHelpYN_Click(object sender, EventArgs e)
        {
            // The button caption itself holds the on/off state, so code elsewhere can read the
            // same text.
            if (btnAutoItemHelpYN.Text.Contains("ON"))
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("ON", "OFF");
            else
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("OFF", "ON");
        }
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape and Enter in the remarks both jump straight to the Save button.
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                btnSave.Focus();
            }
        }
        private void dtpTransdate_Leave(object sender, EventArgs e)
        {
            // Dates before the financial-year start are reset to the start. The bounds are strings
            // parsed with Convert.ToDateTime.
            if (dtpTransdate.Value.Date < Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM))
            {
                MessageBox.Show("Date out of financial year range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dtpTransdate.Text = MyGlobals.G_FINANCIALYEARFROM;
                return;
            }
            // Dates after the financial-year end are likewise reset to the end date.
            if (dtpTransdate.Value.Date > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                MessageBox.Show("Date out of financial year range", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                dtpTransdate.Text = MyGlobals.G_FINANCIALYEARTO;
                return;
            }
        }
        private void txtDownPaymentAmt_Leave(object sender, EventArgs e)
        {
            // A blank box counts as 0. CalculateInstallments re-reads this field itself.
            x_downpaymentamt = Convert.ToDecimal(txtDownPaymentAmt.Text.Trim().Length != 0 ? txtDownPaymentAmt.Text : "0");
            CalculateInstallments();
        }
        private void txtCD1Perc_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (char 8) and the decimal point, and blocks every
            // other key.
            if (!(char.IsNumber(e.KeyChar)) && !(e.KeyChar == (char)8) && !(e.KeyChar.ToString() == "."))
            {
                e.Handled = true;
            }
        }
        private void txtDisc1CouponAmt_Leave(object sender, EventArgs e)
        {
            // A nonzero first coupon amount unlocks its percentage. A zero or blank amount locks
            // it, clears the percentage and the second coupon amount, and tabs past the locked
            // box.
            if (Convert.ToDecimal(txtDisc1CouponAmt.Text.Trim().Length != 0 ? txtDisc1CouponAmt.Text : "0") != 0)
            {
                txtDisc1CouponPerc.ReadOnly = false;
            }
            else
            {
                txtDisc1CouponPerc.ReadOnly = true;
                txtDisc1CouponPerc.Text = string.Empty;
                txtDisc2CouponAmt.Text = string.Empty;
                SendKeys.Send("{tab}");
            }
            RowCalculations();
        }
        private void txtDisc1CouponPerc_Leave(object sender, EventArgs e)
        {
            // Repeats the coupon-amount test on leaving the percentage box, so the lock state
            // follows the amount field.
            if (Convert.ToDecimal(txtDisc1CouponAmt.Text.Trim().Length != 0 ? txtDisc1CouponAmt.Text : "0") != 0)
            {
                txtDisc1CouponPerc.ReadOnly = false;
            }
            else
            {
                txtDisc1CouponPerc.ReadOnly = true;
                txtDisc1CouponPerc.Text = string.Empty;
                txtDisc2CouponAmt.Text = string.Empty;
                SendKeys.Send("{tab}");
            }
            RowCalculations();
        }
        private void txtCD1Perc_Leave(object sender, EventArgs e)
        {
            RowCalculations();
        }
        private void txtNoOfInstallments_Leave(object sender, EventArgs e)
        {
            try
            {
                // The count is rounded to a whole number and forced to at least 1. Math.Round on a
                // decimal rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                x_noofinstallments = Convert.ToDecimal(txtNoOfInstallments.Text.Trim().Length != 0 ? txtNoOfInstallments.Text : "0");
                x_noofinstallments = Math.Round(x_noofinstallments, 0);
                if (x_noofinstallments <= 0)
                {
                    x_noofinstallments = 1;
                }
                CalculateInstallments();
            }
            catch
            {
                // Text that cannot be converted sets the count to 1 without recalculating.
                x_noofinstallments = 1;
            }
        }
        private decimal PopulateProcessingFeeAmt()
        {
            decimal returnprocessingfee = 0;
            // Only credit type index 1 gets a fee. Otherwise, or when the query returns no row,
            // the fee is 0.
            if (ddlCreditType.SelectedIndex == 1)
            {
                DataTable processfee = new DataTable();
                // The fee is looked up for the outstanding balance, so x_balanceamt must already
                // be current.
                Property.SALE_AGAINST_FORM_C = x_balanceamt;
                processfee = ObjSml.Sales_ProcessFee(Property);
                if (processfee.Rows.Count > 0)
                {
                    returnprocessingfee = Convert.ToDecimal(processfee.Rows[0]["processfee"].ToString());
                }
            }
            return returnprocessingfee;
        }
        private void CalculateInstallments()
        {
            try
            {
                x_downpaymentamt = Convert.ToDecimal(txtDownPaymentAmt.Text.Trim().Length != 0 ? txtDownPaymentAmt.Text : "0");
                // The balance is taken from the rounded bill total x_RndAmt, less the down
                // payment.
                x_balanceamt = x_RndAmt - x_downpaymentamt;
                x_processingfeeamt = PopulateProcessingFeeAmt();
                // For example, 10000 total, 2000 down and a 200 fee give 8200 payable. Over 4
                // instalments that is 2050.00 each.
                x_payableamt = x_RndAmt - x_downpaymentamt + x_processingfeeamt;
                // A zero count is treated as one instalment so the division cannot fail.
                x_noofinstallments = x_noofinstallments == 0 ? 1 : x_noofinstallments;
                x_installmentamt = Convert.ToDecimal(x_payableamt / x_noofinstallments);
                txtBalanceAmt.Text = x_balanceamt.ToString("0.00");
                txtProcessingFeeAmt.Text = x_processingfeeamt.ToString("0.00");
                txtPayableAmt.Text = x_payableamt.ToString("0.00");
                // The count is shown with two decimals, such as 4.00. txtNoOfInstallments_Leave
                // parses and rounds it back.
                txtNoOfInstallments.Text = x_noofinstallments.ToString("0.00");
                txtInstallmentAmt.Text = x_installmentamt.ToString("0.00");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void txtProcessingFee_Leave(object sender, EventArgs e)
        {
            try
            {
                // A typed fee is cleared to 0 if negative or unreadable. CalculateInstallments
                // then recomputes the fee through PopulateProcessingFeeAmt and writes that value
                // back to the box.
                x_processingfeeamt = Convert.ToDecimal(txtProcessingFeeAmt.Text.Trim().Length != 0 ? txtProcessingFeeAmt.Text : "0");
                if (x_processingfeeamt < 0)
                {
                    x_processingfeeamt = 0;
                }
            }
            catch
            {
                x_processingfeeamt = 0;
            }
            CalculateInstallments();
        }
        private void ddlCreditType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Payment-dependent controls are refreshed whenever the credit type changes.
            PymtTypeToggle();
        }
        private void PrintInvoice()
        {
            bool v_multiprint = false;
            // Each user gets a separate text file, and every print overwrites it.
            v_prnfilename = @"C:\ASPLREPORTS\Bill_" + MyGlobals.G_USERID.ToUpper() + ".TXT";
            sw = new StreamWriter(v_prnfilename);
            DataSet BillDt = new DataSet();
            DataTable billtotalsdt = new DataTable();
            Property.FY = MyGlobals.G_FY; Property.BILLNO = txtBillno.Text; Property.BILLNO2 = txtBillno.Text;
            BillDt = ObjSml.Sales_SalesDetails(Property);
            // The breakup table is stored in the shared field dtbreakup and is not read in this
            // method.
            dtbreakup = ObjSml.Sales_Breakup(Property);
            if (BillDt.Tables[0].Rows.Count > 0)
            {
                // PrintHead must run first because it sets v_len and the rule lines that
                // PrintHeading uses.
                PrintHead();
                PrintHeading();
                PrintDetails(BillDt);
                if (v_multiprint)
                {
                    for (int _i = 0; _i < 10; _i++)
                    {
                        sw.WriteLine(" ");
                    }
                }
                else
                {
                    // Trailing blank lines follow the details before the file is closed.
                    for (int _i = 0; _i < 15; _i++)
                    {
                        sw.WriteLine();
                    }
                }
            }
            // The writer is closed before the file is sent, so all buffered text is on disk when
            // the printer reads it.
            sw.Close(); sw.Dispose();
            RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, v_prnfilename);
        }
        private void PrintHead()
        {
            // The column header sets the page width. v_len and both rule lines take its length.
            v_head1 = "Sr.|ITEM |PRODUCT DESCRIPTION      |HSNCODE |     QTY    |     RATE|Disc%| TAXABLE|CGST%|SGST%| TOTALAMT";
            v_len = v_head1.Length;
            v_hl = "=".PadRight(v_len, '=');
            v_hll = "-".PadRight(v_len, '-');
        }
        private void PrintHeading()
        {
            v_dline = "Tax Invoice(" + (ddlPymtType.SelectedIndex == 0 ? "Cash" : "Credit") + ") - " + MyGlobals.G_SHOPNAME;
            // Centres the title within v_len. For example, with v_len 100 and a 40-character
            // title, it is padded to 70, giving 30 leading spaces.
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            // The character with code 15 is written ahead of the title, before any other text in
            // the file.
            sw.WriteLine("" + (char)15 + " " + v_dline);
            // The underline takes the length of the padded title, leading spaces included, and is
            // then centred again.
            v_dline = "".PadRight(v_dline.Length, '=');
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' ');
            sw.WriteLine(v_dline);
            // The left column is fixed at 52 characters, with bill details after the bar. A firm
            // name longer than that is cut to 52.
            v_dline = MyGlobals.G_FIRMNAME.PadRight(52, ' ').Substring(0, 52) + "| Bill no " + txtBillno.Text + " Dated " + dtpTransdate.Value.Date.ToString("dd.MM.yyyy");
            sw.WriteLine(v_dline);
            v_dline = MyGlobals.G_ADDRESS1.Trim();
            if (MyGlobals.G_ADDRESS2.Trim().Length != 0) v_dline = v_dline + ", " + MyGlobals.G_ADDRESS2.Trim();
            if (MyGlobals.G_ADDRESS3.Trim().Length != 0) v_dline = v_dline + ", " + MyGlobals.G_ADDRESS3.Trim();
            v_dline = v_dline + "-" + MyGlobals.G_STATECODE;
            // The address line is padded but not cut, so an address over 52 characters pushes the
            // bar to the right.
            v_dline = v_dline.PadRight(52, ' ') + "| EmpCode " + txtAccountCode.Text;
            sw.WriteLine(v_dline);
            v_dline = "Phone " + MyGlobals.G_PHONENO;
            v_dline = v_dline.PadRight(52, ' ') + "| Sale To " + txtAccountName.Text;
            sw.WriteLine(v_dline);
            v_dline = "FoodLic " + MyGlobals.G_FLNO;
            // A bar plus eight spaces lines the customer address up under the nine-character
            // labels such as "| Bill no".
            v_dline = v_dline.PadRight(52, ' ').Substring(0, 52) + "|".PadRight(9, ' ') + txtAddress1.Text;
            sw.WriteLine(v_dline);
            v_dline = "GSTIN " + MyGlobals.G_GSTIN;
            v_dline = v_dline.PadRight(52, ' ').Substring(0, 52) + "| Card no ".PadRight(9, ' ') + txtCCNO.Text;
            sw.WriteLine(v_dline);
            sw.WriteLine(v_hll);
            sw.WriteLine(v_head1);
            sw.WriteLine(v_hll);
            // Resets lctr once the heading is complete.
            lctr = 0;
        }
    }
}
