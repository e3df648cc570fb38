/*
 * Keeps the master record of one stock item and its stock rows, one row per purchase rate and
 * shop. Leaving the item code box looks the item up and fills the header fields and the grid. Save
 * then writes the header and every grid row with a nonzero purchase rate in one transaction, or
 * deletes the item. The field x_Recno carries the mode from the lookup and the Delete button into
 * WriteItemMaster (0 insert, 1 update, 2 delete), so the lookup has to run before a save. Grid
 * events copy tax and margin percentages from the header boxes, work out sale, basic and balance
 * figures, and guard rate deletion. When opened from another form with a code, the form is not
 * reset on entry, closes after a successful save, and exposes a newly created code through
 * v_NewItemcode.
 */
using System;
using System.Data;
using System.Configuration;
using System.Windows.Forms;
using System.Data.SqlClient;
using RenlaVelPal;
using ZenviLin;
using System.Linq;
using System.Drawing;

namespace RenlaVel
{
    public partial class ItemMaster : Form
    {
        /// <summary>
        /// True while Save, Delete or Cancel has focus, so ProcessCmdKey lets Enter reach the
        /// button instead of turning it into Tab.
        /// </summary>
        bool vf = false;

        /// <summary>
        /// Mode shared by the lookup, the Delete button and WriteItemMaster: 0 means a new item
        /// (insert), 1 an item found by the lookup (update), 2 a delete the user has confirmed.
        /// </summary>
        int x_Recno;
        /// <summary>
        /// Set false only by a caught exception in WriteItemMaster; the finally block reads it to
        /// decide between success messages, closing the form and refocusing.
        /// </summary>
        bool _Success = true;
        /// <summary>
        /// True when a constructor that takes an item code was used; it stops txtItemCode_Enter
        /// from resetting the prefilled code and makes Save, Delete and Cancel close the form.
        /// </summary>
        bool v_CalledRoutine = false;
        /// <summary>
        /// Holds the row count of the last ExecuteNonQuery in WriteItemMaster, which can belong to
        /// a stock row rather than the header; the lookup also reuses it as a padding count.
        /// </summary>
        int v_Count;
        /// <summary>
        /// x_rate keeps the purchase rate a cell had on entry so CellEndEdit can put it back;
        /// v_rate starts as the caller's purchase rate but is overwritten by the grid's rate
        /// calculations.
        /// </summary>
        decimal x_rate, v_rate;
        /// <summary>
        /// Scratch values for the rate arithmetic in the CellEnter and CellEndEdit handlers; they
        /// are recomputed on each use and carry nothing between events.
        /// </summary>
        decimal v_GST, v_GSTAmt, v_cess, v_cessamt, v_Mrg, v_MrgAmt, v_prate, v_srate, v_brate;
        string v_ProcedureName = string.Empty;
        string v_ButtonPressed = string.Empty;

        /// <summary>
        /// Read by the calling form after this one closes; it is set only when an insert succeeds
        /// in a form opened from elsewhere.
        /// </summary>
        public string v_NewItemcode = string.Empty;
        DialogResult v_DialogResult;
        /// <summary>
        /// Parameter bag shared by all lookups through ObjSml; each caller sets the fields its
        /// lookup needs just before the call.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        /// <summary>
        /// One connection for the whole form, opened and closed around each write; both
        /// WriteItemMaster and StockMasterRateDelete expect it to be closed when they start.
        /// </summary>
        SqlConnection Conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
        /// <summary>
        /// Kept as a field so the catch block in WriteItemMaster can roll back a transaction begun
        /// in the try block.
        /// </summary>
        SqlTransaction Tran;

        //-----Constructors region starts
        public ItemMaster()
        {
            // Both dropdowns are filled right after the controls exist; Reset later selects item
            // group index 0, which needs the group list bound first.
            InitializeComponent();
            PopulateItemGroups();
            Populateuom();
        }
        public ItemMaster(string p_ItemCode)//To call item master from other windows form
        {
            // Resets before placing the code so the grid and text boxes start empty, and then
            // marks the form as called so entering the code box does not clear it again.
            InitializeComponent();
            PopulateItemGroups();
            Populateuom();
            Reset();
            txtItemCode.Text = p_ItemCode;
            v_CalledRoutine = true;
            if (p_ItemCode.Trim().Length > 0)
            {
                // The queued Tab is handled once the form processes input and moves focus off the
                // code box, so txtItemCode_Leave loads the item and the button reads Update.
                SendKeys.Send("{tab}");// for entring in Save mode
            }
        }
        public ItemMaster(string p_ItemCode, decimal P_PurchRate)//To call item master from other windows form
        {
            InitializeComponent();
            PopulateItemGroups();
            Populateuom();
            Reset();
            txtItemCode.Text = p_ItemCode;
            // The caller's rate is used in txtItemCode_Leave to select the first grid row with
            // that purchase rate; the four queued Tabs move focus on past the code box.
            v_rate = P_PurchRate;
            v_CalledRoutine = true;
            if (p_ItemCode.Trim().Length > 0)
            {
                SendKeys.Send("{tab 4}");// for entring in Save mode
            }
        }

        //-----Constructors region ends

        private DataTable InitdataGridView1()
        {
            //-----drawing the stock details grid as new - starts
            DataTable dtblStkDetails = new DataTable();
            // Column names match the DataPropertyName of the designer grid columns, so binding
            // this table fills those columns in place.
            dtblStkDetails.Columns.Add("PurchRate", typeof(decimal));
            dtblStkDetails.Columns.Add("shopno", typeof(int));
            dtblStkDetails.Columns.Add("MRG", typeof(decimal));
            dtblStkDetails.Columns.Add("gst", typeof(decimal));
            dtblStkDetails.Columns.Add("cess", typeof(decimal));
            dtblStkDetails.Columns.Add("AM", typeof(string));
            dtblStkDetails.Columns.Add("SaleRate", typeof(decimal));
            dtblStkDetails.Columns.Add("BasicRate", typeof(decimal));
            dtblStkDetails.Columns.Add("OQty", typeof(int));
            dtblStkDetails.Columns.Add("PQty", typeof(int));
            dtblStkDetails.Columns.Add("PRQty", typeof(int));
            dtblStkDetails.Columns.Add("SQty", typeof(int));
            dtblStkDetails.Columns.Add("SRQty", typeof(int));
            dtblStkDetails.Columns.Add("HQty", typeof(int));
            dtblStkDetails.Columns.Add("DQty", typeof(int));
            dtblStkDetails.Columns.Add("EQty", typeof(int));
            dtblStkDetails.Columns.Add("BQty", typeof(int));
            dtblStkDetails.Columns.Add("GTOQty", typeof(int));
            dtblStkDetails.Columns.Add("GTIQty", typeof(int));
            dtblStkDetails.Columns.Add("EffDate", typeof(DateTime));
            dtblStkDetails.Columns.Add("PFR", typeof(string));

            // The loop runs for i = 1 to 24, giving 24 blank rows to type new rates into.
            for (int i = 1; i < 25; i++)
            {
                DataRow dr = dtblStkDetails.NewRow();
                dtblStkDetails.Rows.Add(dr);
            }
            return dtblStkDetails;
            //--drawing the stock details grid as new - ends
        }
        /// <summary>
        /// Binds the unit dropdown only when the lookup returns rows and then preselects the value
        /// "Pcs"; with no rows the dropdown stays unbound.
        /// </summary>
        private void Populateuom()
        {
            DataTable dtbluom = new DataTable();
            dtbluom = ObjSml.Lov_Uom(Property);
            if (dtbluom.Rows.Count > 0)
            {
                ddluom.DataSource = dtbluom;
                ddluom.ValueMember = "uom";
                ddluom.DisplayMember = "uomdesc";
                ddluom.SelectedValue = "Pcs";
            }
        }
        private void Reset()
        {
            //-----drawing the stock details grid as new
            x_Recno = 0;
            // Binding a fresh blank table throws away any stock rows loaded for an earlier item.
            dataGridView1.DataSource = InitdataGridView1();
            ddlItemGroup.SelectedIndex = 0;
            // After this the form is in insert mode: x_Recno is 0, Delete is off and Save reads
            // Save, until the next lookup finds an item.
            Utility.ClearTexBoxes(this);
            btnSave.Enabled = true;
            btnDelete.Enabled = false;
            btnSave.Text = "&Save";
            txtItemCode.Focus();
        }
        private void PopulateItemGroups()
        {
            DataTable dtblItemGroups = new DataTable();
            // The lookup is asked for groups without an empty search filter and without a
            // select-all option, so the first entry is a real group.
            Property.SELECTALLYN = "N";
            Property.SEARCHSTRING = string.Empty;
            dtblItemGroups = ObjSml.Lov_ItemGroups(Property);
            if (dtblItemGroups.Rows.Count > 0)
            {
                ddlItemGroup.DataSource = dtblItemGroups;
                ddlItemGroup.ValueMember = "itemgroup";
                ddlItemGroup.DisplayMember = "itemgroupname";
            }
        }
        //---------------Subroutines  starts --------------------------/
        private void txtItemCode_Leave(object sender, System.EventArgs e)
        {
            // Starts in insert mode; only a successful lookup below switches to update mode, so a
            // code that is not found is saved as a new item.
            x_Recno = 0;
            btnSave.Text = "&Save";
            try
            {
                if (!String.IsNullOrEmpty(txtItemCode.Text))
                {
                    DataTable dt = new DataTable();
                    DataTable dt1 = new DataTable();
                    Property.FY = MyGlobals.G_FY;
                    Property.ITEMCODE = txtItemCode.Text;
                    // Both lookups use the current financial year and the typed code; the item
                    // details decide the mode, the stock table fills the grid.
                    dt = ObjSml.Common_ItemDetails(Property);
                    dt1 = ObjSml.Common_ItemStock(Property);
                    if (dt.Rows.Count > 0)
                    {
                        x_Recno = 1;
                        txtItemName.Text = dt.Rows[0]["ITEMNAME"].ToString();
                        // The group and unit are chosen by value; a stored value that is not in
                        // the bound list leaves the dropdown on its current entry.
                        ddlItemGroup.SelectedValue = dt.Rows[0]["ITEMGROUP"].ToString();
                        txtMrg.Text = dt.Rows[0]["MRG"].ToString();
                        txtgst.Text = dt.Rows[0]["GST"].ToString();
                        txtcess.Text = dt.Rows[0]["cess"].ToString();
                        txtHSNCODE.Text = dt.Rows[0]["HSNCODE"].ToString();
                        txtHSNDESC.Text = dt.Rows[0]["HSNDESC"].ToString();
                        txtReorderPoint.Text = dt.Rows[0]["reorderpoint"].ToString();
                        ddluom.SelectedValue = dt.Rows[0]["uom"].ToString();
                        // Pads the grid with blank rows for new rates: 3 stock rows gain 22 blanks
                        // (25 in total), while 30 rows gain just 1.
                        v_Count = dt1.Rows.Count < 25 ? 25 - dt1.Rows.Count : 1;
                        for (int i = 0; i < v_Count; i++)
                            dt1.Rows.Add();
                        dataGridView1.DataSource = dt1;
                        btnSave.Text = "&Update";
                        btnDelete.Enabled = true;
                        // When opened with a purchase rate, moves the current cell to the first
                        // row whose purchase rate equals it, so the caller's rate is ready to
                        // edit.
                        if (v_CalledRoutine && dataGridView1.Rows.Count > 0 && v_rate != 0)
                        {
                            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            {
                                if (!String.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()) && Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString()) == v_rate)
                                {
                                    dataGridView1.CurrentCell = dataGridView1["PurchRate", i];
                                    break;
                                }
                            }
                        }
                        // The queued End key acts on whatever control has focus next, once the
                        // Leave handling is over.
                        SendKeys.Send("{end}");
                    }
                    else if ((v_DialogResult = MessageBox.Show("Item Code not found. Add ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) == DialogResult.No)
                    {
                        SendKeys.Send("+{TAB}");
                    }

                }
                else
                {
                    // An empty code is refused and focus is forced back, so the user cannot tab
                    // past the code box without a value.
                    MessageBox.Show("Enter a valid Item Code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtItemCode.Focus();
                }
            }
            catch (Exception ex)
            {
                // Any lookup failure clears the code, so the next Leave does not retry the same
                // value.
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtItemCode.Text = string.Empty;
                txtItemCode.Focus();
            }
        }

        /// <summary>
        /// Turns Enter into Tab everywhere on the form, grid included, so Enter moves between
        /// fields; returning true stops the key going further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While a button has focus vf is true, and Enter goes to the base handler so it clicks
            // that button.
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

        //---------------Subroutines  ends ----------------------------/
        private void txtItemCode_Enter(object sender, System.EventArgs e)
        {
            // Entering the code box in a normally opened form clears everything for a new lookup;
            // a called form keeps the code it was given.
            if (!v_CalledRoutine)
            {
                Reset();
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            WriteItemMaster();
        }

        /// <summary>
        /// Runs as one transaction: either the delete, or the header insert or update followed by a
        /// stock update for each rated row. Any exception rolls all of it back.
        /// </summary>
        private void WriteItemMaster()
        {
            _Success = true;
            try
            {
                Conn.Open();
                Tran = Conn.BeginTransaction();

                // The delete branch sends only the item code; what happens to the item's stock
                // rows is up to the stored procedure.
                if (x_Recno == 2)
                {
                    SqlCommand cmd = new SqlCommand("ItemMaster_Delete", Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_ITEMCODE", SqlDbType.VarChar).Value = txtItemCode.Text;
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();
                }
                else
                {
                    // x_Recno 0 (not found or reset) inserts and 1 (found by lookup) updates; both
                    // procedures get the same parameter list.
                    SqlCommand cmd = new SqlCommand(x_Recno == 0 ? "ItemMaster_Insert" : "ItemMaster_Update", Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_ITEMCODE", SqlDbType.VarChar).Value = txtItemCode.Text;
                    cmd.Parameters.Add("@P_ITEMNAME", SqlDbType.VarChar).Value = txtItemName.Text.Trim();
                    cmd.Parameters.Add("@P_ITEMGROUP", SqlDbType.VarChar).Value = ddlItemGroup.SelectedValue.ToString();
                    // A blank HSN code is passed as a null value instead of empty text.
                    cmd.Parameters.Add("@P_HSNCODE", SqlDbType.VarChar).Value = txtHSNCODE.Text.Trim().Length == 0 ? (object)null : txtHSNCODE.Text;
                    // Blank GST, cess and margin boxes are sent as 0; non-numeric text makes
                    // Convert.ToDecimal throw, which rolls back the whole save.
                    cmd.Parameters.Add("@P_GST", SqlDbType.Decimal).Value = Convert.ToDecimal(txtgst.Text.Length > 0 ? txtgst.Text.ToString() : "0");
                    cmd.Parameters.Add("@P_cess", SqlDbType.Decimal).Value = Convert.ToDecimal(txtcess.Text.Length > 0 ? txtcess.Text.ToString() : "0");
                    cmd.Parameters.Add("@P_MRG", SqlDbType.Decimal).Value = Convert.ToDecimal(txtMrg.Text.Length > 0 ? txtMrg.Text.ToString() : "0");
                    cmd.Parameters.Add("@P_uom", SqlDbType.VarChar).Value = ddluom.SelectedValue.ToString();
                    cmd.Parameters.Add("@P_REORDERPOINT", SqlDbType.Decimal).Value = Convert.ToDecimal(txtReorderPoint.Text.Trim().Length == 0 ? "0" : txtReorderPoint.Text.Trim());
                    cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Rows whose purchase rate is blank or zero are skipped, so the padding
                        // rows from the lookup and from InitdataGridView1 are never written.
                        if (Convert.ToDecimal(String.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()) ? "0" : dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()) == 0)
                            continue;
                        cmd = new SqlCommand("ITEMMASTER_STOCKMASTER_UPDATE", Conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd.Parameters.Add("@P_ITEMCODE", SqlDbType.VarChar).Value = txtItemCode.Text.ToString();
                        cmd.Parameters.Add("@P_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim());
                        // Shop number has no blank fallback: a rated row with an empty shop number
                        // throws here and the whole save is rolled back.
                        cmd.Parameters.Add("@P_shopno", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["shopno"].EditedFormattedValue.ToString().Trim());
                        cmd.Parameters.Add("@P_MRG", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["MRG"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["MRG"].EditedFormattedValue.ToString().Trim() : "0");
                        cmd.Parameters.Add("@P_GST", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue.ToString().Trim() : "0");
                        cmd.Parameters.Add("@P_cess", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["cess"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["cess"].EditedFormattedValue.ToString().Trim() : "0");
                        // A blank AM cell is stored as "M".
                        cmd.Parameters.Add("@P_AM", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["AM"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["AM"].EditedFormattedValue.ToString().Trim() : "M";
                        cmd.Parameters.Add("@P_SALERATE", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["SALERATE"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["SALERATE"].EditedFormattedValue.ToString().Trim() : "0");
                        cmd.Parameters.Add("@P_BASICRATE", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["BASICRATE"].EditedFormattedValue.ToString().Trim() : "0");
                        cmd.Parameters.Add("@P_OQTY", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["OQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[i].Cells["OQTY"].EditedFormattedValue.ToString().Trim() : "0");
                        // A row with no date is stamped with today's date.
                        cmd.Parameters.Add("@P_EFFDATE", SqlDbType.DateTime).Value = String.IsNullOrEmpty(dataGridView1.Rows[i].Cells["EFFDATE"].EditedFormattedValue.ToString()) ? DateTime.Today : Convert.ToDateTime(dataGridView1.Rows[i].Cells["EFFDATE"].EditedFormattedValue.ToString().Trim());
                        cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                        cmd.Transaction = Tran;
                        v_Count = cmd.ExecuteNonQuery();
                    }
                }
                Tran.Commit();
                
            }
            catch (Exception Ex)
            {
                // A committed or rolled-back transaction has no Connection, so this check skips
                // rollback when there is nothing left to undo.
                if (Tran != null && Tran.Connection != null) Tran.Rollback();
                _Success = false;
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closing here comes before the messages, so the connection is closed again even
                // when a message box is left open.
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }
                if (_Success)
                {
                    // The create message needs a nonzero count from the last statement run, which
                    // can be a stock row rather than the header insert.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("Item created successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Only a called form publishes the new code, so its caller can read
                        // v_NewItemcode after the form closes.
                        if (x_Recno == 0 && v_CalledRoutine)
                            v_NewItemcode = txtItemCode.Text;
                    }
                    if (x_Recno == 1)
                    {
                        MessageBox.Show("Item updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else if (x_Recno == 2)
                    {
                        MessageBox.Show("Item deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }

                }
                // A form opened from elsewhere closes after a save or delete; a failed one keeps
                // the entry on screen.
                if (_Success && v_CalledRoutine)
                    Close();
                else if (_Success)
                    txtItemCode.Focus();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to No; only Yes switches to delete mode before writing.
            if ((v_DialogResult = MessageBox.Show("Confirm Item Deletion ? ", "Confirmation required", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) == DialogResult.Yes)
            {
                x_Recno = 2;
                WriteItemMaster();
            }
            else
            {
                // Declining the delete closes a called form, while a normal form just goes back to
                // the code box.
                if (v_CalledRoutine)
                    Close();
                else
                    txtItemCode.Focus();
            }
        }
        /// <summary>
        /// F1 opens the item list and Escape closes the form.
        /// </summary>
        private void txtItemCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                DisplayItems();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void DisplayItems()
        {
            // The list is modal, and its Closing event, handled below, hands back the chosen code
            // before ShowDialog returns.
            Help_ItemsAll child = new Help_ItemsAll(true, null, txtItemCode.Text);
            child.Closing += new System.ComponentModel.CancelEventHandler(objItemList_Closing);
            child.ShowDialog();
        }
        protected void objItemList_Closing(object sender, System.EventArgs e)
        {
            Help_ItemsAll theChildForm = (Help_ItemsAll)sender;
            // Only a choice made with Enter or a double click, with a non-empty code, is copied
            // over; any other way of closing the list leaves the code box as it was.
            if ((theChildForm.v_KeyPressed == "ENTER" || theChildForm.v_KeyPressed == "DOUBLECLICK") && !String.IsNullOrEmpty(theChildForm.v_ItemCode))
            {
                txtItemCode.Text = theChildForm.v_ItemCode;
                // Tabbing out of the code box runs txtItemCode_Leave, which looks up the chosen
                // item.
                SendKeys.Send("{TAB}");
            }
        }

        private void txtItemCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayItems();
        }

        private void btnCancel_Enter(object sender, EventArgs e)
        {
            // Save and Delete share this handler, so Enter on any of the three buttons presses it.
            vf = true;
        }

        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears a normally opened form for the next item but closes a form opened from
            // elsewhere.
            if (!v_CalledRoutine)
                Reset();
            else
                Close();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only constraint violations from the bound table are handled here: the row and cell
            // are marked and the exception is not rethrown. Other data errors are not changed.
            if (e.Exception is System.Data.ConstraintException)
            {
                DataGridView view = (DataGridView)sender;
                view.Rows[e.RowIndex].ErrorText = "an error";
                view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "an error";

                e.ThrowException = false;
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps the purchase rate as it was on entry to the cell, so CellEndEdit can restore
            // it when the edit gives zero.
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "PURCHRATE")
            {
                x_rate = Convert.ToDecimal(!String.IsNullOrEmpty(Convert.ToString(dataGridView1.CurrentCell.Value)) ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "0");
            }
            // When a row with a purchase rate is entered on its GST cell and that cell is blank or
            // zero, it takes the GST% from the header box.
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("GST") && Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString()) ? dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString() : "0") != 0)
            {
                if (Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()) ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "0") == 0)
                    dataGridView1.CurrentRow.Cells["GST"].Value = Convert.ToDecimal(String.IsNullOrEmpty(txtgst.Text.Trim()) ? "0" : txtgst.Text);
            }
            // Same rule for cess: a rated row with no cess gets the header CESS% value.
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("CESS") && Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString()) ? dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString() : "0") != 0)
            {
                if (Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()) ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "0") == 0)
                    dataGridView1.CurrentRow.Cells["cess"].Value = Convert.ToDecimal(String.IsNullOrEmpty(txtcess.Text.Trim()) ? "0" : txtcess.Text);
            }
            // A blank or zero margin in a rated row is filled from the header Margin% box; this
            // branch is tested first, so AM and SALERATE are checked only when it does not apply.
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("MRG") && Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["MRG"].EditedFormattedValue.ToString()) ? dataGridView1.CurrentRow.Cells["MRG"].EditedFormattedValue.ToString() : "0") == 0)
            {
                if (Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString()) ? dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString() : "0") != 0)
                    dataGridView1.CurrentRow.Cells["MRG"].Value = Convert.ToDecimal(txtMrg.Text.Trim().Length == 0 ? "0" : txtMrg.Text);
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "AM")
            {
                // A blank AM cell becomes "A". In "A" rows the sale rate is worked out and locked;
                // any other value leaves it editable.
                if (String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["AM"].EditedFormattedValue.ToString()))
                    dataGridView1.CurrentRow.Cells["AM"].Value = "A";
                if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() == "A")
                {
                    dataGridView1.CurrentRow.Cells["salerate"].ReadOnly = true;

                }
                else
                {
                    dataGridView1.CurrentRow.Cells["salerate"].ReadOnly = false;
                }

            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "SALERATE")
            {
                // In "A" rows, entering the sale rate cell works it out from the row's purchase
                // rate, margin, GST and cess.
                if (dataGridView1.CurrentRow.Cells["AM"].EditedFormattedValue.ToString() == "A")
                {

                    v_rate = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim());
                    v_Mrg = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["MRG"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["MRG"].EditedFormattedValue.ToString().Trim());
                    v_GST = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim());
                    v_cess = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["cess"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["cess"].EditedFormattedValue.ToString().Trim());
                    // Example: purchase 100, margin 10%, GST 18%, cess 0 gives margin 10, GST
                    // (100+10)*18/100 = 19.8, sale rate 129.8, basic rate 129.8/1.18 = 110.
                    v_MrgAmt = v_rate * v_Mrg / 100;
                    v_GSTAmt = (v_rate + v_MrgAmt) * v_GST / 100;
                    v_cessamt = (v_rate + v_MrgAmt) * v_cess / 100;
                    v_srate = v_rate + v_GSTAmt + v_cessamt + v_MrgAmt;
                    // The basic rate here takes out GST only, while CellEndEdit takes out GST plus
                    // cess, so the two results differ whenever cess is nonzero.
                    v_brate = v_srate / (1 + (v_GST / 100));
                    dataGridView1.CurrentRow.Cells["SALERATE"].Value = Math.Round(v_srate, 2);
                    dataGridView1.CurrentRow.Cells["BASICRATE"].Value = Math.Round(v_brate, 2);
                }

            }
        }
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "PURCHRATE")
            {
                // A blank (DBNull) cell reads as 0; a zero rate is refused and the value saved on
                // cell entry is put back.
                v_rate = Convert.ToDecimal(!String.IsNullOrEmpty(dataGridView1.CurrentCell.Value.ToString()) ? dataGridView1.CurrentCell.Value.ToString() : "0");
                if (v_rate == 0)
                {
                    MessageBox.Show("Purchase rate cannot be less 0", "Enter valid purchase rate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dataGridView1.CurrentRow.Cells["PurchRate"].Value = x_rate;

                }
            }

            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "AM")
            {
                // Anything that is not part of "AM" once uppercased becomes "A"; accepted values
                // are stored in upper case, so "m" becomes "M" and "x" becomes "A".
                if (String.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["AM"].EditedFormattedValue.ToString()) || !"AM".Contains(dataGridView1.CurrentRow.Cells["AM"].EditedFormattedValue.ToString().ToUpper()))
                {
                    dataGridView1.CurrentRow.Cells["AM"].Value = "A";
                }
                else
                {
                    dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();
                }
                // The lock on the sale rate is set again after the edit, matching the rule applied
                // when the AM cell was entered.
                if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() == "A")
                {
                    dataGridView1.CurrentRow.Cells["salerate"].ReadOnly = true;
                }
                else
                {
                    dataGridView1.CurrentRow.Cells["salerate"].ReadOnly = false;
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "SALERATE")
            {
                v_prate = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PURCHRATE"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["PURCHRATE"].EditedFormattedValue.ToString().Trim());
                v_srate = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["SALERATE"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["SALERATE"].EditedFormattedValue.ToString().Trim());
                // With a nonzero purchase rate, a lower sale rate is refused and replaced by the
                // purchase rate; the basic rate is not recomputed in that case.
                if (v_prate != 0 && v_srate < v_prate)
                {
                    MessageBox.Show("Sale rate cannot be less than purchase rate", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dataGridView1.CurrentCell.Value = v_prate;
                }
                else
                {
                    v_GST = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim());
                    v_cess = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["cess"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["cess"].EditedFormattedValue.ToString().Trim());
                    // Basic rate is the sale rate with GST and cess taken out: sale 118 with GST
                    // 12% and cess 6% gives 118/1.18 = 100.
                    v_brate = v_srate / (1 + (v_GST+v_cess) / 100);
                    if (v_srate != 0)
                    {
                        v_brate = v_srate / (1 + (v_GST + v_cess) / 100);
                    }
                    dataGridView1.CurrentRow.Cells["SALERATE"].Value = Math.Round(v_srate, 2);
                    dataGridView1.CurrentRow.Cells["BASICRATE"].Value = Math.Round(v_brate, 2);
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "OQTY")
            {
                // Only an edit to the opening quantity recomputes the balance; all the other
                // quantity columns are read-only.
                decimal d_oqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["OQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["OQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_pqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["PQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["PQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_prqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["PRQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["PRQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_sqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["SQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["SQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_srqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["SRQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["SRQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_hqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["HQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["HQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_dqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["DQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["DQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_eqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["EQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["EQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_gtoqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["GTOQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["GTOQTY"].EditedFormattedValue.ToString().Trim() : "0");
                decimal d_gtiqty = Convert.ToDecimal(dataGridView1.Rows[e.RowIndex].Cells["GTIQTY"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.Rows[e.RowIndex].Cells["GTIQTY"].EditedFormattedValue.ToString().Trim() : "0");
                // Example: open 50 + purchase 20 - purchase return 2 - sales 30 + sales return 1 -
                // short 0 - damaged 1 + excess 0 - GTO 5 + GTI 3 gives a balance of 36.
                decimal d_bqty = (d_oqty + d_pqty - d_prqty - d_sqty + d_srqty - d_hqty - d_dqty + d_eqty - d_gtoqty + d_gtiqty);
                dataGridView1.Rows[e.RowIndex].Cells["BQTY"].Value = d_bqty;
            }
        }

        /// <summary>
        /// Returns true when row r has no movement: every column whose name contains "QTY" is blank
        /// or zero, except the opening and balance columns, which are ignored.
        /// </summary>
        private bool CheckIsExistingRate(int r)
        {
            bool b = true;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                if (dataGridView1.Columns[i].Name.ToUpper().Contains("QTY"))
                {
                    if (Convert.ToDecimal(String.IsNullOrEmpty(dataGridView1.Rows[r].Cells[i].EditedFormattedValue.ToString().Trim()) ? "0" : dataGridView1.Rows[r].Cells[i].EditedFormattedValue.ToString()) != 0 && dataGridView1.Columns[i].Name.ToUpper() != "OQTY" && dataGridView1.Columns[i].Name.ToUpper() != "BQTY")
                    {
                        b = false;
                    }

                }
            }
            return b;
        }
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // A rate row can only be deleted when it has no movements; the delete in the database
            // happens before the grid removes the row, and any refusal or failure cancels the
            // removal.
            if (CheckIsExistingRate(e.Row.Index))
            {
                DialogResult d = MessageBox.Show("Delete Rate", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (d == DialogResult.Yes)
                {
                    if (StockMasterRateDelete(e.Row.Index))
                    {
                        MessageBox.Show("Rate Deleted Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Error in Deleting Rate");
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                MessageBox.Show("Child record available against this rate", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Runs outside any transaction on the shared connection and takes the row's stored Value,
        /// not the edited text; a blank rate or shop number throws, is reported, and returns false.
        /// </summary>
        private bool StockMasterRateDelete(int i)
        {
            try
            {
                Conn.Open();
                SqlCommand cmd = new SqlCommand("ItemMaster_StockMaster_Delete", Conn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@P_fy", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                cmd.Parameters.Add("@P_ITEMCODE", SqlDbType.VarChar).Value = txtItemCode.Text.ToString();
                cmd.Parameters.Add("@P_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].Value.ToString().Trim());
                cmd.Parameters.Add("@P_shopno", SqlDbType.Int).Value = Convert.ToInt32(dataGridView1.Rows[i].Cells["shopno"].Value.ToString().Trim());
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return false;
            }
            finally
            {
                // Closes the connection on both outcomes so the next write can open it again.
                Conn.Close();
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {

            // This adds row numbers to the grid
            var dataGridView = (sender as DataGridView);

            // Get the row number string, padded with zeros to the width of the row count
            var rowNumber = (e.RowIndex + 1).ToString();
            // Pads to the number of digits in the row count: with 25 rows, row index 4 is drawn as
            // "05".
            while (rowNumber.Length < dataGridView.RowCount.ToString().Length)
                rowNumber = "0" + rowNumber;

            // Get size of the row number string
            var size = e.Graphics.MeasureString(rowNumber, this.Font);

            // If header width is lower than string width, resize
            if (dataGridView.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView.RowHeadersWidth = (int)(size.Width + 20);

            // Set up a brush for the text color
            var b = SystemBrushes.ControlText;

            // Draw the row number string on the Row Header
            e.Graphics.DrawString(rowNumber, this.Font, b, e.RowBounds.Location.X + 15,
                                  e.RowBounds.Location.Y + (e.RowBounds.Height - size.Height) / 2);
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape away from the first column jumps to the start of the row; a second Escape in
            // the first column moves to Save.
            if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex != 0)
            {
                SendKeys.Send("{home}");
            }
            else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
            {
                btnSave.Focus();
            }
            else if (e.KeyCode == Keys.Up && dataGridView1.CurrentRow.Index == 0)
            {
                SendKeys.Send("+{TAB}");
            }
        }
        /// <summary>
        /// Attached to the GST% and Margin% boxes only; the cess box has no key filter.
        /// </summary>
        private void txtTradeTax_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar.ToString() != ".")
            {
                e.Handled = true;//Allows only digits, backspace and decimal point in that text box.
            }
        }

        /// <summary>
        /// Shared by the item name, group, GST% and Margin% fields; Up is marked handled so a text
        /// box or dropdown does not act on it before moving back one field.
        /// </summary>
        private void txtStkMrg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");

            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void txtHSNCODE_Leave(object sender, EventArgs e)
        {
            // A non-empty HSN code is checked against the lookup and its description shown; an
            // unknown code clears both boxes, and an empty code clears only the description.
            if (txtHSNCODE.Text.Trim().Length > 0)
            {
                DataTable dt = new DataTable();
                Property.HSNCODE = txtHSNCODE.Text;
                dt = ObjSml.Common_HSNDESC(Property);
                if (dt.Rows.Count > 0)
                {
                    txtHSNDESC.Text = dt.Rows[0]["HSNDESC"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid commodity code", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtHSNCODE.Text = string.Empty;
                    txtHSNDESC.Text = string.Empty;
                }
            }
            else
            {
                txtHSNDESC.Text = string.Empty;
            }
        }

        private void txtHSNCODE_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the HSN list, Up moves back one field and Escape closes the form.
            if (e.KeyCode == Keys.F1)
            {
                DisplayCommodityCodes();

            }
            else if (e.KeyCode == Keys.Up)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");

            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        private void DisplayCommodityCodes()
        {
            try
            {
                // The list opens filtered on the current text, and any exception it raises is
                // shown in full instead of ending the form.
                Help_HSNCODEs child = new Help_HSNCODEs(txtHSNCODE.Text);
                child.Closing += new System.ComponentModel.CancelEventHandler(objHSNCODE_Closing);
                child.ShowDialog();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }
        }
        private void objHSNCODE_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help_HSNCODEs theChildForm = (Help_HSNCODEs)sender;
            // Unlike the item list, the chosen code is copied even when empty; the Tab then runs
            // txtHSNCODE_Leave, which looks up the description.
            if (theChildForm.v_KeyPressed == "ENTER" || theChildForm.v_KeyPressed == "DOUBLECLICK")
            {
                txtHSNCODE.Text = theChildForm.v_HSNCODE;
                SendKeys.Send("{TAB}");
            }
        }

        private void txtHSNCODE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayCommodityCodes();
        }

        private void cbIsActive_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking is refused when any grid row has a nonzero balance; setting Checked back
            // to true raises this handler again, which then does nothing.
            if (cbIsActive.Checked.Equals(false))
            {
                foreach (DataGridViewRow dr in dataGridView1.Rows)
                {
                    if (Convert.ToDecimal(dr.Cells["bqty"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dr.Cells["bqty"].EditedFormattedValue.ToString()) != 0)
                    {
                        MessageBox.Show("You cannot de-activate item. Stock is available");
                        cbIsActive.Checked = true;
                        break;
                    }
                }
            }
        }
    }
}
