/*
 * Records damage, shortage and excess stock entries for a shop under one bill number, then posts
 * them to stock and the ledger. Editing an item code in the fixed block of grid rows looks up the
 * item and opens a stock picker that sets its rates. RowCalculations rebuilds every row's GST and
 * amount and the three type totals. Leaving the bill number loads an existing entry and sets
 * x_Recno, which tells WriteDmg to insert, update or delete, and whether to reverse old postings
 * first. Everything is written in one transaction. A saved entry can be printed as two
 * side-by-side copies.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;
using System.Data.SqlClient;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace RenlaVel
{
    public partial class DmgShtExcess : Form
    {
        #region Event handlers

        #region Event Handlers : Variables

        /// <summary>
        /// x_Recno drives WriteDmg: 0 is a new entry, 1 an entry loaded by txtBillno_Leave, and 2 a
        /// delete started by DeleteDmg. _Success is what WriteDmg returns.
        /// </summary>
        int x_Recno; bool _Success = true;
        /// <summary>
        /// v_Count holds the row count of the most recent command and doubles as a loop bound when
        /// an entry is loaded. vf is true while Cancel has focus, which stops ProcessCmdKey from
        /// turning Enter into Tab.
        /// </summary>
        int v_Count; bool vf = false;
        /// <summary>
        /// x_ItCount counts rows that carry an item code and is saved with the entry. When x_ExUP
        /// is true, all of the GST goes to IGST instead of being split into CGST and SGST.
        /// </summary>
        int x_ItCount; bool x_ExUP = false;
        /// <summary>
        /// Working values for the row being calculated or printed. v_BQty is the stock balance
        /// picked in StockSales and caps damage and shortage quantities.
        /// </summary>
        decimal v_purchrate; decimal v_srate; decimal v_brate; decimal v_BQty; decimal v_Qty; decimal v_mrg;
        decimal v_gst; decimal v_CGST; decimal v_CGSTAMT; decimal v_SGST; decimal v_SGSTAMT; decimal v_IGST; decimal v_IGSTAMT;
        /// <summary>
        /// Totals over all rows. RowCalculations rebuilds them on every call, and they are sent to
        /// Dmg_Insert or Dmg_Update and to the ledger postings.
        /// </summary>
        decimal v_Amount; decimal x_ShtAmt; decimal x_DmgAmt; decimal x_ExcAmt;
        decimal x_cgstamt; decimal x_sgstamt; decimal x_igstamt; decimal x_Amount;
        /// <summary>
        /// With v_CalledRoutine set, Save, Cancel and Escape close the form instead of starting a
        /// new entry. _DataGridActive gates the automatic item list. _LockedYN marks a loaded entry
        /// as locked and read-only.
        /// </summary>
        bool v_CalledRoutine = false; bool _DataGridActive = false; bool _LockedYN = false;
        /// <summary>
        /// Holds the three entry types that every TTYPE combo cell binds to. It is filled in Load.
        /// </summary>
        DataTable dtTType = new DataTable();

        /// <summary>
        /// v_maxrows is the number of blank rows a new entry gets, and the minimum the grid shows
        /// when an entry is loaded.
        /// </summary>
        int v_maxrows = 25; string X_accountcode = string.Empty;

        /// <summary>
        /// Conn and Tran are fields so that the helpers WriteDmg calls run their commands on the
        /// same connection and transaction.
        /// </summary>
        SqlConnection Conn = new SqlConnection();
        SqlTransaction Tran;
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        /// <summary>
        /// The last key pressed in the grid or the account box, stored as its Keys name
        /// upper-cased, such as "ENTER", "TAB" or "DOWN". With modifiers the name includes them:
        /// Shift+Tab reads "TAB, SHIFT" and matches none of the plain checks.
        /// </summary>
        string v_KeyPressed = string.Empty;
        string v_ProcedureName;
        /// <summary>
        /// O_ItemCode is the item code a cell held when it was entered. CellEndEdit compares
        /// against it to detect a change.
        /// </summary>
        string O_ItemCode = string.Empty; string v_ButtonPressed = string.Empty;
        /// <summary>
        /// Also reused as a scratch string for the stock filter and for page markers in the print.
        /// </summary>
        string v_ItemCode_Parameterized = null;

        #endregion

        #region Methods

        /// <summary>
        /// Builds the unbound table behind the grid: seventeen columns and v_maxrows empty rows, 25
        /// by default. The grid therefore always opens with a fixed block of blank lines.
        /// </summary>
        DataTable InitSalesReturn()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TType", typeof(string));
            dt.Columns.Add("ItemCode", typeof(string));
            dt.Columns.Add("ItemName", typeof(string));
            dt.Columns.Add("Shopno", typeof(string));
            dt.Columns.Add("PurchRate", typeof(decimal));
            dt.Columns.Add("SaleRate", typeof(decimal));
            dt.Columns.Add("BasicRate", typeof(decimal));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Columns.Add("MRG", typeof(decimal));
            dt.Columns.Add("GST", typeof(decimal));
            dt.Columns.Add("CGST", typeof(decimal));
            dt.Columns.Add("CGSTAMT", typeof(decimal));
            dt.Columns.Add("SGST", typeof(decimal));
            dt.Columns.Add("SGSTAMT", typeof(decimal));
            dt.Columns.Add("IGST", typeof(decimal));
            dt.Columns.Add("IGSTAMT", typeof(decimal));
            dt.Columns.Add("Amount", typeof(decimal));
            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the form to a new entry. x_Recno 0 makes the next save an insert, the grid gets
        /// a fresh blank table, and the totals are cleared. TTYPE cells on the new rows are not
        /// bound here; CellEnter binds each one the first time it is entered.
        /// </summary>
        void Reset()
        {
            x_Recno = 0; x_ItCount = 0; _LockedYN = false; X_accountcode = string.Empty;

            dataGridView1.DataSource = InitSalesReturn();
            txtShtAmt.Text = string.Empty;
            txtDmgAmt.Text = string.Empty;
            txtExcAmt.Text = string.Empty;

            btnSave.Enabled = true; btnDelete.Enabled = true; dataGridView1.ReadOnly = false;

            // In normal use, Delete stays disabled until txtBillno_Leave finds an existing entry.
            if (!v_CalledRoutine)
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = false;
                btnSave.Text = "&Save";
            }
        }

        void PopulateShops()
        {
            DataTable dt = new DataTable();
            Property.SELECTALLYN = "N";
            Property.SEARCHSTRING = string.Empty;
            // The shop list is bound only when rows come back, but the global shop number is
            // selected either way.
            dt = ObjSml.Lov_Shops(Property);
            if (dt.Rows.Count > 0)
            {
                ddlShopno.DataSource = dt;
                ddlShopno.ValueMember = "shopno";
                ddlShopno.DisplayMember = "shopname";
            }
            ddlShopno.SelectedValue = ZenviLin.MyGlobals.G_SHOPNO;
        }

        /// <summary>
        /// Asks Dmg_NextBillno for the next number in the current FY and returns its BILLNO. An
        /// empty string comes back when the procedure returns no row.
        /// </summary>
        string NextDmgno()
        {
            DataTable dt = new DataTable();
            Property.FY = ZenviLin.MyGlobals.G_FY;
            dt = ObjSml.Dmg_NextBillno(Property);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["BILLNO"].ToString();
            }
            else
            { return string.Empty; }
        }

        private void txtTransdate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayDmgList();
        }

        /// <summary>
        /// Lists the entries of the selected shop. The choice is handled when the list closes.
        /// </summary>
        void DisplayDmgList()
        {
            Help_DmgShtExcess objDmgList = new Help_DmgShtExcess(ddlShopno.SelectedValue.ToString(), 100, string.Empty);
            objDmgList.Closing += new CancelEventHandler(ObjDmgList_Closing);
            objDmgList.ShowDialog();
        }

        protected void ObjDmgList_Closing(object sender, System.EventArgs e)
        {
            Help_DmgShtExcess _Sender = (Help_DmgShtExcess)sender;
            if (_Sender.v_KeyPressed == "ENTER" || _Sender.v_KeyPressed == "DOUBLECLICK")
            {
                txtBillno.Text = _Sender.v_Billno;
                // Three Enters are sent, and ProcessCmdKey turns each into Tab. Focus therefore
                // leaves the bill number, and txtBillno_Leave loads the chosen entry.
                SendKeys.Send("{enter 3}");
            }
        }

        /// <summary>
        /// Clears the current row from column index 3 to the end. It is used when the item code
        /// changes or a quantity is rejected.
        /// </summary>
        void InitDataGridView1()
        {
            for (int j = 3; j < dataGridView1.ColumnCount; j++)
            {
                dataGridView1.CurrentRow.Cells[j].Value = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Handles two columns. On ITEMCODE it clears the rest of the row if the code changed,
        /// upper-cases the code, looks the item up as of the transaction date, fills the name,
        /// recalculates and opens the stock picker. On QTY it rejects damage and shortage
        /// quantities above the picked stock.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "ITEMCODE")
                {
                    // O_ItemCode was captured upper-cased in CellEnter. An empty original means
                    // the row was fresh, so nothing is cleared.
                    if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper() != O_ItemCode && !string.IsNullOrEmpty(O_ItemCode))
                    {
                        InitDataGridView1();
                    }

                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        DataTable dt = new DataTable();
                        dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                        dt = ObjSml.Common_ItemDetails(Property);
                        if (dt.Rows.Count > 0)
                        {
                            label3.Text = dt.Rows[0]["ITEMNAME"].ToString();
                            dataGridView1.CurrentRow.Cells["ITEMNAME"].Value = dt.Rows[0]["ITEMNAME"].ToString();
                            // A non-zero GST already in the row is kept. Only an empty or zero GST
                            // takes the item's GST and MRG.
                            if (Convert.ToDecimal(dataGridView1.CurrentRow.Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["gst"].Value : "0") == 0)
                            {
                                dataGridView1.CurrentRow.Cells["gst"].Value = Convert.ToDecimal((dt.Rows[0]["gst"].ToString().Trim().Length) != 0 ? dt.Rows[0]["gst"].ToString() : "0");
                                dataGridView1.CurrentRow.Cells["mrg"].Value = Convert.ToDecimal((dt.Rows[0]["mrg"].ToString().Trim().Length) != 0 ? dt.Rows[0]["mrg"].ToString() : "0");
                            }
                            RowCalculations();
                            // DisplayStock opens the stock picker, and its choice sets the row's
                            // rates and v_BQty.
                            DisplayStock();
                        }
                        else
                        {
                            // An unknown code clears the code and name but leaves the rest of the
                            // row alone.
                            MessageBox.Show("Invalid Item Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dataGridView1.CurrentRow.Cells["ITEMCODE"].Value = DBNull.Value;
                            dataGridView1.CurrentRow.Cells["ITEMNAME"].Value = DBNull.Value;
                        }
                    }
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name == "QTY" && !string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim()))
                {
                    v_Qty = Convert.ToDecimal((dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString() : "0");
                    // The cap applies to types D and H; excess (X) rows take any quantity. For
                    // example, with v_BQty at 5, entering 7 as damage warns, clears the row from
                    // index 3 on, and sends Home back to its first column.
                    if (v_Qty != 0 && v_Qty > v_BQty && "DH".Contains(dataGridView1.CurrentRow.Cells["ttype"].Value.ToString().Trim()))
                    {
                        MessageBox.Show("Cannot declare shortage/damage more than available stock of " + v_BQty.ToString(), "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        InitDataGridView1();
                        SendKeys.Send("{home}");
                    }
                    RowCalculations();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ITEMCODE"))
                {
                    label3.Text = string.Empty; txtCurrentStock.Text = string.Empty;
                    // Remembers the code held on entry, so CellEndEdit can tell whether it
                    // changed.
                    O_ItemCode = dataGridView1.CurrentRow.Cells["ITEMCODE"].Value.ToString().ToUpper();
                    if (_DataGridActive)
                    {
                        // The item list opens by itself only when _DataGridActive is set, the
                        // toggle button reads ON, and the cell is empty. It also must not have
                        // been reached with Up, Down, PageUp or Next.
                        if (dataGridView1.Columns[e.ColumnIndex].Name == "ITEMCODE" && btnAutoItemHelpYN.Text.Contains("ON") && string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim())
                            && v_KeyPressed != "UP" && v_KeyPressed != "DOWN" && v_KeyPressed != "PAGEUP" && v_KeyPressed != "NEXT")
                            DisplayItemList();
                    }
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "TTYPE".ToUpper() && string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["itemcode"].EditedFormattedValue.ToString().Trim()))
                {
                    DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)dataGridView1.CurrentRow.Cells["TTYPE"];
                    // An empty DisplayMember marks a cell that is not bound yet, such as the rows
                    // of a table made by Reset. Each cell is bound once.
                    if (string.IsNullOrEmpty(cmb.DisplayMember))
                    {
                        cmb.DataSource = dtTType;
                        cmb.ValueMember = "ttype";
                        cmb.DisplayMember = "ttypedesc";
                    }
                    // A blank type defaults to the first row of dtTType, which is X (Excess) in
                    // Load's order. F2 is sent to put the cell into edit mode.
                    if (string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) && dtTType.Rows.Count > 0)
                    {
                        SendKeys.Send("{F2}");
                        dataGridView1.CurrentCell.Value = dtTType.Rows[0]["ttype"].ToString();
                    }
                    // Arriving by Tab, Enter or Right moves straight on, so keyboard entry passes
                    // the defaulted type without stopping.
                    if (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT")
                    {
                        SendKeys.Send("{tab}");
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name == "QTY" || dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("TTYPE"))
                {
                    // Leaving a quantity or type cell recalculates all rows and totals.
                    RowCalculations();

                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows a message and sends Esc, which cancels the pending edit and restores the
            // cell's previous value.
            MessageBox.Show("Improper input", "Input error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            SendKeys.Send("{ESC}");
        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the column header row (index -1) are ignored.
            if (e.RowIndex < 0)
                return;

            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ITEMCODE"))
                DisplayItemList();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow.Index >= 0)
                    label3.Text = dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["itemname"].EditedFormattedValue.ToString();
                v_KeyPressed = ((Keys)e.KeyData).ToString().ToUpper();
                if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE"))
                {
                    DisplayItemList();
                }
                else if (e.KeyCode == Keys.F3 && ("ADMINCO001CO002".ToUpper().Contains(ZenviLin.MyGlobals.G_USERID.ToUpper()))
                    && (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ITEMCODE" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "SALERATE"))
                {
                    // F3 on the code or sale-rate column opens ItemMaster with the row's code and
                    // purchase rate, for user IDs contained in the fixed string. A new code
                    // returned from it is put into the cell.
                    ItemMaster ObjItemmaster = new ItemMaster(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString(),
                        Convert.ToDecimal(dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["purchRATE"].EditedFormattedValue.ToString() : "0"));
                    ObjItemmaster.Closing += new CancelEventHandler(ObjItemMaster_Closing);
                    ObjItemmaster.ShowDialog();
                }
                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE") && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) && (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT"))
                {
                    // Tab, Enter or Right on a filled item code opens the stock picker.
                    DisplayStock();
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex > 0)
                {
                    // Escape works in two steps: the first goes back to the row's first column,
                    // the second moves to Save.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    btnSave.Focus(); btnSave.Select();
                }
                else if (e.KeyCode == Keys.Up && dataGridView1.CurrentRow.Index == 0)
                {
                }
                else if (e.KeyCode == Keys.Down && dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
                {
                    // Moving down onto a row whose cell in this column is empty sends Home, so a
                    // new line starts at the first column.
                    if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[dataGridView1.CurrentCell.ColumnIndex].EditedFormattedValue.ToString()))
                        SendKeys.Send("{HOME}");
                }
            }

            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws row numbers into the row header, zero-padded to the digit count of the row
            // total. With 25 rows, row 1 shows "01".
            string v_strRowNumber = (e.RowIndex + 1).ToString();
            while (v_strRowNumber.Length < dataGridView1.RowCount.ToString().Length)
                v_strRowNumber = "0" + v_strRowNumber;

            SizeF size = e.Graphics.MeasureString(v_strRowNumber, this.Font);
            // The header widens to the text width plus 20 pixels when it is too narrow, and never
            // shrinks.
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20)) dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(v_strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        void DisplayStockReturnViewOnly(int r, int c)
        {
            try
            {
                DataTable dt = new DataTable();
                Property.FY = ZenviLin.MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.ITEMCODE = dataGridView1.Rows[r].Cells["itemcode"].EditedFormattedValue.ToString();
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                dt = ObjSml.Sales_StockinHand(Property);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Fetches stock in hand for the current cell's item, shop, bill and date; excess rows (X)
        /// ask with SELECTALLYN "Y". With no stock it warns and, on the code column, clears the
        /// row. Otherwise it subtracts quantities already on other grid rows from the matching
        /// stock lines and shows StockSales. Example: a stock line of 10 at rate 50, with another
        /// row holding 4 of it, offers 6.
        /// </summary>
        void DisplayStock()
        {
            try
            {
                DataTable dt = new DataTable();
                Property.FY = ZenviLin.MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                Property.SHOPNO = ddlShopno.SelectedValue.ToString();
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                Property.SELECTALLYN = dataGridView1.CurrentRow.Cells["ttype"].Value.ToString() == "X" ? "Y" : "N";
                dt = ObjSml.Sales_StockinHand(Property);

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Stock not available", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                    {
                        // Every cell but the first is cleared, then Shift+Tab steps back.
                        for (int j = 1; j < dataGridView1.ColumnCount; j++)
                        {
                            dataGridView1.CurrentRow.Cells[j].Value = System.DBNull.Value;
                        }
                        SendKeys.Send("+{tab}");
                    }
                    return;
                }
                else if (dt.Rows.Count > 0 && dataGridView1.CurrentCell.ColumnIndex < 12)
                {
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        if (j != dataGridView1.CurrentRow.Index && !string.IsNullOrEmpty(dataGridView1.Rows[j].Cells["itemcode"].EditedFormattedValue.ToString().Trim()))
                        {
                            v_ItemCode_Parameterized = dataGridView1.Rows[j].Cells["itemcode"].EditedFormattedValue.ToString();
                            v_Qty = Convert.ToDecimal(dataGridView1.Rows[j].Cells["qty"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[j].Cells["qty"].EditedFormattedValue.ToString() : "0");
                            // Single quotes in the code are doubled so the DataTable filter stays
                            // valid. Only the first stock line matching code and purchase rate is
                            // reduced.
                            DataRow[] dr = dt.Select("itemcode='" + v_ItemCode_Parameterized.Replace("'", "''") + "' and Purchrate=" + Convert.ToDecimal(dataGridView1.Rows[j].Cells["purchrate"].EditedFormattedValue.ToString()));
                            if (dr.Length > 0)
                            {
                                dr[0]["BQty"] = Convert.ToDecimal(dr[0]["BQty"].ToString()) - v_Qty;
                            }
                        }
                    }
                    StockSales ObjStock = new StockSales(dt, txtBillno.Text, Convert.ToDateTime(dtpTransdate.Text), dataGridView1.CurrentCell.EditedFormattedValue.ToString(),
                        Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString() : "0"));
                    ObjStock.Closing += new CancelEventHandler(ObjStock_Closing);
                    ObjStock.ShowDialog();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        protected void ObjStock_Closing(object sender, System.EventArgs e)
        {
            try
            {
                StockSales _Sender = (StockSales)sender;
                // Only a pick by Enter or double-click is taken. v_BQty and the stock box then
                // hold the chosen line's balance.
                if (_Sender.v_KeyPressed == "ENTER" || _Sender.v_KeyPressed == "DOUBLECLICK")
                {
                    v_BQty = _Sender.d_BQty;
                    txtCurrentStock.Text = v_BQty.ToString();
                    // Rates are copied only when the chosen purchase rate differs from the row's.
                    // GST is copied too, but only while the quantity is still zero.
                    if (Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString().Trim().Length != 0 ? dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString() : "0") != _Sender.d_PurchRate)
                    {
                        SendKeys.Send("{F2}");
                        dataGridView1.CurrentRow.Cells["PurchRate"].Value = _Sender.d_PurchRate;
                        dataGridView1.CurrentRow.Cells["SALERATE"].Value = _Sender.d_SaleRate;
                        dataGridView1.CurrentRow.Cells["BASICRATE"].Value = _Sender.d_BasicRate;
                        if (Convert.ToDecimal((dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString() : "0") == 0)
                        {
                            dataGridView1.CurrentRow.Cells["gst"].Value = _Sender.d_GST;
                        }
                    }
                }
                // Four Tabs are sent in every case, moving focus on along the row.
                SendKeys.Send("{TAB 4}");
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Recomputes every row that has an item code and rebuilds all totals; rows without a code
        /// are skipped. The amount is quantity times purchase rate, rounded to 2 places. GST is
        /// halved into CGST and SGST, or taken whole as IGST, and each tax is rounded and added.
        /// Example: 3 at 10.50 with 12% gives 31.50, then CGST and SGST of 1.89 each, for an amount
        /// of 35.28.
        /// </summary>
        void RowCalculations()
        {
            try
            {
                x_ItCount = 0;
                x_ShtAmt = x_DmgAmt = x_ExcAmt = 0;
                x_cgstamt = x_sgstamt = x_igstamt = 0;

                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        x_ItCount += 1;
                        v_purchrate = Convert.ToDecimal(dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString() : "0");
                        v_srate = Convert.ToDecimal(dataGridView1.Rows[i].Cells["SALERATE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["SALERATE"].EditedFormattedValue.ToString() : "0");
                        v_brate = Convert.ToDecimal(dataGridView1.Rows[i].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["BASICRATE"].EditedFormattedValue.ToString() : "0");
                        v_gst = Convert.ToDecimal((dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue : "0");
                        v_Qty = Convert.ToDecimal((dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString() : "0");

                        // x_ExUP sends the whole GST rate to IGST. Otherwise the rate is split
                        // evenly between CGST and SGST.
                        if (x_ExUP)
                        {
                            v_IGST = v_gst; v_CGST = v_SGST = 0;
                        }
                        else
                        {
                            v_CGST = v_gst / 2; v_SGST = v_gst / 2; v_IGST = 0;
                        }
                        v_Amount = Math.Round(v_Qty * v_purchrate, 2);
                        v_CGSTAMT = Math.Round((v_Amount * v_CGST) / 100, 2); v_SGSTAMT = Math.Round((v_Amount * v_SGST) / 100, 2); v_IGSTAMT = Math.Round((v_Amount * v_IGST) / 100, 2);
                        x_cgstamt += v_CGSTAMT; x_sgstamt += v_SGSTAMT; x_igstamt += v_IGSTAMT;
                        v_Amount += v_CGSTAMT + v_SGSTAMT + v_IGSTAMT;

                        dataGridView1.Rows[i].Cells["AMOUNT"].Value = Math.Round(v_Amount, 2).ToString("0.00");
                        dataGridView1.Rows[i].Cells["cgst"].Value = v_CGST.ToString("0.00");

                        dataGridView1.Rows[i].Cells["sgst"].Value = v_SGST.ToString("0.00");
                        dataGridView1.Rows[i].Cells["igst"].Value = v_IGST.ToString("0.00");

                        dataGridView1.Rows[i].Cells["CGSTAMT"].Value = v_CGSTAMT.ToString("0.00");
                        dataGridView1.Rows[i].Cells["SGSTAMT"].Value = v_SGSTAMT.ToString("0.00");
                        dataGridView1.Rows[i].Cells["IGSTAMT"].Value = v_IGSTAMT.ToString("0.00");

                        // The row's type picks which total it feeds: D damage, H shortage, X
                        // excess. Tax totals and x_ItCount include every coded row whatever its
                        // type.
                        if (dataGridView1.Rows[i].Cells["TTYPE"].Value.ToString() == "D")
                            x_DmgAmt += v_Amount;
                        else if (dataGridView1.Rows[i].Cells["TTYPE"].Value.ToString() == "H")
                            x_ShtAmt += v_Amount;
                        else if (dataGridView1.Rows[i].Cells["TTYPE"].Value.ToString() == "X")
                            x_ExcAmt += v_Amount;

                    }
                }
                // After any calculation the totals show as 0.00 rather than blank.
                txtShtAmt.Text = x_ShtAmt.ToString("0.00");
                txtDmgAmt.Text = x_DmgAmt.ToString("0.00");
                txtExcAmt.Text = x_ExcAmt.ToString("0.00");
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error Occured While Calculating Row", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Enter behaves as Tab across the whole form, moving entry from field to field. While
        /// Cancel has focus (vf true), Enter passes through and presses the button.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (vf == false)
            {
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Totals are recalculated first, so WriteDmg sends exactly what the grid shows.
            RowCalculations();

            if (WriteDmg() == true)
            {
                DialogResult dr = MessageBox.Show("Print this transaction ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // The print file is named per user, and each user's print overwrites their
                    // previous file.
                    v_prnfilename = @"C:\ASPLREPORTS\Dmg_" + MyGlobals.G_USERID.ToUpper() + ".TXT";
                    sw = new StreamWriter(v_prnfilename);
                    DataSet dt = new DataSet();
                    Property.FY = MyGlobals.G_FY;
                    Property.BILLNO = txtBillno.Text;
                    dt = ObjSml.Dmg_Details(Property);
                    // Dmg_Details returns the header in table 0 and the lines in table 1. Nothing
                    // is printed when the header is missing.
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        PrintHead();
                        PrintHeading();
                        PrintDetails(dt);
                        sw.Close();
                        sw.Dispose();
                        RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, v_prnfilename);
                    }
                }
            }
            else
            {
                MessageBox.Show("Transaction could not be saved", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!v_CalledRoutine)
            {
                // Focusing the bill number fires its Enter handler, which resets the form with a
                // new number. The Tab then leaves the box, so the form is ready for the next
                // entry.
                txtBillno.Focus(); SendKeys.Send("{tab}");
            }
            else
            { Close(); }
        }

        /// <summary>
        /// Writes the entry in one transaction on a new connection. For an update (x_Recno 1) or a
        /// delete (2), old ledger postings and stock movements are reversed first. Dmg_Insert or
        /// Dmg_Update then writes the header. For an insert or update, line history, the forward
        /// stock movement and new ledger postings follow. Any exception rolls everything back and
        /// returns false.
        /// </summary>
        bool WriteDmg()
        {
            _Success = true;
            Conn = MyGlobals.G_Conn();

            try
            {
                _Success = true;
                // A new entry whose three totals are all zero writes nothing and returns false,
                // which the caller reports as not saved. A loaded or deleted entry always goes
                // ahead.
                if (x_Recno != 0 || x_DmgAmt != 0 || x_ShtAmt != 0 || x_ExcAmt != 0)
                {
                    Conn.Open(); Tran = Conn.BeginTransaction();

                    if (x_Recno == 1 || x_Recno == 2)
                    {
                        InsertLedgerReverse();
                        SqlCommand cmd = new SqlCommand("Dmg_UpdateStock_Reverse", Conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                        cmd.Transaction = Tran;
                        v_Count = cmd.ExecuteNonQuery();
                    }

                    // A delete also runs Dmg_Update, carrying the zero totals DeleteDmg prepared,
                    // but skips the history, forward stock and ledger steps below.
                    v_ProcedureName = x_Recno == 0 ? "Dmg_Insert" : "Dmg_Update";
                    SqlCommand objCmd = new SqlCommand(v_ProcedureName, Conn);
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    objCmd.Parameters.Add("@P_SHOPNO", SqlDbType.Int).Value = ddlShopno.SelectedValue;
                    objCmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                    objCmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;

                    objCmd.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = x_cgstamt;
                    objCmd.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = x_sgstamt;
                    objCmd.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = x_igstamt;

                    objCmd.Parameters.Add("@P_ExcAmt", SqlDbType.Decimal).Value = x_ExcAmt;
                    objCmd.Parameters.Add("@P_ShtAmt", SqlDbType.Decimal).Value = x_ShtAmt;
                    objCmd.Parameters.Add("@P_DmgAmt", SqlDbType.Decimal).Value = x_DmgAmt;

                    objCmd.Parameters.Add("@P_ItCount", SqlDbType.Int).Value = x_ItCount;
                    objCmd.Parameters.Add("@P_UserID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;

                    objCmd.Transaction = Tran;
                    v_Count = objCmd.ExecuteNonQuery();

                    if (v_Count > 0 && x_Recno == 0)
                    {
                        // For a new entry, the number actually assigned is read back from
                        // tempbillno inside the same transaction and replaces the one displayed.
                        // History, stock and ledger rows then use it.
                        SqlCommand objCmd1 = new SqlCommand("Select Billno from tempbillno", Conn);
                        objCmd1.Transaction = Tran;
                        txtBillno.Text = objCmd1.ExecuteScalar().ToString();
                    }

                    // History and the forward stock movement run before the ledger postings, and
                    // all of them read the final number from txtBillno.
                    if (x_Recno == 0 || x_Recno == 1)
                    {
                        InsertSalesintoHistory();
                        SqlCommand objCmd2 = new SqlCommand("Dmg_UpdateStock_Forward", Conn);
                        objCmd2.CommandType = CommandType.StoredProcedure;
                        objCmd2.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        objCmd2.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                        objCmd2.Transaction = Tran;
                        v_Count = objCmd2.ExecuteNonQuery();

                        InsertLedgerForward();
                    }

                    Tran.Commit();
                }
                else
                {
                    _Success = false;
                }
            }
            catch (Exception ex)
            {
                // A transaction that has already committed or rolled back has no Connection, so it
                // is not rolled back again.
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
                if (_Success)
                {
                    // The saved message tests v_Count, which by now holds the row count of the
                    // last command run.
                    if (v_Count > 0 && x_Recno == 0) { MessageBox.Show("Excess / Shortage / Damage saved successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    if (x_Recno == 1) { MessageBox.Show("Excess / Shortage / Damage updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else if (x_Recno == 2) { MessageBox.Show("Excess / Shortage / Damage deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                }
            }
            return _Success;
        }

        /// <summary>
        /// Writes one history row for each grid row with a non-zero quantity, all under account
        /// code CLAIM. Ordinals count only the rows written, in grid order: quantities on rows 1
        /// and 3 get ordinals 1 and 2.
        /// </summary>
        void InsertSalesintoHistory()
        {
            int i = 0;
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                if (Convert.ToDecimal((dataGridView1.Rows[j].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["QTY"].EditedFormattedValue.ToString().Trim() : "0") != 0)
                {
                    SqlCommand objCmd = new SqlCommand("Dmg_InsertHistory", Conn);
                    objCmd.CommandType = CommandType.StoredProcedure;
                    objCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    objCmd.Parameters.Add("@P_SHOPNO", SqlDbType.Int).Value = ddlShopno.SelectedValue;
                    objCmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                    objCmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                    objCmd.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = "CLAIM";
                    objCmd.Parameters.Add("@P_ItemCode", SqlDbType.VarChar).Value = dataGridView1.Rows[j].Cells["ITEMCODE"].EditedFormattedValue.ToString();
                    objCmd.Parameters.Add("@P_TType", SqlDbType.VarChar).Value = dataGridView1.Rows[j].Cells["TTYPE"].Value.ToString();
                    objCmd.Parameters.Add("@P_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[j].Cells["PurchRate"].Value.ToString().Trim().Trim());
                    objCmd.Parameters.Add("@P_SaleRate", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["SALERATE"].Value.ToString().Trim().Length > 0) ? dataGridView1.Rows[j].Cells["SALERATE"].Value.ToString().Trim() : "0");
                    objCmd.Parameters.Add("@P_BasicRate", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["BASICRATE"].Value.ToString().Trim().Length > 0) ? dataGridView1.Rows[j].Cells["BASICRATE"].Value.ToString().Trim() : "0");
                    objCmd.Parameters.Add("@P_Qty", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["QTY"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_GST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["gst"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["gst"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_CGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["cgst"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["cgst"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["CGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["CGSTAMT"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_SGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["SGST"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["SGST"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["SGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["SGSTAMT"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_IGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["IGST"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["IGST"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["IGSTAMT"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["IGSTAMT"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_MRG", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["mrg"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[j].Cells["mrg"].EditedFormattedValue.ToString().Trim() : "0");
                    objCmd.Parameters.Add("@P_Amount", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[j].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length != 0) ? dataGridView1.Rows[j].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0");
                    objCmd.Parameters.Add("@P_UserId", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                    // The ordinal increases only for rows that are written, so the numbering has
                    // no gaps.
                    objCmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++i;
                    objCmd.Transaction = Tran;
                    v_Count = objCmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Each non-zero total posts a credit and a debit of the same amount to that type's account
        /// pair from MyGlobals, so every posting balances. The narration names the type and the
        /// bill number.
        /// </summary>
        void InsertLedgerForward()
        {
            if (x_ShtAmt != 0)
            {
                InsertLedger(txtBillno.Text, MyGlobals.G_SHORTAGECREDIT, "C", x_ShtAmt, "By Shortage no " + txtBillno.Text);
                InsertLedger(txtBillno.Text, MyGlobals.G_SHORTAGEDEBIT, "D", x_ShtAmt, "By Shortage no " + txtBillno.Text);
            }
            if (x_DmgAmt != 0)
            {
                InsertLedger(txtBillno.Text, MyGlobals.G_DAMAGECREDIT, "C", x_DmgAmt, "By Damage no " + txtBillno.Text);
                InsertLedger(txtBillno.Text, MyGlobals.G_DAMAGEDEBIT, "D", x_DmgAmt, "By Damage no " + txtBillno.Text);
            }
            if (x_ExcAmt != 0)
            {
                InsertLedger(txtBillno.Text, MyGlobals.G_EXCESSCREDIT, "C", x_ExcAmt, "By Excess no " + txtBillno.Text);
                InsertLedger(txtBillno.Text, MyGlobals.G_EXCESSDEBIT, "D", x_ExcAmt, "By Excess no " + txtBillno.Text);
            }
        }

        /// <summary>
        /// Adds one ledger row inside the current transaction, marked posted on the transaction
        /// date and tagged with source DMGSHTEXC.
        /// </summary>
        void InsertLedger(string v_billno, string v_AccountCode, string v_ttype, decimal v_amount, string v_description)
        {
            SqlCommand objCmd = new SqlCommand("LedgerInsert_Forward", Conn);
            objCmd.CommandType = CommandType.StoredProcedure;
            objCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            objCmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            objCmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = v_billno;
            objCmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = v_AccountCode;
            objCmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = v_ttype;
            objCmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = v_amount;
            objCmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = v_description;
            objCmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
            objCmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            objCmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "DMGSHTEXC";
            objCmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
            objCmd.Transaction = Tran;
            v_Count = objCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Passes the bill number and the same DMGSHTEXC tag that InsertLedger writes, so the
        /// reversal targets this form's postings for the bill.
        /// </summary>
        void InsertLedgerReverse()
        {
            SqlCommand objCmd = new SqlCommand("LedgerInsert_Reverse", Conn);
            objCmd.CommandType = CommandType.StoredProcedure;
            objCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            objCmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtBillno.Text;
            objCmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "DMGSHTEXC";
            objCmd.Transaction = Tran;
            v_Count = objCmd.ExecuteNonQuery();
        }


        private void DisplayItemList()
        {
            // The item list opens for the selected shop and receives the cell's current text.
            Help_ItemList objItemList = new Help_ItemList(ddlShopno.SelectedValue.ToString(), dataGridView1.CurrentCell.EditedFormattedValue.ToString());
            objItemList.Closing += new CancelEventHandler(objItemList_Closing);
            objItemList.ShowDialog();
        }

        protected void objItemList_Closing(object sender, System.EventArgs e)
        {
            Help_ItemList _Sender = (Help_ItemList)sender;
            if (_Sender.v_KeyPressed == "ENTER" || _Sender.v_KeyPressed == "DOUBLECLICK")
            {
                // F2 is sent to open the cell for editing, and the Tab that follows ends the edit,
                // so CellEndEdit runs the item lookup on the new code.
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = _Sender.v_ItemCode.ToUpper();
                SendKeys.Send("{TAB}");
            }
        }

        protected void ObjItemMaster_Closing(object sender, System.EventArgs e)
        {
            ItemMaster _Sender = (ItemMaster)sender;
            // Only a new item code returned from ItemMaster is copied into the cell. Otherwise
            // closing it changes nothing.
            if (!string.IsNullOrEmpty(_Sender.v_NewItemcode))
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = _Sender.v_NewItemcode;
                SendKeys.Send("{TAB}");
            }
        }

        #endregion

        #region Key Press Events

        private void btnCancel_Enter(object sender, EventArgs e)
        {
            // While Cancel has focus, ProcessCmdKey leaves Enter alone so the button can be
            // pressed with it.
            vf = true;
        }

        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // In normal mode, Cancel only returns focus to the bill number, whose Enter handler
            // starts a new entry.
            if (!v_CalledRoutine)
                txtBillno.Focus();
            else
                Close();
        }

        /// <summary>
        /// Asks twice. After two Yes answers it sets x_Recno to 2 and blanks the quantity of every
        /// row that has a purchase rate, so RowCalculations brings all totals to zero. WriteDmg
        /// then reverses and updates the entry. Focus returns to the bill number after the first
        /// Yes, even if the second answer is No.
        /// </summary>
        void DeleteDmg()
        {
            DialogResult w = MessageBox.Show("Delete this transaction ?", "Confirm deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (w == DialogResult.Yes)
            {
                w = MessageBox.Show("Delete this transaction ?", "Re-Confirm deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (w == DialogResult.Yes)
                {
                    x_Recno = 2;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()))
                        {
                            dataGridView1.Rows[i].Cells["QTY"].Value = DBNull.Value;
                        }
                    }
                    RowCalculations();
                    WriteDmg();
                }
                txtBillno.Focus();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteDmg();
        }

        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {

                // Up on a button moves back one field. Escape closes the form only when
                // v_CalledRoutine is set.
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (v_CalledRoutine)
                {
                    Close();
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
                if (v_CalledRoutine)
                {
                    Close();
                }
            }
        }

        private void btnDelete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DeleteDmg();
            }
            else if (e.KeyCode == Keys.Up)
            {

                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (v_CalledRoutine)
                {
                    Close();
                }
            }
        }

        private void txtTransdate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only digits, backspace (char 8), '.', '-' and '/'. Every other typed
            // character is swallowed.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-" && e.KeyChar.ToString() != "/")
            {
                e.Handled = true;
            }
        }

        private void txtBillno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F1)
            {
                DisplayDmgList();
            }
        }

        private void txtAccountName_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = ((Keys)e.KeyData).ToString().ToUpper();
            if (e.KeyCode == Keys.Up)
            {

                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void txtBillno_Enter(object sender, EventArgs e)
        {
            // In normal mode, entering the bill number box always starts over: the form is reset
            // and the next number proposed before anything is typed.
            if (!v_CalledRoutine)
            {
                Reset();
                txtBillno.Text = NextDmgno();
            }
        }

        private void txtBillno_Leave(object sender, EventArgs e)
        {
            try
            {
                // Looks up the typed number. A match loads the header and lines and sets x_Recno
                // to 1. No match replaces the text with the next free number, so the form stays a
                // new entry.
                _LockedYN = false;
                DataSet dt = new DataSet();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                dt = ObjSml.Dmg_Details(Property);
                if (dt.Tables[0].Rows.Count > 0)
                {
                    x_Recno = 1;
                    _LockedYN = dt.Tables[0].Rows[0]["LOCKEDYN"].ToString() == "Y" ? true : false;
                    ddlShopno.SelectedValue = dt.Tables[0].Rows[0]["SHOPNO"].ToString();
                    dtpTransdate.Value = Convert.ToDateTime(dt.Tables[0].Rows[0]["TRANSDATE"].ToString());
                    x_ItCount = Convert.ToInt32((dt.Tables[0].Rows[0]["itcount"].ToString().Trim().Length) != 0 ? dt.Tables[0].Rows[0]["itcount"].ToString() : "0");
                    // Pads the loaded lines: fewer than v_maxrows are topped up to that count,
                    // otherwise 2 blank rows are added. For example, 10 lines get 15 blanks and 30
                    // lines get 2.
                    v_Count = dt.Tables[1].Rows.Count < v_maxrows ? v_maxrows - dt.Tables[1].Rows.Count : 2;
                    for (int j = 0; j < v_Count; j++)
                    {
                        dt.Tables[1].Rows.Add();
                    }
                    dataGridView1.DataSource = dt.Tables[1];
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        // The loaded table replaces the grid's data, so each TTYPE cell is bound
                        // to dtTType again and its value shows as a description.
                        DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)dataGridView1.Rows[j].Cells["TTYPE"];
                        cmb.DataSource = dtTType;
                        cmb.ValueMember = "ttype";
                        cmb.DisplayMember = "ttypedesc";
                    }
                    btnSave.Text = "&Update";
                    btnDelete.Enabled = true;
                    if (v_CalledRoutine)
                    {
                        btnSave.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                    RowCalculations();
                    // A locked entry can still be viewed, but Save, Delete and grid edits are
                    // disabled.
                    if (_LockedYN == true)
                    {
                        btnSave.Enabled = false; btnDelete.Enabled = false; dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    // Also used when the typed number does not exist, so a mistyped number
                    // silently becomes the next free one.
                    txtBillno.Text = NextDmgno();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }

        }

        private void txtBillno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayDmgList();
        }

        private void dtpTransdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");
            }
        }

        private void btnAutoItemHelpYN_Click(object sender, EventArgs e)
        {
            // Toggles automatic item help by swapping ON and OFF inside the button text, which
            // CellEnter reads.
            if (btnAutoItemHelpYN.Text.Contains("ON"))
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("ON", "OFF");
            else
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("OFF", "ON");
        }

        private void ddlShopno_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Choosing another shop proposes a fresh number.
            txtBillno.Text = NextDmgno();
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                // Escape or Enter in the remarks box jumps to Save.
                btnSave.Focus();
            }
        }
        #endregion

        #region printing

        /// <summary>
        /// Print state: v_len is the width of one copy, lctr counts detail lines on the current
        /// page, and pctr is the page number. v_PgLength is the number of detail lines per page.
        /// </summary>
        string v_head1; string v_hl; string v_hll; int v_len; int lctr; String v_dline; String v_dline2; int pctr = 1;
        string v_prnfilename;
        int v_PgLength = 19;
        StreamWriter sw;

        /// <summary>
        /// Fixes the column header and the rules. The header is 67 characters, so each copy is 67
        /// wide, and a printed line holds both copies joined by " | ".
        /// </summary>
        void PrintHead()
        {
            pctr = 1;
            v_head1 = "Sr Item Name            Quantity      Rate  GST%  GSTAmt     Amount";
            v_len = v_head1.Length;
            v_hl = "=".PadRight(v_len, '=');
            v_hll = "-".PadRight(v_len, '-');
        }

        /// <summary>
        /// Writes the page header for both copies side by side: title, firm, address with state
        /// code, GSTIN and phone, bill number and date, then the column header. It also resets the
        /// line count. Centring pads on the left by half the spare width: a 35-character title gets
        /// 16 spaces and is then padded out to 67.
        /// </summary>
        void PrintHeading()
        {
            //Heading
            v_dline = "Damage-Shortage_Excess(Office Copy)"; v_dline = v_dline.PadLeft((v_len - v_dline.Length) / 2 + v_dline.Length, ' '); v_dline = v_dline.PadRight(v_len, ' ');
            if (pctr > 1)
            {
                // From page 2 on, "Pg n" overwrites the title's leading spaces, keeping the width
                // at 67.
                v_ItemCode_Parameterized = "Pg " + pctr; v_dline = v_dline.Substring(v_ItemCode_Parameterized.Length, v_dline.Length - v_ItemCode_Parameterized.Length); v_dline = v_ItemCode_Parameterized + v_dline;
            }

            v_dline2 = "Damage-Shortage_Excess(Customer Copy)"; v_dline2 = v_dline2.PadLeft((v_len - v_dline2.Length) / 2 + v_dline2.Length, ' '); v_dline2 = v_dline2.PadRight(v_len, ' ');
            if (pctr > 1)
            {
                v_ItemCode_Parameterized = "Pg " + pctr; v_dline2 = v_dline2.Substring(v_ItemCode_Parameterized.Length, v_dline2.Length - v_ItemCode_Parameterized.Length); v_dline2 = v_ItemCode_Parameterized + v_dline2;
            }
            // The escape sequences are printer control codes. They go straight to the printer,
            // because the file is sent raw.
            sw.WriteLine("\u000F \u001BE" + v_dline + "|" + v_dline2);

            v_dline = MyGlobals.G_FIRMNAME.PadLeft((v_len - MyGlobals.G_FIRMNAME.Length) / 2 + MyGlobals.G_FIRMNAME.Length, ' '); v_dline = v_dline.PadRight(v_len, ' ');
            sw.WriteLine(v_dline + " | " + v_dline);

            v_dline = MyGlobals.G_ADDRESS1.Trim();
            if (MyGlobals.G_ADDRESS2.Trim().Length != 0) { v_dline = v_dline + ", " + MyGlobals.G_ADDRESS2.Trim(); }
            if (MyGlobals.G_ADDRESS3.Trim().Length != 0) { v_dline = v_dline + ", " + MyGlobals.G_ADDRESS3.Trim(); }
            v_dline = v_dline + "-" + MyGlobals.G_STATECODE;
            v_dline = v_dline.PadLeft((v_len - v_dline.Length) / 2 + v_dline.Length, ' '); v_dline = v_dline.PadRight(v_len, ' ');
            sw.WriteLine(v_dline + " | " + v_dline);

            v_dline = "GSTNO " + MyGlobals.G_GSTIN;
            if (MyGlobals.G_PHONENO.ToString().Trim().Length != 0)
            { v_dline = v_dline + ", Phone " + MyGlobals.G_PHONENO; }
            v_dline = v_dline.PadLeft((v_len - v_dline.Length) / 2 + v_dline.Length, ' '); v_dline = v_dline.PadRight(v_len, ' ');
            sw.WriteLine(v_dline + " | " + v_dline);

            sw.WriteLine("\u001BF" + v_hll + " | " + v_hll);

            v_dline = ("Trans No : \u001BE" + txtBillno.Text).PadRight(25, ' ') + "\u001BF" + ("Date : \u001BE" + dtpTransdate.Text + "\u001BF").PadLeft(29, ' ');
            sw.WriteLine(v_dline + " | " + v_dline);

            sw.WriteLine(v_hll + " | " + v_hll);

            sw.WriteLine("\u001BE" + v_head1 + " | " + v_head1 + "\u001BF");

            sw.WriteLine(v_hll + " | " + v_hll);
            lctr = 0;
        }

        /// <summary>
        /// Prints one line for each stored row that has an item and a non-zero quantity. Taxes are
        /// recomputed from the stored purchase rate and GST exactly as RowCalculations does, and
        /// the tax-exclusive amount and the taxes are summed for the footer.
        /// </summary>
        void PrintDetails(DataSet ds)
        {
            // The shared calculation fields are zeroed first, because this pass reuses them for
            // its own running totals.
            int sno = 0; v_Qty = 0; v_purchrate = 0; v_gst = 0;
            v_CGST = 0; v_CGSTAMT = 0; v_SGST = 0; v_SGSTAMT = 0; v_IGST = 0; v_IGSTAMT = 0; v_Amount = 0;
            x_ShtAmt = 0; x_DmgAmt = 0; x_ExcAmt = 0; x_cgstamt = 0; x_sgstamt = 0; x_igstamt = 0; x_Amount = 0;

            for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(ds.Tables[1].Rows[i]["ITEMCODE"].ToString().Trim()))
                    continue;

                if (Convert.ToDecimal(ds.Tables[1].Rows[i]["QTY"].ToString().Trim().Length != 0 ? ds.Tables[1].Rows[i]["QTY"].ToString() : "0") == 0) { continue; }
                sno += 1;
                v_purchrate = Convert.ToDecimal(ds.Tables[1].Rows[i]["purchrate"].ToString().Trim().Length != 0 ? ds.Tables[1].Rows[i]["purchrate"].ToString() : "0");
                v_gst = Convert.ToDecimal((ds.Tables[1].Rows[i]["gst"].ToString().Trim().Length != 0) ? ds.Tables[1].Rows[i]["gst"] : "0");
                v_Qty = Convert.ToDecimal((ds.Tables[1].Rows[i]["QTY"].ToString().Trim().Length != 0) ? ds.Tables[1].Rows[i]["QTY"].ToString() : "0");
                if (x_ExUP)
                {
                    v_IGST = v_gst; v_CGST = v_SGST = 0;
                }
                else
                {
                    v_CGST = v_gst / 2; v_SGST = v_gst / 2; v_IGST = 0;
                }
                v_Amount = Math.Round(v_Qty * v_purchrate, 2);
                v_CGSTAMT = Math.Round((v_Amount * v_CGST) / 100, 2);
                v_SGSTAMT = Math.Round((v_Amount * v_SGST) / 100, 2);
                v_IGSTAMT = Math.Round((v_Amount * v_IGST) / 100, 2);
                x_cgstamt += v_CGSTAMT; x_sgstamt += v_SGSTAMT; x_igstamt += v_IGSTAMT; x_Amount += v_Amount;
                v_Amount += v_CGSTAMT + v_SGSTAMT + v_IGSTAMT;

                // Each detail line is 67 wide: serial 3, name 20, quantity 8, rate 9, GST% 5, tax
                // 8 and amount 9, separated by single spaces.
                v_dline = sno.ToString().PadRight(3, ' ');
                // Names are padded to 30 and then cut to 20, so short names are padded and long
                // ones truncated.
                v_dline = v_dline + ds.Tables[1].Rows[i]["ITEMNAME"].ToString().PadRight(30, ' ').Substring(0, 20) + " ";
                v_dline = v_dline + ((v_Qty != 0) ? v_Qty.ToString() : "").ToString().PadLeft(8, ' ') + " ";
                v_dline = v_dline + ((v_purchrate != 0) ? (v_purchrate.ToString()) : ("")).PadLeft(9, ' ') + " ";
                v_dline = v_dline + ((v_gst != 0) ? (v_gst.ToString("0.00")) : ("")).PadLeft(5, ' ') + " ";
                v_dline = v_dline + ((v_CGSTAMT + v_SGSTAMT + v_IGSTAMT) != 0 ? (v_CGSTAMT + v_SGSTAMT + v_IGSTAMT).ToString("0.00") : "").PadLeft(8, ' ') + " ";
                v_dline = v_dline + ((v_Amount != 0) ? (v_Amount.ToString()).PadLeft(9, ' ') : ("".PadLeft(9, ' ')));
                sw.WriteLine(v_dline + " | " + v_dline);

                // After 19 detail lines, a page break is written: a rule, a continuation note,
                // five blank lines and a fresh heading, which resets lctr.
                if (++lctr >= v_PgLength)
                {
                    pctr++;
                    sw.WriteLine(v_hl + " | " + v_hl);
                    v_dline = "Cont'd to Pg " + pctr;
                    sw.WriteLine(v_dline.PadLeft(v_len, ' ') + "   " + v_dline.PadLeft(v_len, ' '));
                    for (int j = 0; j < 5; j++)
                    { sw.WriteLine(); }
                    PrintHeading();
                }
            }
            // Blank lines fill the rest of the last page so the footer lands at a fixed height.
            // With 7 items, 12 filler lines are written, each holding only the column divider.
            for (int i = lctr; i < v_PgLength; i++)
            {
                sw.WriteLine("|".PadLeft(69, ' '));
            }
            sw.WriteLine(v_hl + " | " + v_hl);
            // The footer shows the transaction amount before tax, the GST total, and the bill
            // amount as their sum.
            v_dline = ("Tran Amt " + x_Amount.ToString()).PadRight(26, ' ') + ("GST Amt " + (x_cgstamt + x_sgstamt + x_igstamt).ToString("0.00")).PadRight(25, ' ') + ("Bill Amt  " + (x_Amount + x_cgstamt + x_sgstamt + x_igstamt).ToString("0.00")).PadLeft(16, ' ');
            sw.WriteLine("\u001BE" + v_dline + " | " + v_dline + "\u001BF");

            sw.WriteLine(v_hl + " | " + v_hl);
            sw.WriteLine(DateTime.Now.ToString().PadRight(67, ' ') + " | " + DateTime.Now.ToString());
            v_dline = "Customer's Signature    Authorised Signatory" + MyGlobals.G_USERNAME.ToString().PadLeft(23, ' ');
            sw.WriteLine(v_dline + " | " + v_dline);
            sw.WriteLine();
            sw.WriteLine("");

        }


        #endregion

        #region Form Load

        private void DmgShtExcess_Load(object sender, EventArgs e)
        {
            PopulateShops();
            // Index 0 is selected after PopulateShops has set the global shop, so the first listed
            // shop ends up selected.
            ddlShopno.SelectedIndex = 0;
            // Once the financial year has ended, the date is set to its last day, keeping new
            // entries inside the year.
            if (DateTime.Today > Convert.ToDateTime(ZenviLin.MyGlobals.G_FINANCIALYEARTO))
            { dtpTransdate.Text = ZenviLin.MyGlobals.G_FINANCIALYEARTO; }

            dtTType.Columns.Add("TType", typeof(string));
            dtTType.Columns.Add("TTypeDesc", typeof(string));

            // Order matters: X (Excess) comes first and becomes the default that CellEnter fills
            // in.
            dtTType.Rows.Add(); dtTType.Rows[dtTType.Rows.Count - 1]["ttype"] = "X"; dtTType.Rows[dtTType.Rows.Count - 1]["ttypedesc"] = "Excess";
            dtTType.Rows.Add(); dtTType.Rows[dtTType.Rows.Count - 1]["ttype"] = "H"; dtTType.Rows[dtTType.Rows.Count - 1]["ttypedesc"] = "Shortage";
            dtTType.Rows.Add(); dtTType.Rows[dtTType.Rows.Count - 1]["ttype"] = "D"; dtTType.Rows[dtTType.Rows.Count - 1]["ttypedesc"] = "Damage";

            // Binds only the rows present at load. Tables swapped in later are bound in CellEnter
            // or txtBillno_Leave.
            for (int j = 0; j < dataGridView1.Rows.Count; j++)
            {
                DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)dataGridView1.Rows[j].Cells["ttype"];
                cmb.DataSource = dtTType;
                cmb.ValueMember = "ttype";
                cmb.DisplayMember = "ttypedesc";
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "TTYPE")
            {
                // A changed type moves the row's amount to a different total, so all totals are
                // recalculated.
                RowCalculations();

            }
        }
        #endregion

        #endregion
        #region Constructor
        public DmgShtExcess()
        {
            InitializeComponent();
        }
        #endregion
    }
}
