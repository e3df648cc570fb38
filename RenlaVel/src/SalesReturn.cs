/*
 * Runs a Windows Forms screen that records, edits, deletes and prints sales returns for a chosen
 * shop. Leaving the return-number box either loads an existing return into the grid or swaps in
 * the next free number for a new one. Each item code is checked against the item master and the
 * party's purchases; a stock picker then fills the sales bill, rates and billed quantity for the
 * row. RowCalculations recomputes row amounts and the x_ header totals, which saving, ledger
 * posting and printing all read, so it must run before them. WriteSalesReturn writes the header,
 * history lines, stock, ledger and config values in one SQL transaction; x_Recno selects the mode
 * (0 new, 1 loaded, 2 deleting).
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    public partial class SalesReturn : System.Windows.Forms.Form
    {
        /// <summary>
        /// One parameter object is reused by every lookup on this form; each call sets only the
        /// members it needs before passing it to ObjSml.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();
        /// <summary>
        /// Replaced by MyGlobals.G_Conn() at the start of every save; the ledger, history and stock
        /// helpers use this field together with Tran, so they only work while WriteSalesReturn
        /// holds the connection open.
        /// </summary>
        SqlConnection Conn = new SqlConnection();


        private TimeSpan v_daysdiff;
        /// <summary>
        /// x_Recno is the save mode: 0 for a new return, 1 once txtBillno_Leave has loaded an
        /// existing one, 2 while DeleteSales runs. x_ItCount is the number of non-blank item rows
        /// found by the last RowCalculations pass.
        /// </summary>
        private int rights_add, rights_edit, rights_delete, rights_noofdays, x_Recno, v_Count, x_ItCount;
        /// <summary>
        /// The v_ values are per-row scratch, overwritten on every row of a calculation or print
        /// loop. The x_ values are header totals from RowCalculations, read later by
        /// WriteSalesReturn, the ledger postings and the printout. x_RtnQty is the quantity already
        /// returned against the picked sale line.
        /// </summary>
        private decimal v_srate, v_brate, v_BilledQty, v_Qty, v_DiscPerc, v_DiscAmt, v_CD1Perc, v_cd1amt, v_GST, v_GSTAMT, v_CGST, v_CGSTAMT, v_SGST, v_SGSTAMT, v_IGST, v_IGSTAMT, v_CESS, v_CESSAMT, v_Amount, x_RtnQty,
        x_SaleAmt, x_DiscAmt, x_CD1Perc, x_CD1Amt, x_netamt, x_CGSTAMT, x_SGSTAMT, x_IGSTAMT, x_CESSAMT, x_BillAmt, x_RndAmt;
        /// <summary>
        /// x_UserID keeps the user stored on a loaded return so an update can send it back
        /// unchanged. v_KeyPressed holds the last key as KeyData text in upper case, e.g.
        /// "SHIFTKEY, SHIFT", which the Leave handlers test to detect backward tabbing.
        /// </summary>
        private string v_ProcedureName, X_accountcode = string.Empty, x_UserID = string.Empty, v_KeyPressed = string.Empty, v_remarks;

        /// <summary>
        /// Item code the current cell held when it was entered; CellEndEdit compares the edited
        /// code with it to decide whether to clear the row.
        /// </summary>
        string O_ItemCode = string.Empty;
        /// <summary>
        /// A blank return opens with this many empty grid rows, and a loaded return is padded
        /// toward this count.
        /// </summary>
        private int v_maxrows = 50;

        string v_ButtonPressed = string.Empty;
        /// <summary>
        /// Item code from the three-argument constructor; after the return loads, the cursor is
        /// placed on the first row with this code.
        /// </summary>
        string v_ItemCode_Parameterized = null;
        /// <summary>
        /// v_len is the width of the printed column heading and drives the centring and rule
        /// lengths; lctr sets how many blank lines PrintDetails adds after the items.
        /// </summary>
        int v_len, lctr, pctr = 1;
        string v_head1, v_head2, v_head3, v_head4, v_head5, v_head6, v_head7, v_head8, v_hl, v_hll;

        /// <summary>
        /// vf is true while Save, Cancel or Delete has focus, so ProcessCmdKey lets Enter press the
        /// button instead of turning it into Tab. v_CalledRoutine marks the form as opened with a
        /// given return, which changes what reset, cancel and save do.
        /// </summary>
        private Boolean vf = false, x_ExUP = false, v_CalledRoutine = false, _Success = true, _DataGridActive = false;
        string v_dline;
        /// <summary>
        /// Tax breakup rows loaded by PrintInvoice from Sales_Breakup and printed as the summary
        /// table at the end of the text invoice.
        /// </summary>
        DataTable dtbreakup = new DataTable();
        int v_PgLength = 19;
        string v_prnfilename;
        /// <summary>
        /// Set from the stored LOCKEDYN flag each time a return loads and cleared by Reset.
        /// </summary>
        private bool _LockedYN = false;
        /// <summary>
        /// Writer for the text print file; PrintInvoice opens it, so PrintHeading and PrintDetails
        /// can only write while PrintInvoice is running.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// Replaced by the LTD_SALESRTN config date when a return loads; for non-admin users,
        /// returns dated before it are locked.
        /// </summary>
        private DateTime v_Ltd = Convert.ToDateTime(DateTime.Today.Date);
        /// <summary>
        /// Started in WriteSalesReturn; every command in the save path is attached to it so all
        /// writes commit or roll back together.
        /// </summary>
        private SqlTransaction Tran;

        public SalesReturn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the form on a given shop, return number and item. It queues five Enter presses,
        /// which ProcessCmdKey turns into Tabs; focus then walks off the header fields and their
        /// Leave handlers load the return as if it had been typed.
        /// </summary>
        public SalesReturn(string p_shopno, string p_billno, string p_itemcode)
        {
            InitializeComponent();
            // Reset runs before v_CalledRoutine is set, so its standalone branch still applies
            // here: Delete disabled and Save labelled "&Save".
            Reset();
            PopulateShops();
            // From here on, Load skips repopulating shops and txtBillno_Enter no longer resets the
            // form or replaces p_billno with the next free number.
            v_CalledRoutine = true;
            ddlShopno.SelectedValue = p_shopno;
            txtBillno.Text = p_billno;
            v_ItemCode_Parameterized = p_itemcode;
            // SendKeys only queues the keys, so they take effect once the form is shown and its
            // message loop runs.
            SendKeys.Send("{ENTER 5}");
        }

        /// <summary>
        /// Builds the unbound blank table for a new return. Column names match the grid's
        /// DataPropertyName values so binding places each value in its column, and v_maxrows empty
        /// rows let the user type without adding rows.
        /// </summary>
        private DataTable InitSalesReturn()
        {
            DataTable tblSalesReturn = new DataTable();
            tblSalesReturn.Columns.Add("ItemCode", typeof(String));
            tblSalesReturn.Columns.Add("ItemName", typeof(String));
            tblSalesReturn.Columns.Add("hsncode", typeof(String));
            tblSalesReturn.Columns.Add("Billno2", typeof(String));
            tblSalesReturn.Columns.Add("Transdate", typeof(String));
            tblSalesReturn.Columns.Add("PurchRate", typeof(decimal));
            tblSalesReturn.Columns.Add("SaleRate", typeof(decimal));
            tblSalesReturn.Columns.Add("BasicRate", typeof(decimal));
            tblSalesReturn.Columns.Add("BilledQty", typeof(decimal));
            tblSalesReturn.Columns.Add("Qty", typeof(decimal));
            tblSalesReturn.Columns.Add("DiscPerc", typeof(decimal));
            tblSalesReturn.Columns.Add("DiscAmt", typeof(decimal));
            tblSalesReturn.Columns.Add("CD1Perc", typeof(decimal));
            tblSalesReturn.Columns.Add("CD1Amt", typeof(decimal));
            tblSalesReturn.Columns.Add("GST", typeof(decimal));
            tblSalesReturn.Columns.Add("CGST", typeof(decimal));
            tblSalesReturn.Columns.Add("CGSTAMT", typeof(decimal));
            tblSalesReturn.Columns.Add("SGST", typeof(decimal));
            tblSalesReturn.Columns.Add("SGSTAMT", typeof(decimal));
            tblSalesReturn.Columns.Add("IGST", typeof(decimal));
            tblSalesReturn.Columns.Add("IGSTAMT", typeof(decimal));
            tblSalesReturn.Columns.Add("CESS", typeof(decimal));
            tblSalesReturn.Columns.Add("CESSAMT", typeof(decimal));
            tblSalesReturn.Columns.Add("Amount", typeof(decimal));
            
            // Example: with v_maxrows at 50 the new grid shows rows 01 to 50, all empty.
            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow _row = tblSalesReturn.NewRow();
                
                tblSalesReturn.Rows.Add(_row);
            }

            return tblSalesReturn;
        }

        /// <summary>
        /// Returns the form to an empty new-return state: mode 0, fresh 50-row grid, cleared text
        /// boxes, Cash payment and the CASH account.
        /// </summary>
        private void Reset()
        {
            x_Recno = 0;
            x_ItCount = 0;
            _LockedYN = false;
            btnPrintBill.Visible = false;
            X_accountcode = string.Empty;
            x_UserID = string.Empty;
            // Rebinding to a fresh table drops every line of a previously loaded return.
            dataGridView1.DataSource = InitSalesReturn();
            Utility.ClearTexBoxes(this);
            ddlPymtType.SelectedIndex = 0;
            // CASH is the default party; txtAccountCode_Leave looks it up when focus leaves the
            // box.
            txtAccountCode.Text = "CASH";
            txtAccountName.ReadOnly = true;
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            dataGridView1.ReadOnly = false;
            // In standalone use Delete stays off until txtBillno_Leave loads an existing return.
            if (!v_CalledRoutine)
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = false;
                btnSave.Text = "&Save";
            }
            // The global read-only flag overrides the enabling above, so Save ends up disabled for
            // read-only users.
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
        /// Binds the shop combo to the shop list, using shopno as value and shopname as text, then
        /// selects the global shop number.
        /// </summary>
        private void PopulateShops()
        {
            DataTable dt = new DataTable();
            Property.SELECTALLYN = "N";
            Property.SEARCHSTRING = string.Empty;
            dt = ObjSml.Lov_Shops(Property);
            if (dt.Rows.Count > 0)
            {
                ddlShopno.DataSource = dt;
                ddlShopno.ValueMember = "shopno";
                ddlShopno.DisplayMember = "shopname";
            }
            ddlShopno.SelectedValue = MyGlobals.G_SHOPNO;
        }

        /// <summary>
        /// Asks the database for the next return number for the current financial year and selected
        /// shop; returns an empty string when no row comes back. Used on entry to the number box,
        /// on shop change and when an entered number cannot be used.
        /// </summary>
        private string NextSalesReturnno()
        {
            DataTable dt = new DataTable();
            Property.FY = MyGlobals.G_FY;
            Property.SHOPNO = ddlShopno.SelectedValue.ToString();
            dt = ObjSml.SalesReturn_NextBillno(Property);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["BILLNO"].ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// In standalone use, fills the shops and moves focus into the return-number box, whose
        /// Enter handler resets the form and offers the next number.
        /// </summary>
        private void SalesReturn_Load(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                PopulateShops();
                SendKeys.Send("{tab}{end}");
            }

            // Once today is past the financial year end, the date defaults to that end date, so a
            // new return stays inside the year.
            if (DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                dtpTransdate.Text = MyGlobals.G_FINANCIALYEARTO;
            }

            // The printer choice is stored per user under the user ID plus "_SALESPRINTER" and
            // written back on every save; "DOS" selects the text print and any other stored value
            // selects laser.
            Property.CFGVARNAME = MyGlobals.G_USERID + "_SALESPRINTER";
            DataTable dt =  ObjSml.DrarobexConfig_VariableDetails(Property);
            if (dt.Rows.Count > 0)
            {
                if( dt.Rows[0]["cfgvarvalue"].ToString() =="DOS")
                    rbtnDosPrint.Checked =true;
                else 
                    rbtnLASERPrint.Checked = true;
            }
        }

        private void txtTransdate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplaySalesReturn();
        }
        /// <summary>
        /// Opens the lookup of returns for the selected shop; the chosen number is picked up in
        /// ObjSalesReturn_Closing.
        /// </summary>
        private void DisplaySalesReturn()
        {
            Help_SalesReturn ObjSalesReturn = new Help_SalesReturn(ddlShopno.SelectedValue.ToString(), 100, string.Empty);
            ObjSalesReturn.Closing += new CancelEventHandler(ObjSalesReturn_Closing);
            ObjSalesReturn.ShowDialog();
        }

        /// <summary>
        /// On Enter or double-click in the lookup, copies the chosen number and queues three
        /// Enters. These become Tabs, so focus leaves the number box and txtBillno_Leave loads that
        /// return.
        /// </summary>
        protected void ObjSalesReturn_Closing(object sender, EventArgs e)
        {
            Help_SalesReturn ObjSalesReturn = (Help_SalesReturn)sender;
            if (ObjSalesReturn.v_KeyPressed == "ENTER" || ObjSalesReturn.v_KeyPressed == "DOUBLECLICK")
            {
                txtBillno.Text = ObjSalesReturn.v_Billno;
                SendKeys.Send("{enter 3}");
            }
        }
        /// <summary>
        /// Clears every cell of the current row except column 0, so the typed item code stays while
        /// its old details are removed.
        /// </summary>
        private void InitDataGridView1()
        {
            for (int i = 1; i < dataGridView1.ColumnCount; i++)
            {
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Runs after a cell edit. An item code is upper-cased, validated and then matched to a
        /// purchase through the stock picker. A quantity is checked against the returnable amount.
        /// Any quantity or discount edit triggers a recalculation. Errors are shown in a message
        /// box instead of being thrown.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "ITEMCODE")
                {
                    // Typing a different code over an existing one clears the old row details
                    // first, so rates from the previous item are not carried over.
                    if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper() != O_ItemCode && !string.IsNullOrEmpty(O_ItemCode))
                    {
                        InitDataGridView1();
                    }
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        //Validate Item
                        DataTable dt = new DataTable();
                        dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                        // Item details are looked up as of the return date.
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                        dt = ObjSml.Common_ItemDetails(Property);
                        if (dt.Rows.Count > 0)
                        {
                            dataGridView1.CurrentRow.Cells["ITEMNAME"].Value = dt.Rows[0]["ITEMNAME"].ToString();
                            // GST and cess come from the item master only when the row has no GST
                            // yet, so rates already set by the stock picker are not replaced.
                            if (Convert.ToDecimal(dataGridView1.CurrentRow.Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["gst"].Value : "0") ==0)
                            {
                                dataGridView1.CurrentRow.Cells["gst"].Value = Convert.ToDecimal(dt.Rows[0]["gst"].ToString().Trim().Length != 0 ? dt.Rows[0]["gst"].ToString() : "0");
                                dataGridView1.CurrentRow.Cells["CESS"].Value = Convert.ToDecimal(dt.Rows[0]["CESS"].ToString().Trim().Length != 0 ? dt.Rows[0]["CESS"].ToString() : "0");
                            }
                            // A valid code goes straight to the purchase picker, which fills the
                            // sales bill, rates and billed quantity for this row.
                            DisplayStockReturn();
                        }
                        else
                        {
                            MessageBox.Show("Invalid Item Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dataGridView1.CurrentRow.Cells["ITEMCODE"].Value = DBNull.Value;
                        }
                    }
                }

                else if (dataGridView1.Columns[e.ColumnIndex].Name == "QTY")
                {
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim()))
                    {
                        v_BilledQty = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["BILLEDQTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["BILLEDQTY"].EditedFormattedValue.ToString() : "0");
                        v_Qty = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString() : "0");
                        // The returnable amount is billed quantity minus what was already
                        // returned. Example: billed 10 with 4 returned earlier allows up to 6;
                        // entering 7 shows the message and clears the row.
                        if (v_Qty != 0 && v_Qty > v_BilledQty - x_RtnQty)
                        {
                            MessageBox.Show("Party cannot return more than purchased Qty " + v_BilledQty, "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            InitDataGridView1();
                            SendKeys.Send("{home}");
                        }
                        else
                        {
                            // An accepted quantity moves the cursor four cells to the right.
                            SendKeys.Send("{TAB 4}");
                        }
                    }
                }
                // Matches any column whose upper-case name is a substring of the joined text, e.g.
                // QTY, DISCPERC or DISCAMT.
                if ("QTYDISCDISCPERCDISCAMT".Contains(dataGridView1.Columns[e.ColumnIndex].Name.ToUpper()))
                {
                    RowCalculations();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On entering the item-code cell, records the code it holds so CellEndEdit can tell
        /// whether the user changed it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.Contains("ITEMCODE"))
                {
                    if (dataGridView1.CurrentCell.ColumnIndex < 12)
                    {
                        O_ItemCode = Convert.ToString(dataGridView1.CurrentRow.Cells["ITEMCODE"].Value).ToUpper();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Leaving QTY or a discount-percent cell while the row's amount is still empty forces a
        /// recalculation, so the row always shows an amount after its quantity is entered.
        /// </summary>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if ((string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["AMOUNT"].EditedFormattedValue.ToString())) && ((dataGridView1.Columns[e.ColumnIndex].Name == "QTY") || dataGridView1.Columns[e.ColumnIndex].Name.Contains("DISCPERC")))
                {
                    RowCalculations();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Any value the bound column cannot accept shows a message, and Esc is sent to cancel the
        /// edit and restore the previous value.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Improper input", "Input error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            SendKeys.Send("{ESC}");
        }
        
        /// <summary>
        /// Entering the grid requires an account code. For a loaded return with items, the cursor
        /// jumps to the first row after them: with 3 items in rows 0 to 2, x_ItCount is 3 and the
        /// cursor lands on row 3, column 0.
        /// </summary>
        private void dataGridView1_Enter(object sender, EventArgs e)
        {

            try
            {
                if (string.IsNullOrEmpty(txtAccountCode.Text))
                {
                    MessageBox.Show("Enter a valid account code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus();
                }
                else
                {
                _DataGridActive = true;
                if (x_Recno == 1 && x_ItCount > 0)
                {
                        dataGridView1.CurrentCell = dataGridView1[0, x_ItCount];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keyboard routing in the grid. F1 on an item code opens the item list. F3 opens the item
        /// master only when the upper-case user ID appears within the fixed user string. Tab, Enter
        /// or Right on a filled item code opens the purchase picker. Esc goes first to column 0,
        /// then to Save.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                v_KeyPressed = e.KeyData.ToString().ToUpper();
                if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE"))
                {
                   DisplayItemList();
                }
                else if (e.KeyCode == Keys.F3 && "adminco001co002".ToUpper().Contains(MyGlobals.G_USERID.ToUpper()) && (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ITEMCODE" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "SALERATE"))
                {
                    ItemMaster objItemMaster = new ItemMaster(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString(), Convert.ToDecimal(dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString() : "0"));
                    objItemMaster.Closing += new CancelEventHandler(ObjItemMaster_Closing);
                    objItemMaster.ShowDialog();
                }
                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE") && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) && (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT"))
                {
                    DisplayStockReturn();
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    btnSave.Focus();
                    btnSave.Select();
                }
                else
                {
                    // Up on the first row is deliberately ignored.
                    if (e.KeyCode == Keys.Up && dataGridView1.CurrentRow.Index == 0)
                    {
                    }
                    else if (e.KeyCode == Keys.Down && dataGridView1.CurrentRow.Index < (dataGridView1.Rows.Count - 1))
                    {

                        // Moving Down into a row whose cell in the same column is empty sends
                        // Home, so entry starts from the first column.
                        if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[dataGridView1.CurrentCell.ColumnIndex].EditedFormattedValue.ToString())) SendKeys.Send("{HOME}");
                    }
                    else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTY" && (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT"))
                    {
                        // Tab, Enter or Right in the quantity cell moves four cells right, the
                        // same move CellEndEdit makes.
                        SendKeys.Send("{TAB 4}");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The grid counts as active until focus leaves it by any key other than Up.
        /// </summary>
        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            try
            {
                if (v_KeyPressed != "UP")
                {
                    _DataGridActive = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws 1-based row numbers in the row header, zero-padded to the number of digits in the
        /// row count: with 50 rows they read 01 to 50. The header is widened to the text width plus
        /// 20 pixels when needed.
        /// </summary>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string rownum = (e.RowIndex + 1).ToString();
            while (rownum.Length < dataGridView1.RowCount.ToString().Length)
                rownum = "0" + rownum;
            SizeF size = e.Graphics.MeasureString(rownum, this.Font);
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(rownum, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        private void DisplayStockReturnViewOnly(int r, int c)
        {
            try
            {
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.ITEMCODE = dataGridView1.Rows[r].Cells["itemcode"].EditedFormattedValue.ToString();
                Property.ACCOUNTCODE = txtAccountCode.Text;
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                dt = ObjSml.SalesReturn_ItemPurchased(Property);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Looks up this party's purchases of the current item for the return and opens the stock
        /// picker on them. With no purchases the row is cleared back to its code and focus steps
        /// back one cell.
        /// </summary>
        private void DisplayStockReturn()
        {
            try
            {
                // Reset before the lookup so a cancelled picker leaves 0 rather than the previous
                // row's returned quantity.
                x_RtnQty = 0;
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.SHOPNO = ddlShopno.SelectedValue.ToString();
                Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                Property.ACCOUNTCODE = txtAccountCode.Text;
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                dt = ObjSml.SalesReturn_ItemPurchased(Property);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Party has not purchased this item", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                    {
                        for (int i = 1; i < dataGridView1.ColumnCount; i++)
                        {
                            dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
                        }
                        SendKeys.Send("+{tab}");
                    }
                }
                else if (dt.Rows.Count > 0)
                {
                    // The picker receives the purchase rows, the return number and the row's
                    // current purchase rate (0 when blank); its choice is applied in
                    // ObjStock_Closing.
                    StockSalesReturn ObjStock = new StockSalesReturn (dt,txtBillno.Text, Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim().Length!=0 ? dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString():"0"));
                    ObjStock.Closing += new CancelEventHandler(ObjStock_Closing);
                    ObjStock.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies the purchase line chosen in the picker to the current row. It acts only on Enter
        /// or double-click, and only when the chosen purchase rate is non-zero and differs from the
        /// row's current rate. Re-picking the same rate therefore leaves the row as it is.
        /// </summary>
        protected void ObjStock_Closing(object sender, EventArgs e)
        {
            try
            {
                StockSalesReturn ObjStock = (StockSalesReturn)sender;
                if (ObjStock.v_KeyPressed == "ENTER" || ObjStock.v_KeyPressed == "DOUBLECLICK")
                {
                    if (ObjStock.d_PurchRate != 0 && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString() : "0") != ObjStock.d_PurchRate)
                    {
                        // Rows after the first must come from the same sales bill as row 0; a
                        // different bill is refused and Esc is sent.
                        if (dataGridView1.CurrentRow.Index > 0 && dataGridView1.Rows[0].Cells["Billno2"].EditedFormattedValue.ToString() != ObjStock.d_billno.ToString())
                        {
                            MessageBox.Show("Allowed only for sales billno " + dataGridView1.Rows[0].Cells["Billno2"].EditedFormattedValue.ToString(), "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            SendKeys.Send("{esc}");
                        }
                        else
                        {
                            // The first row sets the return's payment type to that of the original
                            // sale.
                            if (dataGridView1.CurrentRow.Index == 0 && ddlPymtType.SelectedItem.ToString() != ObjStock.d_pymttype)
                            {
                                ddlPymtType.SelectedItem = ObjStock.d_pymttype;
                            }
                            // The queued F2 and Tab keys run after this handler returns, so the
                            // values below are in place before focus moves four cells on.
                            SendKeys.Send("{F2}");
                            dataGridView1.CurrentRow.Cells["Billno2"].Value = ObjStock.d_billno;
                            dataGridView1.CurrentRow.Cells["transdate"].Value = ObjStock.d_Transdate;
                            dataGridView1.CurrentRow.Cells["PurchRate"].Value = ObjStock.d_PurchRate;
                            dataGridView1.CurrentRow.Cells["SALERATE"].Value = ObjStock.d_SaleRate;
                            dataGridView1.CurrentRow.Cells["BASICRATE"].Value = ObjStock.d_BasicRate;
                            dataGridView1.CurrentRow.Cells["BILLEDQTY"].Value = ObjStock.d_BilledQty;
                            dataGridView1.CurrentRow.Cells["discperc"].Value = ObjStock.d_discperc;
                            dataGridView1.CurrentRow.Cells["discamt"].Value = ObjStock.d_discamt;
                            dataGridView1.CurrentRow.Cells["gst"].Value = ObjStock.d_GST;
                            dataGridView1.CurrentRow.Cells["cess"].Value = ObjStock.d_cess;
                            // Kept for the quantity check in CellEndEdit, which allows at most
                            // billed minus this amount.
                            x_RtnQty = ObjStock.d_RtnQty;
                            SendKeys.Send("{TAB 4}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes every item row and the header totals from the grid. Every save, delete,
        /// account change and discount edit calls it, and later steps read only the x_ fields it
        /// fills. Example: qty 2, rate 50, disc 10%, CD1 2%, GST 18% in-state gives 100, discount
        /// 10, CD1 1.80, CGST and SGST 7.94 each, and a row amount of 104.08.
        /// </summary>
        private void RowCalculations()
        {
            try
            {
                x_ItCount = 0;
                // Totals restart at zero on each pass so they always reflect the whole grid.
                x_SaleAmt = x_DiscAmt = x_CD1Amt = x_CGSTAMT = x_SGSTAMT = x_IGSTAMT = x_CESSAMT = x_BillAmt = x_RndAmt = 0;
                 // The header CD1 percentage applies to every row; a blank box counts as 0.
                 x_CD1Perc = Convert.ToDecimal(txtCD1Perc.Text.ToString().Trim().Length==0?"0.00":txtCD1Perc.Text.ToString().Trim());
                for (int ii = 0; ii < dataGridView1.RowCount; ii++)
                {
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[ii].Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        x_ItCount += 1;
                        v_brate = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["BASICRATE"].EditedFormattedValue.ToString() : "0");
                        v_DiscPerc = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["DISCPERC"].EditedFormattedValue : "0");
                        v_DiscAmt = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["DISCAMT"].EditedFormattedValue : "0");
                        v_GST = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["gst"].EditedFormattedValue : "0");
                        v_CESS = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["cess"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["cess"].EditedFormattedValue : "0");
                        v_Qty = Convert.ToDecimal(dataGridView1.Rows[ii].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[ii].Cells["QTY"].EditedFormattedValue.ToString() : "0");
                        // x_ExUP is set when the party's state code differs from the shop's. Then
                        // the whole GST rate becomes IGST; otherwise it is split equally, so 18%
                        // gives CGST 9% and SGST 9%.
                        if (x_ExUP)
                        {
                            v_IGST = v_GST;
                            v_CGST = v_SGST = 0;
                        }
                        else
                        {
                            v_CGST = v_GST / 2;
                            v_SGST = v_GST / 2;
                            v_IGST = 0;
                        }
                        // The gross row amount is quantity times basic rate, rounded to 2
                        // decimals: 3 × 33.335 = 100.005, which rounds to 100.00 under the default
                        // round-half-to-even rule.
                        v_Amount = Math.Round(v_Qty * v_brate,2);
                        // A discount percentage recalculates the discount amount; at 0% a discount
                        // amount typed by the user is kept as entered.
                        if (v_DiscPerc != 0)
                        {
                            v_DiscAmt = Math.Round(v_Amount * v_DiscPerc / 100,2);
                        }
                        // CD1 applies after the item discount and is not rounded: (100 − 10) × 2 /
                        // 100 = 1.80.
                        v_cd1amt = ((v_Amount - v_DiscAmt) * x_CD1Perc) / 100;
                        // Each tax applies to the amount left after both discounts and is rounded
                        // to 2 decimals: 88.20 × 9 / 100 = 7.938, giving 7.94.
                        v_CGSTAMT = Math.Round((v_Amount - v_DiscAmt - v_cd1amt) * v_CGST / 100,2);
                        v_SGSTAMT = Math.Round((v_Amount - v_DiscAmt - v_cd1amt) * v_SGST / 100,2);
                        v_IGSTAMT = Math.Round((v_Amount - v_DiscAmt - v_cd1amt) * v_IGST / 100,2);
                        v_CESSAMT = Math.Round((v_Amount - v_DiscAmt - v_cd1amt) * v_CESS / 100,2);
                        x_SaleAmt += v_Amount;
                        x_DiscAmt += v_DiscAmt;
                        x_CD1Amt += v_cd1amt;
                        x_CGSTAMT += v_CGSTAMT;
                        x_SGSTAMT += v_SGSTAMT;
                        x_IGSTAMT += v_IGSTAMT;
                        x_CESSAMT += v_CESSAMT;
                        // The row AMOUNT adds the four tax amounts and removes the item and cash
                        // discounts from the gross amount computed above.
                        v_Amount += v_CGSTAMT + v_SGSTAMT + v_IGSTAMT + v_CESSAMT - v_DiscAmt -v_cd1amt;
                        dataGridView1.Rows[ii].Cells["AMOUNT"].Value =  Math.Round(v_Amount, 2).ToString("0.00");
                        dataGridView1.Rows[ii].Cells["DISCAMT"].Value = v_DiscAmt.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["cd1amt"].Value = v_cd1amt.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["cgst"].Value = v_CGST.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["sgst"].Value = v_SGST.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["igst"].Value = v_IGST.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["cgstamt"].Value = v_CGSTAMT.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["sgstamt"].Value = v_SGSTAMT.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["igstamt"].Value = v_IGSTAMT.ToString("0.00");
                        dataGridView1.Rows[ii].Cells["cessamt"].Value = v_CESSAMT.ToString("0.00");
                    }
                }
                // The unrounded bill total stays in x_BillAmt; the ledger's round-off entry and
                // the printout use its difference from the rounded figure.
                x_BillAmt = x_SaleAmt - x_DiscAmt -x_CD1Amt + x_CGSTAMT + x_SGSTAMT + x_IGSTAMT + x_CESSAMT;
                // Rounds to whole currency with the default round-half-to-even rule: 104.08
                // becomes 104, 104.50 becomes 104 and 105.50 becomes 106.
                x_RndAmt = Math.Round(x_BillAmt, 0);
                txtSaleAmt.Text = x_SaleAmt.ToString("0.00");
                txtDiscAmt.Text = x_DiscAmt.ToString("0.00");
                // Writes the CD1 percentage back in 0.00 form, so a blank box becomes 0.00.
                txtCD1Perc.Text = x_CD1Perc.ToString("0.00");
                txtCD1Amt.Text = x_CD1Amt.ToString("0.00");
                txtCGSTAMT.Text = x_CGSTAMT.ToString("0.00");
                txtSGSTAMT.Text = x_SGSTAMT.ToString("0.00");
                txtIGSTAMT.Text = x_IGSTAMT.ToString("0.00");
                txtCessAmt.Text = x_CESSAMT.ToString("0.00");
                txtBillAmt.Text = x_RndAmt.ToString("0.00");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured While Calculating Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Key code 13 is Enter, which is turned into Tab on every control except the three action
        /// buttons (vf false), so Enter moves through fields. The constructor and lookup handlers
        /// send Enters that rely on this.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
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
        /// <summary>
        /// Recalculates first so the totals saved match the grid. On success it offers to print; on
        /// failure it stops with a message. After saving, a standalone form returns to the number
        /// box for a new return and a called form closes.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            RowCalculations();
            if (WriteSalesReturn())
            {
                 btnPrintBill_Click(sender, e);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("SalesReturn could not be saved - Reason may be it a blank Sales return", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!v_CalledRoutine)
            {
                txtBillno.Focus();
                SendKeys.Send("{tab}");
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Saves the current return in one transaction and returns whether it succeeded. For a
        /// loaded or deleted return it first reverses the old ledger and stock effects. It then
        /// inserts or updates the header; new and loaded returns also get history lines, forward
        /// stock and ledger entries. Finally it stores the shop, last return date and printer
        /// choice.
        /// </summary>
        private Boolean WriteSalesReturn()
        {
            _Success = true;
            Conn = MyGlobals.G_Conn();
            try
            {
                _Success = true;
                // A new return with zero sale amount is not saved and returns false; a loaded or
                // deleted return is always saved.
                if (x_Recno != 0 || x_SaleAmt != 0)
                {
                    Conn.Open();
                    Tran = Conn.BeginTransaction();
                    // Old ledger and stock effects are undone before the header is rewritten, so
                    // the forward steps below start clean.
                    if (x_Recno == 1 || x_Recno == 2)
                    {
                        InsertLedgerReverse();
                        SqlCommand cmd2 = new SqlCommand("SalesReturn_UpdateStock_Reverse", Conn);
                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd2.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;

                        cmd2.Transaction = Tran;
                        v_Count = cmd2.ExecuteNonQuery();

                    }
                    // Only a new return is inserted; updates and deletions both use the update
                    // procedure, so a deleted return keeps its header with zero totals.
                    v_ProcedureName = x_Recno == 0 ? "SalesReturn_Insert" : "SalesReturn_Update";
                    SqlCommand cmd = new SqlCommand(v_ProcedureName, Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd.Parameters.Add("@P_SHOPNO", SqlDbType.Int).Value = ddlShopno.SelectedValue;
                    cmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                    cmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
                    cmd.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = txtAccountCode.Text;
                    cmd.Parameters.Add("@P_AccountName", SqlDbType.VarChar).Value = txtAccountName.Text;
                    // Combo index 0 (Cash) is sent as P and index 1 (Credit) as C.
                    cmd.Parameters.Add("@P_PymtTYPE", SqlDbType.VarChar,1).Value = ddlPymtType.SelectedIndex == 0 ? "P" : (ddlPymtType.SelectedIndex == 1 ? "C" : "S");
                    cmd.Parameters.Add("@P_SaleAmt", SqlDbType.Decimal).Value = x_SaleAmt;
                    cmd.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = x_DiscAmt;
                    cmd.Parameters.Add("@P_CD1PERC", SqlDbType.Decimal).Value = x_CD1Perc;
                    cmd.Parameters.Add("@P_CD1AMT", SqlDbType.Decimal).Value = x_CD1Amt;
                    cmd.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = x_CGSTAMT;
                    cmd.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = x_SGSTAMT;
                    cmd.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = x_IGSTAMT;
                    cmd.Parameters.Add("@P_CESSAMT", SqlDbType.Decimal).Value = x_CESSAMT;
                    cmd.Parameters.Add("@P_BillAmt", SqlDbType.Decimal).Value = x_BillAmt;
                    cmd.Parameters.Add("@P_ItCount", SqlDbType.Int).Value = x_ItCount;
                    // A new return records the current user; an existing one keeps its original
                    // user, and the current user goes in @P_UserID2.
                    cmd.Parameters.AddWithValue("@P_UserID", x_Recno != 0 ? x_UserID : MyGlobals.G_USERID); 
                    cmd.Parameters.AddWithValue("@P_UserID2", MyGlobals.G_USERID);
                    cmd.Parameters.Add("@P_Remarks", SqlDbType.VarChar).Value = string.IsNullOrEmpty(txtRemarks.Text.Trim()) == true ? null : txtRemarks.Text;
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();
                    // After an insert, the number assigned by the procedure is read from
                    // TempBillno inside the same transaction. The history, stock and ledger steps
                    // below then use the final number.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        SqlCommand cmd1 = new SqlCommand("Select Billno from TempBillno", Conn);
                        cmd1.Transaction = Tran;
                        txtBillno.Text = cmd1.ExecuteScalar().ToString();
                    }
                    // Deletion (mode 2) skips these forward steps, so only the reversal above
                    // remains in effect.
                    if (x_Recno == 0 || x_Recno == 1)
                    {
                        InsertSalesintoHistory();
                        SqlCommand cmd2 = new SqlCommand("SalesReturn_UpdateStock_Forward", Conn);
                        cmd2.CommandType = CommandType.StoredProcedure;
                        cmd2.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd2.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                        cmd2.Transaction = Tran;
                        v_Count = cmd2.ExecuteNonQuery();
                        InsertLedgerForward();
                    }
                    // Remembers the last shop used by this user under "LSS_" plus the user ID.
                    SqlCommand cmd3 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);
                    cmd3.CommandType = CommandType.StoredProcedure;
                    cmd3.Parameters.Add("@P_CFGVARNAME", SqlDbType.VarChar, 255).Value = "LSS_" + MyGlobals.G_USERID;
                    cmd3.Parameters.Add("@P_CFGVARVALUE", SqlDbType.VarChar, 255).Value = ddlShopno.SelectedValue.ToString();
                    cmd3.Transaction = Tran;
                    v_Count = cmd3.ExecuteNonQuery();

                    SqlCommand cmd4 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);
                    cmd4.CommandType = CommandType.StoredProcedure;
                    cmd4.Parameters.Add("@P_CFGVARNAME", SqlDbType.VarChar, 255).Value = "LTD_SALESRTN";
                    // Stores the date in dd-MMM-yyyy form as LTD_SALESRTN; txtBillno_Leave reads
                    // it back with Convert.ToDateTime to lock returns dated earlier.
                    cmd4.Parameters.Add("@P_CFGVARVALUE", SqlDbType.VarChar, 255).Value = ((dtpTransdate.Value.Date == DateTime.Today) ? DateTime.Now.Date : dtpTransdate.Value).ToString("dd-MMM-yyyy");
                    cmd4.Transaction = Tran;
                    v_Count = cmd4.ExecuteNonQuery();

                    SqlCommand cmd5 = new SqlCommand("DrarobexConfig_VairableUpdate", Conn);
                    cmd5.CommandType = CommandType.StoredProcedure;
                    cmd5.Parameters.Add("@P_CFGVARNAME", SqlDbType.VarChar, 255).Value = MyGlobals.G_USERID + "_SALESPRINTER";
                    cmd5.Parameters.Add("@P_CFGVARVALUE", SqlDbType.VarChar, 255).Value = rbtnDosPrint.Checked == true ? "DOS" : "LASER";
                    cmd5.Transaction = Tran;
                    v_Count = cmd5.ExecuteNonQuery();
                    Tran.Commit();
                }
                else
                {
                    _Success = false;
                }
            }
            catch (Exception ex)
            {
                // Tran.Connection is null once a transaction has been committed or rolled back, so
                // the check skips a transaction left over from an earlier save or not yet started.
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
            }
            return _Success;
        }
        /// <summary>
        /// Writes one history row per grid row with a quantity above 0, inside the save
        /// transaction. Ordinal numbers count only those rows: if rows 0 and 2 have quantities,
        /// they get 1 and 2.
        /// </summary>
        private void InsertSalesintoHistory()
        {
            int ij = 0;
           
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToDecimal(dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim() : "0") > 0)
                {
                    //Insert into History
                    SqlCommand cmdhistry = new SqlCommand("SalesReturn_InsertHistory", Conn);
                    cmdhistry.CommandType = CommandType.StoredProcedure;
                    cmdhistry.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmdhistry.Parameters.Add("@P_SHOPNO", SqlDbType.Int).Value = ddlShopno.SelectedValue; 
                    cmdhistry.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                    cmdhistry.Parameters.Add("@P_Billno2", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["BILLNO2"].EditedFormattedValue.ToString();
                    cmdhistry.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                    cmdhistry.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = txtAccountCode.Text;
                    cmdhistry.Parameters.Add("@P_ItemCode", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ITEMCODE"].EditedFormattedValue.ToString();
                    // This reads the cell's stored Value rather than its edited text, so it needs
                    // the purchase rate the picker placed in the row.
                    cmdhistry.Parameters.Add("@P_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].Value.ToString().Trim().Trim());
                    cmdhistry.Parameters.Add("@P_SaleRate", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["SALERATE"].Value.ToString().Trim().Length>0? dataGridView1.Rows[i].Cells["SALERATE"].Value.ToString().Trim():"0"));
                    cmdhistry.Parameters.Add("@P_BasicRate", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["BASICRATE"].Value.ToString().Trim().Length>0? dataGridView1.Rows[i].Cells["BASICRATE"].Value.ToString().Trim():"0"));
                    cmdhistry.Parameters.Add("@P_Qty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_DiscPerc", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString() : "0");
                    // The header CD1 percentage is stored on every line, beside that row's own CD1
                    // amount.
                    cmdhistry.Parameters.AddWithValue("@P_CD1Perc", x_CD1Perc);
                    cmdhistry.Parameters.AddWithValue("@P_CD1Amt", Convert.ToDecimal(dataGridView1.Rows[i].Cells["CD1AMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CD1AMT"].EditedFormattedValue.ToString() : "0"));
                    cmdhistry.Parameters.Add("@P_GST", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_CGST", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["Cgst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["Cgst"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["CGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CGSTAMT"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_SGST", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["SGST"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["SGST"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["SGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["SGSTAMT"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_IGST", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["IGST"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["IGST"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["IGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["IGSTAMT"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.AddWithValue("@P_cess", Convert.ToDecimal(dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue.ToString() : "0"));
                    cmdhistry.Parameters.AddWithValue("@P_cessAMT", Convert.ToDecimal(dataGridView1.Rows[i].Cells["CESSAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CESSAMT"].EditedFormattedValue.ToString() : "0"));
                    cmdhistry.Parameters.Add("@P_Amount", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0");
                    cmdhistry.Parameters.Add("@P_UserId", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                    cmdhistry.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++ij;
                    cmdhistry.Transaction = Tran;
                    v_Count = cmdhistry.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Posts the return to the ledger, each entry inside the save transaction. The party, or
        /// CASH for a cash return, is credited with the rounded bill. SALE and each non-zero tax
        /// are debited, and each non-zero discount is credited. A round-off entry then balances the
        /// difference. Nothing is posted when the sale amount is 0.
        /// </summary>
        private void InsertLedgerForward()
        {
            if (x_SaleAmt != 0)
            {
                // Only the payment type text "CASH" (compared in upper case) credits the CASH
                // account; otherwise the party's account code is credited.
                InsertLedger(txtBillno.Text, ddlPymtType.SelectedItem.ToString().ToUpper() != "CASH" ? txtAccountCode.Text : "CASH",  "C", x_RndAmt, "By SalesReturn no " + txtBillno.Text);
                InsertLedger(txtBillno.Text, "SALE", "D", x_SaleAmt, "By SalesReturn no " + txtBillno.Text);
                if (x_DiscAmt != 0)
                {
                    InsertLedger(txtBillno.Text, "DISC", "C", x_DiscAmt, "By SalesReturn no " + txtBillno.Text);
                }
                if (x_CD1Amt != 0)
                    InsertLedger(txtBillno.Text, "DISC", "C", x_CD1Amt, "By Sales Billno (CD1) " + txtBillno.Text);

                if (x_CGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "CGST", "D", x_CGSTAMT, "By SalesReturn no " + txtBillno.Text);
                if (x_SGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "SGST", "D", x_SGSTAMT, "By SalesReturn no " + txtBillno.Text);
                if (x_IGSTAMT != 0)
                    InsertLedger(txtBillno.Text, "IGST", "D", x_IGSTAMT, "By SalesReturn no " + txtBillno.Text);
                if (x_CESSAMT != 0)
                    InsertLedger(txtBillno.Text, "CESS", "D", x_CESSAMT, "By SalesReturn Billno " + txtBillno.Text);
                // Debits are sale plus taxes, which equal the unrounded bill plus both discounts;
                // the round-off entry makes the sides equal. Example: bill 104.08 rounded to 104
                // gives a difference of −0.08, posted as a 0.08 credit to ROUNDOFF.
                if (x_RndAmt - x_BillAmt != 0)
                {
                    if ((x_RndAmt - x_BillAmt) < 0)
                    {
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "C", Math.Abs(x_RndAmt - x_BillAmt), "By SalesReturn no " + txtBillno.Text);
                    }
                    else
                    {
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "D", Math.Abs(x_RndAmt - x_BillAmt), "By SalesReturn no " + txtBillno.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one posted ledger entry dated on the return date, with the return number as voucher
        /// and SALESRTN as the source tag; the credit type is always "0". Needs the open connection
        /// and Tran from WriteSalesReturn.
        /// </summary>
        private void InsertLedger(string v_billno, string v_AccountCode,  string v_ttype, decimal v_amount, string v_description)
        {
            SqlCommand cmdins = new SqlCommand("LedgerInsert_Forward", Conn);
            cmdins.CommandType = CommandType.StoredProcedure;
            cmdins.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            cmdins.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            cmdins.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value= v_billno;
            cmdins.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = v_AccountCode;
            cmdins.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = v_ttype;
            cmdins.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = v_amount;
            cmdins.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = "0";
            cmdins.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = v_description;
            cmdins.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
            cmdins.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            cmdins.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "SALESRTN";
            cmdins.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID; 
            cmdins.Transaction = Tran;
            v_Count = cmdins.ExecuteNonQuery();
        }

        /// <summary>
        /// Calls the ledger reversal with only the financial year, the return number as voucher and
        /// the SALESRTN tag, the same keys InsertLedger writes, so the entries it targets are those
        /// of this return.
        /// </summary>
        private void InsertLedgerReverse()
        {
            SqlCommand cmdins = new SqlCommand("LedgerInsert_Reverse", Conn);
            cmdins.CommandType = CommandType.StoredProcedure;
            cmdins.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            cmdins.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtBillno.Text;
            cmdins.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "SALESRTN";
            cmdins.Transaction = Tran;
            v_Count = cmdins.ExecuteNonQuery();
        }
        /// <summary>
        /// Opens the item list for the selected shop, seeded with the text in the current cell.
        /// </summary>
        private void DisplayItemList()
        {
            Help_ItemList obj = new Help_ItemList(ddlShopno.SelectedValue.ToString(), dataGridView1.CurrentCell.EditedFormattedValue.ToString());
            obj.Closing += new CancelEventHandler(objItemList_Closing);
            obj.ShowDialog();
        }

        /// <summary>
        /// Places the chosen code in the cell and queues Tab, which ends the edit so CellEndEdit
        /// validates the code and opens the purchase picker.
        /// </summary>
        protected void objItemList_Closing(object sender, EventArgs e)
        {
            Help_ItemList obj = (Help_ItemList)sender;
            if (obj.v_KeyPressed == "ENTER" || obj.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = obj.v_ItemCode.ToUpper();
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// When the item master returns a new code, it goes into the current cell and two Tabs end
        /// the edit so the code is validated as if typed.
        /// </summary>
        protected void ObjItemMaster_Closing(object sender, EventArgs e)
        {
            ItemMaster obj = (ItemMaster)sender;
            if (!string.IsNullOrEmpty(obj.v_NewItemcode))
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = obj.v_NewItemcode;
                SendKeys.Send("{TAB 2}");
            }
        }
        /// <summary>
        /// Shared by the Save, Cancel and Delete buttons' Enter events, so Enter presses the
        /// focused button instead of becoming Tab.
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
        /// Standalone: focusing the number box resets the form for a new return. Called: the form
        /// closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
                txtBillno.Focus();
            else
                this.Close();
        }

        /// <summary>
        /// After confirmation, switches to mode 2 and clears the quantity of every row that has a
        /// purchase rate. It then recalculates, so all totals become 0, and saves, which reverses
        /// the old ledger and stock effects and skips the forward steps.
        /// </summary>
        private void DeleteSales()
        {
            DialogResult dlgRes = MessageBox.Show("Delete invoice ?", "Confirm deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dlgRes == DialogResult.Yes)
            {
                x_Recno = 2;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()))
                    {
                        dataGridView1.Rows[i].Cells["QTY"].Value = DBNull.Value;
                    }
                }
                // The header is saved with the emptied quantities' (zero) totals.
                RowCalculations();
                WriteSalesReturn();
            }
           // Runs whether or not deletion was confirmed; in standalone use this resets the form to
           // a new return.
           txtBillno.Focus();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSales();
        }

        /// <summary>
        /// Up moves back one control; Esc closes the form only when it was opened with a given
        /// return.
        /// </summary>
        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine)
            {
                this.Close();
            }
        }

        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine)
            {
                this.Close();
            }
        }

        private void btnDelete_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the Delete button deletes directly, because ProcessCmdKey does not turn
            // Enter into Tab while a button has focus.
            if (e.KeyCode == Keys.Return)
            {
                DeleteSales();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The date text box accepts only digits, backspace (8), '.', '-' and '/'.
        /// </summary>
        private void txtTransdate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsNumber(e.KeyChar)) && e.KeyChar != 8 && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-" && e.KeyChar.ToString() != "/")
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Esc closes the form and F1 opens the return lookup.
        /// </summary>
        private void txtBillno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.F1)
            {
                DisplaySalesReturn();
            }
        }

        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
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

        /// <summary>
        /// F1 lists accounts, and F3 opens the account master for users whose upper-case ID appears
        /// in the fixed string. Up turns off the name box's tab stop before Shift+Tab, so the name
        /// box is skipped on the way back.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.F1)
            {
                DisplayAccountList();
            }
            else if (e.KeyCode == Keys.F3 && "adminco001co002".ToUpper().Contains(MyGlobals.G_USERID.ToUpper()))
            {
                AccountMaster objAccount = new AccountMaster(txtAccountCode.Text);
                objAccount.ShowDialog();
            }
            else if (e.KeyCode == Keys.Up)
            {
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
            Help_Accounts obj = new Help_Accounts(txtAccountCode.Text, "100206");
            obj.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            obj.ShowDialog();
        }

        /// <summary>
        /// On Enter or double-click, copies the chosen account code and tabs on, so
        /// txtAccountCode_Leave validates it.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts obj = (Help_Accounts)sender;
            if (obj.v_KeyPressed == "ENTER" || obj.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = obj.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Validates the account and fills its address, state, GSTIN and card number, then
        /// recomputes taxes for its state. It is skipped when focus leaves by Shift+Tab. An unknown
        /// code shows an error, goes back to CASH and moves focus back one control.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            if (v_KeyPressed != "SHIFTKEY, SHIFT")
            {
                _Success = true;
                if (!string.IsNullOrEmpty(txtAccountCode.Text))
                {
                    try
                    {
                        DataTable dt = new DataTable();
                        Property.FY = MyGlobals.G_FY;
                        Property.ACCOUNTCODE = txtAccountCode.Text;
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        dt = ObjSml.Common_AccountDetails(Property);
                         // Loads the party's opening balance as of the return date, to be shown
                         // beside the address.
                         DataTable  ds = ObjSml.Accounts_OpeningBalance(Property);
                        if (dt.Rows.Count > 0)
                        {
                            if (x_Recno != 0 && ddlPymtType.SelectedIndex == 0 && txtAccountCode.Text.ToUpper().Trim() == "CASH")
                            {
                                //Retain name for cash in case pymt type selected as cash
                            }
                            else
                            {
                                txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                            }
                            txtAddress1.Text = dt.Rows[0]["ADDRESS1"].ToString();
                            txtAddress2.Text = dt.Rows[0]["ADDRESS2"].ToString();
                            txtAddress3.Text = dt.Rows[0]["ADDRESS3"].ToString();
                            
                            txtstatecode.Text = dt.Rows[0]["STATECODE"].ToString();
                            txtstatename.Text = dt.Rows[0]["STATENAME"].ToString();
                            txtGSTIN.Text = dt.Rows[0]["GSTIN"].ToString();
                            txtCCNO.Text = dt.Rows[0]["CCNO"].ToString();
                            // A party in another state (compared in upper case) switches the tax
                            // split to IGST. RowCalculations then runs at once because every row's
                            // tax changes.
                            if (txtstatecode.Text.ToUpper() != MyGlobals.G_STATECODE.ToUpper())
                                x_ExUP = true;
                            else
                                x_ExUP = false;
                            RowCalculations();
                            // Shows the balance without its sign, with Cr when negative and Dr
                            // otherwise: −250 displays as "250 Cr".
                            if (ds.Rows.Count > 0) txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(ds.Rows[0]["OPBALAMT"].ToString())).ToString() + (Convert.ToDecimal(ds.Rows[0]["OPBALAMT"].ToString()) < 0 ? " Cr" : " Dr");
                            if (_Success)
                            {
                                // For CASH, forces Cash payment and unlocks the name box. Focus
                                // moves there with the caret at the end so a customer name can be
                                // typed.
                                if (txtAccountCode.Text == "CASH")
                                {
                                    ddlPymtType.SelectedIndex = 0;
                                    txtAccountName.ReadOnly = false;
                                    if (txtAccountCode.Text == "CASH")
                                    {
                                        txtAccountName.Focus();
                                        SendKeys.Send("{END}");
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Invalid Account Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtAccountCode.Text = "CASH";
                            SendKeys.Send("+{TAB}");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (!_Success)
                        {
                            txtAccountCode.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In standalone use, entering the number box resets the form and proposes the next free
        /// number. End moves the caret after it unless the user arrived with Shift+Tab.
        /// </summary>
        private void txtBillno_Enter(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                Reset();
                txtBillno.Text = NextSalesReturnno();
                if(v_KeyPressed != "SHIFTKEY, SHIFT" ) SendKeys.Send("{end}");
            }
        }

        /// <summary>
        /// Loads the return whose number is in the box. A return from another shop is refused. An
        /// unknown number is replaced by the next free one, so the form starts a new return. A
        /// found return fills the header and grid, switches to update mode and applies the date
        /// lock and read-only rules.
        /// </summary>
        private void txtBillno_Leave(object sender, EventArgs e)
        {
            try
            {
                _LockedYN = false;
                DataSet ds = new DataSet();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.CFGVARNAME = "LTD_SALESRTN";
                DataTable dt = ObjSml.SalesReturn_SalesDetails(Property);
                DataTable dt2 = ObjSml.SalesReturn_SalesDetails2(Property);
                // Reads the LTD_SALESRTN config value through the CFGVARNAME set just above.
                DataTable dtsaledays = ObjSml.DrarobexConfig_VariableDetails(Property);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["shopno"].ToString() != ddlShopno.SelectedValue.ToString())
                    {
                        MessageBox.Show("You are selecting billno of other shop", "Unauthorised Access", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtBillno.Text = NextSalesReturnno();
                    }
                    else
                    {
                        // Mode 1 makes the next save reverse the stored effects and update the
                        // header.
                        x_Recno = 1;
                        x_UserID = dt.Rows[0]["USERID"].ToString();
                        X_accountcode = dt.Rows[0]["ACCOUNTCODE"].ToString();
                        _LockedYN = dt.Rows[0]["LOCKEDYN"].ToString() == "Y" ? true : false;
                        dtpTransdate.Value = Convert.ToDateTime(dt.Rows[0]["TRANSDATE"].ToString());
                        txtAccountCode.Text = dt.Rows[0]["ACCOUNTCODE"].ToString();
                        txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        txtAddress1.Text = dt.Rows[0]["ADDRESS1"].ToString();
                        txtAddress2.Text = dt.Rows[0]["ADDRESS2"].ToString();
                        txtAddress3.Text = dt.Rows[0]["ADDRESS3"].ToString();
                        txtstatecode.Text = dt.Rows[0]["statecode"].ToString();
                        txtstatename.Text = dt.Rows[0]["statename"].ToString();
                        txtRemarks.Text = dt.Rows[0]["remarks"].ToString();
                        txtCD1Perc.Text = dt.Rows[0]["cd1perc"].ToString();
                        // A stored P shows as Cash; any other code shows as Credit.
                        ddlPymtType.SelectedItem = dt.Rows[0]["PYMTTYPE"].ToString() == "P" ? "Cash" : "Credit";

                        if (txtstatecode.Text.ToUpper() != MyGlobals.G_STATECODE.ToUpper()) x_ExUP = true; else  x_ExUP = false;
                        Property.XDT1 = dtpTransdate.Value;
                        Property.ACCOUNTCODE = dt.Rows[0]["ACCOUNTCODE"].ToString();
                        DataTable opdt = ObjSml.Accounts_OpeningBalance(Property);
                        if (opdt.Rows.Count > 0) txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(opdt.Rows[0]["OPBALAMT"].ToString())).ToString() + (Convert.ToDecimal(opdt.Rows[0]["OPBALAMT"].ToString()) < 0 ? " Cr" : " Dr");

                        // Pads the loaded lines with blank rows: 12 lines get 38 more to reach 50,
                        // while 50 or more lines get only 2.
                        v_Count = dt2.Rows.Count < v_maxrows ? (v_maxrows - dt2.Rows.Count) : 2;
                        for (int i = 0; i < v_Count; i++)
                        {
                            dt2.Rows.Add();
                        }
                        dataGridView1.DataSource = dt2;

                        btnSave.Text = "&Update";
                        btnDelete.Enabled = true;
                        btnPrintBill.Visible = true;
                        // When opened with a given return the form is view-only: Save and Delete
                        // stay disabled.
                        if (v_CalledRoutine)
                        {
                            btnSave.Enabled =false;
                            btnDelete.Enabled = false;
                        }

                        // Fills the x_ totals from the loaded lines, so printing straight after
                        // loading uses correct figures.
                        RowCalculations();
                        if (v_ItemCode_Parameterized != null)
                        {
                            for (int i = 0; i < dt2.Rows.Count; i++)
                            {
                                if (dt2.Rows[i]["ITEMCODE"].ToString() == v_ItemCode_Parameterized)
                                {
                                    int ij = i;
                                    dataGridView1.CurrentCell = dataGridView1["ITEMCODE", ij];
                                    break;
                                }
                            }
                        }
                        // For users other than ADMIN, a return dated before the stored last return
                        // date is locked. With a last date of the 10th, a return of the 8th gives
                        // 2 days and is locked; a return on the 10th gives 0 and stays editable.
                        if (MyGlobals.G_USERID.ToUpper() != "ADMIN" && dtsaledays.Rows.Count > 0)
                        {
                            v_Ltd = Convert.ToDateTime(dtsaledays.Rows[0]["cfgvarvalue"].ToString());
                         v_daysdiff = v_Ltd - Convert.ToDateTime(dtpTransdate.Text); 
                            if (v_daysdiff.Days > 0)
                            {
                                btnSave.Enabled = false;
                                btnDelete.Enabled = false;
                                dataGridView1.ReadOnly = true;
                                this.Text += "-Unauthorised Access-SalesReturn locked for editing";
                            }
                        }
                    }
                }
                else
                {
                    txtBillno.Text = NextSalesReturnno();
                }
                if (MyGlobals.G_READONLY == true)
                {
                    btnSave.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void txtBillno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplaySalesReturn();
        }

        /// <summary>
        /// Esc closes the form. Up and Down are swallowed so they step back a field instead of
        /// changing the date.
        /// </summary>
        private void dtpTransdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");
            }
        }

        private void txtOthAmt_Leave(object sender, EventArgs e)
        {
            RowCalculations();
        }

        private void txtOthAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
        }

        /// <summary>
        /// Return numbers are per shop, so changing the shop fetches that shop's next number.
        /// </summary>
        private void ddlShopno_SelectionChangeCommitted(object sender, EventArgs e)
        {
            txtBillno.Text = NextSalesReturnno();
        }

        /// <summary>
        /// The column heading defines the print width v_len; the = and - rules are built to the
        /// same length.
        /// </summary>
        private void PrintHead()
        {
            pctr = 1;
            v_head1 = "Sr|ITEM |PRODUCT DESCRIPTION      |HSNCODE |Billno    |BillDate  | RTN QTY|     RATE| TAXABLE|CGST%|SGST%| TOTALAMT";
            v_len = v_head1.Length;
            v_hl = "=".PadRight(v_len, '=');
            v_hll = "-".PadRight(v_len, '-');
        }
        /// <summary>
        /// Writes the invoice title, firm and party block and the column heading into the print
        /// file. Left-column texts are padded or cut to exactly 52 characters, then "|" and the
        /// right-column text follow. It resets lctr for PrintDetails.
        /// </summary>
        private void PrintHeading()
        {

            v_dline = "Sales Return Invoice";
            // Centres by left-padding to half the spare width plus the text: with v_len 120 and a
            // 20-character title, the padded width is 50 + 20 = 70.
            v_dline = v_dline.PadLeft((((v_len - v_dline.Length) / 2) + v_dline.Length), ' ');
            // The title is prefixed with a non-printing control character for the printer.
            sw.WriteLine(((char)(15)) + " " + v_dline);


            v_dline = "".PadRight(v_dline.Length, '=');
            v_dline = v_dline.PadLeft((((v_len - v_dline.Length) / 2) + v_dline.Length), ' ');
            sw.WriteLine((v_dline));

            v_dline = MyGlobals.G_FIRMNAME.PadRight(52, ' ').Substring(0,52) + "| Return " + txtBillno.Text + " Dated " + dtpTransdate.Value.Date.ToString("dd.MM.yyyy");
            sw.WriteLine((v_dline));
            v_dline = MyGlobals.G_ADDRESS1.Trim();
            if (MyGlobals.G_ADDRESS2.Trim().Length != 0) v_dline += ", " + MyGlobals.G_ADDRESS2.Trim();
            if (MyGlobals.G_ADDRESS3.Trim().Length != 0) v_dline += ", " + MyGlobals.G_ADDRESS3.Trim();
            v_dline += "-" + MyGlobals.G_STATECODE;
            v_dline = v_dline.PadRight(52, ' ') + "| EmpCode " + txtAccountCode.Text;
            sw.WriteLine((v_dline));
            v_dline = "Phone " + MyGlobals.G_PHONENO;
            v_dline = v_dline.PadRight(52, ' ') + "| Sale To " + txtAccountName.Text;
            sw.WriteLine((v_dline));
            v_dline = ("FoodLic " + MyGlobals.G_FLNO).PadRight(52, ' ').Substring(0, 52) + "|".PadRight(9, ' ') + txtAddress1.Text;
            sw.WriteLine((v_dline));
            v_dline = ("GSTIN " + MyGlobals.G_GSTIN).PadRight(52, ' ').Substring(0, 52) + "| Card no ".PadRight(9, ' ') + txtCCNO.Text;
            sw.WriteLine((v_dline));

            sw.WriteLine((v_hll));
            sw.WriteLine((v_head1));
            sw.WriteLine((v_hll));
            lctr = 0;
        }

        /// <summary>
        /// Prints one line per grid row that has an item code and a non-zero quantity, numbered
        /// from 1 over printed lines only. Totals, remarks, the tax breakup and the signature block
        /// follow, and dt2 must come from the database with the grid's column names.
        /// </summary>
        private void PrintDetails(DataTable dt2)
        {
            int istr = 0;
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(dt2.Rows[i]["ITEMCODE"].ToString().Trim()))
                {
                    //do nothing
                }
                else
                {
                    if (Convert.ToDecimal(dt2.Rows[i]["QTY"].ToString().Trim().Length != 0 ? dt2.Rows[i]["QTY"].ToString() : "0") == 0) continue;
                    istr = istr + 1;
                    v_brate = Convert.ToDecimal(dt2.Rows[i]["BASICRATE"].ToString().Trim().Length != 0 ? dt2.Rows[i]["BASICRATE"].ToString() : "0");
                    v_srate = Convert.ToDecimal(dt2.Rows[i]["SALERATE"].ToString().Trim().Length != 0 ? dt2.Rows[i]["SALERATE"].ToString() : "0");
                    v_Qty = Convert.ToDecimal(dt2.Rows[i]["QTY"].ToString().Trim().Length != 0 ? dt2.Rows[i]["QTY"].ToString() : "0");
                    v_DiscPerc = Convert.ToDecimal(dt2.Rows[i]["DISCPERC"].ToString().Trim().Length != 0? dt2.Rows[i]["DISCPERC"].ToString():"0"); 
                    v_DiscAmt = Convert.ToDecimal(dt2.Rows[i]["DISCAMT"].ToString().Trim().Length != 0? dt2.Rows[i]["DISCAMT"].ToString():"0");
                    v_GST = Convert.ToDecimal(dt2.Rows[i]["gst"].ToString().Trim().Length != 0? dt2.Rows[i]["gst"].ToString():"0");
                    v_CGST = Convert.ToDecimal(dt2.Rows[i]["cgst"].ToString().Trim().Length != 0? dt2.Rows[i]["cgst"].ToString():"0");
                    v_SGST = Convert.ToDecimal(dt2.Rows[i]["Sgst"].ToString().Trim().Length != 0? dt2.Rows[i]["Sgst"].ToString():"0");
                    v_IGST = Convert.ToDecimal(dt2.Rows[i]["Igst"].ToString().Trim().Length != 0? dt2.Rows[i]["Igst"].ToString():"0");
                    v_CGSTAMT = Convert.ToDecimal(dt2.Rows[i]["CGSTAMT"].ToString().Trim().Length != 0? dt2.Rows[i]["CGSTAMT"].ToString():"0");
                    v_SGSTAMT = Convert.ToDecimal(dt2.Rows[i]["SGSTAMT"].ToString().Trim().Length != 0? dt2.Rows[i]["SGSTAMT"].ToString():"0");
                    v_IGSTAMT = Convert.ToDecimal(dt2.Rows[i]["IGSTAMT"].ToString().Trim().Length != 0? dt2.Rows[i]["IGSTAMT"].ToString():"0");
                    v_Amount= Convert.ToDecimal(dt2.Rows[i]["AMOUNT"].ToString().Trim().Length != 0? dt2.Rows[i]["AMOUNT"].ToString():"0");
                 
                    v_dline = istr.ToString().PadRight(2, ' ') + "|";
                    // Padding before Substring keeps the cut from failing on short values: the
                    // code prints as its first 5 characters and the name as its first 25.
                    v_dline += dt2.Rows[i]["ITEMCODE"].ToString().PadRight(20, ' ').Substring(0, 5) + "|";
                    v_dline += dt2.Rows[i]["ITEMNAME"].ToString().PadRight(30, ' ').Substring(0, 25) + "|";
                    v_dline += dt2.Rows[i]["HSNCODE"].ToString().PadRight(8, ' ').Substring(0, 8) + "|";
                    v_dline += dt2.Rows[i]["billno2"].ToString() + "|";
                    v_dline += Convert.ToDateTime(dt2.Rows[i]["transdate"].ToString()).ToString("dd/MM/yyyy") + "|";
                    v_dline += (v_Qty != 0 ? v_Qty.ToString() : "").PadLeft(8, ' ') + "|";
                    v_dline += (v_srate != 0 ? v_srate.ToString("0.000") : "").PadLeft(9, ' ') + "|";
                    // The taxable column is quantity × rate minus item discount, without CD1; it
                    // stays blank when quantity × rate is 0.
                    v_dline += (v_Qty * v_brate != 0 ? (v_Qty * v_brate - v_DiscAmt).ToString("0.00") : "").PadLeft(8, ' ') + "|";
                    v_dline += (v_CGST != 0 ? v_CGST.ToString("0.00").PadLeft(5, ' ') : "".PadLeft(5, ' ')) + "|";
                    v_dline += (v_SGST != 0 ? v_SGST.ToString("0.00").PadLeft(5, ' ') : "".PadLeft(5, ' ')) + "|";
                    // The line total adds the CGST, SGST and IGST amounts to the taxable column;
                    // cess is not included here.
                    v_dline += (v_Qty * v_brate != 0 ? (v_Qty * v_brate - v_DiscAmt + v_CGSTAMT + v_SGSTAMT + v_IGSTAMT).ToString("0.00") : "").PadLeft(9, ' ');
                    sw.WriteLine(v_dline);
                }
            }

            // Adds blank lines from lctr up to 2; PrintHeading sets lctr to 0, so two lines are
            // written.
            for (int j = lctr; j < 2; j++)
            {
                sw.WriteLine();
            }
            sw.WriteLine(v_hll);

            // Remarks are padded to 350 characters so fixed 85-character slices can sit beside the
            // totals; the slices starting at 0, 85 and 255 are printed.
            v_remarks = txtRemarks.Text;
            v_remarks = v_remarks.PadRight(350, ' ');
            v_dline = v_remarks.Substring(0, 85) + ("SUB TOTAL  AMT    :".PadLeft(21, ' ') + x_SaleAmt.ToString().PadLeft(9, ' '));
            sw.WriteLine((v_dline));
            v_dline = v_remarks.Substring(85, 85) + ("DISCOUNT   AMT    :".PadLeft(21, ' ') + x_DiscAmt.ToString().PadLeft(9, ' '));
            sw.WriteLine((v_dline));
            v_dline = v_remarks.Substring(170, 85);
            // The printed taxable total is sale minus item discount and does not subtract CD1.
            x_netamt = x_SaleAmt - x_DiscAmt;
            v_dline = v_remarks.Substring(255, 85);
            v_dline += ("TAXABLE    AMT    :".PadLeft(21, ' ') + x_netamt.ToString().PadLeft(9, ' '));
            sw.WriteLine((v_dline));
            v_dline = ("GST        AMT    :".PadLeft(106, ' ') + ((x_CGSTAMT + x_SGSTAMT + x_IGSTAMT)).ToString("0.00").PadLeft(9, ' '));
            sw.WriteLine((v_dline));
            v_dline = ("CESS       AMT    :".PadLeft(106, ' ') + (x_CESSAMT).ToString("0.00").PadLeft(9, ' '));
            sw.WriteLine((v_dline));
            v_dline = ("GRAND TOTAL".PadLeft(98, ' '));
            // The round-off appears in brackets before the rounded total: a bill of 104.08 prints
            // "(-0.08):" followed by 104.00.
            if (x_RndAmt != 0)
            {

                decimal v_RndOff = x_RndAmt - x_BillAmt;
                v_dline += "(" + v_RndOff.ToString("0.00").PadLeft(5, ' ') + "):";
                v_dline += (x_RndAmt.ToString("0.00")).PadLeft(9, ' ');
            }
            else
                v_dline +=" ".PadLeft(8, ' ') + ":";
            sw.WriteLine((v_dline));
            sw.WriteLine((v_hl));
            v_dline = " GST% TaxableAmt  CGST%    CGSTAmt  SGST%    SGSTAmt  IGST%    IGSTAmt  Cess%    CessAmt  ITEMS";
            v_dline += "".PadRight(8, ' ');
            sw.WriteLine((v_dline));
            // Prints one breakup line per row with a non-blank bill number; each line holds the
            // GST slab's taxable amount, the tax rates and amounts, and the item count.
            for (int i = 0; i < dtbreakup.Rows.Count; i++)
            {
                v_dline = string.Empty;
                if(!string.IsNullOrEmpty(dtbreakup.Rows[i]["billno"].ToString().Trim()))
                {
                v_dline = Convert.ToDecimal(dtbreakup.Rows[i]["gst"].ToString()).ToString("0.00").PadLeft(5, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["taxableamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["cgst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["cgstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["sgst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["sgstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["igst"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["igstamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                    v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["cess"].ToString()).ToString("0.00").PadLeft(7, ' ');
                    v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["cessamt"].ToString()).ToString("0.00").PadLeft(11, ' ');
                v_dline += Convert.ToDecimal(dtbreakup.Rows[i]["itcount"].ToString()).ToString("0").PadLeft(6, ' ');
                sw.WriteLine((v_dline));
                }
            }
            sw.WriteLine((""));
            sw.WriteLine(("Authorised Signature                                        Customer's Signature"));
            sw.WriteLine("All Disputes subject to Springfield Jurisdiction.");
            sw.WriteLine((""));
            // The firm name is wrapped in two printer escape sequences and right-aligned to the
            // print width.
            v_dline = "for " + "\x1B" + "E" + MyGlobals.G_FIRMNAME + "\x1B" + "F";
            v_dline = v_dline.PadLeft(v_len, ' ');
            sw.WriteLine(v_dline);
            sw.WriteLine((MyGlobals.G_USERNAME + " " + DateTime.Now.ToString()));
            sw.WriteLine((" "));
            sw.WriteLine((" "));
        }
        
        private void txtCD1Perc_Leave(object sender, EventArgs e)
        {
            RowCalculations();
        }

        /// <summary>
        /// After confirmation, DOS mode prints the text invoice. Laser mode opens the QR report
        /// when the party has a GSTIN and the plain report otherwise. Cancel is clicked afterwards
        /// either way, which resets a standalone form or closes a called one.
        /// </summary>
        private void btnPrintBill_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Print Bill ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (rbtnDosPrint.Checked)
                {
                    PrintInvoice();
                }
                else  if (txtGSTIN.Text.Trim().Length != 0)
                {
                    RenlaVel.Reports.Report_SalesRtnInvoiceQR objSales = new RenlaVel.Reports.Report_SalesRtnInvoiceQR(txtBillno.Text);
                    objSales.ShowDialog();
                }
                else
                {
                    RenlaVel.Reports.Report_SalesRtnInvoice objSales = new RenlaVel.Reports.Report_SalesRtnInvoice(txtBillno.Text,x_Recno);
                    objSales.ShowDialog();
                }
            }
            btnCancel.PerformClick();
        }

        /// <summary>
        /// Rebuilds the text invoice from the saved database rows, not the grid, in a per-user file
        /// that is overwritten on each print. It then sends the file raw to the default printer.
        /// With no header row found, the file stays empty but is still sent.
        /// </summary>
        private void PrintInvoice()
        {
            v_prnfilename = "C:\\ASPLREPORTS\\SalesReturn_" + MyGlobals.G_USERID.ToUpper() + ".TXT";
            sw = new StreamWriter(v_prnfilename);
            DataSet ds = new DataSet();
            Property.FY = MyGlobals.G_FY;
            Property.BILLNO = txtBillno.Text;
            // BILLNO2 is set to the return number as well, for the tax breakup lookup.
            Property.BILLNO2 = txtBillno.Text;
            DataTable dt = ObjSml.SalesReturn_SalesDetails(Property);
            DataTable dt2 = ObjSml.SalesReturn_SalesDetails2(Property);
            dtbreakup = ObjSml.Sales_Breakup(Property);
            if (dt.Rows.Count > 0)
            {
                PrintHead();
                PrintHeading();
                PrintDetails(dt2);
            }
            // The writer is closed before sending so all buffered text is in the file the printer
            // receives.
            sw.Close();
            sw.Dispose();
            RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, v_prnfilename);
        }

        private void ddlPymtType_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ddlPymtType.SelectedIndex == 0)
            {
                
            }
        }
    }
}
