/*
 * Shows a purchase register for a date range, with an optional supplier and shop, in a grid that
 * ends in a Total row, and prints the purchases the user tags. The constructor loads the shop
 * list, and the supplier box is checked through a lookup dialog. Show fetches the rows, sums them
 * and appends the Total row, and Enter in the grid toggles each row's tag. DOS Print calls
 * PrintHead once, then PrintHeading and PrintDetails for each tagged bill, all writing to the
 * shared writer sw and sharing the page and line counters held in fields. Laser Print fills the
 * typed dataset through the table adapter and renders the embedded report with header parameters.
 */
#region USING DIRECTIVES
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using ZenviLin;
using RenlaVelPal;

using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
#endregion
namespace RenlaVel.Reports
{
    public partial class PurchaseRegister : Form
    {
        #region CONSTRUCTOR

        /// <summary>
        /// PopulateShops must run after InitializeComponent, because it binds ddlShopno, which only
        /// exists once the designer code has created it.
        /// </summary>
        public PurchaseRegister()
        {
            InitializeComponent();
            this.PopulateShops();
        }
        /// <summary>
        /// Returns a new empty table that becomes the grid's DataSource when criteria editing
        /// begins (txtAccountCode_Enter, dtpFromDate_CloseUp), so results from an earlier Show are
        /// cleared.
        /// </summary>
        private DataTable InitPurchaseRegister()
        {
            return new DataTable
            {

                Columns =
                        {
                            { "Billno", typeof(string)},
                            { "PostedYN", typeof(string)},
                            { "shopno", typeof(string)},
                            { "Transdate", typeof(DateTime) },
                            { "Accountcode", typeof(string) },
                            { "AccountName", typeof(decimal) },
                            { "Address1", typeof(decimal) },
                            { "gstin", typeof(string) },
                            { "Invoiceno", typeof(decimal) },
                            { "InvoiceDate", typeof(DateTime) },
                            { "PurchAmt", typeof(decimal)},
                            { "DiscAmt", typeof(decimal) },
                            { "gstamt", typeof(decimal) },
                            { "cessamt", typeof(decimal) },
                            { "OthAmt", typeof(decimal) },
                            { "InvAmt", typeof(decimal) },
                            { "ItCount", typeof(int) },
                            { "SHTAMT", typeof(decimal) }
                        }

            };
        }
        #endregion
        #region DECLARATIONS

        /// <summary>
        /// True while focus is on the Show button or the grid; ProcessCmdKey then lets Enter
        /// through, so it clicks the button or toggles a tag instead of moving focus.
        /// </summary>
        bool vf = false;
        /// <summary>
        /// v_pgcount cycles 1, 2, 1… over printed headings; v_len is the width of the column header
        /// line, and all centring and rule lines are sized from it.
        /// </summary>
        int v_pgcount, v_len;
        /// <summary>
        /// lctr counts detail lines in the current page body; lctr2 counts every line written for
        /// the current page, so the page can be padded out to v_pgLength2.
        /// </summary>
        int lctr, lctr2;
        /// <summary>
        /// v_PgLength is the detail-line limit before a page break; v_compressftime makes the
        /// opening control character appear only in the first heading of a print run.
        /// </summary>
        int v_PgLength = 18; bool v_compressftime = true;
        /// <summary>
        /// pctr is the page number within one purchase and is reset to 1 for each bill; v_pgLength2
        /// is the total line count each printed page is padded to.
        /// </summary>
        int pctr = 1; int v_pgLength2 = 36;
        string v_hl, v_dline;
        string v_prnfilename, v_head1;
        /// <summary>
        /// Opened in btnPrint_Click and written by PrintHeading and PrintDetails; it is only valid
        /// between its creation and the Close call there.
        /// </summary>
        StreamWriter sw;
        SqlHelp ObjSqlHelp = new SqlHelp();
        private PropertyCls Property = new PropertyCls();
        private SelectFromMasterList ObjSml = new SelectFromMasterList();
        decimal v_Qty = 0, v_PurchRate = 0, v_DiscPerc = 0;
        decimal v_DiscAmt = 0, v_GST = 0, v_GSTAmt = 0, v_cessamt = 0, v_MRG = 0, v_srate = 0, v_Amount = 0;
        /// <summary>
        /// x_Purchamt through xshtAmt hold the grid totals built in ShowReport; x_SaleAmt is the
        /// sale total of a single printed purchase.
        /// </summary>
        decimal x_SaleAmt = 0, x_Purchamt = 0, x_Discamt = 0, x_GSTAmt = 0, x_Cessamt = 0, x_Othamt = 0, x_Invamt = 0, xshtAmt = 0;
        #endregion
        #region PopulateShops

        /// <summary>
        /// Asks Lov_Shops for the list with SELECTALLYN set to "Y" and an empty search; if no rows
        /// come back, the combo is left unbound. btnLaserPrint_Click treats index 0 as all shops.
        /// </summary>
        private void PopulateShops()
        {
            DataTable dtblShops = new DataTable();
            Property.SELECTALLYN = "Y";
            Property.SEARCHSTRING = string.Empty;
            dtblShops = ObjSml.Lov_Shops(Property);
            if (dtblShops.Rows.Count > 0)
            {
                ddlShopno.DataSource = dtblShops;
                ddlShopno.ValueMember = "shopno";
                ddlShopno.DisplayMember = "shopname";
            }
        }
        #endregion
        #region PROCESSCMDKEY

        /// <summary>
        /// Away from the Show button and the grid, Enter is replaced by a Tab keystroke, and
        /// returning true swallows the original Enter. Because the check reads the raw key code in
        /// WParam rather than keyData, Shift+Enter or Ctrl+Enter is converted too.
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
        #endregion
        #region DisplayAccountList

        /// <summary>
        /// Opens the account help modally, seeded with the code typed so far; the chosen code comes
        /// back through objAccountHelpList_Closing before ShowDialog returns.
        /// </summary>
        private void DisplayAccountList()
        {

            Help_Accounts objAccountHelpList = new Help_Accounts(this.txtAccountCode.Text, null);
            objAccountHelpList.Closing += new CancelEventHandler(this.objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();

        }

        /// <summary>
        /// The code is copied only when the dialog closed by Enter or double-click, so any other
        /// way of closing leaves the text unchanged. The Tab that follows moves focus away, which
        /// fires txtAccountCode_Leave to validate the code and fill in the name.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts c = (Help_Accounts)sender;
            if ((c.v_KeyPressed == "ENTER") || (c.v_KeyPressed == "DOUBLECLICK"))
            {
                txtAccountCode.Text = c.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }
        #endregion
        #region Account Events

        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {

            // The key is compared by its enum name, which matches only Keys.F1.
            if (((Keys)e.KeyCode).ToString() == "F1")
            {
                DisplayAccountList();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{tab}");
            }
        }
        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.DisplayAccountList();
        }

        /// <summary>
        /// Validates the code against the account details for the start of the financial year. On
        /// success, the name and first address line are joined with a comma into the read-only box;
        /// on failure, an error is shown and focus is put back on the code. A blank code clears the
        /// name, and ShowReport then passes null, meaning no supplier filter.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            if (txtAccountCode.Text.Trim().Length != 0)
            {
                DataTable dtblaccounts = new DataTable();
                Property.ACCOUNTCODE = txtAccountCode.Text;
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                dtblaccounts = ObjSml.Common_AccountDetails(Property);
                if (dtblaccounts.Rows.Count > 0)
                {
                    txtAccountName.Text = dtblaccounts.Rows[0]["ACCOUNTNAME"].ToString() + "," + dtblaccounts.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid Account Code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountCode.Focus();
                }
            }
            else
            {
                txtAccountName.Text = string.Empty;
            }
        }
        #endregion
        #region OTHER EVENTS

        /// <summary>
        /// The designer wires this handler to both date pickers and to the Show button: Up acts as
        /// Shift+Tab and Escape closes the form.
        /// </summary>
        private void dtpFromDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{tab}");
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Up jumps straight to the From date rather than sending Shift+Tab.
        /// </summary>
        private void dtpToDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                dtpFromDate.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            ShowReport();
        }
        #endregion
        #region ShowReport
        /// <summary>
        /// Builds the criteria from the form, with a blank account or blank shop value turned into
        /// null so no filter applies. It then loads the rows, sums each money column and appends a
        /// Total row. Example: PURCHAMT values 100, blank and 50 give a total of 150, since a blank
        /// counts as 0.
        /// </summary>
        private void ShowReport()
        {
            DataTable dt; int i; dataGridView1.Visible = true;
            reportViewer1.Visible = false;
            // The totals live in fields that persist between clicks, so they must be zeroed before
            // each run.
            x_Purchamt = x_Discamt = x_GSTAmt = x_Cessamt = x_Othamt = x_Invamt = xshtAmt = 0; dt = new DataTable();
            Property.FY = MyGlobals.G_FY;
            Property.ACCOUNTCODE = txtAccountCode.Text.Trim().Length != 0 ? txtAccountCode.Text : null;
            Property.XDT1 = Convert.ToDateTime(dtpFromDate.Text);
            Property.XDT2 = Convert.ToDateTime(dtpToDate.Text);
            Property.SHOPNO = ddlShopno.SelectedValue.ToString().Trim().Length != 0 ? ddlShopno.SelectedValue.ToString() : null;
            dt = ObjSml.Report_PurchRegister(Property);
            if (dt.Rows.Count > 0)
            {
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    // A null or blank cell gives an empty string here and is converted as "0"
                    // rather than making Convert.ToDecimal throw.
                    x_Purchamt += Convert.ToDecimal(dt.Rows[i]["PURCHAMT"].ToString().Trim().Length != 0 ? dt.Rows[i]["PURCHAMT"].ToString() : "0");
                    x_Discamt += Convert.ToDecimal(dt.Rows[i]["DISCAMT"].ToString().Trim().Length != 0 ? dt.Rows[i]["DISCAMT"].ToString() : "0");
                    x_GSTAmt += Convert.ToDecimal(dt.Rows[i]["GSTAMT"].ToString().Trim().Length != 0 ? dt.Rows[i]["GSTAMT"].ToString() : "0");
                    x_Cessamt += Convert.ToDecimal(dt.Rows[i]["cessamt"].ToString().Trim().Length != 0 ? dt.Rows[i]["cessamt"].ToString() : "0");
                    x_Othamt += Convert.ToDecimal(dt.Rows[i]["OTHAMT"].ToString().Trim().Length != 0 ? dt.Rows[i]["OTHAMT"].ToString() : "0");
                    x_Invamt += Convert.ToDecimal(dt.Rows[i]["INVAMT"].ToString().Trim().Length != 0 ? dt.Rows[i]["INVAMT"].ToString() : "0");
                    xshtAmt += Convert.ToDecimal(dt.Rows[i]["shtamt"].ToString().Trim().Length != 0 ? dt.Rows[i]["shtamt"].ToString() : "0");
                }
                // The Total row is added after the loop, so it is not counted in its own sums;
                // only Billno and the money columns are set, and every other column stays null.
                dt.Rows.Add();
                dt.Rows[dt.Rows.Count - 1]["Billno"] = "Total";
                dt.Rows[dt.Rows.Count - 1]["PURCHAMT"] = x_Purchamt;
                dt.Rows[dt.Rows.Count - 1]["DISCAMT"] = x_Discamt;
                dt.Rows[dt.Rows.Count - 1]["GSTAMT"] = x_GSTAmt;
                dt.Rows[dt.Rows.Count - 1]["cessamt"] = x_Cessamt;
                dt.Rows[dt.Rows.Count - 1]["OTHAMT"] = x_Othamt;
                dt.Rows[dt.Rows.Count - 1]["INVAMT"] = x_Invamt;
                dt.Rows[dt.Rows.Count - 1]["shtamt"] = xshtAmt;
                this.dataGridView1.DataSource = dt;
                // The Total row's tag box is cleared and drawn flat and grey, so it looks
                // different from a selectable purchase row.
                DataGridViewCell cell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["Tag"];
                DataGridViewCheckBoxCell chk = cell as DataGridViewCheckBoxCell;
                chk.Value = false;
                chk.FlatStyle = FlatStyle.Flat; chk.Style.ForeColor = System.Drawing.Color.DarkGray;
                dataGridView1.Focus();
            }
            else
            {
                MessageBox.Show("No data found the selected criteria", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void btnShow_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void btnShow_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        #endregion
        #region PurchaseRegister_Load

        /// <summary>
        /// If today is past the financial year end, both pickers start on the year-end date so the
        /// default range stays inside the year; otherwise they keep their default value.
        /// </summary>
        private void PurchaseRegister_Load(object sender, EventArgs e)
        {
            if (DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                dtpFromDate.Text = MyGlobals.G_FINANCIALYEARTO; dtpToDate.Text = MyGlobals.G_FINANCIALYEARTO;
            }
        }
        #endregion
        #region PRINT EVENT

        /// <summary>
        /// After confirmation, builds one text file per user under a fixed folder. For each tagged
        /// row it fetches the purchase header (table 0) and item lines (table 1), and a bill prints
        /// only when both have rows. The file is then sent to the default printer.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            DialogResult msgboxresult = MessageBox.Show("Print Purchase ? ", "Confirm",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1);

            if (msgboxresult == DialogResult.Yes)
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    v_prnfilename = "C:\\ASPLREPORTS\\PurchaseRegister" + MyGlobals.G_USERID.ToUpper() + ".TXT";
                    sw = new StreamWriter(v_prnfilename);
                    PrintHead();
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Cells["tag"].EditedFormattedValue.Equals(true))
                        {
                            Property.FY = MyGlobals.G_FY;
                            Property.BILLNO = dataGridView1.Rows[i].Cells["billno"].Value.ToString();
                            ds = ObjSml.Purchase_PurchDetails(Property);
                            if ((ds.Tables[0].Rows.Count > 0) && (ds.Tables[1].Rows.Count > 0))
                            {
                                // Page numbers restart for each purchase.
                                pctr = 1;
                                PrintHeading(ds.Tables[0]);
                                PrintDetails(ds.Tables[0], ds.Tables[1]);
                            }
                        }
                    }
                    // A form feed is written only when v_pgcount is 1, meaning an odd number of
                    // headings has been printed in the current pair; Close is a separate statement
                    // and always runs.
                    if (v_pgcount == 1) sw.WriteLine('\f'); sw.Close();
                    sw.Dispose();
                    // The file is sent only after the writer is closed, so all buffered text is on
                    // disk.
                    RawPrinterHelper.SendFileToPrinter(MyGlobals.G_DEFAULTPRN, v_prnfilename);
                    MessageBox.Show("Purchase report sent to printer", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        /// <summary>
        /// The column header line sets the report width v_len; with the columns as written, that
        /// width is 113 characters. Resetting v_pgcount and v_compressftime restarts the heading
        /// pairing and the one-time control character for each print run.
        /// </summary>
        private void PrintHead()
        {
            v_head1 = "Sr|Item  |Item Description         |PurchQty|    Rate| GST%|  GSTAmt | CessAmt|  BillAmt| Mrg%|SaleRate|  SaleAmt";
            v_len = v_head1.Length;
            v_hl = "=".PadRight(v_len, '=');
            v_pgcount = 0;
            v_compressftime = true;
        }
        /// <summary>
        /// Writes exactly 10 lines (title, firm, address, rule, three header lines, rule, column
        /// header, rule), which is why lctr2 restarts at 10 and lctr at 0.
        /// </summary>
        private void PrintHeading(DataTable dt)
        {
            v_dline = string.Empty;
            if (v_compressftime)
            {
                v_dline = '\u000F' + " ";
                v_compressftime = false;
            }
            if (++v_pgcount > 2)
            {
                v_pgcount = 1;
            }
            // The title is centred in the width left after the page label. Example: with "Pg 2" (4
            // characters), (113 - 4 - 17) / 2 = 46 spaces come before the 17-character title.
            v_dline = v_dline + "Pg " + pctr.ToString(); v_dline += "Purchase Register".PadLeft(((v_len - v_dline.Length) - "Purchase Register".Length) / 2 + "Purchase Register".Length, ' '); sw.WriteLine(v_dline);
            v_dline = MyGlobals.G_FIRMNAME; v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' '); sw.WriteLine(v_dline);
            v_dline = MyGlobals.G_ADDRESS1.Trim();
            if (MyGlobals.G_ADDRESS2.Trim().Length != 0) { v_dline = v_dline + ", " + MyGlobals.G_ADDRESS2.Trim(); }
            if (MyGlobals.G_ADDRESS3.Trim().Length != 0) { v_dline = v_dline + ", " + MyGlobals.G_ADDRESS3.Trim(); }
            v_dline = v_dline.PadLeft(((v_len - v_dline.Length) / 2) + v_dline.Length, ' '); sw.WriteLine(v_dline);
            sw.WriteLine(v_hl);
            // Each left-side field is padded to 56 characters and followed by "| ", so the
            // right-side fields start in the same column on every line.
            v_dline = "Purchase No   : " + dt.Rows[0]["billno"].ToString(); v_dline = v_dline.PadRight(56, ' ') + "| ";
            // The supplier name and code are wrapped in the same pair of escape sequences that
            // also surround the address and invoice fields.
            v_dline += "Purchase from  : " + '\u001B' + "E" + dt.Rows[0]["accountname"].ToString() + ", [" + dt.Rows[0]["accountcode"].ToString() + ']' + '\u001B' + "F";
            sw.WriteLine(v_dline);
            v_dline = "Purchase Date : " + Convert.ToDateTime(dt.Rows[0]["transdate"].ToString()).ToString("dd-MMM-yyyy");
            v_dline = v_dline.PadRight(56, ' ') + "| ";
            // The label, opening sequence and address are padded or cut to exactly 56 characters
            // before the closing sequence. The 17-character label plus 2 control characters leave
            // 37 characters for the address, so longer addresses are truncated.
            v_dline = v_dline + ("Address        : " + '\u001B' + "E" + dt.Rows[0]["address1"].ToString() + (dt.Rows[0]["address2"].ToString().Length > 0 ? "," + dt.Rows[0]["address2"].ToString() : "") + (dt.Rows[0]["address3"].ToString().Length > 0 ? "," + dt.Rows[0]["address3"].ToString() : "")).PadRight(56, ' ').Substring(0, 56) + '\u001B' + "F";
            sw.WriteLine(v_dline);
            v_dline = "".PadRight(56, ' ') + "| ";
            v_dline += "Invoice No     : " + '\u001B' + "E" + dt.Rows[0]["invoiceno"].ToString() + " Dated : " + Convert.ToDateTime(dt.Rows[0]["invoicedate"].ToString()).ToString("dd-MMM-yyyy") + '\u001B' + "F";
            sw.WriteLine(v_dline);
            sw.WriteLine(v_hl);
            sw.WriteLine(v_head1);
            sw.WriteLine(v_hl); lctr = 0;
            lctr2 = 10;
        }

        /// <summary>
        /// Writes one line per item that has a non-blank ITEMNAME; blank-name rows get no serial
        /// number and no line. Zero values print as blank columns. The page breaks once more than
        /// v_PgLength lines have been written. After the items it pads the body, then writes the
        /// totals and the GST breakup, and finally pads the page to v_pgLength2 lines.
        /// </summary>
        private void PrintDetails(DataTable dt, DataTable dt2)
        {
            int i, slno = 0;
            x_SaleAmt = 0;
            for (i = 0; i < dt2.Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(dt2.Rows[i]["ITEMNAME"].ToString().Trim()))
                {

                }
                else
                {
                    slno++;
                    lctr2 += 1;
                    v_PurchRate = Convert.ToDecimal(dt2.Rows[i]["PURCHRATE"].ToString().Trim().Length != 0 ? dt2.Rows[i]["PURCHRATE"].ToString() : "0");
                    v_Qty = Convert.ToDecimal(dt2.Rows[i]["QTY"].ToString().Trim().Length != 0 ? dt2.Rows[i]["QTY"].ToString() : "0");
                    v_DiscPerc = Convert.ToDecimal(dt2.Rows[i]["DISCPERC"].ToString().Trim().Length != 0 ? dt2.Rows[i]["DISCPERC"].ToString() : "0");
                    v_DiscAmt = Convert.ToDecimal(dt2.Rows[i]["DISCAMT"].ToString().Trim().Length != 0 ? dt2.Rows[i]["DISCAMT"].ToString() : "0");
                    v_GST = Convert.ToDecimal(dt2.Rows[i]["GST"].ToString().Trim().Length != 0 ? dt2.Rows[i]["GST"].ToString() : "0");
                    // GST amount is the sum of the three separate tax columns, each blank treated
                    // as 0.
                    v_GSTAmt = Convert.ToDecimal(dt2.Rows[i]["cGSTAMT"].ToString().Trim().Length != 0 ? dt2.Rows[i]["cGSTAMT"].ToString() : "0");
                    v_GSTAmt += Convert.ToDecimal(dt2.Rows[i]["sGSTAMT"].ToString().Trim().Length != 0 ? dt2.Rows[i]["sGSTAMT"].ToString() : "0");
                    v_GSTAmt += Convert.ToDecimal(dt2.Rows[i]["iGSTAMT"].ToString().Trim().Length != 0 ? dt2.Rows[i]["iGSTAMT"].ToString() : "0");
                    v_cessamt = Convert.ToDecimal(dt2.Rows[i]["cessamt"].ToString().Trim().Length != 0 ? dt2.Rows[i]["cessamt"].ToString() : "0");
                    v_Amount = Convert.ToDecimal(dt2.Rows[i]["AMOUNT"].ToString().Trim().Length != 0 ? dt2.Rows[i]["AMOUNT"].ToString() : "0");
                    v_MRG = Convert.ToDecimal(dt2.Rows[i]["MRG"].ToString().Trim().Length != 0 ? dt2.Rows[i]["MRG"].ToString() : "0");
                    v_srate = Convert.ToDecimal(dt2.Rows[i]["SALERATE"].ToString().Trim().Length != 0 ? dt2.Rows[i]["SALERATE"].ToString() : "0");
                    v_dline = slno.ToString().PadLeft(2, ' ') + "|";
                    v_dline += dt2.Rows[i]["ITEMCODE"].ToString().PadRight(6, ' ');
                    // Names are padded to 30 and then cut to 25, so every name fills exactly the
                    // 25-character column.
                    v_dline = v_dline + '|' + dt2.Rows[i]["ITEMNAME"].ToString().PadRight(30, ' ').Substring(0, 25) + '|';
                    v_dline = v_dline + (v_Qty != 0 ? v_Qty.ToString("0.000").PadLeft(8, ' ') : "".PadLeft(8, ' ')) + '|';
                    v_dline = v_dline + (v_PurchRate != 0 ? v_PurchRate.ToString().PadLeft(8, ' ') : "".PadLeft(8, ' ')) + '|';
                    v_dline = v_dline + (v_GST != 0 ? v_GST.ToString().PadLeft(5, ' ') : "".PadLeft(5, ' ')) + '|';
                    v_dline = v_dline + (v_GSTAmt != 0 ? v_GSTAmt.ToString() : "").PadLeft(9, ' ') + '|';
                    v_dline = v_dline + (v_cessamt != 0 ? v_cessamt.ToString() : "").PadLeft(8, ' ') + '|';
                    // BillAmt is the item amount plus its GST: AMOUNT 100 with GST 18 prints 118.
                    v_dline = v_dline + (v_Amount != 0 ? (v_Amount + v_GSTAmt).ToString().PadLeft(9, ' ') : "".PadLeft(9, ' ')) + '|';
                    v_dline = v_dline + (v_MRG != 0 ? v_MRG.ToString().PadLeft(5, ' ') : "".PadLeft(5, ' ')) + '|';
                    v_dline = v_dline + (v_srate != 0 ? v_srate.ToString().PadLeft(8, ' ') : "".PadLeft(8, ' ')) + '|';
                    // Sale amount is quantity times sale rate rounded to 2 places: 2 × 12.345
                    // prints 24.69, and the same rounded value is added to x_SaleAmt.
                    v_dline = v_dline + ((v_Qty * v_srate != 0) ? Math.Round(v_Qty * v_srate, 2).ToString().PadLeft(9, ' ') : "".PadLeft(9, ' '));
                    x_SaleAmt = x_SaleAmt + Math.Round(v_Qty * v_srate, 2);
                    sw.WriteLine(v_dline);
                    // The check follows the increment, so the break comes after the 19th line.
                    // Example: lctr2 = 10 + 19 = 29, plus 2 for the rule and "Cont'd" line makes
                    // 31, so 5 blank lines pad the page to 36 before the next heading.
                    if (++lctr > v_PgLength)
                    {
                        pctr++;
                        sw.WriteLine(v_hl);
                        sw.WriteLine(("Cont'd to Pg " + pctr.ToString()).PadLeft(v_len, ' '));
                        lctr2 = lctr2 + 2;
                        for (int i2 = lctr2; i2 < v_pgLength2; i2++)
                        {
                            sw.WriteLine();
                        }
                        PrintHeading(dt);
                    }
                }
            }
            // Fills the unused detail slots with empty column separators, so the totals always sit
            // at the same place on the page; with 5 items, 13 filler lines are written.
            for (i = lctr; i < v_PgLength; i++) { lctr2 += 1; sw.WriteLine("  |      |                         |        |        |     |         |        |         |     |        |"); }
            sw.WriteLine(v_hl);

            // GST, cess and invoice totals come from the purchase header row, while the sale total
            // is the x_SaleAmt summed from the printed lines.
            v_dline = "  |Total |                         |        |        |     |";
            v_dline = v_dline + Convert.ToDecimal(dt.Rows[0]["GSTAMT"].ToString().Trim().Length != 0 ? dt.Rows[0]["GSTAMT"].ToString() : "0").ToString().PadLeft(9, ' ') + "|";
            v_dline = v_dline + Convert.ToDecimal(dt.Rows[0]["cessamt"].ToString().Trim().Length != 0 ? dt.Rows[0]["cessamt"].ToString() : "0").ToString().PadLeft(8, ' ') + "|";
            v_dline = v_dline + Convert.ToDecimal(dt.Rows[0]["InvAmt"].ToString().Trim().Length != 0 ? dt.Rows[0]["InvAmt"].ToString() : "0").ToString().PadLeft(9, ' ') + "|     |        |";
            v_dline += x_SaleAmt.ToString().PadLeft(9, ' ');
            sw.WriteLine(v_dline);
            sw.WriteLine(v_hl);
            sw.WriteLine("BreakUp   GST%   PurchAmt    GSTAmt   CessAmt"+
                ("Round off " +dt.Rows[0]["othamt"].ToString().PadLeft(6, ' ')).PadLeft(38, ' ') +
                          "Invoice Amt".PadLeft(19, ' ') + dt.Rows[0]["InvAmt"].ToString().PadLeft(11, ' '));
            // Accounts for the rule, totals line, rule and breakup heading just written.
            lctr2 += 4;
            // Groups the bill's History rows by GST rate for the current financial year; single
            // quotes in the values are doubled before being placed into the query text.
            DataTable dt1 = ObjSqlHelp.U_ExecuteQueryDataTable("SELECT BILLNO,SUM(AMOUNT)AMOUNT,isnull(GST,0)GST," +
                                                              "SUM(isnull(cgstamt,0)+isnull(sgstamt,0)+isnull(igstamt,0))GSTAMT," +
                                                              "sum(cessamt)cessamt FROM History WHERE BILLNO='" +
                                                              dt.Rows[0]["billno"].ToString().Replace("'", "''") + "' and fy='" +
                                                              Convert.ToString(MyGlobals.G_FY).Replace("'", "''") + "' GROUP BY BILLNO,GST");
            for (i = 0; i < dt1.Rows.Count; i++)
            {
                lctr2++;
                v_dline = "".PadRight(9, ' ');
                v_dline = v_dline + dt1.Rows[i]["GST"].ToString().PadLeft(5, ' ') + "  " + dt1.Rows[i]["AMOUNT"].ToString().PadLeft(9, ' ');
                v_dline = v_dline + "  " + dt1.Rows[i]["GSTAMT"].ToString().PadLeft(8, ' ');
                v_dline = v_dline + "  " + dt1.Rows[i]["cessamt"].ToString().PadLeft(8, ' ');
                sw.WriteLine(v_dline);
            }
            // Pads the page to v_pgLength2 lines; if lctr2 has already reached it, no lines are
            // added.
            for (i = lctr2; i < v_pgLength2; i++) { lctr2 += 1; sw.WriteLine(); }
        }



        #endregion
        private void txtAccountCode_Enter(object sender, EventArgs e)
        {
            dataGridView1.DataSource = InitPurchaseRegister();
        }

        /// <summary>
        /// The designer also wires this handler to the To date picker's CloseUp.
        /// </summary>
        private void dtpFromDate_CloseUp(object sender, EventArgs e)
        {
            dataGridView1.DataSource = InitPurchaseRegister();
        }

        /// <summary>
        /// Enter on an untagged row tags it, and every other key, including arrows or Enter on a
        /// tagged row, clears the current row's tag.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (dataGridView1.CurrentRow != null)
            {
                if (e.KeyCode == Keys.Return && dataGridView1.CurrentRow.Cells["tag"].EditedFormattedValue.Equals(false))
                {
                    dataGridView1.CurrentRow.Cells["tag"].Value = true;
                }
                else
                {
                    dataGridView1.CurrentRow.Cells["tag"].Value = false;
                }
            }
        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        /// <summary>
        /// Hides the grid and shows the report viewer. Constraint checks are switched off before
        /// Fill so rows that break the typed dataset's constraints do not stop the load. Shop index
        /// 0 and a blank account become null, and the dates drop their time part. The parameter
        /// names must match those the embedded report declares, and they are set before
        /// RefreshReport renders.
        /// </summary>
        private void btnLaserPrint_Click(object sender, EventArgs e)
        {
            this.reportViewer1.Visible = true;
            dataGridView1.Visible = false;
            this.dataSetPurchase.EnforceConstraints = false;
            this.report_PurchRegisterTableAdapter.Fill(this.dataSetPurchase.Report_PurchRegister, MyGlobals.G_FY, 
                txtAccountCode.Text.Trim().Length != 0 ? txtAccountCode.Text : null,
                ddlShopno.SelectedIndex != 0 ? ddlShopno.SelectedValue.ToString() : null, dtpFromDate.Value.Date ,
                dtpToDate.Value.Date);
            ReportParameter p1 = new ReportParameter("firmname", MyGlobals.G_FIRMNAME);
            ReportParameter p2 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter p3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter p4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter p5 = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            ReportParameter p6 = new ReportParameter("fromdate",dtpFromDate.Text);
            ReportParameter p7 = new ReportParameter("todate", dtpToDate.Text);
            ReportParameter p8 = new ReportParameter("phoneno", MyGlobals.G_PHONENO);
            ReportParameter p9 = new ReportParameter("username", MyGlobals.G_USERNAME);
            ReportParameter p10 = new ReportParameter("shopno", ddlShopno.SelectedIndex == 0 ? "All Shops" : ddlShopno.Text);
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p1,p2,p3,p4,p5,p6,p7,p8,p9,p10});
            this.reportViewer1.RefreshReport();
        }
    }
}
