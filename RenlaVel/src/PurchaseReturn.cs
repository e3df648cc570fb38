/*
 * Enters, reopens, updates and deletes purchase returns: goods sent back to a party, where each
 * grid line is tied to one earlier purchase chosen in a stock pick dialog. The number box drives
 * each session: in standalone use, entering it resets the form and proposes the next number, and
 * leaving it loads any saved return with that number, which switches x_Recno from 0 (new) to 1
 * (existing). Edits to item code, quantity and discount run RowCalculations, which rebuilds every
 * row's amounts and the form totals from the grid. It splits GST into CGST plus SGST, or uses
 * IGST, according to the x_ExUP flag set from the party's state. Save and Delete both go through
 * WritePurchaseReturn, which writes the header, history lines, stock and ledger postings in one
 * SQL transaction, with x_Recno choosing insert, update or delete (2). Navigation relies on
 * keystrokes queued with SendKeys, and ProcessCmdKey turns Enter into Tab except while a button
 * has focus.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using RenlaVelPal;
using ZenviLin;
#endregion

namespace RenlaVel
{
    /// <summary>
    /// Handlers share the instance fields below rather than passing values to each other, so a
    /// handler's outcome depends on what ran before it. v_KeyPressed from the last KeyDown steers
    /// CellEnter and the Leave handlers, v_BQty from the last stock pick limits the next quantity,
    /// and the x_ totals from the last RowCalculations are what a save writes.
    /// </summary>
    public class PurchaseReturn : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// WritePurchaseReturn replaces this with MyGlobals.G_Conn() on every save, opens it only
        /// when there is something to write, and closes it in its finally block.
        /// </summary>
        SqlConnection Conn = new SqlConnection();
        /// <summary>
        /// Set back to null at the start of each save, so the catch block rolls back only a
        /// transaction begun in that save. Every command of one save, ledger lines included, is
        /// attached to it.
        /// </summary>
        SqlTransaction Tran;
        /// <summary>
        /// One parameter object reused by every lookup through ObjSml. Each caller sets only the
        /// fields it needs, so fields such as BILLNO, ITEMCODE or ACCOUNTCODE keep values from
        /// earlier calls until they are overwritten.
        /// </summary>
        PropertyCls Property = new PropertyCls();

        /// <summary>
        /// Runs the read queries (next number, item, account, balance, return details and config
        /// values), each handing back a DataTable; the writes in WritePurchaseReturn use SqlCommand
        /// directly instead.
        /// </summary>
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        /// <summary>
        /// Set and cleared only by the Enter and Leave handlers that Save, Delete and Cancel share;
        /// ProcessCmdKey reads it.
        /// </summary>
        bool vf = false;
        /// <summary>
        /// True only for a form built with the three-argument constructor. It stops txtBillno_Enter
        /// from resetting, makes Escape on the buttons and Cancel close the form, closes the form
        /// after a save, and disables Save and Delete once the return loads.
        /// </summary>
        bool v_CalledRoutine = false;
        /// <summary>
        /// Shared by WritePurchaseReturn and txtAccountCode_Leave. Each sets it true on entry, and
        /// only the save's catch block sets it false, which is what makes WritePurchaseReturn
        /// return false.
        /// </summary>
        bool _Success = true;
        /// <summary>
        /// Set by dataGridView1_Enter once an account code is present, and cleared by
        /// dataGridView1_Leave except after Up. CellEnter opens automatic item help only while it
        /// is set.
        /// </summary>
        private bool _DataGridActive = false;

        /// <summary>
        /// True when the party's state code differs from MyGlobals.G_STATECODE. It is set by the
        /// account lookup and when a return is loaded, Reset leaves it alone, and RowCalculations
        /// reads it to choose IGST over CGST plus SGST.
        /// </summary>
        private bool x_ExUP = false;

        /// <summary>
        /// Replaced by the stored LTD_PURCHASERTN date when a non-admin user loads a return.
        /// v_daysdiff is that date minus the return's date and drives the edit lock.
        /// </summary>
        DateTime v_Ltd = Convert.ToDateTime(DateTime.Today.Date);
        TimeSpan v_daysdiff;

        /// <summary>
        /// Number of blank rows in a new grid and the target size when a loaded return is padded;
        /// 25 here.
        /// </summary>
        int v_maxrows = 25;
        /// <summary>
        /// x_Recno is the save mode: 0 new, 1 loaded existing return, 2 delete. x_ItCount is the
        /// number of grid rows with an item code after RowCalculations and is sent with the header.
        /// v_Count holds the affected-row count of the last command run, and briefly the padding
        /// count while a return loads.
        /// </summary>
        int x_Recno, v_Count, x_ItCount;
        /// <summary>
        /// Per-row working values, reused on each pass of RowCalculations's loop. v_Qty is also set
        /// by the quantity check in CellEndEdit, and v_BQty is written only by ObjStock_Closing.
        /// </summary>
        decimal v_PurchRate, v_BQty, v_Qty, v_DiscPerc, v_DiscAmt, v_GST, v_GSTAmt, v_CGST, v_CGSTAMT, v_SGST, v_SGSTAMT, v_IGST, v_IGSTAMT, v_CESS, v_CessAmt, v_Amount;
        /// <summary>
        /// Return totals rebuilt by RowCalculations and written to the header, history and ledger
        /// by WritePurchaseReturn. A save must follow a recalculation or it sends stale figures;
        /// Save and Delete both recalculate just before writing.
        /// </summary>
        decimal x_PurchAmt, x_DiscAmt, x_GSTAmt, x_CGSTAMT, x_SGSTAMT, x_IGSTAMT, x_CessAmt, x_Othamt, x_InvAmt;

        /// <summary>
        /// Set to the loaded return's account code and cleared by Reset.
        /// </summary>
        string X_accountcode = string.Empty;
        /// <summary>
        /// The row's item code, upper-cased, as it stood when the code cell was entered. An empty
        /// value means the row had no code, so CellEndEdit clears nothing when a code is first
        /// typed.
        /// </summary>
        string O_ItemCode = string.Empty;
        string v_ButtonPressed = string.Empty;
        /// <summary>
        /// Item code supplied to the three-argument constructor; after the return loads, the cursor
        /// moves to the first line holding it. It stays null in standalone use, which skips that
        /// search.
        /// </summary>
        string v_ItemCode_Parameterized = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WINFORM CONTROLS DECLARATION

        /// <summary>
        /// Columns are added in the order declared below, so ITEMCODE is cell 0. InitDataGridView1
        /// and the Escape and Home navigation depend on that position.
        /// </summary>
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ITEMCODE;
        private DataGridViewTextBoxColumn ITEMNAME;
        private DataGridViewTextBoxColumn hsncode;
        private DataGridViewTextBoxColumn shopno;
        private DataGridViewTextBoxColumn Billno2;
        /// <summary>
        /// Quantity of the chosen purchase, filled by the stock pick and read-only in the grid.
        /// </summary>
        private DataGridViewTextBoxColumn PurchQty;
        private DataGridViewTextBoxColumn Transdate;
        private DataGridViewTextBoxColumn PurchRate;
        /// <summary>
        /// Return quantity, the main editable number on a row. CellEndEdit checks it against
        /// v_BQty, and only rows with a positive value are saved as history lines.
        /// </summary>
        private DataGridViewTextBoxColumn QTY;
        private DataGridViewTextBoxColumn DISCperc;
        private DataGridViewTextBoxColumn DISCAMT;
        private DataGridViewTextBoxColumn GST;
        private DataGridViewTextBoxColumn CGST;
        private DataGridViewTextBoxColumn CGSTAMT;
        private DataGridViewTextBoxColumn SGST;
        private DataGridViewTextBoxColumn SGSTAMT;
        private DataGridViewTextBoxColumn IGST;
        private DataGridViewTextBoxColumn IGSTAMT;
        private DataGridViewTextBoxColumn cess;
        private DataGridViewTextBoxColumn cessamt;
        private DataGridViewTextBoxColumn AMOUNT;
        private Label label24;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnSave;
        private TextBox txtOpBalAmt;
        private TextBox txtAddress3;
        private TextBox txtAddress2;
        private TextBox txtAddress1;
        private TextBox txtAccountName;
        private TextBox txtAccountCode;
        private Label label6;
        private Label label5;
        private TextBox txtBillno;
        private TextBox txtGSTIN;
        private Button btnAutoItemHelpYN;
        /// <summary>
        /// Return date. Lookups, the header, history lines, ledger postings and the lock check all
        /// take their date from this picker.
        /// </summary>
        private DateTimePicker dtpTransdate;
        private TextBox txtCCNO;
        private Label label1;
        private TextBox txtStateName;
        private TextBox txtStateCode;
        private Label label10;
        private TextBox txtCESSAMT;
        private TextBox txtSGSTAMT;
        private Label label9;
        private Label lblTaxAmt2;
        private TextBox txtIGSTAMT;
        /// <summary>
        /// The only editable total. It is added into the invoice total and, when non-zero, posted
        /// to ROUNDOFF by InsertLedgerForward.
        /// </summary>
        private TextBox txtOthAmt;
        private TextBox txtCGSTAMT;
        private Label label12;
        private Label label11;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBox txtDiscAmt;
        private TextBox txtInvAmt;
        private TextBox txtPurchAmt;

        #endregion

        #region WINFORM DESIGNER LAYOUT

        /// <summary>
        /// Builds and places the controls and wires their handlers. Each grid column's
        /// DataPropertyName ties it to a column of the bound table, and the rest of the form reads
        /// cells by these column names, so renaming one here breaks lookups elsewhere. Save, Delete
        /// and Cancel share one pair of Enter and Leave handlers. The header fields other than the
        /// number and account code are read-only. The CGST, SGST and IGST rate and amount columns,
        /// the cess amount and the HSN columns are hidden, though their cells are still filled and
        /// saved.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseReturn));
            this.dataGridView1 = new DataGridView();
            this.label24 = new Label();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.btnCancel = new Button();
            this.btnDelete = new Button();
            this.btnSave = new Button();
            this.txtOpBalAmt = new TextBox();
            this.txtAddress3 = new TextBox();
            this.txtAddress2 = new TextBox();
            this.txtAddress1 = new TextBox();
            this.txtAccountName = new TextBox();
            this.txtAccountCode = new TextBox();
            this.label6 = new Label();
            this.label5 = new Label();
            this.txtBillno = new TextBox();
            this.txtGSTIN = new TextBox();
            this.btnAutoItemHelpYN = new Button();
            this.dtpTransdate = new DateTimePicker();
            this.txtCCNO = new TextBox();
            this.label1 = new Label();
            this.txtStateName = new TextBox();
            this.txtStateCode = new TextBox();
            this.label10 = new Label();
            this.txtCESSAMT = new TextBox();
            this.txtSGSTAMT = new TextBox();
            this.label9 = new Label();
            this.lblTaxAmt2 = new Label();
            this.txtIGSTAMT = new TextBox();
            this.txtOthAmt = new TextBox();
            this.txtCGSTAMT = new TextBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtDiscAmt = new TextBox();
            this.txtInvAmt = new TextBox();
            this.txtPurchAmt = new TextBox();
            this.ITEMCODE = new DataGridViewTextBoxColumn();
            this.ITEMNAME = new DataGridViewTextBoxColumn();
            this.hsncode = new DataGridViewTextBoxColumn();
            this.shopno = new DataGridViewTextBoxColumn();
            this.Billno2 = new DataGridViewTextBoxColumn();
            this.PurchQty = new DataGridViewTextBoxColumn();
            this.Transdate = new DataGridViewTextBoxColumn();
            this.PurchRate = new DataGridViewTextBoxColumn();
            this.QTY = new DataGridViewTextBoxColumn();
            this.DISCperc = new DataGridViewTextBoxColumn();
            this.DISCAMT = new DataGridViewTextBoxColumn();
            this.GST = new DataGridViewTextBoxColumn();
            this.CGST = new DataGridViewTextBoxColumn();
            this.CGSTAMT = new DataGridViewTextBoxColumn();
            this.SGST = new DataGridViewTextBoxColumn();
            this.SGSTAMT = new DataGridViewTextBoxColumn();
            this.IGST = new DataGridViewTextBoxColumn();
            this.IGSTAMT = new DataGridViewTextBoxColumn();
            this.cess = new DataGridViewTextBoxColumn();
            this.cessamt = new DataGridViewTextBoxColumn();
            this.AMOUNT = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ITEMCODE,
            this.ITEMNAME,
            this.hsncode,
            this.shopno,
            this.Billno2,
            this.PurchQty,
            this.Transdate,
            this.PurchRate,
            this.QTY,
            this.DISCperc,
            this.DISCAMT,
            this.GST,
            this.CGST,
            this.CGSTAMT,
            this.SGST,
            this.SGSTAMT,
            this.IGST,
            this.IGSTAMT,
            this.cess,
            this.cessamt,
            this.AMOUNT});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(1, 80);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(1098, 427);
            this.dataGridView1.TabIndex = 30;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += MonoGrid.Entered(this.dataGridView1, this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new EventHandler(this.dataGridView1_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.label24.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = Color.Black;
            this.label24.Location = new Point(858, 602);
            this.label24.Name = "label24";
            this.label24.Size = new Size(219, 14);
            this.label24.TabIndex = 222;
            this.label24.Text = "  © 1998 - 2025  Example Systems Co.";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new Point(0, 598);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1099, 22);
            this.statusStrip1.TabIndex = 221;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 17);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.Location = new Point(516, 568);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnCancel.KeyDown += new KeyEventHandler(this.btnCancel_KeyDown);
            this.btnCancel.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = Color.Black;
            this.btnDelete.Location = new Point(599, 568);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 104;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnDelete.KeyDown += new KeyEventHandler(this.btnDelete_KeyDown);
            this.btnDelete.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = Color.Black;
            this.btnSave.Location = new Point(433, 568);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 100;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnSave.KeyDown += new KeyEventHandler(this.btnSave_KeyDown);
            this.btnSave.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // txtOpBalAmt
            // 
            this.txtOpBalAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtOpBalAmt.Location = new Point(498, 26);
            this.txtOpBalAmt.Name = "txtOpBalAmt";
            this.txtOpBalAmt.ReadOnly = true;
            this.txtOpBalAmt.Size = new Size(113, 20);
            this.txtOpBalAmt.TabIndex = 250;
            this.txtOpBalAmt.TabStop = false;
            this.txtOpBalAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtAddress3
            // 
            this.txtAddress3.BackColor = Color.White;
            this.txtAddress3.CharacterCasing = CharacterCasing.Upper;
            this.txtAddress3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress3.ForeColor = Color.Blue;
            this.txtAddress3.Location = new Point(320, 46);
            this.txtAddress3.MaxLength = 35;
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.ReadOnly = true;
            this.txtAddress3.Size = new Size(141, 20);
            this.txtAddress3.TabIndex = 14;
            this.txtAddress3.TabStop = false;
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = Color.White;
            this.txtAddress2.CharacterCasing = CharacterCasing.Upper;
            this.txtAddress2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress2.ForeColor = Color.Blue;
            this.txtAddress2.Location = new Point(173, 46);
            this.txtAddress2.MaxLength = 35;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.ReadOnly = true;
            this.txtAddress2.Size = new Size(147, 20);
            this.txtAddress2.TabIndex = 12;
            this.txtAddress2.TabStop = false;
            // 
            // txtAddress1
            // 
            this.txtAddress1.BackColor = Color.White;
            this.txtAddress1.CharacterCasing = CharacterCasing.Upper;
            this.txtAddress1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress1.ForeColor = Color.Blue;
            this.txtAddress1.Location = new Point(173, 26);
            this.txtAddress1.MaxLength = 35;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.ReadOnly = true;
            this.txtAddress1.Size = new Size(325, 20);
            this.txtAddress1.TabIndex = 10;
            this.txtAddress1.TabStop = false;
            // 
            // txtAccountName
            // 
            this.txtAccountName.BackColor = Color.White;
            this.txtAccountName.CharacterCasing = CharacterCasing.Upper;
            this.txtAccountName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountName.ForeColor = Color.Blue;
            this.txtAccountName.Location = new Point(173, 6);
            this.txtAccountName.MaxLength = 35;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new Size(210, 20);
            this.txtAccountName.TabIndex = 8;
            this.txtAccountName.TabStop = false;
            this.txtAccountName.KeyDown += new KeyEventHandler(this.txtAccountName_KeyDown);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.CharacterCasing = CharacterCasing.Upper;
            this.txtAccountCode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountCode.Location = new Point(65, 46);
            this.txtAccountCode.MaxLength = 10;
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new Size(107, 20);
            this.txtAccountCode.TabIndex = 6;
            this.txtAccountCode.KeyDown += new KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(4, 9);
            this.label6.Name = "label6";
            this.label6.Size = new Size(36, 13);
            this.label6.TabIndex = 244;
            this.label6.Text = "Rtnno";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(4, 49);
            this.label5.Name = "label5";
            this.label5.Size = new Size(51, 13);
            this.label5.TabIndex = 243;
            this.label5.Text = "Return to";
            // 
            // txtBillno
            // 
            this.txtBillno.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtBillno.Location = new Point(65, 6);
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.Size = new Size(107, 20);
            this.txtBillno.TabIndex = 2;
            this.txtBillno.Enter += new EventHandler(this.txtBillno_Enter);
            this.txtBillno.KeyDown += new KeyEventHandler(this.txtBillno_KeyDown);
            this.txtBillno.Leave += new EventHandler(this.txtBillno_Leave);
            this.txtBillno.MouseDoubleClick += new MouseEventHandler(this.txtBillno_MouseDoubleClick);
            // 
            // txtGSTIN
            // 
            this.txtGSTIN.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTIN.Location = new Point(497, 6);
            this.txtGSTIN.Name = "txtGSTIN";
            this.txtGSTIN.ReadOnly = true;
            this.txtGSTIN.Size = new Size(114, 20);
            this.txtGSTIN.TabIndex = 267;
            this.txtGSTIN.TabStop = false;
            this.txtGSTIN.TextAlign = HorizontalAlignment.Right;
            // 
            // btnAutoItemHelpYN
            // 
            this.btnAutoItemHelpYN.Location = new Point(877, 49);
            this.btnAutoItemHelpYN.Name = "btnAutoItemHelpYN";
            this.btnAutoItemHelpYN.Size = new Size(108, 23);
            this.btnAutoItemHelpYN.TabIndex = 20;
            this.btnAutoItemHelpYN.TabStop = false;
            this.btnAutoItemHelpYN.Text = "&Auto item help OFF";
            this.btnAutoItemHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoItemHelpYN.Click += new EventHandler(this.btnAutoItemHelpYN_Click);
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dtpTransdate.Format = DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new Point(65, 26);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new Size(107, 20);
            this.dtpTransdate.TabIndex = 4;
            this.dtpTransdate.TabStop = false;
            // 
            // txtCCNO
            // 
            this.txtCCNO.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCCNO.Location = new Point(383, 6);
            this.txtCCNO.Name = "txtCCNO";
            this.txtCCNO.ReadOnly = true;
            this.txtCCNO.Size = new Size(114, 20);
            this.txtCCNO.TabIndex = 465;
            this.txtCCNO.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(4, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(51, 13);
            this.label1.TabIndex = 466;
            this.label1.Text = "Return to";
            // 
            // txtStateName
            // 
            this.txtStateName.BackColor = Color.White;
            this.txtStateName.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold);
            this.txtStateName.ForeColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtStateName.Location = new Point(494, 46);
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.ReadOnly = true;
            this.txtStateName.Size = new Size(117, 20);
            this.txtStateName.TabIndex = 518;
            this.txtStateName.TabStop = false;
            // 
            // txtStateCode
            // 
            this.txtStateCode.BackColor = Color.White;
            this.txtStateCode.Font = new Font("Arial Narrow", 8.25F, FontStyle.Bold);
            this.txtStateCode.ForeColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtStateCode.Location = new Point(461, 46);
            this.txtStateCode.Name = "txtStateCode";
            this.txtStateCode.ReadOnly = true;
            this.txtStateCode.Size = new Size(33, 20);
            this.txtStateCode.TabIndex = 16;
            this.txtStateCode.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(931, 535);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 13);
            this.label10.TabIndex = 534;
            this.label10.Text = "CESSAmt";
            // 
            // txtCESSAMT
            // 
            this.txtCESSAMT.BackColor = Color.White;
            this.txtCESSAMT.BorderStyle = BorderStyle.FixedSingle;
            this.txtCESSAMT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCESSAMT.Location = new Point(998, 531);
            this.txtCESSAMT.MaxLength = 12;
            this.txtCESSAMT.Name = "txtCESSAMT";
            this.txtCESSAMT.ReadOnly = true;
            this.txtCESSAMT.Size = new Size(100, 20);
            this.txtCESSAMT.TabIndex = 60;
            this.txtCESSAMT.TabStop = false;
            this.txtCESSAMT.TextAlign = HorizontalAlignment.Right;
            // 
            // txtSGSTAMT
            // 
            this.txtSGSTAMT.BackColor = Color.White;
            this.txtSGSTAMT.BorderStyle = BorderStyle.FixedSingle;
            this.txtSGSTAMT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtSGSTAMT.Location = new Point(829, 571);
            this.txtSGSTAMT.MaxLength = 12;
            this.txtSGSTAMT.Name = "txtSGSTAMT";
            this.txtSGSTAMT.ReadOnly = true;
            this.txtSGSTAMT.Size = new Size(100, 20);
            this.txtSGSTAMT.TabIndex = 56;
            this.txtSGSTAMT.TabStop = false;
            this.txtSGSTAMT.TextAlign = HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(753, 576);
            this.label9.Name = "label9";
            this.label9.Size = new Size(57, 13);
            this.label9.TabIndex = 532;
            this.label9.Text = "SGST Amt";
            // 
            // lblTaxAmt2
            // 
            this.lblTaxAmt2.AutoSize = true;
            this.lblTaxAmt2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTaxAmt2.ForeColor = Color.Black;
            this.lblTaxAmt2.Location = new Point(931, 515);
            this.lblTaxAmt2.Name = "lblTaxAmt2";
            this.lblTaxAmt2.Size = new Size(50, 13);
            this.lblTaxAmt2.TabIndex = 530;
            this.lblTaxAmt2.Text = "IGSTAmt";
            // 
            // txtIGSTAMT
            // 
            this.txtIGSTAMT.BackColor = Color.White;
            this.txtIGSTAMT.BorderStyle = BorderStyle.FixedSingle;
            this.txtIGSTAMT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtIGSTAMT.Location = new Point(998, 511);
            this.txtIGSTAMT.MaxLength = 12;
            this.txtIGSTAMT.Name = "txtIGSTAMT";
            this.txtIGSTAMT.ReadOnly = true;
            this.txtIGSTAMT.Size = new Size(100, 20);
            this.txtIGSTAMT.TabIndex = 58;
            this.txtIGSTAMT.TabStop = false;
            this.txtIGSTAMT.TextAlign = HorizontalAlignment.Right;
            // 
            // txtOthAmt
            // 
            this.txtOthAmt.BackColor = Color.White;
            this.txtOthAmt.BorderStyle = BorderStyle.FixedSingle;
            this.txtOthAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtOthAmt.Location = new Point(998, 551);
            this.txtOthAmt.MaxLength = 12;
            this.txtOthAmt.Name = "txtOthAmt";
            this.txtOthAmt.Size = new Size(100, 20);
            this.txtOthAmt.TabIndex = 62;
            this.txtOthAmt.TextAlign = HorizontalAlignment.Right;
            this.txtOthAmt.Leave += new EventHandler(this.txtOthAmt_Leave);
            // 
            // txtCGSTAMT
            // 
            this.txtCGSTAMT.BackColor = Color.White;
            this.txtCGSTAMT.BorderStyle = BorderStyle.FixedSingle;
            this.txtCGSTAMT.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtCGSTAMT.Location = new Point(829, 551);
            this.txtCGSTAMT.MaxLength = 12;
            this.txtCGSTAMT.Name = "txtCGSTAMT";
            this.txtCGSTAMT.ReadOnly = true;
            this.txtCGSTAMT.Size = new Size(100, 20);
            this.txtCGSTAMT.TabIndex = 54;
            this.txtCGSTAMT.TabStop = false;
            this.txtCGSTAMT.TextAlign = HorizontalAlignment.Right;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(931, 556);
            this.label12.Name = "label12";
            this.label12.Size = new Size(54, 13);
            this.label12.TabIndex = 529;
            this.label12.Text = "Other Amt";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(753, 556);
            this.label11.Name = "label11";
            this.label11.Size = new Size(57, 13);
            this.label11.TabIndex = 528;
            this.label11.Text = "CGST Amt";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(931, 576);
            this.label4.Name = "label4";
            this.label4.Size = new Size(63, 13);
            this.label4.TabIndex = 524;
            this.label4.Text = "Invoice Amt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(753, 535);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 13);
            this.label3.TabIndex = 523;
            this.label3.Text = "Discount Amt";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(753, 515);
            this.label2.Name = "label2";
            this.label2.Size = new Size(73, 13);
            this.label2.TabIndex = 522;
            this.label2.Text = "Purchase Amt";
            // 
            // txtDiscAmt
            // 
            this.txtDiscAmt.BackColor = Color.White;
            this.txtDiscAmt.BorderStyle = BorderStyle.FixedSingle;
            this.txtDiscAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscAmt.Location = new Point(829, 531);
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.ReadOnly = true;
            this.txtDiscAmt.Size = new Size(100, 20);
            this.txtDiscAmt.TabIndex = 52;
            this.txtDiscAmt.TabStop = false;
            this.txtDiscAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtInvAmt
            // 
            this.txtInvAmt.BackColor = Color.White;
            this.txtInvAmt.BorderStyle = BorderStyle.FixedSingle;
            this.txtInvAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtInvAmt.Location = new Point(998, 571);
            this.txtInvAmt.Name = "txtInvAmt";
            this.txtInvAmt.ReadOnly = true;
            this.txtInvAmt.Size = new Size(100, 20);
            this.txtInvAmt.TabIndex = 64;
            this.txtInvAmt.TabStop = false;
            this.txtInvAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtPurchAmt
            // 
            this.txtPurchAmt.BackColor = Color.White;
            this.txtPurchAmt.BorderStyle = BorderStyle.FixedSingle;
            this.txtPurchAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtPurchAmt.Location = new Point(829, 511);
            this.txtPurchAmt.Name = "txtPurchAmt";
            this.txtPurchAmt.ReadOnly = true;
            this.txtPurchAmt.Size = new Size(100, 20);
            this.txtPurchAmt.TabIndex = 50;
            this.txtPurchAmt.TabStop = false;
            this.txtPurchAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // ITEMCODE
            // 
            this.ITEMCODE.DataPropertyName = "ITEMCODE";
            dataGridViewCellStyle3.BackColor = Color.White;
            this.ITEMCODE.DefaultCellStyle = dataGridViewCellStyle3;
            this.ITEMCODE.Frozen = true;
            this.ITEMCODE.HeaderText = "ItemCode";
            this.ITEMCODE.Name = "ITEMCODE";
            this.ITEMCODE.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ITEMCODE.Width = 80;
            // 
            // ITEMNAME
            // 
            this.ITEMNAME.DataPropertyName = "ITEMNAME";
            dataGridViewCellStyle4.BackColor = Color.White;
            this.ITEMNAME.DefaultCellStyle = dataGridViewCellStyle4;
            this.ITEMNAME.Frozen = true;
            this.ITEMNAME.HeaderText = "ItemName";
            this.ITEMNAME.Name = "ITEMNAME";
            this.ITEMNAME.ReadOnly = true;
            this.ITEMNAME.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ITEMNAME.Width = 227;
            // 
            // hsncode
            // 
            this.hsncode.DataPropertyName = "hsncode";
            this.hsncode.HeaderText = "HsnCode";
            this.hsncode.Name = "hsncode";
            this.hsncode.ReadOnly = true;
            this.hsncode.Visible = false;
            this.hsncode.Width = 50;
            // 
            // shopno
            // 
            this.shopno.DataPropertyName = "shopno";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.shopno.DefaultCellStyle = dataGridViewCellStyle5;
            this.shopno.HeaderText = "Shopno";
            this.shopno.Name = "shopno";
            this.shopno.ReadOnly = true;
            this.shopno.Width = 50;
            // 
            // Billno2
            // 
            this.Billno2.DataPropertyName = "Billno2";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Billno2.DefaultCellStyle = dataGridViewCellStyle6;
            this.Billno2.HeaderText = "PurchInvNo";
            this.Billno2.Name = "Billno2";
            this.Billno2.ReadOnly = true;
            this.Billno2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PurchQty
            // 
            this.PurchQty.DataPropertyName = "PurchQty";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.PurchQty.DefaultCellStyle = dataGridViewCellStyle7;
            this.PurchQty.HeaderText = "PurchQty";
            this.PurchQty.Name = "PurchQty";
            this.PurchQty.ReadOnly = true;
            this.PurchQty.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PurchQty.Width = 80;
            // 
            // Transdate
            // 
            this.Transdate.DataPropertyName = "Transdate";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.White;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Transdate.DefaultCellStyle = dataGridViewCellStyle8;
            this.Transdate.HeaderText = "Purchase Date";
            this.Transdate.Name = "Transdate";
            this.Transdate.ReadOnly = true;
            this.Transdate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PurchRate
            // 
            this.PurchRate.DataPropertyName = "PurchRate";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = Color.White;
            this.PurchRate.DefaultCellStyle = dataGridViewCellStyle9;
            this.PurchRate.HeaderText = "PurchRate";
            this.PurchRate.Name = "PurchRate";
            this.PurchRate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PurchRate.Width = 67;
            // 
            // QTY
            // 
            this.QTY.DataPropertyName = "QTY";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = Color.White;
            this.QTY.DefaultCellStyle = dataGridViewCellStyle10;
            this.QTY.HeaderText = "RtnQty";
            this.QTY.Name = "QTY";
            this.QTY.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.QTY.Width = 68;
            // 
            // DISCperc
            // 
            this.DISCperc.DataPropertyName = "DISCperc";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = Color.White;
            this.DISCperc.DefaultCellStyle = dataGridViewCellStyle11;
            this.DISCperc.HeaderText = "Disc%";
            this.DISCperc.Name = "DISCperc";
            this.DISCperc.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DISCperc.Width = 40;
            // 
            // DISCAMT
            // 
            this.DISCAMT.DataPropertyName = "DISCAMT";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = Color.White;
            this.DISCAMT.DefaultCellStyle = dataGridViewCellStyle12;
            this.DISCAMT.HeaderText = "DiscAmt";
            this.DISCAMT.Name = "DISCAMT";
            this.DISCAMT.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DISCAMT.Width = 55;
            // 
            // GST
            // 
            this.GST.DataPropertyName = "GST";
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = Color.White;
            this.GST.DefaultCellStyle = dataGridViewCellStyle13;
            this.GST.HeaderText = "GST%";
            this.GST.Name = "GST";
            this.GST.ReadOnly = true;
            this.GST.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.GST.Width = 45;
            // 
            // CGST
            // 
            this.CGST.DataPropertyName = "CGST";
            this.CGST.HeaderText = "CGST";
            this.CGST.Name = "CGST";
            this.CGST.ReadOnly = true;
            this.CGST.Visible = false;
            // 
            // CGSTAMT
            // 
            this.CGSTAMT.DataPropertyName = "CGSTAMT";
            this.CGSTAMT.HeaderText = "CGSTAMT";
            this.CGSTAMT.Name = "CGSTAMT";
            this.CGSTAMT.ReadOnly = true;
            this.CGSTAMT.Visible = false;
            // 
            // SGST
            // 
            this.SGST.DataPropertyName = "SGST";
            this.SGST.HeaderText = "SGST";
            this.SGST.Name = "SGST";
            this.SGST.ReadOnly = true;
            this.SGST.Visible = false;
            // 
            // SGSTAMT
            // 
            this.SGSTAMT.DataPropertyName = "SGSTAMT";
            this.SGSTAMT.HeaderText = "SGSTAMT";
            this.SGSTAMT.Name = "SGSTAMT";
            this.SGSTAMT.ReadOnly = true;
            this.SGSTAMT.Visible = false;
            // 
            // IGST
            // 
            this.IGST.DataPropertyName = "IGST";
            this.IGST.HeaderText = "IGST";
            this.IGST.Name = "IGST";
            this.IGST.ReadOnly = true;
            this.IGST.Visible = false;
            // 
            // IGSTAMT
            // 
            this.IGSTAMT.DataPropertyName = "IGSTAMT";
            this.IGSTAMT.HeaderText = "IGSTAMT";
            this.IGSTAMT.Name = "IGSTAMT";
            this.IGSTAMT.ReadOnly = true;
            this.IGSTAMT.Visible = false;
            // 
            // cess
            // 
            this.cess.DataPropertyName = "cess";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = Color.White;
            this.cess.DefaultCellStyle = dataGridViewCellStyle14;
            this.cess.HeaderText = "Cess%";
            this.cess.Name = "cess";
            this.cess.ReadOnly = true;
            this.cess.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cess.Width = 45;
            // 
            // cessamt
            // 
            this.cessamt.DataPropertyName = "cessamt";
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.BackColor = Color.White;
            this.cessamt.DefaultCellStyle = dataGridViewCellStyle15;
            this.cessamt.HeaderText = "CessAmt";
            this.cessamt.Name = "cessamt";
            this.cessamt.ReadOnly = true;
            this.cessamt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.cessamt.Visible = false;
            this.cessamt.Width = 60;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "AMOUNT";
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.BackColor = Color.White;
            this.AMOUNT.DefaultCellStyle = dataGridViewCellStyle16;
            this.AMOUNT.HeaderText = "RntAmt";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.ReadOnly = true;
            this.AMOUNT.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 80;
            // 
            // PurchaseReturn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1099, 620);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCESSAMT);
            this.Controls.Add(this.txtSGSTAMT);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblTaxAmt2);
            this.Controls.Add(this.txtIGSTAMT);
            this.Controls.Add(this.txtOthAmt);
            this.Controls.Add(this.txtCGSTAMT);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDiscAmt);
            this.Controls.Add(this.txtInvAmt);
            this.Controls.Add(this.txtPurchAmt);
            this.Controls.Add(this.txtStateName);
            this.Controls.Add(this.txtStateCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCCNO);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.btnAutoItemHelpYN);
            this.Controls.Add(this.txtGSTIN);
            this.Controls.Add(this.txtOpBalAmt);
            this.Controls.Add(this.txtAddress3);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView1);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "PurchaseReturn";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Purchase Return";
            this.Load += new EventHandler(this.PurchaseReturn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// No reset happens here in standalone use: txtBillno_Enter resets the form and proposes a
        /// number each time focus enters the number box.
        /// </summary>
        public PurchaseReturn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing return for viewing. The queued Enter keys walk focus through the
        /// number and account fields so their Leave handlers load the return.
        /// </summary>
        public PurchaseReturn(string p_shopno, string p_billno, string p_itemcode)
        {
            InitializeComponent();
            // Reset runs before v_CalledRoutine is set, so it uses the standalone button setup;
            // the loaded return disables Save and Delete afterwards.
            Reset();
            // From here on, txtBillno_Enter leaves the form and the passed number alone. Cancel,
            // Escape and a finished save then close the form instead of starting a new return.
            v_CalledRoutine = true;
            txtBillno.Text = p_billno;
            v_ItemCode_Parameterized = p_itemcode;
            // Five Enter presses are queued with SendKeys and only run once the form is shown and
            // has focus.
            SendKeys.Send("{ENTER 5}");
        }

        #endregion

        #region FUNCTIONS AND PROCEDURES

        /// <summary>
        /// Builds the empty table bound to a new return's grid. Its column names match the grid
        /// columns' DataPropertyName values. Every cell starts as DBNull, which the grid shows as
        /// empty and which the EditedFormattedValue checks elsewhere read as zero.
        /// </summary>
        private DataTable InitSalesReturn()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ItemCode", typeof(string));
            dt.Columns.Add("ItemName", typeof(string));
            dt.Columns.Add("hsncode", typeof(string));
            dt.Columns.Add("shopno", typeof(string));
            dt.Columns.Add("Billno2", typeof(string));
            dt.Columns.Add("Transdate", typeof(string));
            dt.Columns.Add("PurchRate", typeof(decimal));
            dt.Columns.Add("PurchQty", typeof(decimal));
            dt.Columns.Add("Qty", typeof(decimal));
            dt.Columns.Add("DiscPerc", typeof(decimal));
            dt.Columns.Add("DiscAmt", typeof(decimal));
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

            // The grid starts with a fixed number of blank rows for entry; new rows are not added
            // as the user types.
            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the form to a blank new return: mode 0, a fresh grid, cleared text boxes and an
        /// editable grid. It does not touch x_ExUP, the x_ totals or v_BQty, which keep their last
        /// values until the next account lookup, recalculation or stock pick.
        /// </summary>
        private void Reset()
        {
            x_Recno = 0; x_ItCount = 0;
            X_accountcode = string.Empty;
            // Replacing the data source discards the lines of any return loaded before.
            dataGridView1.DataSource = InitSalesReturn();

            Utility.ClearTexBoxes(this);

            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            dataGridView1.ReadOnly = false;

            // Every Reset call runs with v_CalledRoutine false: the constructor calls it before
            // setting the flag, and txtBillno_Enter calls it only when the flag is false. A reset
            // form therefore starts with Delete disabled until a saved return is loaded.
            if (v_CalledRoutine == false)
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = false;
                btnSave.Text = "&Save";
            }

            // Read-only sessions can never save, whatever was set above.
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
        /// Asks for the next return number in the current financial year. When no row comes back it
        /// returns an empty string, which callers write straight into txtBillno.
        /// </summary>
        private string NextPurchaseReturnno()
        {
            DataTable _dt = new DataTable();
            Property.FY = MyGlobals.G_FY;
            _dt = ObjSml.PurchaseReturn_NextBillno(Property);
            if (_dt.Rows.Count > 0)
            {
                return _dt.Rows[0]["BILLNO"].ToString();
            }
            else
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Runs once, when the form first loads; otherwise the picker keeps today's date.
        /// </summary>
        private void PurchaseReturn_Load(object sender, EventArgs e)
        {
            // When today is past the financial year end, the date defaults to the year end so
            // entries stay inside the year.
            if (DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                dtpTransdate.Text = MyGlobals.G_FINANCIALYEARTO;
            }
        }

        private void txtTransdate_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayPurchaseReturn();
        }

        /// <summary>
        /// Opens the return lookup modeless, seeded with the current number. The choice comes back
        /// through ObjPurchaseReturn_Closing when the lookup closes, after this method has
        /// returned.
        /// </summary>
        private void DisplayPurchaseReturn()
        {
            Help_PurchaseReturn ObjPurchaseReturn = new Help_PurchaseReturn(txtBillno.Text);
            ObjPurchaseReturn.Closing += new System.ComponentModel.CancelEventHandler(ObjPurchaseReturn_Closing);
            ObjPurchaseReturn.Show();
        }

        /// <summary>
        /// Only a choice made with Enter or a double-click is applied; closing any other way leaves
        /// the number box unchanged.
        /// </summary>
        protected void ObjPurchaseReturn_Closing(object sender, EventArgs e)
        {
            Help_PurchaseReturn ObjPurchaseReturn = (Help_PurchaseReturn)sender;
            if (ObjPurchaseReturn.v_KeyPressed == "ENTER" || ObjPurchaseReturn.v_KeyPressed == "DOUBLECLICK")
            {
                txtBillno.Text = ObjPurchaseReturn.v_Billno;
                // Enter keys advance focus so txtBillno_Leave loads the chosen return.
                SendKeys.Send("{enter 3}");
            }
        }

        //---------------------------------------------------------------------------------
        // Handling datagridview1 events
        //---------------------------------------------------------------------------------

        // Initialize dataGridView1
        private void InitDataGridView1()
        {
            // Starts at column 1 so the item code in column 0 is kept while all other cells are
            // cleared.
            for (int i = 1; i < dataGridView1.ColumnCount; i++)
            {
                // Works on CurrentRow, so it must run while the cursor is on the row to be
                // cleared.
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        /// <summary>
        /// Acts on a finished edit according to its column. A new item code is checked against the
        /// item master, gets its name and tax rates, and opens the purchase pick. A quantity is
        /// checked against v_BQty. Quantity and discount edits then rebuild all totals. Any
        /// exception is shown in a message box, and the edited value stays in the cell.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                {
                    // Changing an existing item code wipes the rest of the row so values from the
                    // previous item cannot carry over.
                    if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper() != O_ItemCode && (string.IsNullOrEmpty(O_ItemCode) == false))
                    {
                        InitDataGridView1();
                    }

                    // A blank code skips the lookup, and RowCalculations then leaves the row out
                    // of the totals.
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {

                        DataTable dtStock = new DataTable();
                        // Stored upper-cased so that it compares equal with O_ItemCode, which is
                        // also upper-cased, on the next edit.
                        dataGridView1.CurrentCell.Value = dataGridView1.CurrentCell.EditedFormattedValue.ToString().ToUpper();

                        // The picker's dd/MM/yyyy text is parsed using the current culture's
                        // rules. The other lookups on this form parse the date the same way.
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString(); ;
                        dtStock = ObjSml.Common_ItemDetails(Property);

                        if (dtStock.Rows.Count > 0)
                        {
                            dataGridView1.CurrentRow.Cells["ITEMNAME"].Value = dtStock.Rows[0]["ITEMNAME"].ToString();
                            // Rates are loaded from the item master only when GST or cess on the
                            // row is still zero, so rates taken from a purchase pick are kept.
                            if (Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["GST"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["GST"].Value : "0")) == 0 ||
                                Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["cess"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["cess"].Value : "0")) == 0)
                            {
                                dataGridView1.CurrentRow.Cells["GST"].Value = Convert.ToDecimal(((dtStock.Rows[0]["GST"].ToString().Trim().Length > 0) ? dtStock.Rows[0]["GST"].ToString() : "0")); ;
                                dataGridView1.CurrentRow.Cells["CESS"].Value = Convert.ToDecimal(((dtStock.Rows[0]["CESS"].ToString().Trim().Length > 0) ? dtStock.Rows[0]["CESS"].ToString() : "0")); ;
                            }

                            // Opens the modal purchase pick straight away, or shows a message and
                            // wipes the row when the party never bought this item. This way the
                            // chosen purchase's rate and balance are set before the quantity is
                            // typed.
                            DisplayStockReturn();
                        }
                        else
                        {
                            // When the item is unknown, only the code cell is emptied. The rest of
                            // the row keeps whatever it held, unless the code change above already
                            // cleared it.
                            MessageBox.Show("Invalid Item Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            dataGridView1.CurrentRow.Cells["ITEMCODE"].Value = DBNull.Value;
                        }
                    }

                }
                else
                if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "QTY")
                {
                    if (!string.IsNullOrEmpty(dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim()))
                    {
                        // Example: with a balance of 10, a quantity of 12 empties the row apart
                        // from its code and sends the cursor home, while 8 or 0 passes and queues
                        // four Tabs.
                        v_Qty = Convert.ToDecimal((dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString() : "0");
                        // Zero is allowed so a row can be left unreturned; anything above the
                        // chosen purchase's balance clears the row.
                        if (v_Qty != 0 && v_Qty > v_BQty)
                        {
                            MessageBox.Show("You cannot return more than " + v_BQty.ToString() + " units to party", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            InitDataGridView1();
                            // Home takes the cursor back to the first column, the item code.
                            SendKeys.Send("{home}");
                        }
                        else
                        {
                            SendKeys.Send("{TAB 4}");
                        }
                    }
                }

                // This check follows both branches above. A rejected quantity therefore still
                // recalculates, now with the row emptied, and a discount edit always recalculates.
                if ((dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "QTY") ||
                    (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("DISCPERC")) ||
                    (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("DISCAMT")))
                {
                    RowCalculations();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on entering any cell but acts only in the code column, where it remembers the code
        /// and, when enabled, opens item help.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try 
            {
                if (dataGridView1.Columns[e.ColumnIndex].Name.Contains("ITEMCODE"))
                {
                    // Remembers the code on entry so CellEndEdit can tell whether the code was
                    // changed.
                    if (dataGridView1.CurrentCell.ColumnIndex < 16)
                    {
                        O_ItemCode = Convert.ToString(dataGridView1.CurrentRow.Cells["ITEMCODE"].Value).ToUpper();
                    }
                    if (_DataGridActive==true)
                    {
                        // Automatic item help opens only on an empty code cell and not while
                        // moving with arrow or page keys, so browsing rows does not pop the list.
                        if ((dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ITEMCODE") && (btnAutoItemHelpYN.Text.Contains("ON")) &&
                            (string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim())))
                            if (v_KeyPressed != "UP" && v_KeyPressed != "DOWN" && v_KeyPressed != "PAGEUP" && v_KeyPressed != "NEXT")
                                DisplayItemList();
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Computes only while the row amount is still blank, filling a new row without
                // recalculating on every visit.
                if ((string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["AMOUNT"].EditedFormattedValue.ToString())) &&
                    ((dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "QTY") || (dataGridView1.Columns[e.ColumnIndex].Name.Contains("DISCPERC"))))
                {
                    RowCalculations();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Raised when a typed value cannot be stored in its bound column, such as letters in a
        /// decimal column. The queued Escape cancels the edit, so the cell gets its earlier value
        /// back.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Improper input", "Input error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            SendKeys.Send("{ESC}");
        }

        /// <summary>
        /// Refuses grid entry until an account code is filled in, since the purchase pick in
        /// DisplayStockReturn searches that account's purchases. Example: a loaded return with 3
        /// lines puts the cursor on row index 3, the fourth row.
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
                    // On an existing return, focus jumps to the first empty row after the saved
                    // items.
                    if (x_Recno == 1 && x_ItCount > 0)
                    {
                        dataGridView1.CurrentCell = dataGridView1[0, x_ItCount];
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Upper-cased KeyData text of the last key pressed in the grid, the account code box or
        /// the account name box, such as "TAB", "UP", or "SHIFTKEY, SHIFT" for a lone Shift. Other
        /// handlers read it to tell how focus is moving.
        /// </summary>
        string v_KeyPressed = string.Empty;

        /// <summary>
        /// Routes grid keys in this order, running only the first branch that matches. F1 on the
        /// code column opens item help, and F3 there opens the item master. Tab, Enter or Right on
        /// a filled code reopens the purchase pick. Escape steps back to the code column and then
        /// to Save. Up on the top row is left alone. Down onto a row whose cell in this column is
        /// empty jumps to its first column. Tab, Enter or Right in the quantity column skips ahead
        /// four cells.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Stored before any branch, so the CellEnter and Leave events this key causes can
                // see it.
                v_KeyPressed = e.KeyData.ToString().ToUpper();

                if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE"))
                {
                    DisplayItemList();
                }
                else
                    if (e.KeyCode == Keys.F3 && ("admin".ToUpper().Contains(MyGlobals.G_USERID.ToUpper())) &&
                        (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE"))
                {
                    // Opens the item master modally for the code in the cell, seeded with the
                    // row's rate or 0. Any new code it returns is put into the cell by
                    // ObjItemMaster_Closing.
                    ItemMaster ObjItemMaster = new ItemMaster(dataGridView1.CurrentRow.Cells["ITEMCODE"].EditedFormattedValue.ToString(),
                                                        Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["PURCHRATE"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["PURCHRATE"].EditedFormattedValue.ToString() : "0")));
                    ObjItemMaster.Closing += new System.ComponentModel.CancelEventHandler(ObjItemMaster_Closing);
                    ObjItemMaster.ShowDialog();
                }
                else
                    if ((dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ITEMCODE")) &&
                        (string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()) == false) &&
                        ((v_KeyPressed == "TAB") || (v_KeyPressed == "ENTER") || (v_KeyPressed == "RIGHT")))
                {
                    // Lets the user choose a different purchase for a filled row without retyping
                    // its code.
                    DisplayStockReturn();
                }
                else
                    if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex > 0)
                {
                    // Example: Escape in the quantity column moves to the code cell of the same
                    // row, and a second Escape there moves to Save.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                }
                else
                    if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    btnSave.Focus(); btnSave.Select();
                }
                else
                    if ((e.KeyCode == System.Windows.Forms.Keys.Up) && (dataGridView1.CurrentRow.Index == 0))
                {
                }
                else
                    if (e.KeyCode == Keys.Down && dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
                {
                    // Home is sent when the cell below in this column is empty, so stepping down
                    // onto a blank row starts at the item code.
                    if (string.IsNullOrEmpty(dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[dataGridView1.CurrentCell.ColumnIndex].EditedFormattedValue.ToString()))
                        SendKeys.Send("{HOME}");
                }
                else
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTY" &&
                    ((v_KeyPressed == "TAB") || (v_KeyPressed == "ENTER") || (v_KeyPressed == "RIGHT")))
                {
                    SendKeys.Send("{TAB 4}");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// After leaving by any key other than Up, automatic item help stays off until
        /// dataGridView1_Enter sets the flag again.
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
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //This event handler paints the row header for the DataGridView.  
            String v_rowno = (e.RowIndex + 1).ToString();

            // Row numbers are zero-padded to the width of the row count, e.g. row 7 of 25 shows as
            // "07", and the header widens to fit.
            while (v_rowno.Length < dataGridView1.RowCount.ToString().Length)
                v_rowno = "0" + v_rowno;

            SizeF size = e.Graphics.MeasureString(v_rowno, this.Font);
            // The header only ever widens, to 20 pixels more than the text width. The number is
            // drawn 15 pixels in and centred vertically in the row.
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20))
                dataGridView1.RowHeadersWidth = (int)(size.Width + 20);
            Brush b = SystemBrushes.ControlText;

            e.Graphics.DrawString(v_rowno, this.Font, b, e.RowBounds.Location.X + 15,
                e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        //---------------------------------------------------------------------------------
        // Calling a stock form to choose a batchno for the itemcode selected
        //---------------------------------------------------------------------------------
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
                dt = ObjSml.PurchaseReturn_ItemPurchased(Property);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Finds this party's purchases of the item in the current cell, passing the return number
        /// and date, and shows them in the modal StockPurchaseReturn dialog; ObjStock_Closing
        /// writes the choice into the row. The code is read from CurrentCell, so the cursor must be
        /// on the code column when this is called.
        /// </summary>
        private void DisplayStockReturn()
        {
            try
            {
                DataTable dt = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.ITEMCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                Property.ACCOUNTCODE = txtAccountCode.Text;
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                dt = ObjSml.PurchaseReturn_ItemPurchased(Property);

                // When no purchase matches, the row is emptied apart from its code, but only if
                // the cursor is on the code column, and Shift+Tab is queued to step back.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Item not purchased from this party", "message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                    {
                        for (int i = 1; i < dataGridView1.ColumnCount; i++)
                        {
                            dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
                        }
                        SendKeys.Send("+{tab}");
                    }
                }
                else
                    if (dt.Rows.Count > 0)
                {
                    // The row's current rate, or 0 on a blank row, is passed to the dialog
                    // together with the return number.
                    StockPurchaseReturn ObjStock = new StockPurchaseReturn(dt, txtBillno.Text,
                                    Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString().Trim().Length > 0) ?
                                                                        dataGridView1.CurrentRow.Cells["PurchRate"].EditedFormattedValue.ToString() : "0")));
                    ObjStock.Closing += new System.ComponentModel.CancelEventHandler(ObjStock_Closing);
                    ObjStock.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        protected void ObjStock_Closing(object sender, EventArgs e)
        {
            try
            {
                // The limit is cleared first, so a cancelled pick leaves a zero limit and any
                // non-zero quantity will be refused.
                v_BQty = 0;

                StockPurchaseReturn ObjStock = (StockPurchaseReturn)sender;
                if (ObjStock.v_KeyPressed == "ENTER" || ObjStock.v_KeyPressed == "DOUBLECLICK")
                {
                    // The pick is applied only when it carries a non-zero rate that differs from
                    // the row's current rate. Picking the row's own purchase again (a line of a
                    // reopened return) sets only the limit, v_BQty, and still tabs on.
                    if ((ObjStock.d_PurchRate != 0) && (Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["PurchRate"].Value.ToString() : "0")) != ObjStock.d_PurchRate))
                    {
                        // F2 puts the cell into edit mode before values are assigned
                        // programmatically.
                        SendKeys.Send("{F2}");
                        // Shop number, purchase bill, date and purchase quantity are read-only
                        // columns, so a pick here is the only way they get filled on a new line.
                        dataGridView1.CurrentRow.Cells["shopno"].Value = ObjStock.d_shopno;
                        dataGridView1.CurrentRow.Cells["Billno2"].Value = ObjStock.d_billno;
                        dataGridView1.CurrentRow.Cells["transdate"].Value = ObjStock.d_Transdate;
                        dataGridView1.CurrentRow.Cells["PurchRate"].Value = ObjStock.d_PurchRate;
                        dataGridView1.CurrentRow.Cells["PURCHQTY"].Value = ObjStock.d_PurchQty;
                        // v_BQty is the returnable balance of the chosen purchase. CellEndEdit on
                        // QTY rejects larger quantities against it.
                        v_BQty = ObjStock.d_BQty;

                        // Tax, cess and discount from the purchase are copied only while no
                        // quantity has been entered, so edits already made are kept.
                        if ((Convert.ToDecimal(((dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.CurrentRow.Cells["QTY"].EditedFormattedValue.ToString() : "0")) == 0))
                        {
                            dataGridView1.CurrentRow.Cells["GST"].Value = ObjStock.d_GST;
                            dataGridView1.CurrentRow.Cells["CESS"].Value = ObjStock.d_cess;
                            dataGridView1.CurrentRow.Cells["discperc"].Value = ObjStock.d_discperc;
                            dataGridView1.CurrentRow.Cells["discamt"].Value = ObjStock.d_discamt;
                        }
                    }
                    else if (Convert.ToString(dataGridView1.CurrentRow.Cells["Billno2"].Value) == ObjStock.d_billno)
                    {
                        v_BQty = ObjStock.d_BQty;
                    }
                    // Five Tabs move the cursor on from the code column once the dialog has
                    // closed.
                    SendKeys.Send("{TAB 5}");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        //---------------------------------------------------------------------------------
        // Calculate item amount
        //---------------------------------------------------------------------------------
        private void RowCalculations()
        {
            // Reads each row's rate, quantity, discount, GST and cess from the displayed values,
            // writes back the row's derived tax and amount cells, and then fills the total boxes.
            // A value that does not parse as a decimal throws. The catch then shows the error
            // while the total boxes are not yet updated and the x_ totals are only partly summed.
            try
            {
                x_ItCount = 0;
                x_PurchAmt = 0; x_DiscAmt = 0; x_GSTAmt = 0; x_CGSTAMT = 0; x_SGSTAMT = 0; x_IGSTAMT = 0; x_CessAmt = 0; x_InvAmt = 0;


                // Other amount is read before the loop so it joins the invoice total. It may be
                // negative, which InsertLedgerForward posts as a debit round-off.
                x_Othamt = Convert.ToDecimal(txtOthAmt.Text.Trim().Length > 0 ? txtOthAmt.Text : "0");


                // Totals are rebuilt from every row on each call, so they never drift from the
                // grid. Only rows with an item code count toward x_ItCount. Example: rate 100, qty
                // 3, disc 10%, GST 18%, cess 0 gives amount 300, discount 30.00, GST 48.60, row
                // total 318.60.
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim()))
                    {
                        x_ItCount = x_ItCount + 1;

                        v_PurchRate = Convert.ToDecimal((dataGridView1.Rows[i].Cells["PURCHRATE"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["PURCHRATE"].EditedFormattedValue.ToString() : "0");
                        v_DiscPerc = Convert.ToDecimal((dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue : "0");
                        v_DiscAmt = Convert.ToDecimal((dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue : "0");
                        v_GST = Convert.ToDecimal((dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue : "0");
                        v_CESS = Convert.ToDecimal((dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue : "0");

                        v_Qty = Convert.ToDecimal((dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString() : "0");
                        // Rounded to two places with Math.Round's default banker's rounding.
                        // Quantity 1.5 at 33.33 gives 49.995, which becomes 50.00, while 0.125
                        // would become 0.12.
                        v_Amount = Math.Round(v_Qty * v_PurchRate, 2);

                        // Intra-state parties split GST equally into CGST and SGST, e.g. 18%
                        // becomes 9% + 9%. Other states take the whole rate as IGST, so only one
                        // of the two branches ever yields tax.
                        if (x_ExUP == false)
                        {
                            // Decimal division keeps odd splits exact, e.g. 5% becomes 2.5% each.
                            v_CGST = v_GST / 2;
                            v_SGST = v_GST / 2;
                            v_IGST = 0;
                        }
                        else
                        {
                            v_IGST = v_GST;
                            v_CGST = 0; v_SGST = 0;
                        }

                        // A non-zero discount percent overrides any typed discount amount. The
                        // typed amount is used only when the percent is zero or empty.
                        if (v_DiscPerc != 0)
                        {
                            v_DiscAmt = Math.Round((v_Amount * v_DiscPerc) / 100, 2);
                        }
                        // Tax and cess are charged on the amount after discount, each rounded to
                        // two places per row. Summed row roundings can therefore differ by paise
                        // from taxing the invoice total.
                        v_GSTAmt = Math.Round(((v_Amount - v_DiscAmt) * v_GST) / 100, 2);
                        v_CGSTAMT = Math.Round(((v_Amount - v_DiscAmt) * v_CGST) / 100, 2);
                        v_SGSTAMT = Math.Round(((v_Amount - v_DiscAmt) * v_SGST) / 100, 2);
                        v_IGSTAMT = Math.Round(((v_Amount - v_DiscAmt) * v_IGST) / 100, 2);
                        v_CessAmt = Math.Round(((v_Amount - v_DiscAmt) * v_CESS) / 100, 2);

                        x_PurchAmt = x_PurchAmt + v_Amount;
                        x_DiscAmt = x_DiscAmt + v_DiscAmt;
                        x_GSTAmt = x_GSTAmt + v_GSTAmt;
                        x_CGSTAMT = x_CGSTAMT + v_CGSTAMT;
                        x_SGSTAMT = x_SGSTAMT + v_SGSTAMT;
                        x_IGSTAMT = x_IGSTAMT + v_IGSTAMT;
                        x_CessAmt = x_CessAmt + v_CessAmt;

                        // The row amount is net of discount and includes GST and cess. The grid's
                        // AMOUNT column is therefore not the same figure as the purchase amount
                        // added into x_PurchAmt.
                        v_Amount = v_Amount + v_GSTAmt + v_CessAmt - v_DiscAmt;
                        // Derived cells are overwritten on every call. Whenever the discount
                        // percent is non-zero, a discount amount typed by hand is replaced by the
                        // computed one.
                        dataGridView1.Rows[i].Cells["AMOUNT"].Value = Math.Round(v_Amount, 2).ToString("0.00");
                        dataGridView1.Rows[i].Cells["DISCAMT"].Value = v_DiscAmt.ToString("0.00");
                        dataGridView1.Rows[i].Cells["DISCAMT"].Value = v_DiscAmt.ToString("0.00");
                        // These rate cells sit in hidden columns but are saved to the history
                        // lines from here, so they must be recomputed before every save.
                        dataGridView1.Rows[i].Cells["cgst"].Value = v_CGST.ToString("0.00");
                        dataGridView1.Rows[i].Cells["sgst"].Value = v_SGST.ToString("0.00");
                        dataGridView1.Rows[i].Cells["igst"].Value = v_IGST.ToString("0.00");
                        dataGridView1.Rows[i].Cells["CESS"].Value = v_CESS.ToString("0.00");
                        dataGridView1.Rows[i].Cells["CGSTAMT"].Value = v_CGSTAMT.ToString("0.00");
                        dataGridView1.Rows[i].Cells["SGSTAMT"].Value = v_SGSTAMT.ToString("0.00");
                        dataGridView1.Rows[i].Cells["IGSTAMT"].Value = v_IGSTAMT.ToString("0.00");
                        dataGridView1.Rows[i].Cells["CESSAMT"].Value = v_CessAmt.ToString("0.00");
                    }
                }
                // The invoice total uses the split CGST/SGST/IGST sums rather than x_GSTAmt. It
                // equals it only when the per-component roundings agree.
                x_InvAmt = x_PurchAmt - x_DiscAmt + x_CGSTAMT + x_SGSTAMT + x_IGSTAMT + x_CessAmt + x_Othamt;

                // Continuing the single-row example, intra-state with no other amount: purchase
                // 300.00, discount 30.00, CGST 24.30, SGST 24.30, IGST 0.00, invoice 318.60.
                txtPurchAmt.Text = x_PurchAmt.ToString("0.00");
                txtDiscAmt.Text = x_DiscAmt.ToString("0.00");
                txtCGSTAMT.Text = x_CGSTAMT.ToString("0.00");
                txtSGSTAMT.Text = x_SGSTAMT.ToString("0.00");
                txtIGSTAMT.Text = x_IGSTAMT.ToString("0.00");
                txtCESSAMT.Text = x_CessAmt.ToString("0.00");
                // Writing the value back reformats what the user typed, e.g. 5 becomes 5.00.
                txtOthAmt.Text = x_Othamt.ToString("0.00");
                txtInvAmt.Text = x_InvAmt.ToString("0.00");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error occured while calculating row", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //---------------------------------------------------------------------------------
        // Handling enter key
        //---------------------------------------------------------------------------------
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // ProcessCmdKey called before the edit box processes the key and control is lost within the dataGridView. 
            if (vf == false)
            {
                // 13 is the Enter key's virtual-key code. Returning true swallows the key after
                // queuing a Tab, so Enter moves focus like Tab through the header fields and
                // across grid cells.
                if (msg.WParam.ToInt32() == 13)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //---------------------------------------------------------------------------------
        // Saving Purchase Return to database
        //---------------------------------------------------------------------------------

        Boolean WritePurchaseReturn()
        {
            // Set back to true on each call so that an earlier failure cannot carry over.
            _Success = true;


            // A new connection object is taken for every save and closed in finally. The ledger
            // helpers use this same field and Tran.
            Conn = MyGlobals.G_Conn();
            Tran = null;

            try
            {
                // Nothing is written for a new return with a zero purchase amount. _Success stays
                // true in that case, so the caller still treats it as saved.
                if (x_Recno != 0 || x_PurchAmt != 0)
                {
                    Conn.Open();
                    Tran = Conn.BeginTransaction();
                    // A new return takes its number inside the transaction, just before the
                    // insert, so the number shown earlier may change on save.
                    if (x_Recno == 0)
                    {
                        // The fetched number replaces the one in the box. Every later command in
                        // this save reads the number from there, so the header, lines, stock and
                        // ledger all share it.
                        txtBillno.Text = NextPurchaseReturnno();
                    }
                    else
                    {
                        // For update and delete, the old ledger and stock postings are reversed
                        // first. The header and history are then rewritten against a clean state.
                        if (x_Recno == 1 || x_Recno == 2)
                        {
                            InsertLedgerReverse();
                            // The stock reversal follows the ledger reversal, and both are keyed
                            // only by financial year and return number.
                            SqlCommand sqlComm = new SqlCommand("PurchaseReturn_UpdateStock_Reverse", Conn);
                            sqlComm.CommandType = CommandType.StoredProcedure;
                            sqlComm.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                            sqlComm.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                            sqlComm.Transaction = Tran;
                            v_Count = sqlComm.ExecuteNonQuery();
                        }
                    }

                    // Mode 0 inserts the header, and modes 1 and 2 update it with the totals just
                    // calculated. For a delete these are the zeroed line totals plus whatever is
                    // in the other amount box.
                    SqlCommand cmd = new SqlCommand((x_Recno == 0 ? "PurchaseReturn_Insert" : "PurchaseReturn_Update"), Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                    cmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
                    cmd.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = txtAccountCode.Text;
                    cmd.Parameters.Add("@P_PurchAmt", SqlDbType.Decimal).Value = x_PurchAmt;
                    cmd.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = x_DiscAmt;
                    cmd.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = x_CGSTAMT;
                    cmd.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = x_SGSTAMT;
                    cmd.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = x_IGSTAMT;
                    cmd.Parameters.Add("@P_cessAMT", SqlDbType.Decimal).Value = x_CessAmt;
                    cmd.Parameters.Add("@P_OthAmt", SqlDbType.Decimal).Value = x_Othamt;
                    cmd.Parameters.Add("@P_InvAmt", SqlDbType.Decimal).Value = x_InvAmt;
                    // x_ItCount counts rows with an item code, including any whose quantity is
                    // zero and which therefore get no history line below.
                    cmd.Parameters.Add("@P_ItCount", SqlDbType.Int).Value = x_ItCount;
                    cmd.Parameters.Add("@P_UserID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();

                    // Delete (x_Recno 2) updates the header but writes no history lines, no
                    // forward stock and no forward ledger. Only the reversal above remains in
                    // effect.
                    if ((x_Recno == 0) || (x_Recno == 1))
                    {
                        int j = 0;
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Only rows with a positive return quantity become history lines. The
                            // ordinal j counts saved lines, not grid rows, so gaps in the grid are
                            // closed up.
                            if (Convert.ToDecimal((dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim() : "0") > 0)
                            {
                                cmd = new SqlCommand("PurchaseReturn_InsertHistory", Conn);
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                                cmd.Parameters.Add("@P_shopNo", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["shopno"].EditedFormattedValue.ToString();
                                cmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                                cmd.Parameters.Add("@P_Billno2", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["BILLNO2"].EditedFormattedValue.ToString();
                                cmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                                cmd.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = txtAccountCode.Text;
                                cmd.Parameters.Add("@P_ItemCode", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ITEMCODE"].EditedFormattedValue.ToString();
                                cmd.Parameters.Add("@P_PurchRate", SqlDbType.Decimal).Value = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString());
                                cmd.Parameters.Add("@P_Qty", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["QTY"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_DiscPerc", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["DISCPERC"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_GST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["GST"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_CGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["cgst"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["cgst"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_CGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["CGSTAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CGSTAMT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_SGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["SGST"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["SGST"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_SGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["SGSTAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["SGSTAMT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_IGST", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["IGST"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["IGST"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_IGSTAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["IGSTAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["IGSTAMT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_cess", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CESS"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_cessAMT", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["CESSAMT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["CESSAMT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_Amount", SqlDbType.Decimal).Value = Convert.ToDecimal((dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length > 0) ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0");
                                cmd.Parameters.Add("@P_UserId", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                                // Example: quantities in grid rows 0, 2 and 5 become ordinals 1, 2
                                // and 3.
                                cmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++j;
                                cmd.Transaction = Tran;
                                v_Count = cmd.ExecuteNonQuery();
                            }
                        }

                        // Forward stock runs after all history lines are inserted because it works
                        // from the saved bill number, not from the grid.
                        SqlCommand sqlComm2 = new SqlCommand("PurchaseReturn_UpdateStock_Forward", Conn);
                        sqlComm2.CommandType = CommandType.StoredProcedure;
                        sqlComm2.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        sqlComm2.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = txtBillno.Text;
                        sqlComm2.Transaction = Tran;
                        v_Count = sqlComm2.ExecuteNonQuery();

                        InsertLedgerForward();
                    }

                    // Records the last transaction date for purchase returns. txtBillno_Leave
                    // compares later edits against it to lock older returns.
                    SqlCommand cmd3 = new SqlCommand("AsplConfig_VairableUpdate", Conn);
                    cmd3.CommandType = CommandType.StoredProcedure;
                    cmd3.Parameters.Add("@P_CFGVARNAME", SqlDbType.VarChar,255).Value = "LTD_PURCHASERTN";
                    // A return dated today stores today's date; otherwise the picker's date is
                    // stored. Either way it is written as dd-MMM-yyyy text.
                    cmd3.Parameters.Add("@P_CFGVARVALUE", SqlDbType.VarChar,255).Value =(dtpTransdate.Value.Date==DateTime.Today? DateTime.Now.Date:dtpTransdate.Value).ToString("dd-MMM-yyyy");
                    cmd3.Transaction = Tran;
                    v_Count = cmd3.ExecuteNonQuery();
                
                    
                    // Nothing written in this save is kept unless this commit runs.
                    Tran.Commit();
                }
            }

            catch (System.Exception ex)
            {
                // Any failing step rolls back the whole save, including reversals already
                // executed.
                if (Tran != null)
                {
                    Tran.Rollback();
                }
                _Success = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on success and on failure alike, so the connection is closed before any
                // result message appears.
                if (Conn.State == System.Data.ConnectionState.Open)
                {
                    Conn.Close();
                }
                if (_Success == true)
                {
                    // The "saved" message also needs a positive row count from the last command
                    // run, which is the config update.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("PurchaseReturn saved successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        if (x_Recno == 1)
                    {
                        MessageBox.Show("PurchaseReturn updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        if (x_Recno == 2)
                    {
                        MessageBox.Show("PurchaseReturn deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return (_Success);
        }

        //---------------------------------------------------------------------------------
        // Insert PurchaseReturn Invoice in ledger
        //---------------------------------------------------------------------------------
        private void InsertLedgerForward()
        {
            // Postings are made only when there is a purchase amount. The supplier is debited the
            // invoice total; purchases, tax and cess are credited; discount is debited.
            if (x_PurchAmt != 0)
            {
                // Every line of this voucher carries this narration and uses the return number as
                // its voucher number.
                string v_description = "By PurchaseReturn no " + txtBillno.Text;
                // Example from RowCalculations: debits of party 318.60 and discount 30.00 make
                // 348.60, matching credits of purchases 300.00, CGST 24.30 and SGST 24.30.
                InsertLedger(txtBillno.Text, txtAccountCode.Text, "D", x_InvAmt, v_description);

                InsertLedger(txtBillno.Text, "PURCH", "C", x_PurchAmt, v_description);
                if (x_DiscAmt!=0)
                {
                    InsertLedger(txtBillno.Text, "DISC", "D", x_DiscAmt, v_description);
                }
                if (x_CGSTAMT!=0)
                {
                    InsertLedger(txtBillno.Text, "CGST", "C", x_CGSTAMT, v_description);
                }
                if (x_SGSTAMT!=0)
                {
                    InsertLedger(txtBillno.Text, "SGST", "C", x_SGSTAMT, v_description);
                }
                if (x_IGSTAMT !=0)
                {
                    InsertLedger(txtBillno.Text, "IGST", "C", x_IGSTAMT, v_description);
                }
                if (x_CessAmt!=0)
                {
                    InsertLedger(txtBillno.Text, "CESS", "C", x_CessAmt, v_description);
                }
                if (x_Othamt !=0)
                {
                    // A negative other amount is debited to ROUNDOFF and a positive one credited,
                    // both as absolute values, so the voucher balances against the invoice total.
                    if (x_Othamt < 0)
                    {
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "D", Math.Abs(x_Othamt), v_description);
                    }
                    else
                    {
                        InsertLedger(txtBillno.Text, "ROUNDOFF", "C", Math.Abs(x_Othamt), v_description);
                    }
                }
            }
        }
        /// <summary>
        /// Posts one ledger line on the open connection and transaction. It must only be called
        /// from inside WritePurchaseReturn after Tran is begun.
        /// </summary>
        private void InsertLedger(String v_billno, String v_AccountCode, String v_ttype, decimal v_amount, String v_description)
        {
            SqlCommand cmd = new SqlCommand("LedgerInsert_Forward", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            cmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = v_billno;
            cmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = v_AccountCode;
            cmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = v_ttype;
            cmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = v_amount;
            cmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = v_description;
            // Lines are recorded as already posted ("Y") on the return date and tagged PURCHRTN,
            // the same tag that InsertLedgerReverse passes.
            cmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
            cmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "PURCHRTN";
            cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
            cmd.Transaction = Tran;
            v_Count = cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes all ledger lines posted from purchase returns for this voucher number, on the
        /// current transaction.
        /// </summary>
        private void InsertLedgerReverse()
        {
            SqlCommand cmd = new SqlCommand("LedgerInsert_Reverse", Conn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtBillno.Text;
            cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "PURCHRTN";
            cmd.Transaction = Tran;
            v_Count = cmd.ExecuteNonQuery();
        }
        

        

        /// <summary>
        /// Opens item help modally, seeded with the cell's current text; objItemList_Closing writes
        /// in the chosen code.
        /// </summary>
        private void DisplayItemList()
        {
            Help_ItemsAll ObjItemList = new Help_ItemsAll(true,null,dataGridView1.CurrentCell.EditedFormattedValue.ToString());
            ObjItemList.Closing += new System.ComponentModel.CancelEventHandler(objItemList_Closing);
            ObjItemList.ShowDialog();
        }

        protected void objItemList_Closing(object sender, EventArgs e)
        {
            Help_ItemsAll ObjItemList = (Help_ItemsAll)sender;
            // Closing the help any other way leaves the cell as typed.
            if (ObjItemList.v_KeyPressed == "ENTER" || ObjItemList.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = ObjItemList.v_ItemCode.ToUpper();
                SendKeys.Send("{TAB}");
            }
        }

        protected void ObjItemMaster_Closing(object sender, EventArgs e)
        {
            ItemMaster ObjItemMaster = (ItemMaster)sender;
            // Closing the item master without a new code changes nothing in the grid.
            if (!string.IsNullOrEmpty(ObjItemMaster.v_NewItemcode))
            {
                SendKeys.Send("{F2}");
                dataGridView1.CurrentCell.Value = ObjItemMaster.v_NewItemcode;
                SendKeys.Send("{TAB 2}");
            }
        }

        #endregion

        #region CONTROLS EVENTS

        /// <summary>
        /// Shared by Save, Delete and Cancel so that Enter reaches the button instead of being
        /// turned into Tab.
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
        /// In standalone use, Cancel saves nothing and sends focus to the number box, whose Enter
        /// handler resets the form; a called form simply closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (v_CalledRoutine == false)
                txtBillno.Focus();
            else
                Close();
        }


        /// <summary>
        /// Asks for confirmation, then saves in delete mode: WritePurchaseReturn reverses the
        /// ledger and stock postings and updates the header with the zeroed totals. The grid is not
        /// cleared here. Focus returns to the number box, which resets a standalone form.
        /// </summary>
        private void DeletePurchaseReturn()
        {
            DialogResult _result = MessageBox.Show("Delete this purchase return ?", "Confirm deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (_result == System.Windows.Forms.DialogResult.Yes)
            {
                // x_Recno 2 marks delete. Clearing quantities on rows that have a purchase rate
                // keeps them out of any history write and zeroes the totals through RowCalculations.
                x_Recno = 2;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["PurchRate"].EditedFormattedValue.ToString().Trim()))
                    {
                        dataGridView1.Rows[i].Cells["QTY"].Value = DBNull.Value;
                    }
                }
                RowCalculations();
                WritePurchaseReturn();
            }
            txtBillno.Focus();
        }
               


        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeletePurchaseReturn();
        }

        /// <summary>
        /// Recalculates so the totals match the grid, then saves and offers to print the return
        /// under the number the save left in the box. After that it either returns to the number
        /// box for the next return or closes a called form. A failed save shows a message and stops
        /// there.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            RowCalculations();
            if (WritePurchaseReturn())
            {
                DialogResult _result = MessageBox.Show("Print Purchase Return ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (_result == System.Windows.Forms.DialogResult.Yes)
                {
                    Reports.Report_PurchaseReturnInvoice objSIR = new Reports.Report_PurchaseReturnInvoice(txtBillno.Text);
                    objSIR.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("Purchase Return could not be saved - Reason may be it a blank purchase return", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (v_CalledRoutine == false)
            {
                txtBillno.Focus();
                // Focusing the number box resets the form with a fresh number. The queued Tab then
                // runs txtBillno_Leave on it, which finds no saved return and moves on to the
                // account code.
                SendKeys.Send("{tab}");
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Up moves focus back one stop, and Escape closes only a called form. Cancel and Delete
        /// handle these keys the same way.
        /// </summary>
        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine == true)
            {
                Close();
            }
        }

        private void btnCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine == true)
            {
                Close();
            }
        }

        /// <summary>
        /// Enter on Delete runs the confirmation and delete directly.
        /// </summary>
        private void btnDelete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DeletePurchaseReturn();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && v_CalledRoutine == true)
            {
                Close();
            }
        }
        private void txtTransdate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsNumber(e.KeyChar) || e.KeyChar == 8 || e.KeyChar.ToString() == "." || e.KeyChar.ToString() == "-" || e.KeyChar.ToString() == "/"))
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
                DisplayPurchaseReturn();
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
                Close();
            }
        }

        /// <summary>
        /// F1 opens account help, and F3 opens the account master for the typed code. Up steps back
        /// with the name box kept out of the tab order, and Escape closes the form.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            if (e.KeyCode == Keys.F1)
            {
                DisplayAccountList();
            }
            else
                if (e.KeyCode == Keys.F3 && ("admin".ToUpper().Contains(MyGlobals.G_USERID.ToUpper())))
            {
                AccountMaster p = new AccountMaster(txtAccountCode.Text);
                p.ShowDialog();
            }

            else
                if (e.KeyCode == Keys.Up)
            {
                txtAccountName.TabStop = false;
                SendKeys.Send("+{TAB}");
            }
            else
                if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccountList();
        }

        /// <summary>
        /// Opens account help modally, seeded with the typed code and a fixed code argument. A
        /// chosen code is written back and a Tab is queued, so txtAccountCode_Leave validates it.
        /// </summary>
        private void DisplayAccountList()
        {
            Help_Accounts ObjHelpList = new Help_Accounts(txtAccountCode.Text, "500102");
            ObjHelpList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
            ObjHelpList.ShowDialog();
        }

        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts objAccountHelpList = (Help_Accounts)sender;
            if (objAccountHelpList.v_KeyPressed == "ENTER" || objAccountHelpList.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountCode.Text = objAccountHelpList.v_AccountCode;
                SendKeys.Send("{TAB}");
            }
        }



        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            // Lookup is skipped when focus leaves by Shift+Tab, so moving back does not trigger
            // validation.
            if (v_KeyPressed != "SHIFTKEY, SHIFT")
            {
                _Success = true;
                if (!string.IsNullOrEmpty(txtAccountCode.Text))
                {
                    try
                    {
                        DataTable dtStock = new DataTable();
                        Property.FY = MyGlobals.G_FY;
                        Property.ACCOUNTCODE = txtAccountCode.Text;
                        Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                        // Account details and the opening balance are both fetched before either
                        // is checked.
                        dtStock = ObjSml.Common_AccountDetails(Property);

                        DataTable dtOpBalanceAmt = ObjSml.Accounts_OpeningBalance(Property);


                        // When the details query returns no row, none of the party fields or
                        // x_ExUP change here.
                        if (dtStock.Rows.Count > 0)
                        {
                            txtAccountName.Text = dtStock.Rows[0]["ACCOUNTNAME"].ToString();
                            txtAddress1.Text = dtStock.Rows[0]["ADDRESS1"].ToString();
                            txtAddress2.Text = dtStock.Rows[0]["ADDRESS2"].ToString();
                            txtAddress3.Text = dtStock.Rows[0]["ADDRESS3"].ToString();
                            txtStateCode.Text = dtStock.Rows[0]["STATECODE"].ToString();
                            txtStateName.Text = dtStock.Rows[0]["STATENAME"].ToString();
                            txtGSTIN.Text = dtStock.Rows[0]["GSTIN"].ToString();

                            txtCCNO.Text = dtStock.Rows[0]["CCNO"].ToString();


                            // A party outside the home state switches RowCalculations to IGST.
                            if (txtStateCode.Text.Trim().ToUpper() != MyGlobals.G_STATECODE.Trim().ToUpper())
                            {
                                x_ExUP = true;
                            }
                            else
                            {
                                x_ExUP = false;
                            }

                            if (dtOpBalanceAmt.Rows.Count > 0)
                            {
                                // The balance is shown as an absolute value with Cr when negative
                                // and Dr otherwise, e.g. -500 becomes "500 Cr".
                                txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(dtOpBalanceAmt.Rows[0]["OPBALAMT"].ToString())).ToString() + " " + ((Convert.ToDecimal(dtOpBalanceAmt.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr"));
                            }
                            else
                            {
                                MessageBox.Show("Invalid Account Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                txtAccountCode.Text = string.Empty;
                                // After the code is cleared, Shift+Tab sends focus back one stop.
                                SendKeys.Send("+{TAB}");
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        if (_Success == false)
                        {
                            txtAccountCode.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In standalone use, every entry into the number box therefore discards any unsaved grid
        /// edits.
        /// </summary>
        private void txtBillno_Enter(object sender, EventArgs e)
        {
            // A standalone form starts fresh each time the number box is entered. A caller-driven
            // form keeps the number passed in.
            if (v_CalledRoutine == false)
            {
                Reset();
                txtBillno.Text = NextPurchaseReturnno();

                if (v_KeyPressed != "SHIFTKEY, SHIFT")
                    SendKeys.Send("{end}");
            }
        }

        private void txtBillno_Leave(object sender, EventArgs e)
        {
            // Looks up the typed number. A saved return is loaded with its header, lines and
            // balance and put in update mode, possibly locked. Any other number is replaced with
            // the next free one, so typing an unknown number cannot create a return under that
            // number. Any exception is shown in a message box.
            try
            {
                DataTable dt = new DataTable();                 DataTable dt2 = new DataTable();                DataTable dtcfgvar = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.BILLNO = txtBillno.Text;
                Property.CFGVARNAME = "LTD_PURCHASERTN";
                dt = ObjSml.PurchaseReturn_Details(Property);
                dt2 = ObjSml.PurchaseReturn_Details2(Property);
                // LTD_PURCHASERTN is the config name that WritePurchaseReturn updates on every
                // save.
                dtcfgvar = ObjSml.DrarobexConfig_VariableDetails(Property);

                if (dt.Rows.Count > 0)
                {
                    // Mode 1 makes the next save an update and lets dataGridView1_Enter jump past
                    // the saved lines.
                    x_Recno = 1;
                    X_accountcode = dt.Rows[0]["ACCOUNTCODE"].ToString();
                    dtpTransdate.Value = Convert.ToDateTime(dt.Rows[0]["TRANSDATE"].ToString());
                    txtAccountCode.Text = dt.Rows[0]["ACCOUNTCODE"].ToString();
                    txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                    txtAddress1.Text = dt.Rows[0]["ADDRESS1"].ToString();
                    txtAddress2.Text = dt.Rows[0]["ADDRESS2"].ToString();
                    txtAddress3.Text = dt.Rows[0]["ADDRESS3"].ToString();
                    txtOthAmt.Text = dt.Rows[0]["OTHAMT"].ToString();
                    txtStateCode.Text = dt.Rows[0]["STATECODE"].ToString();
                    if (txtStateCode.Text.Trim().ToUpper() != MyGlobals.G_STATECODE.Trim().ToUpper())
                    {
                        x_ExUP = true;
                    }
                    else
                    {
                        x_ExUP = false;
                    }
                    // Replaced by RowCalculations below, which counts the rows that have an item
                    // code.
                    x_ItCount = Convert.ToInt32((dt.Rows[0]["ITCOUNT"].ToString().Trim().Length > 0) ? dt.Rows[0]["ITCOUNT"].ToString() : "0");


                    Property.XDT1 = dtpTransdate.Value;
                    Property.ACCOUNTCODE = dt.Rows[0]["ACCOUNTCODE"].ToString();
                    DataTable dtOpBalanceAmt = ObjSml.Accounts_OpeningBalance(Property);

                    if (dtOpBalanceAmt.Rows.Count > 0)
                        txtOpBalAmt.Text = Math.Abs(Convert.ToDecimal(dtOpBalanceAmt.Rows[0]["OPBALAMT"].ToString())).ToString() + " " + ((Convert.ToDecimal(dtOpBalanceAmt.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr"));

                    // Pads loaded lines to v_maxrows, or adds only two blank rows when a return
                    // already has that many lines or more.
                    v_Count = (dt2.Rows.Count < v_maxrows) ? v_maxrows - dt2.Rows.Count : 2;
                    for (int i = 0; i < v_Count; i++)
                    {
                        dt2.Rows.Add();
                    }

                    dataGridView1.DataSource = dt2;
                    // A standalone form can update or delete the loaded return; a called form only
                    // shows it.
                    btnSave.Text = "&Update";
                    btnDelete.Enabled = true;
                    if (v_CalledRoutine == true)
                    {
                        btnSave.Enabled = false;
                        btnDelete.Enabled = false;
                    }
                    // Recalculating on load rewrites every row's derived cells and the totals from
                    // the rates and quantities. The figures shown therefore come from this
                    // arithmetic, not straight from the stored amounts.
                    RowCalculations();

                    if (v_ItemCode_Parameterized != null)
                    {
                        // Only the first row with the passed code gets the cursor; if no row
                        // matches, the cursor stays where it was.
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            if (dt2.Rows[i]["ITEMCODE"].ToString() == v_ItemCode_Parameterized)
                            {
                                int v_rowindex = i;
                                dataGridView1.CurrentCell = dataGridView1["ITEMCODE", v_rowindex];
                                break;
                            }
                        }

                    }
                    // For non-admin users, a return dated before the stored last transaction date
                    // is made read-only. Example: stored 10th, return 8th gives a difference of 2
                    // days and locks it.
                    if (MyGlobals.G_USERID.ToUpper() != "ADMIN")
                    {
                        if (dtcfgvar.Rows.Count > 0)
                        {
                            v_Ltd = Convert.ToDateTime(dtcfgvar.Rows[0]["cfgvarvalue"].ToString());
                            v_daysdiff = v_Ltd - Convert.ToDateTime(dtpTransdate.Text);
                            if (v_daysdiff.Days > 0)
                            {
                                btnSave.Enabled = false;
                                btnDelete.Enabled = false;
                                dataGridView1.ReadOnly = true;
                                this.Text = this.Text + "-Unauthorised Access-PurchaseReturn locked for editing";
                            }
                        }
                    }
                }
                else
                {
                    txtBillno.Text = NextPurchaseReturnno();
                }
                // Read-only sessions lose Save and Delete whether or not a return was found.
                if (MyGlobals.G_READONLY == true)
                {
                    btnSave.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }

            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtBillno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayPurchaseReturn();
        }



        private void dtpTransdate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.Handled = true;
                SendKeys.Send("+{TAB}");
            }
        }
        /// <summary>
        /// The button text is the setting itself: CellEnter looks for "ON" in it, so the text must
        /// keep those words. The designer starts it at OFF.
        /// </summary>
        private void btnAutoItemHelpYN_Click(object sender, EventArgs e)
        {
            if (btnAutoItemHelpYN.Text.Contains("ON"))
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("ON", "OFF");
            else
                btnAutoItemHelpYN.Text = btnAutoItemHelpYN.Text.Replace("OFF", "ON");
        }
        private void ddlShopno_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Auto Fetch Next Bill No.
            txtBillno.Text = NextPurchaseReturnno();
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
            {
                btnSave.Focus();
            }
        }

        #endregion

        /// <summary>
        /// Leaving the other amount box rebuilds the totals. Text that is not a decimal makes
        /// RowCalculations show its error message.
        /// </summary>
        private void txtOthAmt_Leave(object sender, EventArgs e)
        {
            RowCalculations();
        }
    }
}
