/*
 * Shows a trial balance as a two-level drill-down with printable reports. The first grid holds one
 * row per account group with opening, debit, credit and balance amounts summed up to the picked
 * date, plus a blank row and a Total row. Enter or a double-click on a group fills the second grid
 * with that group's accounts, adding a subtotal row after each group. Enter or a double-click on
 * an account opens a modal ledger, and Escape walks back up one level at a time. Both levels share
 * the date picker, the row indexes remembered in fields and the running decimal totals, so the
 * drill-down methods rely on the first grid being loaded first.
 */
#region USING NAMESPACES
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;
using Microsoft.Reporting.WinForms;
#endregion USING NAMESPACES

namespace RenlaVel.Accounts
{
	public partial class TrialBalance : Form
	{
        #region PRIVATE_DATAMEMBERS
        /// <summary>
        /// Parameter object passed to the data calls: each query method sets FY, XDT1, XDT2 and,
        /// for the detail level, ACTGROUPCODE on this one shared instance before calling ObjSml.
        /// </summary>
        private PropertyCls Property = new PropertyCls();  
        private SelectFromMasterList ObjSml = new SelectFromMasterList();

        /// <summary>
        /// Row picked in the first grid; Escape from the second grid uses it to go back to the same
        /// group, and ShowdataGridView2 reads the group code from this row.
        /// </summary>
        private int v_dataGridView1_Rownum = 0;
        /// <summary>
        /// Row picked in the second grid before a ledger opens, so that closing the ledger can
        /// reload the detail grid and scroll back to it.
        /// </summary>
        private int v_dataGridView2_Rownum = 0;

        /// <summary>
        /// True while focus is on the Show or Print button or on either grid; ProcessCmdKey only
        /// turns Enter into Tab when this is false.
        /// </summary>
        private bool vf = false;
        /// <summary>
        /// Upper-cased KeyData text of the last grid key, e.g. Keys.Escape gives "ESCAPE"; a
        /// modifier changes it (Shift+Escape gives "ESCAPE, SHIFT"), which then no longer matches
        /// in ShowdataGridView1.
        /// </summary>
        private string v_KeyPressed = string.Empty;

        /// <summary>
        /// Amounts parsed from the current row, with blank cells read as zero.
        /// </summary>
        private decimal v_openamt;
        private decimal v_debitamt;
        private decimal v_creditamt;
        private decimal v_balanceamt;

        /// <summary>
        /// Running totals over every row processed in one fill; both Show methods reset them to
        /// zero before they loop.
        /// </summary>
        private decimal x_openamt;
        private decimal x_debitamt;
        private decimal x_creditamt;
        private decimal x_balanceamt;

        /// <summary>
        /// Totals for the account group being walked in ShowdataGridView2; they are reset at the
        /// start of each group.
        /// </summary>
        private decimal x_Group_openamt;
        private decimal x_Group_debitamt;
        private decimal x_Group_creditamt;
        private decimal x_Group_balanceamt;

        /// <summary>
        /// Code and name of the group being walked, used to find where the group ends and to label
        /// its subtotal row.
        /// </summary>
        private string v_ActGroupCode = string.Empty;
        private string v_ActGroupName = string.Empty;

        private DataGridView dataGridView1;
        private Label label4;
        private DateTimePicker dtpToDate;
        private Button btnPrint;
        private Button btnShow;
        private DataGridView dataGridView2;
        private ReportViewer reportViewer1;
        private RadioButton rbtTBConsolidated;
        private RadioButton radioButton2;
        private BindingSource Report_TrialBalanceConsolidatedBindingSource;
        private DataSetTrialBalance dataSetTrialBalance;
        private BindingSource reportTrialBalanceConsolidatedBindingSource;
        private RenlaVel.DataSetTrialBalanceTableAdapters.Report_TrialBalanceConsolidatedTableAdapter report_TrialBalanceConsolidatedTableAdapter;
        private ReportViewer reportViewer2;
        private BindingSource Report_AccountGroupBalancesBindingSource;
        private BindingSource reportAccountGroupBalancesBindingSource;
        private RenlaVel.DataSetTrialBalanceTableAdapters.Report_AccountGroupBalancesTableAdapter report_AccountGroupBalancesTableAdapter;
        private DataGridViewTextBoxColumn ActGroupCode;
        private DataGridViewTextBoxColumn actgroupname;
        private DataGridViewTextBoxColumn Openamt;
        private DataGridViewTextBoxColumn debitamt;
        private DataGridViewTextBoxColumn CreditAmt;
        private DataGridViewTextBoxColumn BalanceAmt;
        private DataGridViewTextBoxColumn ActGroupCode2;
        private DataGridViewTextBoxColumn actgroupname2;
        private DataGridViewTextBoxColumn AccountCode2;
        private DataGridViewTextBoxColumn AccountName2;
        private DataGridViewTextBoxColumn Openamt2;
        private DataGridViewTextBoxColumn debitamt2;
        private DataGridViewTextBoxColumn CreditAmt2;
        private DataGridViewTextBoxColumn BalanceAmt2;
        private Button btnExcel;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar progressBar1;

        #endregion PRIVATE_DATAMEMBERS

        #region CONSTRUCTOR
        public TrialBalance()
        {
            InitializeComponent();
            // Consolidated is the default choice, so Print builds the consolidated report unless
            // Detailed is picked.
            rbtTBConsolidated.Checked = true; 
        }
	#endregion CONSTRUCTOR

        #region FUNCTIONS
        /// <summary>
        /// Empty table with the first grid's layout, bound to clear the grid before data arrives;
        /// every column is a string so amounts and the "Dr"/"Cr" balance text fit together.
        /// </summary>
        private DataTable InitdataGridView1()
        {
            DataTable dtab = new DataTable();
            dtab.Columns.Add("ActGroupCode", typeof(string));
            dtab.Columns.Add("ActGroupName", typeof(string));
            dtab.Columns.Add("OpenAmt", typeof(string));
            dtab.Columns.Add("Debitamt", typeof(string));
            dtab.Columns.Add("CreditAmt", typeof(string));
            dtab.Columns.Add("BalanceAmt", typeof(string));
            return dtab;
        }

        /// <summary>
        /// Empty table with the second grid's layout: group and account columns followed by the
        /// same four string amount columns.
        /// </summary>
        private DataTable InitdataGridView2()
        {
            DataTable dtab = new DataTable();
            dtab.Columns.Add( "ActGroupCode", typeof(string));
            dtab.Columns.Add( "ActGroupName", typeof(string));
            dtab.Columns.Add( "AccountCode", typeof(string));
            dtab.Columns.Add( "AccountName", typeof(string));
            dtab.Columns.Add( "OpenAmt", typeof(string));
            dtab.Columns.Add( "Debitamt", typeof(string));
            dtab.Columns.Add( "CreditAmt", typeof(string));
            dtab.Columns.Add( "BalanceAmt", typeof(string));
            return dtab;
        }

        /// <summary>
        /// Clears both grids and leaves the group level showing, the state the form starts in and
        /// returns to after a new date is picked.
        /// </summary>
        private void Reset()
        {
            dataGridView1.DataSource = InitdataGridView1();
            dataGridView2.DataSource = InitdataGridView2();
            dataGridView1.Visible = true;
            dataGridView2.Visible = false;

        }

        #endregion FUNCTIONS

        #region EVENTS
        private void TrialBalance_Load(object sender, EventArgs e)
        {
            // The title shows the firm and the period from the financial-year start to the picker
            // date; ShowdataGridView1 rebuilds it whenever the date may have changed.
            this.Text = "Trial Balance - " + MyGlobals.G_FIRMNAME + " " + Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).ToString("dd.MM.yyyy") + " - " + dtpToDate.Value.ToString("dd.MM.yyyy");
            Reset();
            // The picker text is passed through Utility.DateValidation and written back before any
            // query reads dtpToDate.Text.
            dtpToDate.Text = Utility.DateValidation(dtpToDate.Text);
            reportViewer2.RefreshReport();

        }

        private void dtpToDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Picking a date from the drop-down reloads the group grid at once, with no need to press
        /// Show.
        /// </summary>
        private void dtpToDate_CloseUp(object sender, EventArgs e)
        {
            Reset();
            ShowdataGridView1(0, string.Empty);
        }

        /// <summary>
        /// Shared Enter handler for the buttons and both grids; it tells ProcessCmdKey to let Enter
        /// through unchanged here.
        /// </summary>
        private void btnShow_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void btnShow_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        /// <summary>
        /// Hides both report viewers, which sit over the same area as the grids, before reloading
        /// the group level from the top.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            
            dataGridView1.Visible = true;
            reportViewer1.Visible = false;
            reportViewer2.Visible = false;
            ShowdataGridView1(0, string.Empty);
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                // Only the row index is stored; ShowdataGridView2 reads the group code from this
                // row itself.
                v_dataGridView1_Rownum = dataGridView1.CurrentRow.Index;
                ShowdataGridView2(0);
            }

        }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Return && dataGridView1.Rows.Count > 0 )
            {
                v_dataGridView1_Rownum = dataGridView1.CurrentRow.Index;
                ShowdataGridView2(0);
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Moving down onto a row whose group code is blank, such as the spacer or Total
                // row that ShowdataGridView1 appends, sends an Up keystroke; row 0 is left out of
                // this check.
                if (dataGridView1.CurrentRow.Index != 0)
                {
                    if (string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["ActGroupCode"].Value.ToString()))
                        SendKeys.Send("{UP}");
                }

            }

        }
        /// <summary>
        /// Fills or restores the group-level grid. With "ESCAPE" it only makes the grid visible
        /// again and selects p_StartingRownum in the data already loaded, so that row must exist.
        /// Any other key string reloads from the data call and selects p_StartingRownum, or puts
        /// focus in the grid and sends Right when it is zero.
        /// </summary>
        private void ShowdataGridView1(Int32 p_StartingRownum, string p_KeyPressed)
        {
            if (p_KeyPressed == "ESCAPE")
            {
                dataGridView1.Visible = true;
                dataGridView2.Visible = false;
                dataGridView1.FirstDisplayedScrollingRowIndex = p_StartingRownum;
                dataGridView1.Rows[p_StartingRownum].Selected = true;
                dataGridView1.CurrentCell = dataGridView1[0, p_StartingRownum];
            }
            else
            {
                this.Text = "Trial Balance - " + MyGlobals.G_FIRMNAME + " " + Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).ToString("dd.MM.yyyy") + " - " + dtpToDate.Value.ToString("dd.MM.yyyy");

                dataGridView1.Visible = true;
                dataGridView2.Visible = false;

                // Binding an empty table first clears old rows, so they don't stay visible if the
                // query fails or returns nothing.
                dataGridView1.DataSource = InitdataGridView1();
                DataTable dtab = new DataTable();
                string x_Total = String.Empty;

                x_openamt = x_debitamt = x_creditamt = x_balanceamt = 0;

                Property.FY = MyGlobals.G_FY;
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                // The period runs from the financial-year start to the picker text, parsed as a
                // date in the current culture.
                Property.XDT2 = Convert.ToDateTime(dtpToDate.Text);
                dtab = ObjSml.Report_TrialBalanceConsolidated(Property);
                if (dtab.Rows.Count > 0)
                {
                    for (int i = 0; i < dtab.Rows.Count; i++)
                    {
                        v_openamt = v_debitamt = v_creditamt = 0;
                        // A blank or whitespace cell, including a DBNull value whose ToString
                        // gives "", is read as 0 so Convert.ToDecimal does not throw on it.
                        v_openamt = Convert.ToDecimal((dtab.Rows[i]["OPENAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["OPENAMT"].ToString() : "0");
                        v_debitamt = Convert.ToDecimal((dtab.Rows[i]["DEBITAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["DEBITAMT"].ToString() : "0");
                        v_creditamt = Convert.ToDecimal((dtab.Rows[i]["CREDITAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["CREDITAMT"].ToString() : "0");

                       

                        x_openamt = x_openamt + ((v_openamt != 0) ? v_openamt : 0);
                        x_debitamt = x_debitamt + ((v_debitamt != 0) ? v_debitamt : 0);
                        x_creditamt = x_creditamt + ((v_creditamt != 0) ? v_creditamt : 0);
                        // This balance sum uses only debit minus credit; the opening amount is
                        // left out, and the sum is used just to pick Dr or Cr for the Total row.
                        x_balanceamt = x_balanceamt  + ((v_debitamt - v_creditamt));


                    }
                    // Total balance text is the absolute value of opening + debit − credit, with
                    // the sign word taken from x_balanceamt; e.g. opening 100, debit 50, credit 80
                    // gives 70, and 50 − 80 = −30 gives "70 Cr".
                    x_Total = (Convert.ToString(Math.Abs(x_openamt + x_debitamt - x_creditamt)).ToString());
                    x_Total = x_Total + ((x_balanceamt >= 0) ? " Dr" : " Cr");
                    // Two rows are added: the first stays blank as a spacer and the second becomes
                    // the Total row, which the following lines fill.
                    dtab.Rows.Add();
                    dtab.Rows.Add();
                    dtab.Rows[dtab.Rows.Count - 1]["ACTGROUPNAME"] = "Total";
                    dtab.Rows[dtab.Rows.Count - 1]["OPENAMT"] = x_openamt.ToString();
                    dtab.Rows[dtab.Rows.Count - 1]["DEBITAMT"] = x_debitamt.ToString();
                    dtab.Rows[dtab.Rows.Count - 1]["CREDITAMT"] = x_creditamt.ToString();
                    dtab.Rows[dtab.Rows.Count - 1]["BALANCEAMT"] = x_Total;
                    dataGridView1.DataSource = dtab;

                    if (dtab.Rows.Count > 0)
                    {
                        // In row 0 the debit cell is coloured red if it has a value, otherwise the
                        // credit cell; the balance cell is always red.
                        if (!string.IsNullOrEmpty(dataGridView1.Rows[0].Cells["DEBITAMT"].Value.ToString().Trim()))
                            dataGridView1.Rows[0].Cells["DEBITAMT"].Style.ForeColor = Color.Red;
                        else
                            dataGridView1.Rows[0].Cells["CREDITAMT"].Style.ForeColor = Color.Red;

                        dataGridView1.Rows[0].Cells["BALANCEAMT"].Style.ForeColor = Color.Red;

                        // The last row, the Total just added, is coloured red across its name and
                        // amount cells.
                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["ACTGROUPNAME"].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["OPENAMT"].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["DEBITAMT"].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["CREDITAMT"].Style.ForeColor = Color.Red;
                        dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["BALANCEAMT"].Style.ForeColor = Color.Red;


                        if (p_StartingRownum == 0)
                        {
                            // The Right keystroke is queued after focus moves to the grid, so it
                            // moves the current cell one column to the right.
                            dataGridView1.Focus();
                            SendKeys.Send("{right}");
                        }
                        else
                        {
                            dataGridView1.FirstDisplayedScrollingRowIndex = p_StartingRownum;
                            dataGridView1.Rows[p_StartingRownum].Selected = true;
                            dataGridView1.CurrentCell = dataGridView1[0, p_StartingRownum];
                        }
                    }
                }
                else
                {
                    // Nothing is bound when no rows come back, so the grid keeps the empty table
                    // bound above.
                    MessageBox.Show("No Data Found");
                }
            }
            dataGridView1.Select();
            dataGridView1.Focus();

        }

        /// <summary>
        /// Fills the account-level grid for the group on the remembered first-grid row, adds a
        /// subtotal row after each group block and a grand total when the picked row has no group
        /// code, then shows it in place of the first grid. A non-zero p_StartingRownum scrolls back
        /// to that row, as when a ledger closes.
        /// </summary>
        private void ShowdataGridView2(Int32 p_StartingRownum)
        {
            x_openamt = x_debitamt = x_creditamt = x_balanceamt = 0;
            x_Group_openamt = x_Group_debitamt = x_Group_creditamt = x_Group_balanceamt = 0;
            dataGridView2.DataSource = InitdataGridView2();

            DataTable dtab = new DataTable();

            Property.FY = MyGlobals.G_FY;
            // A blank group code, as on the spacer and Total rows, is sent as null rather than as
            // an empty string.
            Property.ACTGROUPCODE = ((dataGridView1.Rows[v_dataGridView1_Rownum].Cells["ActGroupCode"].Value.ToString().Length != 0) ? dataGridView1.Rows[v_dataGridView1_Rownum].Cells["ActGroupCode"].Value.ToString() : null);
            Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            Property.XDT2 = Convert.ToDateTime(dtpToDate.Text);
            dtab = ObjSml.Report_AccountGroupBalances(Property);

            int i = 0;
            // Walks the rows one group block at a time; the rows must arrive ordered by
            // ActGroupCode, because a group is the run of neighbouring rows with the same code.
            for (i = 0; i < dtab.Rows.Count; i++)
            {
                x_Group_openamt = x_Group_debitamt = x_Group_creditamt = x_Group_balanceamt = 0;
                v_ActGroupCode = dtab.Rows[i]["ActGroupCode"].ToString();
                v_ActGroupName = dtab.Rows[i]["ActGroupName"].ToString();


                // The inner loop moves i with j, so when it stops i points at the first row of the
                // next group, or at Count after the last group.
                for (int j = i; j < dtab.Rows.Count && dtab.Rows[j]["ActGroupCode"].ToString() == v_ActGroupCode; j++, i++)
                {
                    v_openamt = Convert.ToDecimal((dtab.Rows[i]["OPENAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["OPENAMT"].ToString() : "0");
                    v_debitamt = Convert.ToDecimal((dtab.Rows[i]["DEBITAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["DEBITAMT"].ToString() : "0");
                    v_creditamt = Convert.ToDecimal((dtab.Rows[i]["CREDITAMT"].ToString().Trim().Length != 0) ? dtab.Rows[i]["CREDITAMT"].ToString() : "0");

                    // Each account's balance includes the opening amount: opening + debit −
                    // credit.
                    v_balanceamt = v_openamt + v_debitamt - v_creditamt;

                    x_openamt = x_openamt + v_openamt;
                    x_debitamt = x_debitamt + v_debitamt;
                    x_creditamt = x_creditamt + v_creditamt;
                    x_balanceamt = x_balanceamt + (v_balanceamt);


                    x_Group_openamt = x_Group_openamt + v_openamt;
                    x_Group_debitamt = x_Group_debitamt + v_debitamt;
                    x_Group_creditamt = x_Group_creditamt + v_creditamt;
                    x_Group_balanceamt = x_Group_balanceamt + (v_balanceamt);
                }


                // A subtotal row is only added when at least one group total is non-zero.
                if (x_Group_openamt != 0 || x_Group_debitamt != 0 || x_Group_creditamt != 0 || x_Group_balanceamt != 0)
                {
                    DataRow dtr = dtab.NewRow();
                    // Inserting at i puts the subtotal right after the group's last account; the
                    // outer i++ then steps over it to the next group's first row. For groups A,A,B
                    // the inner loop stops at 2, the total goes in at 2, and i++ gives 3, which is
                    // B.
                    dtab.Rows.InsertAt(dtr, i);

                    dtab.Rows[i]["ActGroupName"] = "Total - " + v_ActGroupName;
                    dtab.Rows[i]["OPENAMT"] = x_Group_openamt.ToString();
                    dtab.Rows[i]["DEBITAMT"] = x_Group_debitamt.ToString();
                    dtab.Rows[i]["CREDITAMT"] = x_Group_creditamt.ToString();
                    // Balance text is the absolute value with its side, e.g. a group balance of
                    // −300 becomes "300 Cr".
                    dtab.Rows[i]["BALANCEAMT"] = (Math.Abs(x_Group_balanceamt).ToString() + ((x_Group_balanceamt >= 0) ? " Dr" : " Cr"));

                }


            }

            // The grand total row is added only when the current first-grid row has a blank group
            // code; this reads CurrentRow, not the remembered row index.
            if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["ActGroupCode"].Value.ToString().Trim()))
            {
                dtab.Rows.Add();

                dtab.Rows[dtab.Rows.Count - 1]["ActGroupName"] = "Grand Total";
                dtab.Rows[dtab.Rows.Count - 1]["OPENAMT"] = x_openamt.ToString();
                dtab.Rows[dtab.Rows.Count - 1]["DEBITAMT"] = x_debitamt.ToString();
                dtab.Rows[dtab.Rows.Count - 1]["CREDITAMT"] = x_creditamt.ToString();
                dtab.Rows[dtab.Rows.Count - 1]["BALANCEAMT"] = (Math.Abs(x_balanceamt).ToString() + ((x_balanceamt >= 0) ? " Dr" : " Cr"));
            }


            dataGridView2.DataSource = dtab;

            // Subtotal rows are found by their "Total - " text prefix and given a coloured
            // background and red text.
            for (i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2.Rows[i].Cells["ActGroupName2"].EditedFormattedValue.ToString().StartsWith("Total - "))
                {
                    dataGridView2.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                    dataGridView2.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
            // The same blank-code test as above, so only the grand total row added then gets these
            // colours.
            if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["ActGroupCode"].Value.ToString().Trim()))
            {
                dataGridView2.Rows[dataGridView2.Rows.Count-1].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.DarkRed;
            }

            dataGridView2.Visible = true;
            dataGridView1.Visible = false;
            dataGridView2.Select();

            // Row 0 is never set explicitly; the grid's own current row is kept instead.
            if (p_StartingRownum != 0)
            {
                dataGridView2.FirstDisplayedScrollingRowIndex = p_StartingRownum;
                dataGridView2.Rows[p_StartingRownum].Selected = true;
                // Column 1 is used because column 0, the group code, is hidden in this grid.
                dataGridView2.CurrentCell = dataGridView2[1, p_StartingRownum];
            }
            // Two Right keystrokes are queued after the grid gets focus, moving the current cell
            // two columns to the right.
            SendKeys.Send("{right 2}");
        }

        private void dataGridView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only rows with a group code open a ledger; the inserted subtotal and grand total
            // rows have a blank code and are ignored.
            if (!string.IsNullOrEmpty(dataGridView2.CurrentRow.Cells["ActGroupCode2"].Value.ToString().Trim()))
            {
                v_dataGridView2_Rownum = dataGridView2.CurrentRow.Index;
                // The ledger covers the same period as the balance: the financial-year start to
                // the picker date.
                AccountLedger objLedger = new AccountLedger(dataGridView2.CurrentRow.Cells["AccountCode2"].Value.ToString(), Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM), Convert.ToDateTime(dtpToDate.Text));
                // The Closing handler reloads this grid once the modal ledger is closed.
                objLedger.Closing += new CancelEventHandler(objLedger_Closing);
                objLedger.ShowDialog();
            }
        }

        /// <summary>
        /// Escape returns to the group grid at the remembered row without reloading; Enter on an
        /// account row opens its ledger, as a double-click does.
        /// </summary>
        private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.Escape)
            {
                dtpToDate.Enabled = true;
                btnShow.Enabled = true;
                ControlBox = true;
                // v_KeyPressed is "ESCAPE" for a plain Escape, which makes ShowdataGridView1 take
                // its restore-only branch.
                ShowdataGridView1(v_dataGridView1_Rownum, v_KeyPressed);
            }
            else if (e.KeyCode == Keys.Return && !string.IsNullOrEmpty(dataGridView2.CurrentRow.Cells["ActGroupCode2"].Value.ToString().Trim()))
            {
                v_dataGridView2_Rownum = dataGridView2.CurrentRow.Index;
                AccountLedger objLedger = new AccountLedger(dataGridView2.CurrentRow.Cells["AccountCode2"].Value.ToString(), Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM), Convert.ToDateTime(dtpToDate.Text));
                objLedger.Closing += new CancelEventHandler(objLedger_Closing);
                objLedger.ShowDialog();
            }
        }

        void objLedger_Closing(object sender, CancelEventArgs e)
        {
            // Reloads the account grid from the data call and scrolls back to the row the ledger
            // was opened from.
            ShowdataGridView2(v_dataGridView2_Rownum);
        }

       
        /// <summary>
        /// Outside the buttons and grids, Enter moves focus to the next control instead of doing
        /// its default action; 13 is the Enter virtual-key code in the message's WParam.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (!vf)
            {
                if (msg.WParam.ToInt32() == 13)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Both report viewers sit over the grid area, so the chosen one is shown and the other
            // viewer and the group grid are hidden.
            if (rbtTBConsolidated.Checked)
            {
                reportViewer1.Visible = true;
                reportViewer2.Visible = false;
                dataGridView1.Visible = false;
            }
            else
            {
                reportViewer2.Visible = true;
                reportViewer1.Visible = false;
                dataGridView1.Visible = false;
            }

            // Constraint checks are turned off on the typed dataset before the adapters fill it.
            dataSetTrialBalance.EnforceConstraints = false;

            ReportParameter p1 = new ReportParameter("companyname", MyGlobals.G_FIRMNAME);
            ReportParameter p2 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter p3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter p4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            // The date parameter includes the time of day from the picker.
            ReportParameter p5 = new ReportParameter("todate", dtpToDate.Value.ToString("dd-MMM-yyyy hh:mm:ss tt"));
            ReportParameter p6 = new ReportParameter("username", MyGlobals.G_USERNAME);
            
            if (rbtTBConsolidated.Checked)
            {
                // Fills from the financial-year start to the picker date, both truncated to the
                // date.
                this.report_TrialBalanceConsolidatedTableAdapter.Fill(dataSetTrialBalance.Report_TrialBalanceConsolidated, MyGlobals.G_FY, Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).Date, dtpToDate.Value.Date);
                // The first row returned by the fill is removed before the report is drawn.
                dataSetTrialBalance.Report_TrialBalanceConsolidated.Rows.RemoveAt(0);
                reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Accounts.TrialBalanceConsolidated.rdlc";
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p1, p2, p3, p4, p5, p6 });
                reportViewer1.RefreshReport();
            }
            else
            {
                // The detailed fill passes null for the group code.
                this.report_AccountGroupBalancesTableAdapter.Fill(dataSetTrialBalance.Report_AccountGroupBalances, MyGlobals.G_FY, null, Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM).Date, dtpToDate.Value.Date);
                reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Accounts.TrialBalanceDetailed.rdlc";
                reportViewer2.LocalReport.SetParameters(new ReportParameter[] { p1, p2, p3, p4, p5, p6 });
                reportViewer2.RefreshReport();
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Three header strings are built, holding the first address line, a title with the
            // picker date and the firm name.
            String[] ExcelReportText = new String[3];
            string topMiddle = "TRIAL BALANCE AS ON " + dtpToDate.Text;
            ExcelReportText[0] = MyGlobals.G_ADDRESS1;
            ExcelReportText[1] = topMiddle;
            ExcelReportText[2] = MyGlobals.G_FIRMNAME;
            
           // Exports the account-level grid, not the group grid, and passes the status-bar
           // progress bar to Utility.Export2Excel1.
           Utility.Export2Excel1(dataGridView2, true, ExcelReportText[0], ExcelReportText[1], ExcelReportText[2], progressBar1);
        }
        #endregion EVENTS
    }
}
