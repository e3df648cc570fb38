/*
 * Runs a Windows Forms sales-bill entry screen in which each bill line is typed into a grid bound
 * to a fixed-size table, and item details, stock batches and config values come from lookup calls
 * on ObjSml. A single Property object is reused as the parameter holder for every lookup, so the
 * fields each call needs are set just before that call. Typing an item code fills the row and
 * opens a stock dialog; the batch picked there sets v_BQty, which the later quantity edit is
 * checked against. Navigation is largely scripted with SendKeys, and ProcessCmdKey turns Enter
 * into Tab. Saving recalculates totals, applies credit limits, then writes and prints the bill.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;

using ZenviLin;
using RenlaVelPal;
using Excel = Microsoft.Office.Interop.Excel;
using QRCoder;
using Newtonsoft.Json;

namespace RenlaVel
{
    public partial class Sales : Form
    {
        # region data members
        /// <summary>
        /// Table field that none of the methods below read or fill; the grid's rows come from
        /// InitSales instead.
        /// </summary>
        private DataTable dtbreakup = new DataTable();

        /// <summary>
        /// Number of blank rows InitSales pre-creates, which caps how many lines a bill can hold in
        /// the grid.
        /// </summary>
        int v_maxrows = 50;

        SqlConnection Conn = new SqlConnection();
        RenlaVelPal.PropertyCls Property = new RenlaVelPal.PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        /// <summary>
        /// v_KeyPressed holds the text of the last key seen by the grid's KeyDown handler and is
        /// read by CellEnter; O_ItemCode holds a row's item code as it was when the cell was
        /// entered, so CellEndEdit can tell whether it changed.
        /// </summary>
        string v_bt = "S", X_accountcode = string.Empty, v_KeyPressed = string.Empty,
               O_ItemCode = string.Empty, v_ButtonPressed = string.Empty;

        bool vf = false;
        /// <summary>
        /// Set only by the constructors that open an existing bill; Reset and btnSave_Click act
        /// differently when it is true.
        /// </summary>
        bool v_CalledRoutine = false;
        bool _Success = true;
        /// <summary>
        /// True while the user works inside the grid; set on grid Enter and cleared by Escape in
        /// column 0, and CellEnter only opens the item list automatically while it is set.
        /// </summary>
        bool _DataGridActive = false;
        bool x_ExUP = false;
        /// <summary>
        /// Item code handed in by the three-argument constructor; DisplayStock later reuses this
        /// field as a scratch variable, so that value is replaced once stock is shown.
        /// </summary>
        string v_ItemCode_Parameterized = null;
        DateTime v_Ltd = Convert.ToDateTime(DateTime.Today.Date);
        /// <summary>
        /// Reset sets this back to true; when false, btnSave_Click skips the per-account credit
        /// limit check.
        /// </summary>
        bool _CheckMaxCrdYN = true;
        #endregion


        #region constructors
        public Sales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing bill: the bill number is placed in the box and two Enter keystrokes
        /// are queued, which ProcessCmdKey turns into Tab moves once the form is processing keys.
        /// </summary>
        public Sales(string p_billno)
        {
            InitializeComponent();
            // Reset runs before v_CalledRoutine is set, so this first reset still takes the branch
            // that disables Delete.
            Reset();
            v_CalledRoutine = true;
            txtBillno.Text = p_billno;
            SendKeys.Send("{ENTER 2}");
        }

        /// <summary>
        /// Like the bill-number constructor, but it also fixes the shop and passes an item code,
        /// and queues five Enter keystrokes instead of two.
        /// </summary>
        public Sales(string p_shopno, string p_billno, string p_itemcode)
        {
            InitializeComponent();
            Reset();
            v_CalledRoutine = true;
            // Assigned after Reset because Reset sets x_Shopno to the global shop number and would
            // overwrite the value passed in.
            x_Shopno = p_shopno;
            txtBillno.Text = p_billno;
            v_ItemCode_Parameterized = p_itemcode;
            SendKeys.Send("{ENTER 5}");

        }
        # endregion

        # region UserDefinedFunctions

        /// <summary>
        /// Builds the grid's backing table: 21 typed columns covering item, rates, quantity,
        /// discounts, GST split and amount, then v_maxrows blank rows, so the grid always shows 50
        /// empty lines whose cells all start as DBNull.
        /// </summary>
        private DataTable InitSales()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("ItemCode", typeof(string));
            dt.Columns.Add("ItemName", typeof(string));
            dt.Columns.Add("hsncode", typeof(string));
            dt.Columns.Add("uom", typeof(string));
            dt.Columns.Add("PurchRate", typeof(decimal));
            dt.Columns.Add("SaleRate", typeof(decimal));
            dt.Columns.Add("BasicRate", typeof(decimal));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Columns.Add("DiscPerc", typeof(decimal));
            dt.Columns.Add("DiscAmt", typeof(decimal));
            dt.Columns.Add("CD1Amt", typeof(decimal));
            dt.Columns.Add("GST", typeof(decimal));
            dt.Columns.Add("CGST", typeof(decimal));
            dt.Columns.Add("CGSTAMT", typeof(decimal));
            dt.Columns.Add("SGST", typeof(decimal));
            dt.Columns.Add("SGSTAMT", typeof(decimal));
            dt.Columns.Add("IGST", typeof(decimal));
            dt.Columns.Add("IGSTAMT", typeof(decimal));
            dt.Columns.Add("CESS", typeof(decimal));
            dt.Columns.Add("CESSAMT", typeof(decimal));
            dt.Columns.Add("Amount", typeof(decimal));
            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow dr = dt.NewRow();

                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the form to a blank new-bill state: clears counters, account and credit fields,
        /// text boxes and grid, and restores default payment and credit types and today's date.
        /// </summary>
        private void Reset()
        {
            x_Recno = 0;
            // New bills belong to the logged-in shop; the three-argument constructor replaces this
            // afterwards.
            x_Shopno = MyGlobals.G_SHOPNO;
            x_ItCount = 0;
            _CheckMaxCrdYN = true;

            // The global purchase limit is copied in while the per-account limits are zeroed; a
            // zero x_MaxCrdAmtAllowed later turns off the account limit check on save.
            x_MaxPurchAmtGlobal = MyGlobals.G_MAXCRDAMTGLOBAL;
            x_MaxCrdAmtLed = x_MaxCrdAmtAllowed = x_OpBalAmt = 0;
            v_bt = "S";
            X_accountcode = string.Empty;
            x_UserID = string.Empty;

            this.Text = "Sales - " + MyGlobals.G_USERNAME;
            toolStripStatusLabel1.Text = string.Empty;

            ddlPymtType.SelectedIndex = 1;
            ddlCreditType.SelectedIndex = 0;
            dtpTransdate.Text = DateTime.Today.ToShortDateString();
            Utility.ClearTexBoxes(this);

            txtAccountName.ReadOnly = true;
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            btnPrintBill.Visible = false;
            // A bill opened through a parameterized constructor keeps Delete enabled; a fresh
            // entry screen has nothing to delete yet.
            if (!v_CalledRoutine)
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = false;
                btnSave.Text = "&Save";
            }
            dataGridView1.ReadOnly = false;

            // A new table is bound on every reset, so lines from the previous bill are dropped
            // instead of cleared one by one.
            dataGridView1.DataSource = InitSales();
            // Read-only mode takes precedence over every Save setting made above, because this
            // check runs last.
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
        /// Asks for the next bill number in the current financial year and returns the BILLNO of
        /// the first row, or an empty string when the lookup returns no rows.
        /// </summary>
        private string NextSalesBillno()
        {
            DataTable dt = new DataTable();
            Property.FY = MyGlobals.G_FY;
            dt = ObjSml.Sales_NextBillno(Property);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["BILLNO"].ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        private void Sales_Load(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                // On a fresh screen, queued keys move focus one field on and press End.
                SendKeys.Send("{tab}{end}");
            }
            // When today lies outside the financial year, the transaction date defaults to the
            // year's last day so new bills stay inside the year.
            if (DateTime.Today < Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM)
                || DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                dtpTransdate.Text = MyGlobals.G_FINANCIALYEARTO;
            }

            //Printer Details..
            Property.CFGVARNAME = MyGlobals.G_USERID + "_SALESPRINTER";
            // The per-user printer setting picks the print mode: the value "DOS" selects DOS
            // printing, any other value selects display-and-print, and a missing row leaves the
            // radio buttons as they were.
            DataTable dt = ObjSml.DrarobexConfig_VariableDetails(Property);
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["cfgvarvalue"].ToString() == "DOS")
                    rbtnDosPrint.Checked = true;
                else
                    rbtnDisplaynPrint.Checked = true;
            }
            //Maxcrd amt..
            Property.CFGVARNAME = "A_MAXCRDAMTUSER_" + MyGlobals.G_USERID;
            // Per-user credit limit from config; if the stored value is not a valid decimal,
            // Convert.ToDecimal throws here, and Load has no try block around it.
            dt = ObjSml.DrarobexConfig_VariableDetails(Property);
            if (dt.Rows.Count > 0)
            {
                MyGlobals.G_MAXCRDAMTUSER = Convert.ToDecimal(dt.Rows[0]["cfgvarvalue"].ToString());
            }
        }

        /// <summary>
        /// Shows the bill list as a modal dialog; the result is read in ObjSalesList_Closing, which
        /// is hooked up before ShowDialog so it runs when the list closes.
        /// </summary>
        private void DisplaySalesList()
        {
            Help_Sales ObjSalesList = new Help_Sales(MyGlobals.G_SHOPNO, 500, string.Empty);
            ObjSalesList.Closing += new System.ComponentModel.CancelEventHandler(ObjSalesList_Closing);
            ObjSalesList.ShowDialog();
        }

        protected void ObjSalesList_Closing(object sender, EventArgs e)
        {
            Help_Sales ObjF = (Help_Sales)sender;

            // Only an ENTER or DOUBLECLICK close counts as a choice; any other close leaves the
            // bill number unchanged.
            if (ObjF.v_KeyPressed == "ENTER" || ObjF.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{f2}");
                txtBillno.Text = ObjF.v_Billno;
                // After the chosen bill number is written, a queued Tab moves focus onward from
                // the box.
                SendKeys.Send("{tab}");
            }
        }
        /// <summary>
        /// Blanks every cell of the current row except column 0, so the typed item code survives
        /// while its name, rates and amounts are wiped.
        /// </summary>
        private void InitDataGridView1()
        {
            for (int i = 1; i < dataGridView1.ColumnCount; i++)
            {
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        # endregion

        # region eventhandlers

        /// <summary>
        /// Runs after a grid cell is committed and acts on the column that was edited: item code
        /// fills the row and opens stock, quantity is checked against stock, sale rate derives the
        /// basic rate, and any change to an amount-related column recalculates the row.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "ITEMCODE")
                {
                    // If a row that already had an item now holds a different code, the old item's
                    // values are cleared first, so no rates from the previous item remain.
                    if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper() != O_ItemCode && !string.IsNullOrEmpty(O_ItemCode))
                    {
                        InitDataGridView1();
                    }
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        DataTable dt = new DataTable();
                        // The code is stored upper-cased so later comparisons with O_ItemCode,
                        // which is also upper-cased, line up.
                        dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                        dt = ObjSml.Common_ItemDetails(Property);
                        if (dt.Rows.Count > 0)
                        {
                            dataGridView1.CurrentRow.Cells["ITEMNAME"].Value = dt.Rows[0]["ITEMNAME"].ToString();
                            dataGridView1.CurrentRow.Cells["hsncode"].Value = dt.Rows[0]["hsncode"].ToString();
                            // GST and CESS are taken from the item master only when the row's GST
                            // is empty or zero, so rates already in the row, such as those copied
                            // from the stock dialog, are kept.
                            if (Convert.ToDecimal(dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["GST"].Value) == 0)
                            {
                                dataGridView1.CurrentRow.Cells["GST"].Value = Convert.ToDecimal(dt.Rows[0]["GST"].ToString().Trim().Length == 0 ? "0" : dt.Rows[0]["GST"].ToString());
                                dataGridView1.CurrentRow.Cells["CESS"].Value = Convert.ToDecimal(dt.Rows[0]["CESS"].ToString().Trim().Length == 0 ? "0" : dt.Rows[0]["CESS"].ToString());
                            }
                            DisplayStock();
                        }
                        else
                        {
                            MessageBox.Show("Invalid Item Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // An unknown code is removed from the row and the stock dialog is not
                            // opened.
                            dataGridView1.CurrentRow.Cells["ITEMCODE"].Value = DBNull.Value;
                        }
                    }
                }
                if (dataGridView1.Columns[e.ColumnIndex].Name == "QTY")
                {
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim()))
                    {
                        // v_BQty is the balance of the batch picked in the stock dialog; for
                        // example, a balance of 6 and a typed 8 shows the warning, clears the row
                        // apart from its code and sends Home, while a quantity of 0 is always let
                        // through.
                        v_Qty = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString());
                        if (v_Qty != 0 && v_Qty > v_BQty)
                        {
                            MessageBox.Show("available stock is only " + v_BQty, "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            InitDataGridView1();
                            SendKeys.Send("{home}");
                        }
                        else
                        {
                            // Ten queued Tabs skip the columns that need no typing after a valid
                            // quantity.
                            SendKeys.Send("{TAB 10}");
                        }
                    }
                }
                if (dataGridView1.Columns[e.ColumnIndex].Name == "SALERATE")
                {
                    v_GST = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim());
                    v_CESS = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["CESS"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["CESS"].EditedFormattedValue.ToString().Trim());
                    v_srate = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["SALERATE"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["SALERATE"].EditedFormattedValue.ToString().Trim());
                    // Sale rate includes tax, so the basic rate strips GST and CESS out: sale 118
                    // with GST 18 and CESS 0 gives 118 / (0.18 + 1) = 100.0000 after rounding to
                    // four places. When the sale rate is 0, v_brate keeps its value from the
                    // previous calculation.
                    if (v_srate != 0)
                        v_brate = v_srate / ((v_GST + v_CESS) / 100 + 1);

                    dataGridView1.CurrentRow.Cells["BASICRATE"].Value = Math.Round(v_brate, 4);
                }

                // A substring test against the joined text QTYDISCPERCDISCAMTSALERATE, so
                // RowCalculations runs for any column whose upper-cased name appears in it, which
                // covers QTY, DISCPERC, DISCAMT and SALERATE.
                if ("QTYDISCPERCDISCAMTSALERATE".Contains(dataGridView1.Columns[e.ColumnIndex].Name.ToUpper()))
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
        /// Remembers the item code as it stood on entry, for CellEndEdit, and can open the item
        /// list automatically on an empty item cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.Contains("ITEMCODE"))
                {
                    // A DBNull cell gives an empty string here, so an empty row records an empty
                    // O_ItemCode and CellEndEdit skips the clearing step.
                    O_ItemCode = dataGridView1.CurrentRow.Cells["ITEMCODE"].Value.ToString().ToUpper();
                    if (_DataGridActive)
                    {
                        // The list opens by itself only when the grid is active, the auto-help
                        // button text contains ON, the cell is empty and the last key was not an
                        // arrow or paging key, so scrolling through empty rows does not open it on
                        // every row.
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "ITEMCODE" && btnAutoItemHelpYN.Text.Contains("ON")
                            && string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) && v_KeyPressed != "UP" && v_KeyPressed != "DOWN" && v_KeyPressed != "PAGEUP" && v_KeyPressed != "NEXT")
                            DisplayItemList();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows conversion errors, such as text typed into a decimal column, and queues Escape to
        /// cancel the bad edit.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.ToString(), "Input error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            SendKeys.Send("{ESC}");
        }

        private void dataGridView1_Enter(object sender, System.EventArgs e)
        {
            try
            {
                // Lines cannot be entered before an account is chosen; focus goes back to the
                // account code box.
                if (string.IsNullOrEmpty(txtAccountCode.Text))
                {
                    MessageBox.Show("Enter a valid account code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus();
                }
                else
                {
                    _DataGridActive = true;

                    // When x_Recno is 1 and x_ItCount is greater than zero, the cursor jumps to
                    // column 0 of row index x_ItCount; with 3 loaded lines it lands on the fourth,
                    // first empty, row.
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
        /// Records each key for CellEnter and handles grid shortcuts: F1 opens the item list, F3
        /// opens the item master for ADMIN, Escape steps back to the row start and then out of the
        /// grid, and Down or Tab-like keys trigger the helpers below. Only the first matching
        /// branch runs.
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
                else if (e.KeyCode == Keys.F3 && MyGlobals.G_USERID.ToUpper() == "ADMIN"
                    && (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ITEMCODE"
                    || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "SALERATE"))
                {
                    // The item master gets the row's item code and purchase rate, with an empty
                    // rate passed as 0.
                    ItemMaster ObjItemMaster = new ItemMaster(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString(), Convert.ToDecimal(dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString()));
                    ObjItemMaster.Closing += new System.ComponentModel.CancelEventHandler(ObjItemMaster_Closing);
                    ObjItemMaster.ShowDialog();
                }

                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE") && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) && (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT"))
                {
                    // Leaving a filled item code cell by Tab, Enter or Right opens the stock
                    // dialog from here as well as from CellEndEdit.
                    DisplayStock();
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    // Clearing the flag stops CellEnter from opening the item list while focus is
                    // outside the grid.
                    _DataGridActive = false;
                    btnSave.Focus();
                }
                else if (e.KeyCode == Keys.Down && dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
                {
                    // Moving down onto an empty row sends Home so entry starts at the row's first
                    // column.
                    if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[dataGridView1.CurrentCell.ColumnIndex].EditedFormattedValue.ToString()))
                        SendKeys.Send("{HOME}");
                }
                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTY" && (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT"))
                {
                    // After a quantity, seven Tabs jump ahead over columns that need no input.
                    SendKeys.Send("{TAB 7}");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Draws a 1-based row number in each row header, zero-padded to the width of the row
        /// count: with 50 rows, the fifth row shows 05.
        /// </summary>
        private void dataGridView1_RowPostPaint(System.Object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
        {
            String strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridView1.RowCount.ToString().Length)

                strRowNumber = "0" + strRowNumber;
            System.Drawing.SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);

            // The header only ever grows, to fit the widest number drawn plus 20 pixels.
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
            System.Drawing.Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));

        }

        /// <summary>
        /// Loads the stock batches for the current cell's item, reduces each batch by the
        /// quantities already used on other lines of this bill, and shows the result in the modal
        /// StockSales dialog for picking a batch.
        /// </summary>
        private void DisplayStock()
        {
            try
            {
                DataTable dt = new DataTable();

                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                // A new bill (x_Recno 0) reads stock from the logged-in shop; a loaded bill reads
                // it from the bill's own shop.
                Property.SHOPNO = x_Recno == 0 ? MyGlobals.G_SHOPNO : x_Shopno;
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                Property.SELECTALLYN = "N";

                dt = ObjSml.Sales_StockinHand(Property);

                // With no stock, a row being entered by item code is wiped apart from column 0,
                // and Shift+Tab returns to the code.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Stock not available", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                    {
                        for (int j = 1; j < dataGridView1.ColumnCount; j++)
                        {
                            dataGridView1.CurrentRow.Cells[j].Value = DBNull.Value;
                        }
                        SendKeys.Send("+{tab}");
                    }
                }
                else
                {
                    // A batch is matched on both item code and purchase rate, and only the first
                    // match is reduced: with a batch balance of 10 and another line selling 4 from
                    // it, the dialog shows 6. The current row is skipped so its own quantity is
                    // not subtracted.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (i != dataGridView1.CurrentRow.Index)
                        {
                            if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["itemcode"].EditedFormattedValue.ToString().Trim()))
                            {
                                v_ItemCode_Parameterized = dataGridView1.Rows[i].Cells["itemcode"].EditedFormattedValue.ToString();
                                v_Qty = Convert.ToDecimal(dataGridView1.Rows[i].Cells["qty"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["qty"].EditedFormattedValue.ToString());
                                // Apostrophes are doubled so codes containing them stay valid
                                // inside the DataTable.Select filter string.
                                DataRow[] dr = dt.Select("itemcode='" + v_ItemCode_Parameterized.Replace("'", "''") + "' and Purchrate=" + Convert.ToDecimal(dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString()));
                                if (dr.Length > 0)
                                {
                                    dr[0]["BQty"] = Convert.ToDecimal(dr[0]["BQty"].ToString()) - v_Qty;
                                }
                            }
                        }
                    }
                    StockSales ObjStock = new StockSales(dt, txtBillno.Text, Convert.ToDateTime(dtpTransdate.Text), dataGridView1.CurrentCell.EditedFormattedValue.ToString(), Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString()));
                    ObjStock.Closing += new System.ComponentModel.CancelEventHandler(ObjStock_Closing);
                    ObjStock.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Takes the batch chosen in the stock dialog; only ENTER or DOUBLECLICK count as a choice,
        /// and the four queued Tabs run on every close.
        /// </summary>
        protected void ObjStock_Closing(object sender, EventArgs e)
        {
            try
            {
                StockSales ObjF = (StockSales)sender;

                if (ObjF.v_KeyPressed == "ENTER" || ObjF.v_KeyPressed == "DOUBLECLICK")
                {
                    // Kept for the quantity check in CellEndEdit.
                    v_BQty = ObjF.d_BQty;
                    // Rates and taxes are copied only when the chosen batch has a non-zero
                    // purchase rate that differs from the row's, so picking the same batch again
                    // does not overwrite edited values.
                    if (ObjF.d_PurchRate != 0 && Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString()) != ObjF.d_PurchRate)
                    {
                        SendKeys.Send("{F2}");
                        dataGridView1.CurrentRow.Cells["PurchRate"].Value = ObjF.d_PurchRate;
                        dataGridView1.CurrentRow.Cells["SALERATE"].Value = ObjF.d_SaleRate;
                        dataGridView1.CurrentRow.Cells["BASICRATE"].Value = ObjF.d_BasicRate;
                        dataGridView1.CurrentRow.Cells["GST"].Value = ObjF.d_GST;
                        dataGridView1.CurrentRow.Cells["CESS"].Value = ObjF.d_CESS;
                    }

                }
                SendKeys.Send("{TAB 4}");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// While vf is false, Enter is replaced by Tab and reported as handled, so it never reaches
        /// the focused control. The raw virtual-key code is compared, so Enter with Shift or Ctrl
        /// is converted too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!vf)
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
        /// Recalculates totals, applies credit limits, then saves and prints; on a limit breach
        /// focus returns to the grid without saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            _Success = true;
            // Runs before the checks so x_RndAmt reflects the current lines.
            RowCalculations();

            string v_UserIdUpper = MyGlobals.G_USERID.ToUpper();
            // The account limit applies to every user except ADMIN and the second named ID, and
            // only while checking is on, a limit is set and credit type index 1 is not chosen; it
            // uses >=, so with a limit of 5000 a total of exactly 5000 is refused.
            if (v_UserIdUpper != "ADMIN" && v_UserIdUpper != "RKVERMA" && _CheckMaxCrdYN
                && x_MaxCrdAmtAllowed != 0 && x_RndAmt >= x_MaxCrdAmtAllowed && ddlCreditType.SelectedIndex != 1)
            {
                MessageBox.Show("Max credit limit allowed..." + x_MaxCrdAmtAllowed, "STOP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Success = false;
            }
            else if (MyGlobals.G_USERID.ToUpper() == "RKVERMA" && x_RndAmt > 20000)
            {
                MessageBox.Show("RK: Max credit limit exceeds", "STOP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Success = false;
            }

            if (_Success)
            {
                // Printing follows only a successful write; a failed write returns at once with
                // the form as it is.
                if (WriteSales())
                {
                    btnPrintBill_Click(sender, e);
                }
                else
                {
                    MessageBox.Show("Sales could not be saved.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A fresh screen goes back to the bill number for the next bill, while a screen
                // opened for one bill closes after saving it.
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
            else
            {
                dataGridView1.Focus();
            }
        }


        # endregion


    }
}
