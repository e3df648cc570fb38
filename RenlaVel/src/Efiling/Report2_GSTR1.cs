/*
 * Fetches the GSTR-1 sections for a date range inside the current financial year, then lets the
 * user view and export them. btnShow_Click fills the shared DataSet dsr1 with seven tables in a
 * fixed order and binds each non-empty table to its grid. The Excel exports read the grids, while
 * the JSON export reads dsr1 directly and builds the file by string concatenation into fields. The
 * B2B summary button fills a typed dataset and a local report instead. The exports are enabled
 * only after a fetch that returned rows, and dtpFromDate_Leave rebinds the grids to empty tables
 * and disables the exports again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using RenlaVelPal;
using System.Windows.Forms;
using ZenviLin;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Reporting.WinForms;
using Newtonsoft.Json;

namespace RenlaVel.Efiling
{
    public partial class Report2_GSTR1 : Form
    {
        /// <summary>
        /// While this is false, ProcessCmdKey turns Enter into Tab. No code here sets it to true,
        /// so that behaviour holds for the whole form.
        /// </summary>
        private bool vf = false;
        
        /// <summary>
        /// Parameter object for the data fetch. btnShow_Click overwrites its year, dates, limit and
        /// state code on every click before passing it to Efile2_GSTR1.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        /// <summary>
        /// Source of the seven-table DataSet used by btnShow_Click. Nothing else in this form calls
        /// it.
        /// </summary>
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        
        /// <summary>
        /// Holds the result of the last fetch. btnShow_Click binds its tables to the grids, and
        /// btnJSON_Click reads the same tables by position. It starts with no tables, so it must be
        /// filled before anything indexes Tables[0].
        /// </summary>
        DataSet dsr1 = new DataSet();
        /// <summary>
        /// The same limit goes to Efile2_GSTR1 through Property.MAXLIMIT and to the B2B summary
        /// fill. Changing it here changes both paths together.
        /// </summary>
        private decimal x_maxlimit = 250000;

        /// <summary>
        /// Parses the financial-year globals with the current culture's date rules and uses them as
        /// bounds for both pickers. The to-picker's value is not set here.
        /// </summary>
        public Report2_GSTR1()
        {
            // Must run first, because the picker controls are created inside it and are used on
            // the following lines.
            InitializeComponent();
            // Both pickers are limited to the current financial year, so a range can never cross
            // into another year.
            dtpFromDate.Value = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM.ToString());
            dtpFromDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM.ToString());
            dtpToDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM.ToString());
            // Both pickers share the same upper bound. A date range chosen through them therefore
            // always ends on or before the year end.
            dtpFromDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO.ToString());
            dtpToDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO.ToString());
        }

        /// <summary>
        /// Each Init method builds an empty table whose column names match the grid's
        /// DataPropertyName values, so the columns still bind while no data is loaded.
        /// </summary>
        private DataTable InitdataGridViewB2B()
        {
            // The column types matter even while the table is empty: Transdate is DateTime and the
            // amounts are decimal, so the grid treats them as dates and numbers rather than text.
            return new DataTable
            {
                Columns =
                {
                    {"gstin",typeof(string) },
                    {"accountname",typeof(string)},
                    {"billno",typeof(string)},                    
                    {"Transdate",typeof(DateTime)},
                    {"billamt",typeof(decimal)},
                    {"PlaceOfSupply",typeof(string)},
                    {"ReverseCharge",typeof(string)},
                    {"ApplicablePercOfTaxRate",typeof(string)},
                    {"InvoiceType",typeof(string)},
                    {"ECommerceGSTIN",typeof(string)},
                    {"gst",typeof(decimal)},
                    {"taxablevalue",typeof(decimal)},
                    {"cessamt",typeof(decimal)},
                }
            };
           
        }
        /// <summary>
        /// Unlike B2B, this table has no gstin or accountname column. The B2CL JSON section reads
        /// only bill, date, amount, place, rate, taxable value and cess from the fetched table.
        /// </summary>
        private DataTable InitdataGridViewB2CL()
        {
            return new DataTable
            {
                Columns =
                {                    
                    {"billno",typeof(string)},                    
                    {"Transdate",typeof(DateTime)},
                    {"billamt",typeof(decimal)},
                    {"PlaceOfSupply",typeof(string)},                    
                    {"gst",typeof(decimal)},
                    {"taxablevalue",typeof(decimal)},
                    {"cessamt",typeof(decimal)},
                    {"ECommerceGSTIN",typeof(string) }
                }
            };

        }
        /// <summary>
        /// No bill number or party columns are defined here. In the JSON export each B2CS row
        /// becomes its own entry, with no grouping.
        /// </summary>
        private DataTable InitdataGridViewB2CS()
        {
            return new DataTable
            {
                Columns =
                {
                    {"InvType",typeof(string)},
                    {"PlaceOfSupply",typeof(string)},
                    {"ApplicablePercOfTaxRate",typeof(string)},                    
                    {"gst",typeof(decimal)},
                    {"taxablevalue",typeof(decimal)},
                    {"cessamt",typeof(decimal)},
                    {"ECommerceGSTIN",typeof(string) }
                }
            };

        }
        /// <summary>
        /// These names match the CDNR grid. The JSON export also reads InvoiceAdvanceReceiptNumber,
        /// InvoiceAdvanceReceiptdate and preGST straight from the fetched table, and none of those
        /// are defined in this placeholder table.
        /// </summary>
        private DataTable InitdataGridViewCDNR()
        {
            return new DataTable
            {
                Columns =
                {
                    { "GSTINUINofRecipient",typeof(string)},
                    { "accountname",typeof(string)},
                    { "NoteRefundVoucherNumber",typeof(string)},                    
                    { "NoteRefundVoucherdate",typeof(DateTime)},
                    { "DocumentType",typeof(string)},
                    { "PlaceOfSupply",typeof(string)},
                    { "ReverseCharge",typeof(string)},
                    { "NoteSupplyType",typeof(string)},
                    { "NoteRefundVoucherValue",typeof(string)},
                    { "ApplicablePercOfTaxRate",typeof(string)},                    
                    { "gst",typeof(decimal)},
                    { "taxablevalue",typeof(decimal)},
                    { "cessamt",typeof(decimal)}
                }
            };

        }
        /// <summary>
        /// This table has separate integrated, central and state tax columns. The HSN JSON section
        /// copies those amounts as they are instead of recomputing them from the rate.
        /// </summary>
        private DataTable InitdataGridViewHSN()
        {
            return new DataTable
            {
                Columns =
                {
                    {"hsncode",typeof(string)},
                    {"hsndesc",typeof(string)},
                    {"UQC",typeof(string)},
                    {"TotalQty",typeof(decimal)},
                    {"TotalValue",typeof(decimal)},
                    {"taxablevalue",typeof(decimal)},
                    {"igstamt",typeof(decimal)},
                    {"cgstamt",typeof(decimal)},
                    {"sgstamt",typeof(decimal)},
                    {"cessamt",typeof(decimal)},
                    {"gst",typeof(decimal)}
                }
            };

        }
        /// <summary>
        /// The JSON nil section reads Exempted, NilRatedSupplies and NonGSTsupplies from the
        /// fetched table. It assigns each row's supply type by row position, not from Description.
        /// </summary>
        private DataTable InitdataGridViewEXEMP()
        {
            return new DataTable
            {
                Columns =
                {
                    {"Description",typeof(string)},
                    {"NilRatedSupplies",typeof(decimal)},
                    {"Exempted",typeof(decimal)},
                    {"taxablevalue",typeof(decimal)},
                    {"NonGSTsupplies",typeof(decimal)}
                }
            };

        }
        /// <summary>
        /// The counts are typed int. The JSON docs section parses TotalNumber and Cancelled as
        /// integers to work out the net issue count.
        /// </summary>
        private DataTable InitdataGridViewDOCS()
        {
            return new DataTable
            {
                Columns =
                {
                    {"NatureofDocument",typeof(string)},
                  {"SrNoFrom",typeof(string)},
                  {"SrNoTo",typeof(string)},
                  {"TotalNumber",typeof(int)},
                  {"Cancelled",typeof(int)}
                }
            };

        }
        /// <summary>
        /// Prepares the form's initial state: both exports are disabled until btnShow_Click finds
        /// data, and the section list starts fully ticked.
        /// </summary>
        private void Report_GSTR3b_Load(object sender, EventArgs e)
        {
            btnExcel.Enabled = false;
            btnJSON.Enabled = false;
            // Every section starts checked, so a JSON export includes all of them unless the user
            // unticks some.
            for (int jj = 0; jj < clbOptions.Items.Count; jj++)
            {
                // Unticking an item in clbOptions only removes that section from the JSON file.
                // The grids and the Excel exports ignore these checks.
                clbOptions.SetItemChecked(jj, true);
            }
            // Once the financial year has ended, the range defaults to the whole year instead of
            // the picker's current value.
            if (System.DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                // Setting Text parses the global string with the current culture. These values lie
                // within the bounds set in the constructor because they come from the same
                // globals.
                dtpFromDate.Text = MyGlobals.G_FINANCIALYEARFROM;
                dtpToDate.Text = MyGlobals.G_FINANCIALYEARTO;
            }
        }

        /// <summary>
        /// Fetches all sections for the chosen range, binds the non-empty tables to their grids,
        /// and enables both exports when anything came back.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // Hiding the report viewer brings the grids back into view after btnB2BSummary_Click
            // has shown the report on top of them.
            reportViewer1.Visible = false;
            btnExcel.Enabled = false;
            btnJSON.Enabled = false;
            // Every Property field is refreshed on each click, so a change to the global year,
            // state code or limit takes effect on the next fetch.
            Property.FY = MyGlobals.G_FY;
            // The dates are read from the pickers' Text and parsed back with the current culture.
            // The time part is whatever that parse gives.
            Property.XDT1 = Convert.ToDateTime(dtpFromDate.Text);
            Property.XDT2 = Convert.ToDateTime(dtpToDate.Text);
            // The limit is passed to the data fetch, and the B2B summary passes the same value.
            Property.MAXLIMIT = x_maxlimit;
            Property.STATECODE = MyGlobals.G_STATECODE;
            // The previous result is cleared before the fetch replaces it.
            dsr1.Clear();
            // The returned DataSet must hold at least seven tables. The checks below index
            // Tables[0] through Tables[6] and throw if fewer come back.
            dsr1 = ObjSml.Efile2_GSTR1(Property);
            // Tables are read by position: 0 b2b, 1 b2cl, 2 b2cs, 3 cdnr, 4 hsn, 5 exemp, 6 docs.
            // The JSON export uses the same order. Exports are enabled only if at least one table
            // has rows.
            if (dsr1.Tables[0].Rows.Count > 0 || dsr1.Tables[1].Rows.Count > 0 || dsr1.Tables[2].Rows.Count > 0 || dsr1.Tables[3].Rows.Count > 0 || dsr1.Tables[4].Rows.Count > 0 || dsr1.Tables[5].Rows.Count > 0 || dsr1.Tables[6].Rows.Count > 0)
            {
                // A table with no rows does not replace that grid's current DataSource.
                if (dsr1.Tables[0].Rows.Count > 0)
                    dataGridViewB2B.DataSource = dsr1.Tables[0];
                if (dsr1.Tables[1].Rows.Count > 0)
                    dataGridViewB2CL.DataSource = dsr1.Tables[1];
                if (dsr1.Tables[2].Rows.Count > 0)
                    dataGridViewB2CS.DataSource = dsr1.Tables[2];
                if (dsr1.Tables[3].Rows.Count > 0)
                    dataGridViewCDNR.DataSource = dsr1.Tables[3];
                if (dsr1.Tables[4].Rows.Count > 0)
                    dataGridViewHSN.DataSource = dsr1.Tables[4];
                if (dsr1.Tables[5].Rows.Count > 0)
                    dataGridViewEXEMP.DataSource = dsr1.Tables[5];
                if (dsr1.Tables[6].Rows.Count > 0)
                    dataGridViewDOCS.DataSource = dsr1.Tables[6];
                // Both exports unlock together, but they read different sources: the Excel export
                // reads the grids, and the JSON export reads dsr1.
                btnExcel.Enabled = true;
                btnJSON.Enabled = true;
                btnJSON.Visible = true;
            }
            else
            {
                // Shown only when all seven tables are empty. In that case no grid is rebound, and
                // both exports stay disabled from the top of the method.
                MessageBox.Show("No data found for selected month", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Paints a one-based row number into the row header after the row itself has been drawn,
        /// widening the header when the number needs more room.
        /// </summary>
        private void dataGridViewB2B_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // e.RowIndex is zero-based, so the first row shows 1.
            string strRowNumber = (e.RowIndex + 1).ToString();
            // Row numbers are zero-padded to the width of the row count; for example, with 120
            // rows the seventh row shows "007".
            while (strRowNumber.Length < dataGridViewB2B.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            // The text is measured in the form's font, which is also the font used to draw it.
            // This keeps the width check consistent with what is drawn.
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            // The header column only ever widens, so it fits the widest number painted so far.
            if (dataGridViewB2B.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewB2B.RowHeadersWidth = (int)(size.Width + 20);
            // SystemBrushes returns a shared system brush, so it is used without creating or
            // disposing a brush.
            Brush b = SystemBrushes.ControlText;
            // The number is drawn 15 pixels in from the row's left edge and centred vertically in
            // the row.
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same numbering, padding and header-widening as the B2B handler, applied to the B2CL
        /// grid.
        /// </summary>
        private void dataGridViewB2CL_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewB2CL.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewB2CL.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewB2CL.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same row-number painting as the other grid handlers, applied to the HSN grid and padded
        /// to its own row count.
        /// </summary>
        private void dataGridViewHSN_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewHSN.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewHSN.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewHSN.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same row-number painting as the other grid handlers, applied to the B2CS grid.
        /// </summary>
        private void dataGridViewB2CS_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewB2CS.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewB2CS.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewB2CS.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same row-number painting as the other grid handlers, applied to the CDNR grid.
        /// </summary>
        private void dataGridViewCDNR_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewCDNR.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewCDNR.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewCDNR.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same row-number painting as the other grid handlers, applied to the EXEMP grid.
        /// </summary>
        private void dataGridViewEXEMP_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewEXEMP.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewEXEMP.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewEXEMP.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Same row-number painting as the other grid handlers, applied to the DOCS grid.
        /// </summary>
        private void dataGridViewDOCS_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string strRowNumber = (e.RowIndex + 1).ToString();
            while (strRowNumber.Length < dataGridViewDOCS.RowCount.ToString().Length)
            {
                strRowNumber = "0" + strRowNumber;
            }
            SizeF size = e.Graphics.MeasureString(strRowNumber, this.Font);
            if (dataGridViewDOCS.RowHeadersWidth < (int)(size.Width + 20))
                dataGridViewDOCS.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(strRowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }
        /// <summary>
        /// Writes rows into a workbook template through the ACE OLE DB provider. Each sheet is
        /// treated as a table named like [b2b$], and every INSERT appends a row below the existing
        /// data.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The template is looked up in the folder of the running assembly, so it has to be
            // deployed next to the executable.
            string workbookPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\GSTR1_Excel_Workbook_Template-V1.xlsx";

            // HDR=YES makes the first row of each sheet the column names. READONLY=FALSE with
            // IMEX=0 opens the file for writing. The ACE provider must be installed for the
            // process's bitness.
            string excelConnectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0;HDR=YES;IMEX=0;READONLY=FALSE'", workbookPath);
            try
            {
                using (OleDbConnection connection = new OleDbConnection(excelConnectionString))
                {
                    // Opening fails if the template file is missing or locked by another program.
                    // The catch block shows that error and then the finally block closes the form.
                    connection.Open();

                    // Insert into b2b sheet
                    if (dataGridViewB2B.Rows.Count > 0)
                    {
                        // One INSERT runs per grid row, inside the shared open connection.
                        foreach (DataGridViewRow row in dataGridViewB2B.Rows)
                        {
                            OleDbCommand cmd = new OleDbCommand("INSERT INTO [b2b$] VALUES(@value1,@value2,@value3,@value4,@value5,@value6,@value7,@value8,@value9,@value10,@value11)", connection);
                            #region query parameters
                            cmd.Parameters.AddWithValue("@value1", "07AAAAA0000A1Z5");
                            cmd.Parameters.AddWithValue("@value2", "TAX1700001");
                            cmd.Parameters.AddWithValue("@value3", "28-Jul-2017");
                            cmd.Parameters.AddWithValue("@value4", 5540d);
                            cmd.Parameters.AddWithValue("@value5", "09-Uttar Pradesh");
                            cmd.Parameters.AddWithValue("@value6", "N");
                            cmd.Parameters.AddWithValue("@value7", "Regular");
                            cmd.Parameters.AddWithValue("@value8", "09BBBBB1111B1Z5");
                            cmd.Parameters.AddWithValue("@value9", 12d);
                            cmd.Parameters.AddWithValue("@value10", 125.03);
                            cmd.Parameters.AddWithValue("@value11", 0d);
                            #endregion

                            int rowsaffected = cmd.ExecuteNonQuery();
                        }
                    }
                    // Insert into hsn sheet
                    if (dataGridViewHSN.Rows.Count > 0)
                    {
                        // Cells are looked up by grid column Name, such as hsn_hsncode, not by
                        // DataPropertyName, so the HSN grid's columns must carry exactly these
                        // names.
                        foreach (DataGridViewRow row in dataGridViewHSN.Rows)
                        {
                            OleDbCommand cmd = new OleDbCommand("INSERT INTO [hsn$] VALUES(@value1,@value2,@value3,@value4,@value5,@value6,@value7,@value8,@value9,@value10)", connection);
                            #region query parameters
                            // EditedFormattedValue is the text as the grid displays it, including
                            // any pending edit. All values here start from that display text.
                            cmd.Parameters.AddWithValue("@value1", row.Cells["hsn_hsncode"].EditedFormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@value2", row.Cells["hsn_hsndesc"].EditedFormattedValue.ToString());
                            cmd.Parameters.AddWithValue("@value3", row.Cells["hsn_UQC"].EditedFormattedValue.ToString());
                            // Quantity is parsed as an int from display text. A value such as
                            // "2.50" throws a FormatException, which ends the whole export in the
                            // catch block.
                            cmd.Parameters.AddWithValue("@value4", Convert.ToInt32(row.Cells["hsn_TotalQty"].EditedFormattedValue.ToString()));
                            cmd.Parameters.AddWithValue("@value5", Convert.ToDecimal(row.Cells["hsn_TotalValue"].EditedFormattedValue.ToString()));
                            // The amount columns are parsed and then reformatted with two
                            // decimals, so they are sent as strings rather than as numbers.
                            cmd.Parameters.AddWithValue("@value6", Convert.ToDecimal(row.Cells["hsn_TaxableValue"].EditedFormattedValue.ToString()).ToString("0.00"));
                            cmd.Parameters.AddWithValue("@value7", Convert.ToDecimal(row.Cells["hsn_igstamt"].EditedFormattedValue.ToString()).ToString("0.00"));
                            cmd.Parameters.AddWithValue("@value8", Convert.ToDecimal(row.Cells["hsn_cgstamt"].EditedFormattedValue.ToString()).ToString("0.00"));
                            cmd.Parameters.AddWithValue("@value9", Convert.ToDecimal(row.Cells["hsn_sgstamt"].EditedFormattedValue.ToString()).ToString("0.00"));
                            // A blank cess cell is replaced with "0.00" before conversion, so an
                            // empty cell does not throw.
                            cmd.Parameters.AddWithValue("@value10", Convert.ToDecimal(row.Cells["hsn_cessamt"].EditedFormattedValue.ToString().Trim().Length > 0 ? row.Cells["hsn_cessamt"].EditedFormattedValue.ToString() : "0.00"));
                            #endregion

                            int rowsaffected = cmd.ExecuteNonQuery();
                        }
                    }

                    // The using block would close the connection anyway. The explicit Close only
                    // runs when every insert succeeded.
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Only the message text is shown. Rows inserted before the failure stay in the
                // workbook.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The form closes in every case, after success or after an error.
                Close();
            }
        }
        /// <summary>
        /// Creates a new workbook through Excel interop with one sheet per grid. Each sheet gets
        /// the header text in row 1 and the raw cell values below it, and the workbook is saved to
        /// a fixed reports folder.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The buttons are disabled while Excel runs. Only Show and the caption are restored in
            // finally, so Excel and JSON stay disabled until the next Show.
            btnExcel.Text = "Wait...";
            btnExcel.Enabled = false;
            btnShow.Enabled = false;
            btnJSON.Enabled = false;
            try
            {
                int i = 0;
                int j = 0;
                int xr = 1;
                String LocalFilename;
                // Missing.Value fills every optional COM parameter that the interop calls below
                // leave at Excel's default.
                object missingobject = System.Reflection.Missing.Value;
                // Both range dates appear in the name with a culture-dependent month abbreviation.
                // Exporting the same range again targets the same path.
                LocalFilename = "c:\\asplreports\\GST_Reports\\GSTR1_" + dtpFromDate.Value.Date.ToString("ddMMMyyyy") + "_" + dtpToDate.Value.Date.ToString("ddMMMyyyy") + ".xls";

                // Worksheets.Add inserts each new sheet before the active one and makes it active.
                // Adding the sheets from docs back to b2b therefore leaves them in the order b2b,
                // b2cl, b2cs, cdnr, hsn, exemp, docs.
                Excel.Application excelApp = new Excel.ApplicationClass();
                // A new workbook is created with Excel's default sheets. The sheets added below
                // are inserted in front of them.
                Excel.Workbook workbook = excelApp.Application.Workbooks.Add(missingobject);
                Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets.get_Item(1);
                string shtnm = ((Excel.Worksheet)workbook.Sheets[1]).Name.ToString();

                // docs sheet
                i = 0; j = 0;

                xr = 1;

                // The docs sheet is added first, so after the six later inserts it ends up
                // seventh, after the other grid sheets.
                Excel.Worksheet docsSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                docsSheet.Name = "docs";
                for (j = 0; j <= dataGridViewDOCS.ColumnCount - 1; j++)
                {
                    // Headers go in row 1 because i is 0 here; data rows start at row 2 through
                    // xr.
                    docsSheet.Cells[i + 1, j + 1] = dataGridViewDOCS.Columns[j].HeaderText;
                }
                // Each cell assignment is a separate call into Excel, so export time grows with
                // rows times columns.
                for (i = 0; i <= dataGridViewDOCS.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewDOCS.ColumnCount - 1; j++)
                    {
                        // The grid indexer takes the column first and the row second. The value is
                        // written as stored, not as the grid formats it.
                        DataGridViewCell cell = dataGridViewDOCS[j, i];
                        docsSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }
                // exemp sheet
                i = 0; j = 0;

                xr = 1;
                // The exemp sheet is added before docs and follows the same pattern: headers in
                // row 1, data from row 2.
                Excel.Worksheet exempSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                exempSheet.Name = "exemp";
                for (j = 0; j <= dataGridViewEXEMP.ColumnCount - 1; j++)
                {
                    exempSheet.Cells[i + 1, j + 1] = dataGridViewEXEMP.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewEXEMP.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewEXEMP.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewEXEMP[j, i];
                        exempSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }
                // hsn
                i = 0; j = 0;
                xr = 1;
                // The hsn sheet uses the same header-then-rows pattern, with its own xr counter
                // reset to 1.
                Excel.Worksheet hsnSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                hsnSheet.Name = "hsn";
                for (j = 0; j <= dataGridViewHSN.ColumnCount - 1; j++)
                {
                    hsnSheet.Cells[i + 1, j + 1] = dataGridViewHSN.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewHSN.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewHSN.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewHSN[j, i];
                        hsnSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }
                // cdnr
                i = 0; j = 0;
                xr = 1;
                // The cdnr sheet is written in the same way. Its column count comes from the CDNR
                // grid, not from the template's layout.
                Excel.Worksheet cdnrSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                cdnrSheet.Name = "cdnr";
                for (j = 0; j <= dataGridViewCDNR.ColumnCount - 1; j++)
                {
                    cdnrSheet.Cells[i + 1, j + 1] = dataGridViewCDNR.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewCDNR.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewCDNR.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewCDNR[j, i];
                        cdnrSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }

                // B2CS sheet
                i = 0; j = 0;
                xr = 1;
                // The b2cs sheet is written in the same way.
                Excel.Worksheet b2csSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                b2csSheet.Name = "b2cs";
                for (j = 0; j <= dataGridViewB2CS.ColumnCount - 1; j++)
                {
                    b2csSheet.Cells[i + 1, j + 1] = dataGridViewB2CS.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewB2CS.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewB2CS.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewB2CS[j, i];
                        b2csSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }

                // b2cl
                i = 0; j = 0;
                xr = 1;
                // The b2cl sheet is added next to last, so it ends up second.
                Excel.Worksheet b2clSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                b2clSheet.Name = "b2cl";
                for (j = 0; j <= dataGridViewB2CL.ColumnCount - 1; j++)
                {
                    b2clSheet.Cells[i + 1, j + 1] = dataGridViewB2CL.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewB2CL.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewB2CL.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewB2CL[j, i];
                        b2clSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }

                // b2b
                i = 0; j = 0;
                xr = 1;
                // The b2b sheet is added last, which places it first in the workbook.
                Excel.Worksheet b2bSheet = (Excel.Worksheet)workbook.Worksheets.Add(missingobject, missingobject, missingobject, missingobject);
                b2bSheet.Name = "b2b";
                for (j = 0; j <= dataGridViewB2B.ColumnCount - 1; j++)
                {
                    b2bSheet.Cells[i + 1, j + 1] = dataGridViewB2B.Columns[j].HeaderText;
                }
                for (i = 0; i <= dataGridViewB2B.RowCount - 1; i++)
                {
                    xr++;
                    for (j = 0; j <= dataGridViewB2B.ColumnCount - 1; j++)
                    {
                        DataGridViewCell cell = dataGridViewB2B[j, i];
                        b2bSheet.Cells[xr, j + 1] = cell.Value;
                    }
                }

                ((Excel.Worksheet)workbook.Sheets[workbook.Sheets.Count]).Delete();
                // The workbook is saved in the legacy binary format to match the .xls extension.
                // The folder must already exist or SaveAs throws.
                workbook.SaveAs(LocalFilename, Excel.XlFileFormat.xlWorkbookNormal, missingobject, missingobject, missingobject, missingobject, Excel.XlSaveAsAccessMode.xlExclusive, missingobject, missingobject, missingobject, missingobject, missingobject);
                // Passing true saves once more to the file just written by SaveAs before closing.
                workbook.Close(true, missingobject, missingobject);
                // Quit asks Excel to exit. The releases below drop the references this method
                // still holds.
                excelApp.Quit();
                // Each interop object is released explicitly, or the Excel process can stay alive
                // after Quit.
                releaseObject(b2bSheet);
                releaseObject(b2clSheet);
                releaseObject(b2csSheet);
                releaseObject(cdnrSheet);
                releaseObject(exempSheet);
                releaseObject(hsnSheet);
                releaseObject(docsSheet);
                // The application object is released after the sheets, once the workbook is closed
                // and Excel has been asked to quit.
                releaseObject(excelApp);
                // Reached only when the save succeeded. Any earlier interop error shows its
                // message in the catch block instead.
                MessageBox.Show("Excel file created as " + LocalFilename);
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after success or failure, so the form never stays with Show disabled.
                btnShow.Enabled = true;
                btnExcel.Text = "&Excel";
            }
        }
        /// <summary>
        /// Releases one runtime-callable wrapper through ReleaseComObject and then forces a garbage
        /// collection. Setting obj to null affects only this method's parameter.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                // The error is shown and not rethrown, so the caller goes on to release the next
                // object.
                MessageBox.Show("Exception occured while releasing object " + ex.ToString());
            }
            finally
            {
                // Forcing a collection lets the runtime drop its COM wrappers promptly.
                GC.Collect();
            }
        }

        /// <summary>
        /// Opens the template beside the executable, pastes the B2B grid into its b2b sheet through
        /// the clipboard, and saves the template file in place.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string workbookPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\GSTR1_Excel_Workbook_Template-V1.3.xlsx";
            Excel.Application excelApp = new Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workBook;
            // The workbook and sheet variables get values before the try because C# requires
            // locals used in the catch block to be definitely assigned.
            workBook = excelApp.Workbooks.Add(System.Reflection.Missing.Value);
            Microsoft.Office.Interop.Excel.Worksheet workSheet;
            workSheet = (Excel.Worksheet)workBook.Worksheets.get_Item(1);
            try
            {
                // The template is opened writable (ReadOnly false), so the Save below overwrites
                // the file shipped with the program.
                workBook = excelApp.Workbooks.Open(workbookPath, 0, false, 5, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                Excel.Sheets xlSheets = workBook.Worksheets;
                // Excel's sheet collection is indexed from 1, so the loop runs from 1 through
                // Count.
                for (int i1 = 1; i1 <= xlSheets.Count; i1++)
                {

                    workSheet = (Excel.Worksheet)xlSheets.get_Item(i1);
                    string name = ((Excel.Worksheet)workSheet).Name.ToString();
                    if (name == "b2b")
                    {
                        // SelectAll makes GetClipboardContent cover every cell in the grid, not
                        // just the user's current selection.
                        dataGridViewB2B.SelectAll();
                        // The grid content goes through the clipboard, so whatever the user had
                        // copied before is replaced.
                        DataObject dataObj = dataGridViewB2B.GetClipboardContent();
                        if (dataObj != null)
                            Clipboard.SetDataObject(dataObj);
                        // Pasting at row 5, column 1 leaves the template's first four rows
                        // unchanged.
                        Excel.Range xlRngDest = (Excel.Range)workSheet.Cells[5, 1];
                        // Only the destination cell itself is cleared. The pasted block overwrites
                        // the cells it covers.
                        xlRngDest.Clear();
                        workSheet.PasteSpecial(xlRngDest, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                    }

                }

                // Saving happens after all sheets are visited, whether or not a sheet named b2b
                // was found.
                workBook.Save();
                MessageBox.Show("Data Exported to " + workbookPath, "Data Export Completed....", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Excel is closed and the three references released on success. The catch block
                // repeats the same steps after showing the error.
                excelApp.Quit();
                Marshal.ReleaseComObject(workBook);
                Marshal.ReleaseComObject(workSheet);
                Marshal.ReleaseComObject(excelApp);
            }
            catch (Exception ex)
            {
                // The message is shown before Excel is shut down, so the user sees the error while
                // the workbook may still be open.
                MessageBox.Show(ex.Message);
                excelApp.Quit();
                Marshal.ReleaseComObject(workBook);
                Marshal.ReleaseComObject(workSheet);
                Marshal.ReleaseComObject(excelApp);
            }
        }

        /// <summary>
        /// Changing either date rebinds every grid to an empty table of the expected columns and
        /// disables both exports. This keeps data from one range from being saved under another
        /// range's file name.
        /// </summary>
        private void dtpFromDate_Leave(object sender, EventArgs e)
        {
            // Each grid gets a fresh empty table, so no rows from the fetched DataSet stay bound.
            // dsr1 itself is not cleared here.
            dataGridViewB2B.DataSource = InitdataGridViewB2B();
            dataGridViewB2CL.DataSource = InitdataGridViewB2CL();
            dataGridViewB2CS.DataSource = InitdataGridViewB2CS();
            dataGridViewCDNR.DataSource = InitdataGridViewCDNR();
            dataGridViewHSN.DataSource = InitdataGridViewHSN();
            dataGridViewEXEMP.DataSource = InitdataGridViewEXEMP();
            dataGridViewDOCS.DataSource = InitdataGridViewDOCS();
            // With both exports disabled, the user has to press Show again to fetch data for the
            // new range before exporting.
            btnExcel.Enabled = false;
            btnJSON.Enabled = false;
        }

        /// <summary>
        /// Serializes a whole DataTable with Json.NET and returns the string. Nothing is written to
        /// disk here.
        /// </summary>
        public string JSonConverter(DataTable dt)
        {
            String a = String.Empty;
            // This serializes the table as an array of row objects keyed by column name.
            a = JsonConvert.SerializeObject(dt);
            return a;
        }

        /// <summary>
        /// Intercepts keys before the focused control sees them, so the Enter handling below
        /// applies everywhere on the form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // vf is checked first; both branches fall through to the base handling for every key
            // other than Enter.
            if (vf == false)
            {
                // While vf is false, Enter moves focus like Tab instead of triggering the default
                // button.
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    // SendKeys queues a Tab for the active window. Returning true marks Enter as
                    // handled, so the form's accept button does not receive it.
                    SendKeys.Send("{Tab}");
                    return (true);
                }
                else
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fills the typed dataset's B2B summary table for the current range and shows it in the
        /// report viewer over the grids.
        /// </summary>
        private void btnB2BSummary_Click(object sender, EventArgs e)
        {
            // The viewer stays visible until btnShow_Click hides it again.
            reportViewer1.Visible = true;
            reportViewer1.BringToFront();
            // Constraints are relaxed so the fill does not fail when returned rows break the typed
            // dataset's keys or nullability.
            dataSet_Efiling.EnforceConstraints = false;
            // Value.Date drops the pickers' time part. The arguments are the year, both dates, the
            // state code and the same limit used by the main fetch.
            this.efile2_GSTR1B2BSummaryTableAdapter.Fill(this.dataSet_Efiling.Efile2_GSTR1B2BSummary, MyGlobals.G_FY, dtpFromDate.Value.Date, dtpToDate.Value.Date, MyGlobals.G_STATECODE, Convert.ToDecimal(x_maxlimit));            
            // The parameter named companycode receives the firm name from the globals.
            ReportParameter p1 = new ReportParameter("companycode", MyGlobals.G_FIRMNAME);
            ReportParameter p2 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter p3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            // The state code is appended to the third address line in the report.
            ReportParameter p4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3 + " " + MyGlobals.G_STATECODE);
            ReportParameter p5 = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            // Both dates are passed as preformatted text in dd-MMM-yyyy form, not as date values.
            ReportParameter p6 = new ReportParameter("fromdate", dtpFromDate.Value.Date.ToString("dd-MMM-yyyy"));
            ReportParameter p7 = new ReportParameter("todate", dtpToDate.Value.Date.ToString("dd-MMM-yyyy"));
            // All seven parameters must be set together before refreshing, and their names must
            // match those declared in the embedded report.
            this.reportViewer1.LocalReport.SetParameters(new[] { p1,p2,p3,p4,p5,p6,p7 });

            // Refreshing re-renders the report with the data filled above and the parameters just
            // set.
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Builds the offline JSON file from dsr1 by concatenating strings. It opens with a header
        /// object and then adds one key per ticked section that has rows.
        /// </summary>
        private void btnJSON_Click(object sender, EventArgs e)
        {
            // Buttons are disabled during the build. Only Show is re-enabled in finally, so a
            // second JSON export needs another Show first.
            btnJSON.Text = "Wait...";
            btnExcel.Enabled = false;
            btnShow.Enabled = false;
            btnJSON.Enabled = false;
            string filenm;
            String jsonline;
            // The section strings are fields, so they are cleared on every click; otherwise a
            // second export would repeat the first one's content.
            vdline_me = vdline_b2b = vdline_b2cl = vdline_b2cs = vdline_cdnr = vdline_exemp = vdline_hsn = vdline_docs = string.Empty;
            // The header is built from a one-element list, so serialization produces an array.
            // That is why the leading "[" is trimmed later.
            List<data> x = new List<data>();
            // The return period is a two-digit month followed by the from-date's year. When the
            // two pickers fall in different months the to-month is used, so from month 4 to month
            // 6 gives "06" followed by the from-year. Property names of data become the header's
            // JSON keys.
            x.Add(new data { gstin = MyGlobals.G_GSTIN, fp = (dtpFromDate.Value.Month == dtpToDate.Value.Month ? dtpFromDate.Value.Month.ToString().PadLeft(2, '0') : dtpToDate.Value.Month.ToString().PadLeft(2, '0')) + dtpFromDate.Value.Year.ToString(), gt = 0, cur_gt = 0, version = "GST2.2.6", hash = "hash" });
            // Json.NET writes the properties of data in declaration order, so gstin comes first in
            // the file.
            vdline_me = JsonConvert.SerializeObject(x.ToArray());
            // SerializeObject gives "[{...}]". Cutting the last two characters leaves "[{..." with
            // the header object still open, so each section below can append ",\"key\":..." inside
            // it. The final "}" on line 2525 closes it, and line 2526 strips the leading "[".
            vdline_me = vdline_me.Substring(0, vdline_me.Length - 2);
            try
            {

                // The folder must already exist. If it does not, creating the StreamWriter throws
                // and the catch block reports it.
                filenm = @"C:\ASPLREPORTS\Returns_";

                // The file name embeds today's short date with slashes removed, so its exact form
                // follows the machine's date format.
                filenm = filenm + (DateTime.Today.ToShortDateString().Replace("/", "")) + "_R1_";

                // A second export on the same day for the same GSTIN overwrites the earlier file,
                // because StreamWriter(path) replaces an existing file.
                filenm = filenm + MyGlobals.G_GSTIN.ToUpper() + "_Offline.json";
                // The writer is a field so the catch block can close it and release the file
                // handle when building the JSON fails midway.
                sw = new StreamWriter(filenm);
                // Sections are visited in the list's order, but each one goes into its own field.
                // The final concatenation order is fixed regardless of how the list is ordered.
                for (int i1 = 0; i1 < clbOptions.Items.Count; i1++)
                {

                    if (clbOptions.GetItemChecked(i1) == true)
                    {
                        // Items must be strings matching the exact section names tested below. Any
                        // other item is ignored.
                        string clbvalue = (string)clbOptions.Items[i1];
                        if (clbvalue == "B2B")
                        {
                            // A checked B2B with an empty Tables[0] adds nothing, so the file has
                            // no b2b key.
                            if (dsr1.Tables[0].Rows.Count > 0)
                            {
                                // The leading comma is needed because the header object is still
                                // open and already holds properties.
                                vdline_b2b += ",\"b2b\":[";
                                for (int ii = 0; ii < dsr1.Tables[0].Rows.Count; ii++)
                                {
                                    // x_billno marks the invoice being grouped. The while loop
                                    // below keeps consuming rows while billno equals it.
                                    x_billno = dsr1.Tables[0].Rows[ii]["billno"].ToString();
                                    // Each invoice group opens its own ctin object, so two
                                    // invoices to the same buyer appear as separate ctin entries.
                                    vdline_b2b = vdline_b2b + "{\"ctin\":\"" + dsr1.Tables[0].Rows[ii]["gstin"].ToString() + "\",";
                                    vdline_b2b += "\"inv\":";
                                    vdline_b2b += "[{";
                                    vdline_b2b = vdline_b2b + "\"inum\":\"" + dsr1.Tables[0].Rows[ii]["billno"].ToString() + "\",";
                                    // The date goes through its string form and is parsed again
                                    // with the current culture, then written as dd-MM-yyyy.
                                    vdline_b2b = vdline_b2b + "\"idt\":\"" + Convert.ToDateTime(dsr1.Tables[0].Rows[ii]["transdate"].ToString()).ToString("dd-MM-yyyy") + "\",";
                                    // The bill amount is written unquoted, as a JSON number, in
                                    // whatever text form the stored value gives.
                                    vdline_b2b = vdline_b2b + "\"val\":" + dsr1.Tables[0].Rows[ii]["billamt"].ToString() + ",";
                                    // Place of supply must be at least two characters long or
                                    // Substring throws; only its leading state code is written.
                                    vdline_b2b = vdline_b2b + "\"pos\":\"" + dsr1.Tables[0].Rows[ii]["placeofsupply"].ToString().Substring(0, 2) + "\",";
                                    // The reverse-charge flag is copied verbatim into a quoted
                                    // string.
                                    vdline_b2b = vdline_b2b + "\"rchrg\":\"" + dsr1.Tables[0].Rows[ii]["reversecharge"].ToString() + "\",";
                                    // Only the first character of the invoice type is sent.
                                    vdline_b2b = vdline_b2b + "\"inv_typ\":\"" + dsr1.Tables[0].Rows[ii]["invoicetype"].ToString().Substring(0,1) + "\",";
                                    // The items array opens here and is closed after the grouping
                                    // loop, once its trailing comma has been removed.
                                    vdline_b2b += "\"itms\":[";
                                    // Consecutive rows with the same billno become items of one
                                    // invoice, so Tables[0] must arrive grouped by billno. A bill
                                    // number that reappears later, not adjacent, starts a second
                                    // invoice entry.
                                    while (ii < dsr1.Tables[0].Rows.Count && dsr1.Tables[0].Rows[ii]["billno"].ToString() == x_billno)
                                    {
                                        vdline_b2b += "{";
                                        vdline_b2b += "\"num\":";
                                        // The item number is built from the whole-number rate plus
                                        // "01", so 18% gives 1801 and 5% gives 501; a zero rate
                                        // gives 1. Two lines of one invoice with the same rate
                                        // therefore share a number.
                                        vdline_b2b = vdline_b2b + (Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["gst"].ToString())) == 0 ? "1" : Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["gst"].ToString())).ToString() + "01") + ",";
                                        vdline_b2b += "\"itm_det\":";
                                        vdline_b2b += "{";
                                        // The taxable value is copied from the row as text, while
                                        // the tax amounts below are recomputed from rate and
                                        // taxable value.
                                        vdline_b2b = vdline_b2b + "\"txval\":" + dsr1.Tables[0].Rows[ii]["taxablevalue"].ToString() + ",";
                                        // The rate is truncated to an int, so a fractional rate
                                        // such as 0.25 is written as 0.
                                        vdline_b2b = vdline_b2b + "\"rt\":" + Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["gst"].ToString())) + ",";
                                        // These accumulators are fields shared across sections, so
                                        // they are zeroed for each item.
                                        v_gst = v_cgst = v_sgst = v_igst = v_cessamt = v_taxablevalue = 0;
                                        // A blank or null cell converts from an empty string and
                                        // throws, which ends the whole export in the catch block.
                                        v_gst = Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["gst"].ToString());
                                        v_cessamt = Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["cessamt"].ToString());
                                        v_taxablevalue = Convert.ToDecimal(dsr1.Tables[0].Rows[ii]["taxablevalue"].ToString());
                                        // The state code before the "-" of place of supply is compared
                                        // with the firm's state code. A match means intra-state,
                                        // where tax is split into central and state halves;
                                        // otherwise the whole amount goes to integrated tax.
                                        if (dsr1.Tables[0].Rows[ii]["placeofsupply"].ToString().Split('-')[0] == MyGlobals.G_STATECODE)
                                        {
                                            // Example: at 18% on a taxable value of 1000, the tax
                                            // is 180, giving camt 90 and samt 90. Each half is
                                            // rounded separately to 2 places.
                                            v_cgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                            v_sgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                            vdline_b2b = vdline_b2b + "\"camt\":" + v_cgst.ToString() + ",";
                                            vdline_b2b = vdline_b2b + "\"samt\":" + v_sgst.ToString() + ",";
                                        }
                                        else
                                        {
                                            // Example: at 18% on 1000, iamt is 180.00.
                                            v_igst = Math.Round((v_gst * v_taxablevalue) / 100, 2);
                                            vdline_b2b = vdline_b2b + "\"iamt\":" + v_igst.ToString() + ",";
                                        }
                                        // csamt is the last field of itm_det, so no comma follows
                                        // it. The object and its wrapper close on the next line.
                                        vdline_b2b = vdline_b2b + "\"csamt\":" + v_cessamt.ToString();
                                        vdline_b2b += "}},";
                                        // Advancing inside the while loop consumes the current
                                        // item row, and the loop condition then checks whether the
                                        // next row belongs to the same invoice.
                                        ii++;
                                    }
                                    // The inner loop stops one row past the invoice; stepping back
                                    // keeps the for loop's ii++ from skipping the next invoice's
                                    // first row.
                                    ii--;
                                    // This removes the trailing comma after the last item before
                                    // closing the items array.
                                    vdline_b2b = vdline_b2b.Substring(0, vdline_b2b.Length - 1);
                                    // Closes, in order, the items array, the invoice object, the
                                    // inv array and the ctin object, then adds the comma that
                                    // separates invoices.
                                    vdline_b2b += "]}]},";
                                }
                            }
                            // This strips the comma after the last invoice. When Tables[0] has no
                            // rows the string is still empty and nothing is added, so the b2b key
                            // is left out.
                            if (vdline_b2b.Length > 0)
                            {
                                vdline_b2b = vdline_b2b.Substring(0, vdline_b2b.Length - 1);
                                vdline_b2b += "]";
                            }
                        }
                        else if (clbvalue == "B2CL")
                        {
                            // Large bills to unregistered buyers of another state: one entry per
                            // invoice, its rates as items, the whole tax integrated.
                            if (dsr1.Tables[1].Rows.Count > 0)
                            {
                                // B2CL entries start with pos and have no ctin. The grouping by
                                // consecutive billno works as in b2b.
                                vdline_b2cl += ",\"b2cl\":[";
                                for (int ii = 0; ii < dsr1.Tables[1].Rows.Count; ii++)
                                {
                                    // The bill number is stored once and reused for inum, so each
                                    // invoice's header fields come from its first row.
                                    x_billno = dsr1.Tables[1].Rows[ii]["billno"].ToString();
                                    // Only the first two characters of the place of supply are
                                    // written, and a shorter value makes Substring throw.
                                    vdline_b2cl = vdline_b2cl + "{\"pos\":\"" + dsr1.Tables[1].Rows[ii]["placeofsupply"].ToString().Substring(0, 2) + "\",\"inv\":[{";
                                    vdline_b2cl = vdline_b2cl + "\"inum\":\"" + x_billno + "\",";
                                    vdline_b2cl = vdline_b2cl + "\"idt\":\"" + Convert.ToDateTime(dsr1.Tables[1].Rows[ii]["transdate"].ToString()).ToString("dd-MM-yyyy") + "\",";
                                    // The invoice value and the opening of the items array are
                                    // added together, ready for the grouping loop.
                                    vdline_b2cl = vdline_b2cl + "\"val\":" + dsr1.Tables[1].Rows[ii]["billamt"].ToString() + ",\"itms\":[";
                                    // The rows of one invoice must be adjacent in Tables[1], as
                                    // they must be in Tables[0] for b2b.
                                    while (ii < dsr1.Tables[1].Rows.Count && dsr1.Tables[1].Rows[ii]["billno"].ToString() == x_billno)
                                    {
                                        v_gst = Convert.ToDecimal(dsr1.Tables[1].Rows[ii]["gst"].ToString());
                                        v_taxablevalue = Convert.ToDecimal(dsr1.Tables[1].Rows[ii]["taxablevalue"].ToString());
                                        // The item number follows the same rule as b2b: the
                                        // whole-number rate followed by "01", or 1 for a zero
                                        // rate.
                                        vdline_b2cl = vdline_b2cl + "{\"num\":" + (Convert.ToInt32(v_gst) == 0 ? "1" : Convert.ToInt32(v_gst).ToString() + "01") + ",";
                                        // The rate is written as an int, so any fractional part is
                                        // dropped, as in b2b.
                                        vdline_b2cl = vdline_b2cl + "\"itm_det\":{\"txval\":" + v_taxablevalue.ToString() + ",\"rt\":" + Convert.ToInt32(v_gst) + ",";
                                        // Only iamt is produced, whatever the place of supply. The
                                        // cess value is copied as text straight from the row.
                                        vdline_b2cl = vdline_b2cl + "\"iamt\":" + Math.Round((v_gst * v_taxablevalue) / 100, 2).ToString() + ",\"csamt\":" + dsr1.Tables[1].Rows[ii]["cessamt"].ToString() + "}},";
                                        ii++;
                                    }
                                    // Steps back one row so the for loop's increment lands on the
                                    // first row of the next invoice.
                                    ii--;
                                    // Removes the last item's comma, then closes the items array,
                                    // the invoice, the inv array and the pos object.
                                    vdline_b2cl = vdline_b2cl.Substring(0, vdline_b2cl.Length - 1) + "]}]},";
                                }
                                // Strips the comma after the last invoice and closes the b2cl
                                // array.
                                vdline_b2cl = vdline_b2cl.Substring(0, vdline_b2cl.Length - 1) + "]";
                            }
                        }
                        else if (clbvalue == "B2CS")
                        {
                            if (dsr1.Tables[2].Rows.Count > 0)
                            {
                                // Each B2CS row becomes one flat object with no grouping and no
                                // nested items.
                                vdline_b2cs += ",\"b2cs\": [";
                                for (int ii = 0; ii < dsr1.Tables[2].Rows.Count; ii++)
                                {
                                    // Each object opens here and is closed after its tax fields.
                                    vdline_b2cs += "{";                                    
                                    // The rate and taxable value drive the tax amounts below. The
                                    // cess value is converted but not written into b2cs.
                                    v_gst = Convert.ToDecimal(dsr1.Tables[2].Rows[ii]["gst"].ToString());
                                    v_cessamt = Convert.ToDecimal(dsr1.Tables[2].Rows[ii]["cessamt"].ToString());
                                    v_taxablevalue = Convert.ToDecimal(dsr1.Tables[2].Rows[ii]["taxablevalue"].ToString());
                                    // The supply type uses the same state-code test as the tax
                                    // split below, so INTRA rows always carry camt/samt and INTER
                                    // rows carry iamt.
                                    vdline_b2cs = vdline_b2cs + "\"sply_ty\":\"" + (dsr1.Tables[2].Rows[ii]["placeofsupply"].ToString().Split('-')[0] == MyGlobals.G_STATECODE ? "INTRA" : "INTER") + "\",";
                                    // Unlike b2b, the rate is written as stored, without
                                    // truncation to an int.
                                    vdline_b2cs = vdline_b2cs + "\"rt\":" + dsr1.Tables[2].Rows[ii]["gst"].ToString() + ",";
                                    // typ is copied from the invtype column exactly as stored.
                                    vdline_b2cs = vdline_b2cs + "\"typ\":\"" + dsr1.Tables[2].Rows[ii]["invtype"].ToString() + "\",";
                                    // pos takes the first two characters, while the INTRA/INTER
                                    // test splits on "-". Both assume the place of supply starts
                                    // with the state code.
                                    vdline_b2cs = vdline_b2cs + "\"pos\":\"" + dsr1.Tables[2].Rows[ii]["placeofsupply"].ToString().Substring(0, 2) + "\",";
                                    // The taxable value is written unquoted from the row's text.
                                    vdline_b2cs = vdline_b2cs + "\"txval\":" + dsr1.Tables[2].Rows[ii]["taxablevalue"].ToString() + ",";
                                    if (dsr1.Tables[2].Rows[ii]["placeofsupply"].ToString().Split('-')[0] == MyGlobals.G_STATECODE)
                                    {
                                        // Rounding each half to two places means, for example,
                                        // that a tax of 0.05 gives camt 0.02 and samt 0.02 after
                                        // banker's rounding, since Math.Round defaults to
                                        // round-half-even.
                                        v_cgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                        v_sgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                        vdline_b2cs = vdline_b2cs + "\"camt\":" + v_cgst.ToString() + ",";
                                        // samt is the last field in the intra-state case, so no
                                        // comma follows it.
                                        vdline_b2cs = vdline_b2cs + "\"samt\":" + v_sgst.ToString() + "";
                                    }
                                    else
                                    {
                                        v_igst = Math.Round((v_gst * v_taxablevalue) / 100, 2);
                                        // In the inter-state case iamt is the last field, also
                                        // with no comma.
                                        vdline_b2cs = vdline_b2cs + "\"iamt\":" + v_igst.ToString();
                                    }                                    
                                    // Closes the row object and adds the separator; the last one
                                    // is removed after the loop.
                                    vdline_b2cs += "},";
                                }
                                // Strips the comma after the last row, then closes the array.
                                vdline_b2cs = vdline_b2cs.Substring(0, vdline_b2cs.Length - 1);
                                vdline_b2cs += "]";
                            }
                        }
                        else if (clbvalue == "CDNR")
                        {
                            if (dsr1.Tables[3].Rows.Count > 0)
                            {
                                // Starts the cdnr array. Each note opens its own ctin object with
                                // a one-note nt array.
                                vdline_cdnr += ",\"cdnr\": [";
                                for (int ii = 0; ii < dsr1.Tables[3].Rows.Count; ii++)
                                {
                                    // The shared accumulators are zeroed for each note before its
                                    // items are read.
                                    v_gst = v_cgst = v_sgst = v_igst = v_cessamt = v_taxablevalue = 0;
                                    // The note number is stored in x_billno and drives the
                                    // grouping loop below.
                                    x_billno = dsr1.Tables[3].Rows[ii]["NoteRefundVoucherNumber"].ToString();
                                    vdline_cdnr = vdline_cdnr + "{\"ctin\":\"" + dsr1.Tables[3].Rows[ii]["GSTINUINofRecipient"].ToString() + "\",";
                                    vdline_cdnr += "\"nt\":[{";
                                    vdline_cdnr = vdline_cdnr + "\"nt_num\":\"" + dsr1.Tables[3].Rows[ii]["NoteRefundVoucherNumber"].ToString() + "\",";
                                    vdline_cdnr = vdline_cdnr + "\"nt_dt\":\"" + Convert.ToDateTime(dsr1.Tables[3].Rows[ii]["NoteRefundVoucherdate"].ToString()).ToString("dd-MM-yyyy") + "\",";
                                    // The original invoice number and date are read from columns
                                    // of the fetched table that the placeholder CDNR table does
                                    // not define.
                                    vdline_cdnr = vdline_cdnr + "\"inum\":\"" + dsr1.Tables[3].Rows[ii]["InvoiceAdvanceReceiptNumber"].ToString() + "\",";
                                    // ntty is the DocumentType value copied verbatim.
                                    vdline_cdnr = vdline_cdnr + "\"ntty\":\"" + dsr1.Tables[3].Rows[ii]["DocumentType"].ToString() + "\",";
                                    vdline_cdnr = vdline_cdnr + "\"idt\":\"" + Convert.ToDateTime(dsr1.Tables[3].Rows[ii]["InvoiceAdvanceReceiptdate"].ToString()).ToString("dd-MM-yyyy") + "\",";
                                    // The note value is written unquoted from its text.
                                    vdline_cdnr = vdline_cdnr + "\"val\":" + dsr1.Tables[3].Rows[ii]["NoteRefundVoucherValue"].ToString() + ",";                                    
                                    // The pre-GST flag is copied verbatim into a quoted string.
                                    vdline_cdnr = vdline_cdnr + "\"p_gst\":\"" + dsr1.Tables[3].Rows[ii]["preGST"].ToString() + "\",";
                                    vdline_cdnr += "\"itms\":";
                                    vdline_cdnr += "[";
                                    // Credit and debit note rows are grouped by consecutive
                                    // NoteRefundVoucherNumber in the same way as b2b invoices, so
                                    // Tables[3] must be ordered by note number.
                                    while (ii < dsr1.Tables[3].Rows.Count && dsr1.Tables[3].Rows[ii]["NoteRefundVoucherNumber"].ToString() == x_billno)
                                    {
                                        v_gst = Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["gst"].ToString());
                                        v_cessamt = Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["cessamt"].ToString());
                                        v_taxablevalue = Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["taxablevalue"].ToString());
                                        vdline_cdnr += "{";
                                        vdline_cdnr += "\"num\":";
                                        // The item number follows the same rate-plus-"01" rule,
                                        // with 1 for a zero rate.
                                        vdline_cdnr = vdline_cdnr + (Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["gst"].ToString())) == 0 ? "1" : Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["gst"].ToString())).ToString() + "01") + ",";
                                        vdline_cdnr += "\"itm_det\":{";
                                        vdline_cdnr = vdline_cdnr + "\"txval\":" + dsr1.Tables[3].Rows[ii]["taxablevalue"].ToString() + ",";
                                        vdline_cdnr = vdline_cdnr + "\"rt\":" + Convert.ToInt32(Convert.ToDecimal(dsr1.Tables[3].Rows[ii]["gst"].ToString())) + ",";
                                        // The intra/inter split here uses the note row's own
                                        // placeofsupply, with the same state-code comparison as
                                        // b2b.
                                        if (dsr1.Tables[3].Rows[ii]["placeofsupply"].ToString().Split('-')[0] == MyGlobals.G_STATECODE)
                                        {
                                            v_cgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                            v_sgst = Math.Round((v_gst * v_taxablevalue) / 100 / 2, 2);
                                            vdline_cdnr = vdline_cdnr + "\"camt\":" + v_cgst.ToString() + ",";
                                            vdline_cdnr = vdline_cdnr + "\"samt\":" + v_sgst.ToString() + ",";
                                        }
                                        else
                                        {
                                            v_igst = Math.Round((v_gst * v_taxablevalue) / 100, 2);
                                            vdline_cdnr = vdline_cdnr + "\"iamt\":" + v_igst.ToString() + ",";
                                        }
                                        // csamt closes itm_det without a trailing comma, as in
                                        // b2b.
                                        vdline_cdnr = vdline_cdnr + "\"csamt\":" + v_cessamt.ToString();
                                        vdline_cdnr += "}},";
                                        // Moves to the next row; the while condition then checks
                                        // whether it belongs to the same note.
                                        ii++;
                                    }
                                    // Stepping back compensates for the outer loop's increment
                                    // after the grouping loop overshoots.
                                    ii--;
                                    // Removes the comma after the note's last item.
                                    vdline_cdnr = vdline_cdnr.Substring(0, vdline_cdnr.Length - 1);
                                    vdline_cdnr += "]";
                                    // Closes the note object, the nt array and the ctin object,
                                    // then adds the comma that separates notes.
                                    vdline_cdnr += "}]},";
                                }
                                // This strips the comma after the last note before closing the
                                // cdnr array.
                                vdline_cdnr = vdline_cdnr.Substring(0, vdline_cdnr.Length - 1);
                                vdline_cdnr += "]";
                            }
                        }
                        else if (clbvalue == "HSN")
                        {
                            // HSN is written as an object with a single data array rather than as
                            // a bare array.
                            if (dsr1.Tables[4].Rows.Count > 0)
                            {
                                vdline_hsn += ",\"hsn\": {";
                                vdline_hsn += "\"data\": [";
                                for (int ii = 0; ii < dsr1.Tables[4].Rows.Count; ii++)
                                {
                                    vdline_hsn += "{";
                                    // HSN entries are numbered 1, 2, 3 by row position, not by any
                                    // stored key.
                                    vdline_hsn = vdline_hsn + "\"num\":" + (ii + 1).ToString() + ",";
                                    // The HSN code is copied as a quoted string, so leading zeros
                                    // are kept.
                                    vdline_hsn = vdline_hsn + "\"hsn_sc\":\"" + dsr1.Tables[4].Rows[ii]["hsncode"].ToString() + "\",";
                                    // Padding to 30 and then cutting at 30 caps the description at
                                    // 30 characters without throwing on shorter text; Trim removes
                                    // the padding again.
                                    vdline_hsn = vdline_hsn + "\"desc\":\"" + dsr1.Tables[4].Rows[ii]["hsndesc"].ToString().PadRight(30, ' ').Substring(0, 30).Trim() + "\",";
                                    // UQC is cut to its first three characters, so a value shorter
                                    // than three characters throws here.
                                    vdline_hsn = vdline_hsn + "\"uqc\":\"" + dsr1.Tables[4].Rows[ii]["uqc"].ToString().Substring(0, 3) + "\",";
                                    // The quantity is written unquoted from its stored text.
                                    vdline_hsn = vdline_hsn + "\"qty\":" + dsr1.Tables[4].Rows[ii]["totalqty"].ToString() + ",";
                                    vdline_hsn = vdline_hsn + "\"val\":" + dsr1.Tables[4].Rows[ii]["totalvalue"].ToString() + ",";
                                    vdline_hsn = vdline_hsn + "\"txval\":" + dsr1.Tables[4].Rows[ii]["taxablevalue"].ToString() + ",";
                                    // The tax amounts come straight from the table rather than
                                    // from a rate, unlike the b2b, b2cl, b2cs and cdnr sections.
                                    vdline_hsn = vdline_hsn + "\"iamt\":" + dsr1.Tables[4].Rows[ii]["igstamt"].ToString() + ",";
                                    vdline_hsn = vdline_hsn + "\"samt\":" + dsr1.Tables[4].Rows[ii]["sgstamt"].ToString() + ",";
                                    vdline_hsn = vdline_hsn + "\"camt\":" + dsr1.Tables[4].Rows[ii]["cgstamt"].ToString() + ",";
                                    // csamt is the last field of each HSN entry.
                                    vdline_hsn = vdline_hsn + "\"csamt\":" + dsr1.Tables[4].Rows[ii]["cessamt"].ToString();
                                    vdline_hsn += "},";
                                }
                                // Strips the last entry's comma, then closes both the data array
                                // and the hsn object.
                                vdline_hsn = vdline_hsn.Substring(0, vdline_hsn.Length - 1);
                                vdline_hsn += "]}";
                            }
                        }

                        else if (clbvalue == "EXEMP")
                        {
                            if (dsr1.Tables[5].Rows.Count > 0)
                            {
                                // Exempt supplies go under the key nil, as an object holding an
                                // inv array.
                                vdline_exemp += ",\"nil\":{";
                                vdline_exemp += "\"inv\":[";
                                for (int ii = 0; ii < dsr1.Tables[5].Rows.Count; ii++)
                                {
                                    vdline_exemp += "{";
                                    // The supply type comes only from row position: the first four
                                    // rows map in order to the four codes. A fifth or later row
                                    // gets no sply_ty.
                                    if (ii == 0)
                                        vdline_exemp += "\"sply_ty\":\"INTRB2B\",";
                                    else if (ii == 1)
                                        vdline_exemp += "\"sply_ty\":\"INTRAB2B\",";
                                    else if (ii == 2)
                                        vdline_exemp += "\"sply_ty\":\"INTRB2C\",";
                                    else if (ii == 3)
                                        vdline_exemp += "\"sply_ty\":\"INTRAB2C\",";
                                    // A blank cell becomes 0 so the number stays valid JSON.
                                    vdline_exemp += "\"expt_amt\":" + Convert.ToDecimal(dsr1.Tables[5].Rows[ii]["exempted"].ToString().Trim().Length > 0 ? dsr1.Tables[5].Rows[ii]["exempted"].ToString() : "0") + ",";
                                    // The blank-to-zero guard applies to each of the three amounts
                                    // separately.
                                    vdline_exemp += "\"nil_amt\":" + Convert.ToDecimal(dsr1.Tables[5].Rows[ii]["NilRatedSupplies"].ToString().Trim().Length > 0 ? dsr1.Tables[5].Rows[ii]["NilRatedSupplies"].ToString() : "0") + ",";
                                    // ngsup_amt is the last field, so it is followed by the
                                    // closing brace rather than a comma.
                                    vdline_exemp += "\"ngsup_amt\":" + Convert.ToDecimal(dsr1.Tables[5].Rows[ii]["NonGSTsupplies"].ToString().Trim().Length > 0 ? dsr1.Tables[5].Rows[ii]["NonGSTsupplies"].ToString() : "0") + "";
                                    vdline_exemp += "},";
                                }
                                // Strips the comma after the last row, then closes the array and
                                // the nil object.
                                vdline_exemp = vdline_exemp.Substring(0, vdline_exemp.Length - 1);
                                vdline_exemp += "]}";
                            }
                        }
                        else if (clbvalue == "DOCS")
                        {
                            if (dsr1.Tables[6].Rows.Count > 0)
                            {
                                // These counters are local and are overwritten for each document
                                // row.
                                int totnumber = 0, cancelled = 0, netissue = 0;
                                vdline_docs += ",\"doc_issue\": {";
                                vdline_docs += "\"doc_det\": [";
                                for (int ii = 0; ii < dsr1.Tables[6].Rows.Count; ii++)
                                {
                                    // Both counts must parse as integers. A blank or fractional
                                    // value throws and ends the export in the catch block.
                                    totnumber = Convert.ToInt32(dsr1.Tables[6].Rows[ii]["totalnumber"].ToString());
                                    cancelled = Convert.ToInt32(dsr1.Tables[6].Rows[ii]["cancelled"].ToString());
                                    // The net count issued is the total minus the cancelled count;
                                    // for example, 50 issued with 2 cancelled gives 48.
                                    netissue = totnumber - cancelled;
                                    vdline_docs += "{";
                                    // Each document row becomes its own doc_det group numbered by
                                    // position, with a single entry inside it.
                                    vdline_docs = vdline_docs + "\"doc_num\":" + (ii + 1).ToString() + ",";
                                    vdline_docs += "\"docs\": [";
                                    vdline_docs += "{";
                                    vdline_docs = vdline_docs + "\"num\":" + (ii + 1).ToString() + ",";
                                    // The serial numbers are written as quoted strings, so any
                                    // prefixes or leading zeros are kept.
                                    vdline_docs = vdline_docs + "\"from\":\"" + dsr1.Tables[6].Rows[ii]["srnofrom"].ToString() + "\",";
                                    vdline_docs = vdline_docs + "\"to\":\"" + dsr1.Tables[6].Rows[ii]["srnoto"].ToString() + "\",";
                                    // totnum and cancel are copied from the row's text, while
                                    // net_issue uses the parsed integers.
                                    vdline_docs = vdline_docs + "\"totnum\":" + dsr1.Tables[6].Rows[ii]["totalnumber"].ToString() + ",";
                                    vdline_docs = vdline_docs + "\"cancel\":" + dsr1.Tables[6].Rows[ii]["cancelled"].ToString() + ",";
                                    vdline_docs = vdline_docs + "\"net_issue\":" + netissue.ToString();
                                    vdline_docs += "}]},";
                                }
                                // Strips the comma after the last group, then closes doc_det and
                                // doc_issue.
                                vdline_docs = vdline_docs.Substring(0, vdline_docs.Length - 1);
                                vdline_docs += "]}";
                            }
                        }
                    }
                }
                // The header must come first and the closing "}" last. Sections that were
                // unchecked or had no rows add nothing because their strings stay empty.
                jsonline = vdline_me + vdline_b2b + vdline_b2cl + vdline_b2cs + vdline_cdnr + vdline_exemp + vdline_hsn + vdline_docs + "}";
                // This drops the "[" left over from serializing the header as an array, so the
                // file starts with "{".
                jsonline = jsonline.Substring(1);
                // WriteLine adds a line break after the single JSON line. StreamWriter(path)
                // writes UTF-8 without a byte-order mark.
                sw.WriteLine(jsonline);
                // Closing flushes the text to disk. Dispose after Close has nothing more to do.
                sw.Close();
                sw.Dispose();
                // Reached only when the whole file was built and written.
                MessageBox.Show("JSON file created as " + filenm);
            }
            catch (Exception ex)
            {
                // This closes the partly written file so it is not left locked.
                if (sw != null)
                {
                    // sw can be null here if the first export fails while creating the writer. On
                    // a later export it may still hold an earlier, already closed writer.
                    sw.Close();
                    sw.Dispose();
                }
                // A partly built JSON string is discarded. The file may exist but be empty,
                // because nothing is written until the end.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Show is re-enabled after success or failure. JSON and Excel stay disabled until
                // Show is pressed again.
                btnShow.Enabled = true;
                // The ampersand in the caption marks J as the button's keyboard access key.
                btnJSON.Text = "&JSON file";
            }
            
        }


        
        /// <summary>
        /// Property names are used exactly as written for the JSON header keys, so renaming one
        /// changes the file.
        /// </summary>
        public class data
        {
            /// <summary>
            /// Written as the first key of the file. It comes from the global GSTIN, which also
            /// forms part of the file name.
            /// </summary>
            public string gstin { get; set; }
            /// <summary>
            /// The return period text is built in btnJSON_Click from the pickers' months and the
            /// from-date's year.
            /// </summary>
            public string fp { get; set; }
            /// <summary>
            /// gt and cur_gt are always set to 0 by btnJSON_Click and are written as JSON numbers.
            /// </summary>
            public Int32 gt { get; set; }
            public Int32 cur_gt { get; set; }
            /// <summary>
            /// version and hash are fixed strings set in btnJSON_Click.
            /// </summary>
            public string version { get; set; }
            public string hash { get; set; }
        }
        /// <summary>
        /// These fields hold state for one JSON export at a time and are reset at the start of each
        /// run.
        /// </summary>
        StreamWriter sw;
        /// <summary>
        /// The rate of the current item. The b2b, b2cl, b2cs and cdnr sections all overwrite it row
        /// by row.
        /// </summary>
        decimal v_gst = 0;
        decimal v_cgst = 0;
        decimal v_sgst = 0;
        /// <summary>
        /// Integrated tax for inter-state rows. It is recomputed for each row that takes the
        /// inter-state branch.
        /// </summary>
        decimal v_igst = 0;
        decimal v_cessamt = 0;
        decimal v_taxablevalue = 0;
        /// <summary>
        /// Holds the bill or note number of the group being built. The b2b, b2cl and cdnr sections
        /// reset it at the start of each group.
        /// </summary>
        string x_billno;
        /// <summary>
        /// The header object in its still-open form, "[{...", waiting for section keys and the
        /// final brace.
        /// </summary>
        string vdline_me;
        /// <summary>
        /// Each section string stays empty unless its box is ticked and its table has rows, so
        /// unticked or empty sections leave no key in the file.
        /// </summary>
        string vdline_b2b;
        string vdline_b2cl;
        string vdline_b2cs;
        string vdline_cdnr;
        string vdline_exemp;
        string vdline_hsn;
        string vdline_docs;
    }
}
