/*
 * Runs a purchase-order screen for one shop and one supplier. It can build order lines from a
 * reorder query, take edited order quantities, and keep a running total. It then saves the header
 * and lines in one database transaction, or reloads, deletes or prints an existing order. x_Recno
 * holds the mode (0 new, 1 loaded, 2 delete): the order-number Enter and Leave handlers set it,
 * the Delete button changes it, and WritePurchaseOrder reads it to choose the stored procedure and
 * the message. The Enter key moves focus like Tab everywhere except on the action buttons, and
 * several handlers use that to step focus through the header fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel; //for DLL files
using ListItem = ZenviLin.ListItem;
using MyGlobals = ZenviLin.MyGlobals;

namespace RenlaVel
{
    public partial class PurchaseOrder : Form
    {
        /// <summary>
        /// vf is true while one of the five action buttons has focus, so ProcessCmdKey lets Enter
        /// press the button instead of tabbing. _Success is set true at the start of each write and
        /// false if it throws; btnSave_Click reads it afterwards.
        /// </summary>
        private bool vf, _Success;
        /// <summary>
        /// Holds the rows affected by the last ExecuteNonQuery in WritePurchaseOrder, which decides
        /// whether the "created" message appears. After a save with lines it holds the count from
        /// the last line insert, not from the header.
        /// </summary>
        private int v_Count = 0;
        /// <summary>
        /// Mode flag: 0 means a new order that gets a fresh number on save, 1 means an order loaded
        /// by txtOrderNo_Leave that will be updated, and 2 means the next write deletes the order.
        /// </summary>
        private int x_Recno;
        /// <summary>
        /// Working values for CalculateOrderAmt; x_OrderAmt keeps the last computed total and is
        /// sent as the header's order amount.
        /// </summary>
        private decimal v_orderqty, v_purchrate, v_Amount, x_OrderAmt;
        private String v_ProcedureName = String.Empty;
        private String v_BtnPressed = String.Empty;
        private String v_EmailId = String.Empty;
        private String v_SmsText = String.Empty;
        private String v_EndResultMsg = String.Empty;
        /// <summary>
        /// Opened fresh on every WritePurchaseOrder call and closed in its finally block; Tran
        /// spans every command of that call.
        /// </summary>
        private SqlConnection Conn;
        private SqlTransaction Tran = null;
        ZenviLin.SqlHelp objSqlHelp = new ZenviLin.SqlHelp();
        /// <summary>
        /// Lookup helper that returns DataTables for shops, order numbers, accounts and orders,
        /// each driven by the fields set on Property.
        /// </summary>
        ZenviLin.SelectFromMasterList ObjSml = new ZenviLin.SelectFromMasterList();
        /// <summary>
        /// One parameter object shared by every lookup. Each caller sets only the fields it needs,
        /// so the other fields keep whatever an earlier call left in them.
        /// </summary>
        RenlaVelPal.PropertyCls Property = new RenlaVelPal.PropertyCls();

        public PurchaseOrder()
        {
            // The controls must exist before PopulateShops binds the shop list to ddlShopno.
            InitializeComponent();
            // Later code reads ddlShopno.SelectedValue when it builds queries and saves, so a shop
            // needs to be selected by then.
            PopulateShops();
        }

        private DataTable InitPurchaseOrder()
        {
            // Builds an empty table whose column names match the grid columns' DataPropertyName
            // values. Binding it clears the grid while keeping those columns in place. MINQTY and
            // ORDERQTY are int, so only whole numbers can be entered there.
            return new DataTable
            {
                Columns =
                    {
                        {"SHOPNO", typeof(int)},
                        {"ITEMCODE", typeof(string)},
                        {"ITEMNAME", typeof(string)},
                        {"lastpurchno", typeof(string)},
                        {"lastpurchDATE", typeof(DateTime)},
                        {"lastpurchqty", typeof(decimal)},
                        {"SALEQTY", typeof(decimal)},
                        {"BALQTY", typeof(decimal)},
                        {"MINQTY", typeof(int)},
                        {"ORDERQTY", typeof(int)},
                        {"PURCHRATE", typeof(decimal)},
                        {"GST", typeof(decimal)},
                        {"AMOUNT", typeof(decimal)},
                        {"GSTAMT", typeof(decimal)},
                         {"GROSSAMT", typeof(decimal)},
                        {"OthBalQty", typeof(decimal)},
                    }
            };
        }

        private void PopulateShops()
        {
            DataTable dt1 = new DataTable();
            // Asks for the shop list without an "all shops" entry and with no search filter.
            Property.SELECTALLYN = "N";
            Property.SEARCHSTRING = string.Empty;
            dt1 = ObjSml.Lov_Shops(Property);
            // With no rows the combo is left unbound and keeps no selected value.
            if (dt1.Rows.Count > 0)
            {
                //The ValueMember is the data field name of the underlying data source that you want to return as the selected value,your Values.    
                //The DisplayMember is the data field name of the underlying data source that will be displayed in the ComboBox.
                ddlShopno.DataSource = dt1;
                // The shop number becomes SelectedValue for queries and saves, while the shop name
                // is shown and later used as report text.
                ddlShopno.ValueMember = "shopno";
                ddlShopno.DisplayMember = "shopname";
            }
        }

        private String NextOrderno()
        {
            DataTable dt1 = new DataTable();
            // The next number depends on the financial year in MyGlobals.G_FY.
            Property.FY = MyGlobals.G_FY;
            dt1 = ObjSml.Order_NextOrderno(Property);
            // Reads the first row's orderno, so the query must return at least one row or this
            // line throws.
            return (dt1.Rows[0]["orderno"].ToString());
        }

        #region Common funtions

        private void Reset()
        {
            // Puts the form back in new-order mode, so a later save inserts rather than updates.
            x_Recno = 0;
            this.Text = "Purchase Order";
            // Binding an empty table drops any lines from a previous order or generated list.
            dataGridView1.DataSource = InitPurchaseOrder();
            txtOrderNo.Text = string.Empty;
            txtBillno.Text = string.Empty;
            txtAccountCode.Text = string.Empty;
            txtAccountName.Text = string.Empty;
            txtAddress1.Text = string.Empty;
            txtOrderAmt.Text = string.Empty;
            dtpToDate.Value = System.DateTime.Today;
            v_EmailId = string.Empty;
            btnGenerateOrder.Enabled = true;
            btnDelete.Enabled = false;
            btnPrint.Enabled = false;
            StatusLabel2.Visible = false;
            // The grid and the report viewer sit at the same position, so bringing the grid
            // forward hides any printed report.
            dataGridView1.BringToFront();
            // A read-only session can view orders but never gets Save enabled here.
            if (MyGlobals.G_READONLY)
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
        }

        #endregion Common funtions

        private void btnGenerateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid is cleared before the supplier check, so an invalid supplier also
                // leaves an empty grid.
                dataGridView1.DataSource = InitPurchaseOrder();
                dataGridView1.BringToFront();
                if (txtAccountCode.Text.Trim().Length != 0)
                {

                    DataTable dt1 = new DataTable();
                    Property.FY = MyGlobals.G_FY;
                    // Throws if no shop is selected; the catch below then shows the message.
                    Property.SHOPNO = ddlShopno.SelectedValue.ToString();
                    Property.ACCOUNTCODE = txtAccountCode.Text;
                    Property.XDT2 = dtpToDate.Value.Date;
                    // The number of sale days is sent as DAYNO, with a default of 30 from the
                    // designer.
                    Property.DAYNO = (int)txtAvgSaledays.Value;
                    dt1 = ObjSml.Order_ReOrderPoint(Property);
                    // Save is switched on here only when there are lines to save and the session is
                    // not read-only. Otherwise the button stays as it was.
                    if (dt1.Rows.Count > 0 && !MyGlobals.G_READONLY)
                        btnSave.Enabled = true;

                    // The result table replaces the grid's data source, so its column names must
                    // match the grid columns' DataPropertyName values to fill them.
                    dataGridView1.DataSource = dt1;
                    // Fills each line's amount and the order total from the returned quantities
                    // and rates.
                    CalculateOrderAmt();
                }
                else
                {
                    MessageBox.Show("Invalid supplier code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The report covers the grid until something calls BringToFront on the grid again, for
            // example Reset or txtOrderNo_Leave.
            this.reportViewer1.BringToFront();
            // Constraint checks are switched off so the filled tables, and the blank padding rows
            // added below, are not rejected by the typed dataset's schema rules.
            dataSetPurchase.EnforceConstraints = false;
            // Both report tables are refilled from the database for the number in txtOrderNo, not
            // from the grid, so unsaved edits do not appear on the sheet.
            this.order_DetailsTableAdapter.Fill(this.dataSetPurchase.Order_Details, txtOrderNo.Text);
            this.order_Details2TableAdapter.Fill(this.dataSetPurchase.Order_Details2, txtOrderNo.Text);
            // Lines with a zero order quantity are removed. Stepping i back after RemoveAt
            // rechecks the row that moved into the freed index; for example, two zero rows in a
            // row are both removed.
            for (int i = 0; i < this.dataSetPurchase.Order_Details2.Rows.Count; i++)
            {
                if (Convert.ToDecimal(this.dataSetPurchase.Order_Details2.Rows[i]["orderqty"].ToString()) == 0)
                {
                    this.dataSetPurchase.Order_Details2.Rows.RemoveAt(i);
                    i--;
                }
            }
            // Pads the line table with empty rows up to 30. For example, 12 lines get 18 blank
            // rows, while 30 or more lines get none.
            for (int i = this.dataSetPurchase.Order_Details2.Rows.Count; i < 30; i++)
            {
                this.dataSetPurchase.Order_Details2.Rows.Add();
            }
            // The nine parameter names must match the parameters declared in the embedded report,
            // or SetParameters throws.
            ReportParameter p1 = new ReportParameter("companyname", MyGlobals.G_FIRMNAME);
            ReportParameter p2 = new ReportParameter("address", MyGlobals.G_ADDRESS1);
            ReportParameter p3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter p4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3 + "-" + MyGlobals.G_STATECODE);
            ReportParameter p5 = new ReportParameter("phoneno", MyGlobals.G_PHONENO);
            ReportParameter p6 = new ReportParameter("emailid", MyGlobals.G_EMAILID);
            ReportParameter p7 = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            ReportParameter p8 = new ReportParameter("username", MyGlobals.G_USERNAME);
            ReportParameter p9 = new ReportParameter("shopname", ddlShopno.Text);
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p1, p2, p3, p4, p5, p6, p7, p8, p9 });
            reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            // Joins the order number, the order date as ddMMMyyyy, the shop name and the supplier
            // name with underscores. The viewer uses this display name as the default export file
            // name.
            reportViewer1.LocalReport.DisplayName = txtOrderNo.Text + "_" + dtpToDate.Value.Date.ToString("ddMMMyyyy") + "_" + ddlShopno.Text + "_" + txtAccountName.Text;
            // Renders the report with the data and parameters set above.
            reportViewer1.RefreshReport();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The second button, No, is the default, so pressing Enter on this prompt keeps the
            // order.
            System.Windows.Forms.DialogResult result1 = MessageBox.Show("Do you want to delete this Purchase Order ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result1 == DialogResult.Yes)
            {
                // Switches to delete mode for the number currently in txtOrderNo, whatever mode
                // the form was in before.
                x_Recno = 2;
                WritePurchaseOrder();
            }
        }

        private void CalculateOrderAmt()
        {
            x_OrderAmt = 0;
            // Zeroes the affected-row count as well as the total; WritePurchaseOrder sets v_Count
            // again before it reads it.
            v_Count = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // EditedFormattedValue includes a value still being typed in the cell, and a blank
                // cell counts as 0.
                v_orderqty = Convert.ToDecimal(dataGridView1.Rows[i].Cells["orderqty"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["orderqty"].EditedFormattedValue.ToString().Trim() : "0");
                v_purchrate = Convert.ToDecimal(dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["purchrate"].EditedFormattedValue.ToString().Trim() : "0");
                // Each line is rounded to 2 places with the default banker's rounding. For
                // example, 7 × 3.333 = 23.331 gives 23.33, and a midpoint such as 0.125 rounds to
                // 0.12.
                v_Amount = Math.Round(v_orderqty * v_purchrate, 2);
                // Writes the line amount back into the grid, where WritePurchaseOrder reads it for
                // the line insert.
                dataGridView1.Rows[i].Cells["amount"].Value = v_Amount;
                x_OrderAmt = x_OrderAmt + v_Amount;
            }
            // The total is shown unformatted, with as many decimals as the decimal sum carries.
            txtOrderAmt.Text = x_OrderAmt.ToString();
        }

        private void btnSubmitOrder_Click(object sender, EventArgs e)
        {
            // Writes in whatever mode x_Recno holds, without recalculating the total first.
            WritePurchaseOrder();
        }

        private void WritePurchaseOrder()
        {
            _Success = true;
            try
            {
                Conn = MyGlobals.G_Conn();
                // The connection is opened here and released in the finally block below.
                Conn.Open();
                Tran = Conn.BeginTransaction();
                // A new order takes a fresh number at write time, replacing the one shown when the
                // order box gained focus.
                if (x_Recno == 0)
                    txtOrderNo.Text = NextOrderno();
                if (x_Recno == 2) // for DELETE
                {
                    // Deletion sends only the year and the order number and touches no grid lines.
                    SqlCommand cmd = new SqlCommand("Order_Delete", Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_fy", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd.Parameters.Add("@P_ORDERNO", SqlDbType.VarChar).Value = txtOrderNo.Text;
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();
                }
                else
                {
                    String v_ProcName;
                    if (x_Recno == 0)
                        v_ProcName = "Order_Insert"; // for adding
                    else
                        v_ProcName = "Order_Update"; // for Updating
                    // The header insert or update takes the total held in x_OrderAmt, so callers
                    // must run CalculateOrderAmt first for it to be current.
                    SqlCommand cmd1 = new SqlCommand(v_ProcName, Conn);
                    cmd1.CommandType = CommandType.StoredProcedure;
                    cmd1.Parameters.Add("@P_fy", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd1.Parameters.Add("@P_shopNo", SqlDbType.Int).Value = ddlShopno.SelectedValue.ToString();
                    cmd1.Parameters.Add("@p_Orderno", SqlDbType.VarChar).Value = txtOrderNo.Text;
                    cmd1.Parameters.Add("@p_Transdate", SqlDbType.DateTime).Value = dtpToDate.Value.Date;
                    cmd1.Parameters.Add("@p_Accountcode", SqlDbType.VarChar).Value = txtAccountCode.Text;
                    cmd1.Parameters.Add("@p_AvgSaledays", SqlDbType.Decimal).Value = txtAvgSaledays.Value.ToString();
                    cmd1.Parameters.Add("@p_Orderamt", SqlDbType.Decimal).Value = x_OrderAmt;
                    cmd1.Parameters.Add("@p_Deletedyn", SqlDbType.Decimal).Value = 0;
                    cmd1.Parameters.Add("@p_MailSentyn", SqlDbType.Decimal).Value = 0;
                    cmd1.Parameters.Add("@p_SmsSentyn", SqlDbType.VarChar).Value = 0;
                    cmd1.Parameters.Add("@p_Userid", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                    cmd1.Transaction = Tran;
                    v_Count = cmd1.ExecuteNonQuery();
                    // Lines are written only when the header command reported affected rows. For
                    // an update that affects no header rows, nothing more is written, and the
                    // commit still runs.
                    if (v_Count > 0 && x_Recno != 2)
                    {
                        int ordinalno = 0;
                        for (int i = 0; i < dataGridView1.RowCount; i++)
                        {
                            // Cells[0] is the hidden Shopno column; rows whose shop cell is blank
                            // are skipped.
                            if (!(string.IsNullOrEmpty(dataGridView1.Rows[i].Cells[0].EditedFormattedValue.ToString().Trim())))
                            {
                                SqlCommand cmd2 = new SqlCommand("Order_InsertHistory", Conn);
                                cmd2.CommandType = CommandType.StoredProcedure;
                                cmd2.Parameters.Add("@P_fy", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                                cmd2.Parameters.Add("@P_shopNo", SqlDbType.Int).Value = ddlShopno.SelectedValue.ToString();
                                cmd2.Parameters.Add("@p_Orderno", SqlDbType.VarChar).Value = txtOrderNo.Text;
                                cmd2.Parameters.Add("@p_Itemcode", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ITEMCODE"].Value.ToString();
                                // The three last-purchase values are sent only when a last
                                // purchase number exists; otherwise all three are set to null
                                // together.
                                if (dataGridView1.Rows[i].Cells["lastpurchno"].Value.ToString().Trim().Length != 0)
                                {
                                    cmd2.Parameters.Add("@p_lastpurchno", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["lastpurchno"].Value.ToString();
                                    // Parses the date text in the current culture.
                                    cmd2.Parameters.Add("@p_lastpurchdate", SqlDbType.DateTime).Value = Convert.ToDateTime(dataGridView1.Rows[i].Cells["lastpurchdate"].Value.ToString());
                                    cmd2.Parameters.Add("@P_lastpurchqty", SqlDbType.Int).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["lastpurchqty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["lastpurchqty"].Value.ToString() : "0");
                                }
                                else
                                {
                                    cmd2.Parameters.Add("@p_lastpurchno", SqlDbType.VarChar).Value = null;
                                    cmd2.Parameters.Add("@p_lastpurchdate", SqlDbType.DateTime).Value = null;
                                    cmd2.Parameters.Add("@P_lastpurchqty", SqlDbType.Int).Value = null;
                                }
                                cmd2.Parameters.Add("@p_saleqty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["saleqty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["saleqty"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@p_minqty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["minqty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["minqty"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@p_Balqty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["balqty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["balqty"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@P_orderqty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["orderqty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["orderqty"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@p_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["PurchRate"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@p_gst", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["gst"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["gst"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@P_amount", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["amount"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["amount"].Value.ToString() : "0");
                                cmd2.Parameters.Add("@P_OthBalQty", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["OthBalQty"].Value.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["OthBalQty"].Value.ToString() : "0");
                                // The pre-increment means the first saved line gets 1.
                                cmd2.Parameters.Add("@P_ordinalno", SqlDbType.Int).Value = ++ordinalno;
                                cmd2.Parameters.Add("@P_userid", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                                cmd2.Transaction = Tran;
                                v_Count = cmd2.ExecuteNonQuery();
                            }
                        }
                    } // end of IF
                }
                // Commit the changes if everything is OK
                Tran.Commit();
                // Move the last run date forward to the order date
                DateTime v_LastRunDate;
                // The fixed default is replaced at once when the key exists, and goes unused when
                // it does not.
                v_LastRunDate = Convert.ToDateTime("1999/01/01");
                // Runs only after the commit. An exception from here on is still caught, but it no
                // longer rolls anything back.
                RegistryKey key1 = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                if (key1 != null)
                {
                    v_LastRunDate = Convert.ToDateTime(key1.GetValue("LastRunDate").ToString());

                    // Only moves the stored date forward: a stored date later than the order date
                    // is kept.
                    if (dtpToDate.Value.Date >= v_LastRunDate)
                    {
                        key1 = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                        // The value is only a date, so the stored time part is midnight, written
                        // as 12:00:00 AM.
                        key1.SetValue("LastRunDate", dtpToDate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                    }
                }
                if (key1 != null)
                    key1.Close();
            }
            catch (Exception ex)
            {
                // Roll back any change if there is an error
                if (Tran != null && Tran.Connection != null) Tran.Rollback();
                // The rollback runs only while Tran.Connection is non-null, which stops being true
                // once the transaction has been committed or rolled back.
                _Success = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Close the connection if it is still open
                if (Conn.State == ConnectionState.Open)
                {
                    // The connection is closed whether the write succeeded or failed.
                    Conn.Close();
                }
                if (_Success)
                {
                    // The "created" message also needs v_Count > 0, which comes from the last
                    // command run.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("Order created successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtOrderNo.Focus();
                    }
                    // Because of this else-if, a new order (mode 0) can only get the "created"
                    // message from the check above.
                    if (x_Recno == 1)
                    {
                        MessageBox.Show("Order updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        txtOrderNo.Focus();
                    }
                    else if (x_Recno == 2)
                    {
                        MessageBox.Show("Order deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // F1 opens the supplier list; the return skips the F3 check.
                DisplayAccountList();
                return;
            }
            if (e.KeyCode == Keys.F3)
            {
                // F3 opens the account master form for the code typed so far, modally.
                AccountMaster objAccountmast = new AccountMaster(txtAccountCode.Text);
                objAccountmast.ShowDialog();
            }
        }

        private void DisplayAccountList()
        {
            // The second argument is passed through to the help list unchanged.
            Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountCode.Text, "500102"); // create a new object for the childform
            // The choice is read while the dialog closes, before ShowDialog returns.
            objAccountHelpList.Closing += new CancelEventHandler(this.objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();
        }

        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts objAccountHelpList = (Help_Accounts)sender;
            // Only a confirmed choice copies the code; any other way of closing the list leaves
            // the box unchanged.
            if (objAccountHelpList.v_KeyPressed == "ENTER" || objAccountHelpList.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = objAccountHelpList.v_AccountCode;
                // The Tab moves focus out of txtAccountCode, so its Leave handler loads the
                // supplier's name and address.
                SendKeys.Send("{TAB}");
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string rowIdx = (e.RowIndex + 1).ToString();
            // Pads the row number with zeros to the digit count of the row total. With 120 rows,
            // row 7 shows "007".
            while (rowIdx.Length < dataGridView1.RowCount.ToString().Length)
            {
                rowIdx = "0" + rowIdx;
            }

            SizeF sizeMeasureString = e.Graphics.MeasureString(rowIdx, this.Font);
            // The header only ever widens, to the text width plus 20 pixels, and never shrinks
            // back.
            if (dataGridView1.RowHeadersWidth < (int)(sizeMeasureString.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(sizeMeasureString.Width + 20);
            // The number is drawn 15 pixels in from the row's left edge and centred vertically in
            // the row.
            Brush b1 = SystemBrushes.ControlText;
            //// Draw the row numbers on the RowHeader 
            e.Graphics.DrawString(rowIdx, this.Font, b1, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - sizeMeasureString.Height) / 2));
        }

        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            // An empty code is allowed to leave the box without a lookup.
            if (txtAccountCode.Text.Trim().Length != 0)
            {
                DataTable dt1 = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.ACCOUNTCODE = txtAccountCode.Text;
                dt1 = ObjSml.Common_AccountDetails(Property);
                if (dt1.Rows.Count > 0)
                {
                    // Only the first matching row is used.
                    txtAccountName.Text = dt1.Rows[0]["ACCOUNTNAME"].ToString();
                    txtAddress1.Text = dt1.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid supplier code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Focus is sent back to the box after a bad code.
                    txtAccountCode.Focus();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter key acts as a tab key, except while one of the action buttons has focus.
            if (!vf)
            {
                // Only the message's WParam is tested for Return; keyData is not checked.
                if (msg.WParam.ToInt32() == (Int32)Keys.Return)
                {
                    // now emulate a tab key press .
                    SendKeys.Send("{Tab}");
                    // Returning true stops the form from doing anything else with the Enter key.
                    return true; // suppress processing of enter key.
                }
            }
            // Every other key, and Enter while a button has focus, goes through normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtOrderNo_Enter(object sender, EventArgs e)
        {
            // Every time the order box gains focus, the form resets and any loaded order or
            // unsaved grid edits are dropped.
            Reset();
            txtOrderNo.Text = NextOrderno();
            // Puts the caret after the proposed number.
            SendKeys.Send("{end}");
        }

        private void txtOrderNo_Leave(object sender, EventArgs e)
        {
            // Starts in new-order mode; the mode changes to update only if the typed number is
            // found below.
            x_Recno = 0;
            dataGridView1.BringToFront();
            if (txtOrderNo.Text.Length != 0)
            {
                DataTable dt1 = new DataTable();
                DataTable dt2 = new DataTable();
                // Both order lookups take the order number through the BILLNO field.
                Property.BILLNO = txtOrderNo.Text;
                dt1 = ObjSml.Order_Details(Property);
                dt2 = ObjSml.Order_Details2(Property);
                if (dt1.Rows.Count > 0)
                {
                    // A found order switches the form to update mode, so the next save calls
                    // Order_Update.
                    x_Recno = 1;
                    ddlShopno.SelectedValue = dt1.Rows[0]["shopno"].ToString();
                    // The date picker parses the stored transaction date as text.
                    dtpToDate.Text = dt1.Rows[0]["transdate"].ToString();
                    txtAccountCode.Text = dt1.Rows[0]["accountcode"].ToString();
                    txtBillno.Text = dt1.Rows[0]["transid"].ToString();
                    dataGridView1.DataSource = dt2;
                    // Recomputes the line amounts and the total from the stored quantities and
                    // rates.
                    CalculateOrderAmt();
                    btnGenerateOrder.Enabled = false;
                    btnPrint.Enabled = true;
                    // ProcessCmdKey turns these three Enters into Tabs, moving focus on through
                    // the header fields; passing txtAccountCode fires its Leave handler, which
                    // fills the supplier name and address.
                    SendKeys.Send("{enter 3}");
                }
            }
            // In a read-only session, Save and Delete are switched off whether or not an order was
            // found.
            if (MyGlobals.G_READONLY)
            {
                btnSave.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The total is rebuilt from the grid so that a quantity still being edited is
            // included.
            CalculateOrderAmt();
            // A zero total, for example every OrderQty at 0, is refused before any database work.
            if (x_OrderAmt != 0)
            { WritePurchaseOrder(); if (!_Success) return; }
            else
            {
                MessageBox.Show("Nil Order cannot be saved", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Focusing the order box fires txtOrderNo_Enter, which resets the form and proposes
            // the next number.
            txtOrderNo.Focus();
        }

        private void DisplayOrders()
        {
            Help_PurchaseOrder objOrdersList = new Help_PurchaseOrder(); // create a new object for the childform
            objOrdersList.Closing += new CancelEventHandler(this.objOrdersList_Closing);
            // The order choice is read by objOrdersList_Closing while the dialog closes.
            objOrdersList.ShowDialog();
        }

        private void objOrdersList_Closing(object sender, CancelEventArgs e)
        {
            Help_PurchaseOrder objOrdersList = (Help_PurchaseOrder)sender;
            if (objOrdersList.v_KeyPressed == "ENTER" || objOrdersList.v_KeyPressed == "DOUBLECLICK")
            {
                txtOrderNo.Text = objOrdersList.v_Orderno;
                // The Tab fires txtOrderNo_Leave, which loads the chosen order.
                SendKeys.Send("{TAB}");
            }
        }

        private void txtOrderNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                DisplayOrders(); return;
            }
            // Escape in the order box closes the whole form.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void txtOrderNo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayOrders();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // OrderQty is the one grid column set editable, so only edits there change the
            // amounts.
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ORDERQTY")
                CalculateOrderAmt();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Input data is not in a correct format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The queued Escape cancels the failed edit, so the cell returns to its earlier value.
            SendKeys.Send("{ESC}");
        }

        private void btnFinalOrder_Enter(object sender, EventArgs e)
        {
            // Shared by all five action buttons, so Enter presses whichever button has focus.
            vf = true;
        }

        private void btnFinalOrder_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the box opens the same supplier list as F1.
            DisplayAccountList();
        }
    }
}
