/*
 * Runs a Windows Forms screen that creates, edits and deletes sales receipts. A receipt has a
 * header (receipt number, date, payment account, lump sum and cheque details) and a grid of
 * customer bills, each with a receipt and a discount amount. Entering the receipt number clears
 * the form and proposes the next number. Leaving that field loads an existing receipt and sets
 * x_Recno to update mode. Grid handlers look up accounts and bills, spread a lump sum over bills
 * and refresh balances and totals through RowCalculations. Save and Delete both go through
 * WriteSalesReceipt, which writes the master row, detail rows and ledger postings in one SQL
 * transaction, and much of the navigation depends on SendKeys and the order of focus events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;

namespace RenlaVel
{
    /// <summary>
    /// Holds all receipt state in fields shared between event handlers, so most methods depend on
    /// what the previous handler left behind.
    /// </summary>
    public class SalesReceipts : Form
    {
        private System.Windows.Forms.TextBox txtReceiptno;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.TextBox txtPymtDesc;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPymtMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMultiBillAmt;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Grid columns, left to right: account code, account name, bill number, bill date, bill
        /// amount, paid amount, receipt, discount, balance. Only the code, bill number, receipt and
        /// discount columns are editable. The tab counts and the column index loops elsewhere
        /// depend on this order.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// RowCalculations fills the three total boxes, and WriteSalesReceipt reads the receipt and
        /// discount totals back from them as text.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotalRtpAmt;
        private System.Windows.Forms.TextBox txtTotalDiscAmt;
        private System.Windows.Forms.TextBox txtTotalAmt;
        /// <summary>
        /// Cheque receipt date. It is sent with every save, whatever the payment mode.
        /// </summary>
        private DateTimePicker dtpRcptDate;
        private TextBox txtChequeno;
        private Label label6;
        /// <summary>
        /// The button text holds the auto-fill ON/OFF state. RowEnter and CellEndEdit test it for
        /// "ON".
        /// </summary>
        private Button btnAutoAccountHelpYN;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnSave;
        /// <summary>
        /// Its text is the ON/OFF switch that CellEnter reads before opening the pending-bill list
        /// by itself.
        /// </summary>
        private Button btnAutoBillnoHelpYN;
        private DataGridViewTextBoxColumn AccountCode;
        private DataGridViewTextBoxColumn AccountName;
        private DataGridViewTextBoxColumn billno;
        private DataGridViewTextBoxColumn transdate;
        private DataGridViewTextBoxColumn billamt;
        private DataGridViewTextBoxColumn PayedAmt;
        private DataGridViewTextBoxColumn Receiptamt;
        private DataGridViewTextBoxColumn DiscAmt;
        private DataGridViewTextBoxColumn BalanceAmt;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Number of blank rows a fresh grid offers.
        /// </summary>
        private int v_maxrows = 50;
        /// <summary>
        /// True while Save has focus, so Enter is not turned into Tab.
        /// </summary>
        private bool vf = false;

        /// <summary>
        /// WriteSalesReceipt sets this to false when the transaction fails. btnSave_Click moves
        /// focus only while it is true, so a failed entry stays on screen.
        /// </summary>
        bool _Success = true;
        /// <summary>
        /// When true, the receipt number field does not reset the form on entry, and Save and
        /// Delete do not send focus back to it. Nothing in this class sets it to true.
        /// </summary>
        bool _CalledRoutine = false;
        /// <summary>
        /// True only between the grid's Enter and Leave, and cleared by Reset. CellEnter acts only
        /// while it is set.
        /// </summary>
        bool _DataGridActive = false;

        /// <summary>
        /// x_Recno selects insert, update or delete in WriteSalesReceipt.
        /// </summary>
        int x_Recno, v_Count;
        /// <summary>
        /// The v_ values are per-row scratch values reused by several methods. The x_ values are
        /// totals. x_MultiBillAmt is the lump sum parsed from txtMultiBillAmt, refreshed by
        /// RowCalculations and sent to the master procedure.
        /// </summary>
        decimal v_BillAmt, v_PayedAmt, v_ReceiptAmt, v_DiscAmt, v_BalanceAmt, x_MultiBillAmt= 0, x_ReceiptAmt, x_DiscAmt;
        /// <summary>
        /// v_KeyPressed is the last grid key as upper-case KeyData text. v_billnos is scratch space
        /// for bill lists and ledger narrations. o_AccoutCode is the account code seen when its
        /// cell was entered.
        /// </summary>
        string v_KeyPressed = string.Empty, v_billnos = string.Empty, o_AccoutCode = string.Empty;
        /// <summary>
        /// The open transaction of the current save. InsertLedger and InsertLedgerReverse attach
        /// their commands to it, so they must run only after BeginTransaction.
        /// </summary>
        SqlTransaction Tran;

        /// <summary>
        /// Replaced with a fresh connection at every save. The ledger helpers build their commands
        /// on this field, so it must be the open connection of that save.
        /// </summary>
        SqlConnection Conn = new SqlConnection();
        /// <summary>
        /// One parameter object is reused for every lookup. Values set by an earlier call, such as
        /// BILLNO or XDT1, stay set until overwritten.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        /// <summary>
        /// Only builds the controls. The grid gets its rows from Reset when the receipt number
        /// field first receives focus.
        /// </summary>
        public SalesReceipts()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Lays out the controls and wires every handler used below. By TabIndex the tab order
        /// runs: receipt number, date, payment mode, lump sum, cheque number, cheque date, then the
        /// grid, Save, Cancel and Delete. The two auto-fill buttons and the description and total
        /// boxes are not tab stops, and the SendKeys tab counts rely on this order.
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
            this.txtReceiptno = new TextBox();
            this.dtpTransdate = new DateTimePicker();
            this.txtPymtDesc = new TextBox();
            this.label7 = new Label();
            this.label1 = new Label();
            this.txtPymtMode = new TextBox();
            this.label2 = new Label();
            this.txtMultiBillAmt = new TextBox();
            this.label3 = new Label();
            this.dataGridView1 = new DataGridView();
            this.AccountCode = new DataGridViewTextBoxColumn();
            this.AccountName = new DataGridViewTextBoxColumn();
            this.billno = new DataGridViewTextBoxColumn();
            this.transdate = new DataGridViewTextBoxColumn();
            this.billamt = new DataGridViewTextBoxColumn();
            this.PayedAmt = new DataGridViewTextBoxColumn();
            this.Receiptamt = new DataGridViewTextBoxColumn();
            this.DiscAmt = new DataGridViewTextBoxColumn();
            this.BalanceAmt = new DataGridViewTextBoxColumn();
            this.label4 = new Label();
            this.txtTotalRtpAmt = new TextBox();
            this.txtTotalDiscAmt = new TextBox();
            this.txtTotalAmt = new TextBox();
            this.dtpRcptDate = new DateTimePicker();
            this.txtChequeno = new TextBox();
            this.label6 = new Label();
            this.btnAutoAccountHelpYN = new Button();
            this.btnCancel = new Button();
            this.btnDelete = new Button();
            this.btnSave = new Button();
            this.btnAutoBillnoHelpYN = new Button();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtReceiptno
            // 
            this.txtReceiptno.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtReceiptno.Location = new Point(83, 3);
            this.txtReceiptno.Name = "txtReceiptno";
            this.txtReceiptno.Size = new Size(112, 20);
            this.txtReceiptno.TabIndex = 2;
            this.txtReceiptno.Enter += new EventHandler(this.txtReceiptno_Enter);
            this.txtReceiptno.KeyDown += new KeyEventHandler(this.txtReceiptno_KeyDown);
            this.txtReceiptno.Leave += new EventHandler(this.txtReceiptno_Leave);
            this.txtReceiptno.MouseDoubleClick += new MouseEventHandler(this.txtReceiptno_MouseDoubleClick);
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dtpTransdate.Format = DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new Point(195, 3);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new Size(109, 20);
            this.dtpTransdate.TabIndex = 4;
            // 
            // txtPymtDesc
            // 
            this.txtPymtDesc.BackColor = Color.White;
            this.txtPymtDesc.CharacterCasing = CharacterCasing.Upper;
            this.txtPymtDesc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtPymtDesc.ForeColor = Color.Blue;
            this.txtPymtDesc.Location = new Point(195, 24);
            this.txtPymtDesc.MaxLength = 35;
            this.txtPymtDesc.Name = "txtPymtDesc";
            this.txtPymtDesc.ReadOnly = true;
            this.txtPymtDesc.Size = new Size(357, 20);
            this.txtPymtDesc.TabIndex = 10;
            this.txtPymtDesc.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new Point(5, 6);
            this.label7.Name = "label7";
            this.label7.Size = new Size(61, 13);
            this.label7.TabIndex = 274;
            this.label7.Text = "Receipt No";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(5, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 13);
            this.label1.TabIndex = 276;
            this.label1.Text = "Pymt Mode";
            // 
            // txtPymtMode
            // 
            this.txtPymtMode.CharacterCasing = CharacterCasing.Upper;
            this.txtPymtMode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtPymtMode.Location = new Point(83, 24);
            this.txtPymtMode.MaxLength = 10;
            this.txtPymtMode.Name = "txtPymtMode";
            this.txtPymtMode.Size = new Size(112, 20);
            this.txtPymtMode.TabIndex = 8;
            this.txtPymtMode.Text = "CASH";
            this.txtPymtMode.KeyDown += new KeyEventHandler(this.txtPymtMode_KeyDown);
            this.txtPymtMode.Leave += new EventHandler(this.txtPymtMode_Leave);
            this.txtPymtMode.MouseDoubleClick += new MouseEventHandler(this.txtPymtMode_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new Point(5, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 278;
            this.label2.Text = "MultiBillAmt";
            // 
            // txtMultiBillAmt
            // 
            this.txtMultiBillAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtMultiBillAmt.Location = new Point(83, 44);
            this.txtMultiBillAmt.Name = "txtMultiBillAmt";
            this.txtMultiBillAmt.Size = new Size(112, 20);
            this.txtMultiBillAmt.TabIndex = 12;
            this.txtMultiBillAmt.KeyPress += new KeyPressEventHandler(this.txtMultiBillAmt_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new Point(198, 48);
            this.label3.Name = "label3";
            this.label3.Size = new Size(61, 13);
            this.label3.TabIndex = 280;
            this.label3.Text = "Cheque No";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.AccountCode,
            this.AccountName,
            this.billno,
            this.transdate,
            this.billamt,
            this.PayedAmt,
            this.Receiptamt,
            this.DiscAmt,
            this.BalanceAmt});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(1, 67);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Size = new Size(962, 508);
            this.dataGridView1.TabIndex = 50;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.RowEnter += new DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.Enter += new EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new EventHandler(this.dataGridView1_Leave);
            // 
            // AccountCode
            // 
            this.AccountCode.DataPropertyName = "AccountCode";
            this.AccountCode.HeaderText = "AccountCode";
            this.AccountCode.Name = "AccountCode";
            this.AccountCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountName
            // 
            this.AccountName.DataPropertyName = "AccountName";
            this.AccountName.HeaderText = "AccountName";
            this.AccountName.Name = "AccountName";
            this.AccountName.ReadOnly = true;
            this.AccountName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccountName.Width = 250;
            // 
            // billno
            // 
            this.billno.DataPropertyName = "billno";
            this.billno.HeaderText = "BillNo";
            this.billno.Name = "billno";
            this.billno.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.billno.Width = 80;
            // 
            // transdate
            // 
            this.transdate.DataPropertyName = "transdate";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.transdate.DefaultCellStyle = dataGridViewCellStyle4;
            this.transdate.HeaderText = "BillDate";
            this.transdate.Name = "transdate";
            this.transdate.ReadOnly = true;
            this.transdate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.transdate.Width = 80;
            // 
            // billamt
            // 
            this.billamt.DataPropertyName = "billamt";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.billamt.DefaultCellStyle = dataGridViewCellStyle5;
            this.billamt.HeaderText = "BillAmt";
            this.billamt.Name = "billamt";
            this.billamt.ReadOnly = true;
            this.billamt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.billamt.Width = 80;
            // 
            // PayedAmt
            // 
            this.PayedAmt.DataPropertyName = "PayedAmt";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.PayedAmt.DefaultCellStyle = dataGridViewCellStyle6;
            this.PayedAmt.HeaderText = "PayedAmt";
            this.PayedAmt.Name = "PayedAmt";
            this.PayedAmt.ReadOnly = true;
            this.PayedAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PayedAmt.Width = 80;
            // 
            // Receiptamt
            // 
            this.Receiptamt.DataPropertyName = "Receiptamt";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Receiptamt.DefaultCellStyle = dataGridViewCellStyle7;
            this.Receiptamt.HeaderText = "ReceiptAmt";
            this.Receiptamt.Name = "Receiptamt";
            this.Receiptamt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Receiptamt.Width = 80;
            // 
            // DiscAmt
            // 
            this.DiscAmt.DataPropertyName = "DiscAmt";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.DiscAmt.DefaultCellStyle = dataGridViewCellStyle8;
            this.DiscAmt.HeaderText = "DiscAmt";
            this.DiscAmt.Name = "DiscAmt";
            this.DiscAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.DiscAmt.Width = 70;
            // 
            // BalanceAmt
            // 
            this.BalanceAmt.DataPropertyName = "Balanceamt";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.BalanceAmt.DefaultCellStyle = dataGridViewCellStyle9;
            this.BalanceAmt.HeaderText = "BalanceAmt";
            this.BalanceAmt.Name = "BalanceAmt";
            this.BalanceAmt.ReadOnly = true;
            this.BalanceAmt.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.BalanceAmt.Width = 82;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new Point(678, 587);
            this.label4.Name = "label4";
            this.label4.Size = new Size(31, 13);
            this.label4.TabIndex = 283;
            this.label4.Text = "Total";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtTotalRtpAmt
            // 
            this.txtTotalRtpAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRtpAmt.Location = new Point(713, 583);
            this.txtTotalRtpAmt.Name = "txtTotalRtpAmt";
            this.txtTotalRtpAmt.ReadOnly = true;
            this.txtTotalRtpAmt.Size = new Size(80, 20);
            this.txtTotalRtpAmt.TabIndex = 282;
            this.txtTotalRtpAmt.TabStop = false;
            this.txtTotalRtpAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTotalDiscAmt
            // 
            this.txtTotalDiscAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDiscAmt.Location = new Point(793, 583);
            this.txtTotalDiscAmt.Name = "txtTotalDiscAmt";
            this.txtTotalDiscAmt.ReadOnly = true;
            this.txtTotalDiscAmt.Size = new Size(70, 20);
            this.txtTotalDiscAmt.TabIndex = 284;
            this.txtTotalDiscAmt.TabStop = false;
            this.txtTotalDiscAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtTotalAmt
            // 
            this.txtTotalAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAmt.Location = new Point(863, 583);
            this.txtTotalAmt.Name = "txtTotalAmt";
            this.txtTotalAmt.ReadOnly = true;
            this.txtTotalAmt.Size = new Size(80, 20);
            this.txtTotalAmt.TabIndex = 285;
            this.txtTotalAmt.TabStop = false;
            this.txtTotalAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // dtpRcptDate
            // 
            this.dtpRcptDate.CustomFormat = "dd/MM/yyyy";
            this.dtpRcptDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dtpRcptDate.Format = DateTimePickerFormat.Custom;
            this.dtpRcptDate.Location = new Point(413, 44);
            this.dtpRcptDate.Name = "dtpRcptDate";
            this.dtpRcptDate.Size = new Size(139, 20);
            this.dtpRcptDate.TabIndex = 16;
            // 
            // txtChequeno
            // 
            this.txtChequeno.BackColor = Color.White;
            this.txtChequeno.CharacterCasing = CharacterCasing.Upper;
            this.txtChequeno.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtChequeno.ForeColor = Color.Blue;
            this.txtChequeno.Location = new Point(260, 44);
            this.txtChequeno.MaxLength = 35;
            this.txtChequeno.Name = "txtChequeno";
            this.txtChequeno.Size = new Size(82, 20);
            this.txtChequeno.TabIndex = 14;
            this.txtChequeno.KeyPress += new KeyPressEventHandler(this.txtChequeno_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new Point(348, 48);
            this.label6.Name = "label6";
            this.label6.Size = new Size(61, 13);
            this.label6.TabIndex = 288;
            this.label6.Text = "Cheque No";
            // 
            // btnAutoAccountHelpYN
            // 
            this.btnAutoAccountHelpYN.Location = new Point(1, 582);
            this.btnAutoAccountHelpYN.Name = "btnAutoAccountHelpYN";
            this.btnAutoAccountHelpYN.Size = new Size(156, 23);
            this.btnAutoAccountHelpYN.TabIndex = 289;
            this.btnAutoAccountHelpYN.TabStop = false;
            this.btnAutoAccountHelpYN.Text = "&Auto fill AccountCode : ON";
            this.btnAutoAccountHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoAccountHelpYN.Click += new EventHandler(this.btnAutoItemHelpYN_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.Location = new Point(431, 582);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 291;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = Color.Black;
            this.btnDelete.Location = new Point(514, 582);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 292;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = Color.Black;
            this.btnSave.Location = new Point(348, 582);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 290;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new EventHandler(this.btnSave_Enter);
            this.btnSave.Leave += new EventHandler(this.btnSave_Leave);
            // 
            // btnAutoBillnoHelpYN
            // 
            this.btnAutoBillnoHelpYN.Location = new Point(163, 582);
            this.btnAutoBillnoHelpYN.Name = "btnAutoBillnoHelpYN";
            this.btnAutoBillnoHelpYN.Size = new Size(141, 23);
            this.btnAutoBillnoHelpYN.TabIndex = 293;
            this.btnAutoBillnoHelpYN.TabStop = false;
            this.btnAutoBillnoHelpYN.Text = "Auto display &Billno : ON";
            this.btnAutoBillnoHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoBillnoHelpYN.Click += new EventHandler(this.btnAutoBillnoHelpYN_Click);
            // 
            // SalesReceipts
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new Size(963, 616);
            this.Controls.Add(this.btnAutoBillnoHelpYN);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAutoAccountHelpYN);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtChequeno);
            this.Controls.Add(this.dtpRcptDate);
            this.Controls.Add(this.txtTotalAmt);
            this.Controls.Add(this.txtTotalDiscAmt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtTotalRtpAmt);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMultiBillAmt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPymtMode);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtPymtDesc);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.txtReceiptno);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Location = new Point(1, 51);
            this.Name = "SalesReceipts";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Sales Receipts";
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region InitDataGridView1
        /// <summary>
        /// Builds a grid source with v_maxrows empty rows, because the grid does not let the user
        /// add rows through the data source here and entry happens in place.
        /// </summary>
        DataTable InitDataGridView1()
        {
            // Column names and types match the grid's bound columns. Dates are DateTime and all
            // amounts are decimal.
            DataTable table = new DataTable();
            table.Columns.Add("accountcode", typeof(string));
            table.Columns.Add("accountname", typeof(string));
            table.Columns.Add("billno", typeof(string));
            table.Columns.Add("transdate", typeof(DateTime));
            table.Columns.Add("billamt", typeof(decimal));
            table.Columns.Add("payedamt", typeof(decimal));
            table.Columns.Add("receiptamt", typeof(decimal));
            table.Columns.Add("discamt", typeof(decimal));
            table.Columns.Add("balanceamt", typeof(decimal));
            // Every blank row has null cells. RowCalculations and the save loop skip it because
            // its bill number is empty.
            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow row = table.NewRow();
                table.Rows.Add(row);
            }
            return table;
        }
        #endregion


        #region Reset

        /// <summary>
        /// Clears the form to a new receipt and resets x_Recno to 0, so the next save inserts.
        /// </summary>
        private void Reset()
        {
            // Resets the mode first, so anything saved after a reset is inserted under a newly
            // fetched number.
            x_Recno = 0;
            // With the flag off, CellEnter ignores the cell changes that rebinding the grid may
            // cause, until the grid actually gets focus.
            _DataGridActive = false;
            dataGridView1.DataSource = InitDataGridView1();
            // CASH is the default payment account here, in the designer and as the save fallback
            // for an empty field.
            txtPymtMode.Text = "CASH";
            txtPymtDesc.Text = string.Empty;
            // Clearing the lump sum keeps CellEndEdit from spreading an old amount over the bills
            // of a new receipt.
            txtMultiBillAmt.Text = string.Empty;
            txtChequeno.Text = string.Empty;
            txtTotalRtpAmt.Text = string.Empty;
            txtTotalDiscAmt.Text = string.Empty;
            // The two date pickers are left alone, so a new receipt keeps the dates of the
            // previous one.
            txtTotalAmt.Text = string.Empty;
        }

        #endregion

        #region NextReceiptno

        /// <summary>
        /// Returns an empty string when no number comes back for the financial year.
        /// </summary>
        string NextReceiptno()
        {
            DataTable dt = new DataTable();
            // Sets FY on the shared Property object, so later lookups see the current financial
            // year too.
            Property.FY = MyGlobals.G_FY;
            dt = ObjSml.SalesReceipts_NextReceiptno(Property);
            if (dt.Rows.Count > 0)
            {
                // Only the RECEIPTNO column of the first row is read. Any other rows are ignored.
                return dt.Rows[0]["RECEIPTNO"].ToString();
            }
            else
            {
                return string.Empty;
            }

        }
        #endregion

        #region Receiptno

        private void txtReceiptno_Enter(object sender, EventArgs e)
        {
            // _CalledRoutine suppresses the reset. Otherwise every entry into the receipt number
            // clears the form and proposes the next number.
            if (!_CalledRoutine)
            {
                Reset();
                txtReceiptno.Text = NextReceiptno();
                // Sends End so the caret sits after the proposed number, ready for the user to
                // edit it.
                SendKeys.Send("{End}");
            }

        }

        /// <summary>
        /// Looks up the typed number. When it is found, the form switches to update mode (x_Recno
        /// 1) and fills header and grid.
        /// </summary>
        private void txtReceiptno_Leave(object sender, EventArgs e)
        {
            // Insert mode is assumed until the lookup finds a row. A typed number that is not
            // found is therefore replaced by NextReceiptno when it is saved.
            x_Recno = 0;
            Property.FY = MyGlobals.G_FY;
            Property.RECEIPTNO = txtReceiptno.Text;
            // Tables[0] holds the single header row and Tables[1] the bill detail rows.
            DataSet ds = ObjSml.SalesReceipts_ReceiptDetails(Property);
            if (ds.Tables[0].Rows.Count > 0)
            {
                x_Recno = 1;
                // Assigning through Text makes the picker parse the stored value as a string.
                dtpTransdate.Text = ds.Tables[0].Rows[0]["transdate"].ToString();
                txtPymtMode.Text = ds.Tables[0].Rows[0]["pymtmode"].ToString();
                txtMultiBillAmt.Text = ds.Tables[0].Rows[0]["multibillamt"].ToString();
                txtChequeno.Text = ds.Tables[0].Rows[0]["chequeno"].ToString();
                // The cheque receipt date is set only when stored, and otherwise keeps its
                // previous value.
                if (ds.Tables[0].Rows[0]["ChequeRcptDate"].ToString().Length!=0)
                dtpRcptDate.Text = ds.Tables[0].Rows[0]["ChequeRcptDate"].ToString();

                // With no detail rows, the grid keeps the blank rows that Reset gave it when the
                // field was entered.
                if (ds.Tables[1].Rows.Count > 0)
                {
                    // Loaded detail rows are padded with blank rows up to v_maxrows. When there
                    // are already v_maxrows or more, 5 blank rows are added instead. For example,
                    // 12 loaded rows get 38 blanks and 60 rows get 5.
                    v_Count = ds.Tables[1].Rows.Count < v_maxrows ? v_maxrows - ds.Tables[1].Rows.Count : 5;
                    for (int i = 0; i < v_Count; i++) ds.Tables[1].Rows.Add();

                    dataGridView1.DataSource = ds.Tables[1];
                    // Fills the balances and the three totals from the loaded amounts. It also
                    // clears the lump sum box if the loaded receipt has no receipt or discount
                    // left.
                    RowCalculations();
                }
                // Five tabs move focus past the header fields after an existing receipt is loaded.
                SendKeys.Send("{tab 5}");
            }
        }


        #endregion

        #region PymtMode

        /// <summary>
        /// F1 opens the account list for the payment mode. Escape closes the whole form.
        /// </summary>
        private void txtPymtMode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                DisplayAccountList();
            else if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// ActiveControl decides the seed text and the filter. The payment mode field passes its
        /// own text, and any other control, in practice the grid, passes the edited text of the
        /// current cell.
        /// </summary>
        void DisplayAccountList()
        {
            // The list is filtered by a different set of codes depending on whether the payment
            // mode field or the grid asked for it.
            var a = new Help_Accounts(this.ActiveControl.Name == "txtPymtMode" ? txtPymtMode.Text : dataGridView1.CurrentCell.EditedFormattedValue.ToString(), this.ActiveControl.Name == "txtPymtMode" ? "100201,100202" : "100206");
            // The choice is read in the Closing handler, while the dialog is still the sender, and
            // ShowDialog blocks until it has run.
            a.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            a.ShowDialog();
        }

        /// <summary>
        /// Only an ENTER or DOUBLECLICK close counts as a choice. Any other close leaves the field
        /// and the grid as they were.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            var a = (Help_Accounts)sender;

            if (a.v_KeyPressed == "ENTER" || a.v_KeyPressed == "DOUBLECLICK")
            {
                if (this.ActiveControl.Name == "txtPymtMode")
                    txtPymtMode.Text = a.v_AccountCode;
                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "AccountCode")
                {
                    // F2 puts the cell into edit mode so that the assigned code goes through
                    // end-of-edit and the lookup runs.
                    SendKeys.Send("{F2}");
                    dataGridView1.CurrentRow.Cells["ACCOUNTCODE"].Value = a.v_AccountCode;
                }
                // The Tab leaves the field or cell, so the Leave handler or CellEndEdit checks the
                // chosen code and fills in its name.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Runs only for a non-empty code. An empty field is saved as CASH by WriteSalesReceipt.
        /// </summary>
        private void txtPymtMode_Leave(object sender, EventArgs e)
        {

            if (!string.IsNullOrEmpty(txtPymtMode.Text))
            {
                try
                {
                    DataTable dt = new DataTable();
                    Property.ACCOUNTCODE = txtPymtMode.Text;
                    // The lookup date is taken from the picker's text, which is shown as
                    // dd/MM/yyyy.
                    Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);
                    dt = ObjSml.Common_AccountDetails(Property);
                    DataTable dt1 = ObjSml.Accounts_OpeningBalance(Property);
                    if (dt.Rows.Count > 0)
                    {
                        // The description shows the account name even when the group check below
                        // then resets the code to CASH.
                        txtPymtDesc.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        // The group code is tested as a substring of the allowed codes run
                        // together. An account outside them is reset to CASH.
                        if (!("100201100202").Contains(dt.Rows[0]["ACTGROUPCODE"].ToString()))
                        {
                            MessageBox.Show("Only CASH/BANK transaction is allowed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtPymtMode.Text = "CASH";
                        }
                    }
                    else
                    {
                        MessageBox.Show("Invalid Account Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Shift+Tab moves focus back one field while the invalid code stays in the
                        // box.
                        SendKeys.Send("+{TAB}");
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup only shows the message. The field keeps its text.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }



        #endregion

        #region btnAutoBillnoHelpYN

        private void btnAutoItemHelpYN_Click(object sender, EventArgs e)
        {
            // The ON/OFF state lives only in the button text, which the grid handlers test with
            // Contains("ON").
            if (btnAutoAccountHelpYN.Text.Contains("ON")) btnAutoAccountHelpYN.Text = btnAutoAccountHelpYN.Text.Replace("ON", "OFF"); else btnAutoAccountHelpYN.Text = btnAutoAccountHelpYN.Text.Replace("OFF", "ON");
            // Returns focus to the grid so the toggle does not leave the user on the button.
            dataGridView1.Focus();
        }
        #endregion

        # region DisplayPulls

        /// <summary>
        /// Shows the unpaid bills of the current row's account as of the receipt date. When no bill
        /// comes back, nothing is shown.
        /// </summary>
        void DisplayPendingBills()
        {
            Property.FY = MyGlobals.G_FY;
            // BILLNO carries the exclusion list built by ExcludeBillnos, not a single bill number.
            Property.BILLNO = ExcludeBillnos();
            Property.ACCOUNTCODE=dataGridView1.CurrentRow.Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
            // The picker's Value.Date is used here, so the time of day is dropped.
            Property.XDT1 = dtpTransdate.Value.Date;
            DataTable dt = ObjSml.SalesReceipts_PendingBills(Property);
            if (dt.Rows.Count > 0)
            {
                // The second argument is the bill number already in the cell, or null when the
                // cell is blank.
                var obj = new SalesReceipts_PendingsBills(dt, dataGridView1.CurrentRow.Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length > 0 ? dataGridView1.CurrentRow.Cells["BILLNO"].EditedFormattedValue.ToString() : null);
                obj.Closing += new CancelEventHandler(ObjPendingBills_Closing);
                obj.ShowDialog();
            }

        }
        void ObjPendingBills_Closing(object sender, EventArgs e)
        {
            // Focus returns to the grid before any keys are sent, so F2 and the tabs reach the
            // grid and not the closing dialog.
            dataGridView1.Focus();
            var a = (SalesReceipts_PendingsBills)sender;

            if (a.v_KeyPressed == "ENTER" || a.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{f2}");
                // The bill number is set while the cell is in edit mode, so end-of-edit loads the
                // bill's amounts. Four tabs then move to the receipt column.
                dataGridView1.CurrentRow.Cells["BILLNO"].Value = a.v_billno;
                SendKeys.Send("{TAB 4}");
            }
        }
        #endregion

        #region RowCalculations
        /// <summary>
        /// Recomputes every bill row's balance and the three totals from the grid. It is called
        /// after amount edits, after a receipt is loaded, after the lump sum is spread and at the
        /// start of every save.
        /// </summary>
        void RowCalculations()
        {
            try
            {
                // The totals start from zero on every call, so running it again never
                // double-counts.
                v_Count = 0; x_ReceiptAmt = x_DiscAmt = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length  > 0)
                    {
                        // A blank cell counts as 0. Text that is not a number makes
                        // Convert.ToDecimal throw, and the catch below shows the error without
                        // updating the totals.
                        v_BillAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["BILLAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["BILLAMT"].EditedFormattedValue.ToString() : "0");
                        v_PayedAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["PAYEDAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["PAYEDAMT"].EditedFormattedValue.ToString() : "0");
                        v_ReceiptAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString() : "0");
                        v_DiscAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString() : "0");
                        // Balance is bill minus amount paid before minus this receipt minus
                        // discount. For example, 1000 - 300 - 500 - 50 gives 150.00. Rows with an
                        // empty bill number are skipped and keep whatever balance they show.
                        dataGridView1.Rows[i].Cells["BALANCEAMT"].Value = (v_BillAmt - v_PayedAmt - v_ReceiptAmt - v_DiscAmt).ToString("0.00");
                        x_ReceiptAmt += v_ReceiptAmt;
                        x_DiscAmt += v_DiscAmt;
              
                    }
                }
                // The lump sum is cleared when no receipt or discount is left, so a later bill
                // entry does not spread a stale amount.
                if(x_ReceiptAmt + x_DiscAmt == 0) txtMultiBillAmt.Text = string.Empty;
                // The totals are written with two decimals, and WriteSalesReceipt parses them back
                // from these boxes.
                txtTotalRtpAmt.Text = x_ReceiptAmt.ToString("0.00");
                txtTotalDiscAmt.Text = x_DiscAmt.ToString("0.00");
                txtTotalAmt.Text = (x_ReceiptAmt + x_DiscAmt).ToString("0.00");
                // Keeps x_MultiBillAmt in step with the box. This includes the zero left after the
                // box was cleared above, which is what the master row then receives.
                x_MultiBillAmt = Convert.ToDecimal(txtMultiBillAmt.Text.Trim().Length > 0 ? txtMultiBillAmt.Text : "0");
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error Occured While Calculating Row", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region btnSave

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saves in the mode held by x_Recno: 0 inserts and 1 updates.
            WriteSalesReceipt();
            // Moving focus to the receipt number raises its Enter handler. That clears the form
            // and proposes the next number, ready for another receipt.
            if (_Success && !_CalledRoutine) txtReceiptno.Focus();
        }

        #endregion

        #region btnDelete

        /// <summary>
        /// A delete zeroes every bill's receipt and discount and then saves as mode 2.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Delete this sales receipt ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                // Mode 2 makes WriteSalesReceipt reverse the old postings and rewrite only the
                // master row.
                x_Recno = 2;
                txtMultiBillAmt.Text = string.Empty;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length != 0)
                    {
                        // With every receipt and discount at 0, RowCalculations yields zero
                        // totals. Those zeros are what the master row is updated with.
                        dataGridView1.Rows[i].Cells["RECEIPTAMT"].Value = 0;
                        dataGridView1.Rows[i].Cells["DISCAMT"].Value = 0;
                    }
                }
                WriteSalesReceipt();
            }
            // Runs whatever the answer. Answering No also returns to the receipt number, which
            // clears the form.
            if (!_CalledRoutine) txtReceiptno.Focus();

        }

        #endregion

        #region WriteSalesReceipt

        void WriteSalesReceipt()
        {
            // Counts the detail rows actually written, and supplies their ordinal numbers.
            int j = 0;
            // Starts as success. Only the catch below sets it to false.
            _Success = true;
            // Totals are recalculated from the grid first, because the master row takes its
            // receipt and discount totals from the total text boxes read below.
            RowCalculations();

            // Takes a new connection object for this save. InsertLedger and InsertLedgerReverse
            // use it through the Conn field.
            Conn = MyGlobals.G_Conn(); ;
            try
            {
                Conn.Open();
                Tran = Conn.BeginTransaction();
                // x_Recno is 0 for a new receipt, 1 for one loaded from the database and 2 for a
                // delete. A new receipt takes a fresh number inside the transaction. An existing
                // one first has its earlier ledger postings reversed, so the postings below
                // replace them instead of adding to them.
                if (x_Recno == 0)
                    txtReceiptno.Text = NextReceiptno();
                else
                    InsertLedgerReverse();

                // Reads back the totals that RowCalculations just wrote, so the master row matches
                // the grid at the moment of saving.
                x_ReceiptAmt = Convert.ToDecimal(txtTotalRtpAmt.Text.Trim().Length != 0 ? txtTotalRtpAmt.Text : "0");
                x_DiscAmt = Convert.ToDecimal(txtTotalDiscAmt.Text.Trim().Length != 0 ? txtTotalDiscAmt.Text : "0");

                // Modes 1 and 2 both call the update procedure. Only a new receipt uses the insert
                // procedure.
                SqlCommand SqlCmd = new SqlCommand(x_Recno == 0 ? "SalesReceipts_InsertMaster" : "SalesReceipts_UpdateMaster", Conn);
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                SqlCmd.Parameters.Add("@P_Receiptno", SqlDbType.VarChar).Value = txtReceiptno.Text;
                SqlCmd.Parameters.Add("@P_Transdate", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
                // An empty payment field is saved as CASH. The ledger calls below still pass the
                // field's raw text.
                SqlCmd.Parameters.Add("@P_PymtMode", SqlDbType.VarChar).Value = txtPymtMode.Text.Trim().Length != 0 ? txtPymtMode.Text : "CASH";
                SqlCmd.Parameters.Add("@P_MultiBillAmt", SqlDbType.Decimal).Value = x_MultiBillAmt;
                SqlCmd.Parameters.Add("@P_Chequeno", SqlDbType.VarChar).Value = txtChequeno.Text.Trim().Length != 0 ? txtChequeno.Text : null;
                // The cheque date is always sent, even when no cheque number was entered.
                SqlCmd.Parameters.Add("@P_ChequeRcptDate", SqlDbType.DateTime).Value = dtpRcptDate.Value.Date;
                SqlCmd.Parameters.Add("@P_ReceiptAmt", SqlDbType.Decimal).Value = x_ReceiptAmt;
                SqlCmd.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = x_DiscAmt;
                SqlCmd.Parameters.Add("@P_UserID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                SqlCmd.Transaction = Tran;
                // The rows affected by the master command decide whether the details and the
                // ledger are written.
                v_Count = SqlCmd.ExecuteNonQuery();
                // A delete skips the detail rows and ledger postings, so only the master row is
                // rewritten, with zero totals. The reversal above has already removed the old
                // postings. Nothing is written below if the master procedure reports no affected
                // rows.
                if (v_Count > 0 && x_Recno != 2)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length != 0)
                        {
                            // Keeps this row's bill number for its ledger narration. The list loop
                            // further down reuses the same field.
                            v_billnos = dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString();
                            v_ReceiptAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString() : "0");
                            v_DiscAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString() : "0");
                            // A row whose receipt and discount are both zero writes no detail and
                            // no ledger line. A bill cleared on edit therefore drops out of the
                            // receipt.
                            if (v_ReceiptAmt != 0 || v_DiscAmt != 0)
                            {
                                // Each detail row gets its own command, bound to the shared
                                // connection and transaction.
                                SqlCmd = new SqlCommand("SalesReceipts_InsertDetails", Conn);
                                SqlCmd.CommandType = CommandType.StoredProcedure;
                                SqlCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                                SqlCmd.Parameters.Add("@P_Receiptno", SqlDbType.VarChar).Value = txtReceiptno.Text;
                                SqlCmd.Parameters.Add("@P_AccountCode", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
                                SqlCmd.Parameters.Add("@P_Billno", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString();
                                SqlCmd.Parameters.Add("@P_ReceiptAmt", SqlDbType.Decimal).Value = v_ReceiptAmt;
                                SqlCmd.Parameters.Add("@P_DiscAmt", SqlDbType.Decimal).Value = v_DiscAmt;
                                // Ordinal numbers run from 1 and count only the rows actually
                                // written, so skipped rows leave no gaps.
                                SqlCmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ++j;
                                SqlCmd.Transaction = Tran;
                                // Overwritten straight away by the ledger call on the next line.
                                v_Count = SqlCmd.ExecuteNonQuery();
                                // The customer account is credited with receipt plus discount for
                                // each bill. The narration names the receipt and that one bill.
                                InsertLedger(txtReceiptno.Text, dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString(), "C", v_ReceiptAmt + v_DiscAmt, "By SalesRcptno " + txtReceiptno.Text + "/" + v_billnos);
                            }
                        }
                    }
                    // When both totals are zero, the payment and discount accounts get no postings
                    // at all.
                    if (x_ReceiptAmt + x_DiscAmt != 0)
                    {
                        v_billnos = string.Empty;
                        // Collects every bill number on the grid, including rows whose amounts
                        // were zero and wrote no detail. For example, bills B1 and B2 give
                        // "B1,B2".
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length != 0)
                            {
                                if (v_billnos.Length > 0) v_billnos += ",";
                                v_billnos += dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim();
                            }
                        }
                        // The payment account is debited with the receipt total and the discount
                        // account with the discount total. Together they balance the per-bill
                        // credits above. The narration lists every bill number on the grid, comma
                        // separated.
                        InsertLedger(txtReceiptno.Text, txtPymtMode.Text, "D", x_ReceiptAmt, "By SalesRcptno " + txtReceiptno.Text + "/" + v_billnos);
                        if (x_DiscAmt != 0)
                            InsertLedger(txtReceiptno.Text, "DISCPERC", "D", x_DiscAmt, "By SalesRcptno " + txtReceiptno.Text);
                    }
                }
                // Committing makes the master, details and postings visible together.
                Tran.Commit();
            }
            catch (Exception SqlEx)
            {
                // Every command shares Tran, so a failure at any step undoes the master, the
                // details and the ledger together.
                if (Tran != null && Tran.Connection != null) Tran.Rollback();
                _Success = false;
                MessageBox.Show(SqlEx.Message, "");
            }
            finally
            {

                // Closes the connection after both a commit and a rollback.
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }
                if (_Success == true)
                {
                    // v_Count holds the result of the last command run, often a ledger insert, not
                    // the master insert. The saved message depends on that last command.
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("Receipt saved successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The update and delete messages do not depend on v_Count. They depend only on
                    // the mode.
                    if (x_Recno == 1)
                    {
                        MessageBox.Show("Receipt updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (x_Recno == 2)
                    {
                        MessageBox.Show("Receipt deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Posts one ledger line through LedgerInsert_Forward. Callers pass the receipt number as
        /// the first argument, so every posting is filed under that number as its voucher.
        /// InsertLedgerReverse later finds postings by that voucher number and the SALESRECEIPT
        /// tag.
        /// </summary>
        void InsertLedger(string v_billno, string v_AccountCode, string v_ttype, decimal v_ReceiptAmt, string v_description)
        {
            SqlCommand SqlCmd = new SqlCommand("LedgerInsert_Forward", Conn);
            SqlCmd.CommandType = CommandType.StoredProcedure;
            SqlCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            // The picker's date value is passed, so the posting date does not depend on the
            // current culture.
            SqlCmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            SqlCmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = v_billno;
            // The payment account is sent as the other side of every posting, whichever account is
            // being posted.
            SqlCmd.Parameters.Add("@P_pACCOUNTCODE", SqlDbType.VarChar).Value = txtPymtMode.Text;
            SqlCmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = v_AccountCode;
            // The type is "C" for a credit or "D" for a debit, as the callers use it.
            SqlCmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = v_ttype;
            SqlCmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = v_ReceiptAmt;
            SqlCmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = v_description;
            // Postings are marked as posted straight away, dated on the receipt date.
            SqlCmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
            SqlCmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
            // The source tag is what InsertLedgerReverse matches on, together with the voucher
            // number.
            SqlCmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "SALESRECEIPT";
            SqlCmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
            // Must be attached to the save's transaction, or a rollback would not undo this
            // posting.
            SqlCmd.Transaction = Tran;
            // Overwrites v_Count. The saved message in WriteSalesReceipt therefore reflects the
            // last posting.
            v_Count = SqlCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reverses all postings made from this screen for the current receipt number. It runs
        /// inside the same transaction as the rewrite.
        /// </summary>
        void InsertLedgerReverse()
        {

            // Both arguments must match what InsertLedger wrote, meaning the same financial year
            // and receipt number, for the old postings to be found.
            SqlCommand SqlCmd = new SqlCommand("LedgerInsert_Reverse", Conn);
            SqlCmd.CommandType = CommandType.StoredProcedure;
            SqlCmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
            SqlCmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtReceiptno.Text;
            SqlCmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "SALESRECEIPT";
            SqlCmd.Transaction = Tran;
            // The master command runs next and replaces this count.
            v_Count = SqlCmd.ExecuteNonQuery();
        }

        #endregion

        #region AUXILLARY SUBROUTINES

        /// <summary>
        /// Returns the bill numbers already on the grid for the current row's account, for
        /// DisplayPendingBills to leave out. With no such bills it returns an empty string.
        /// </summary>
        string ExcludeBillnos()
        {
            v_billnos = string.Empty;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Codes are compared as edited text with exact case. The current row matches
                // itself, so its own bill is excluded too.
                if (dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString() == dataGridView1.CurrentRow.Cells["ACCOUNTCODE"].EditedFormattedValue.ToString())
                {
                    if (dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim().Length > 0)
                    {
                        // Bill numbers are joined with quote-comma-quote, for example A1','A2. The
                        // list covers only rows with the current row's account code, so bills
                        // already on the grid for that customer are kept out of the pending list.
                        if (v_billnos.Length > 0) v_billnos += ("','");
                        v_billnos += dataGridView1.Rows[i].Cells["BILLNO"].EditedFormattedValue.ToString().Trim();
                    }
                }
            }
            return v_billnos;
        }
        #endregion

        #region dataGridView1
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            // Lets CellEnter react from now on. dataGridView1_Leave turns it off again.
            _DataGridActive = true;
            dataGridView1.Focus();
        }

        /// <summary>
        /// A double-click opens the account list on the code column. On the bill column it opens
        /// the pending bills, but only when the row already has an account code.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
                DisplayAccountList();
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "BILLNO")
            {
                if (dataGridView1.CurrentRow.Cells["accountcode"].EditedFormattedValue.ToString().Trim().Length > 0)
                    DisplayPendingBills();
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Stores the key for CellEnter and for the receipt-cell branch below. For example,
                // Tab becomes "TAB" and Shift+Tab becomes "TAB, SHIFT", so Shift+Tab never matches
                // "TAB". Down on any row but the last is caught by an empty branch, so none of the
                // later branches run for it.
                v_KeyPressed = e.KeyData.ToString().ToUpper();
                // Before the admin check, F1 on the account column opens the account list only
                // when "ADMIN" contains the user id as a substring. For other users the key falls
                // through to the later branches.
                if (e.KeyCode == Keys.F1 && ("admin").ToUpper().Contains(MyGlobals.G_USERID.ToUpper()) && (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ITEMCODE" || dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE"))
                {
                    DisplayAccountList();
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex > 0)
                {
                    // The first Escape returns to the first column of the row. A second Escape
                    // moves to Save.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                }
                else if (e.KeyCode == Keys.Escape && dataGridView1.CurrentCell.ColumnIndex == 0)
                {
                    btnSave.Focus();
                }
                else if (e.KeyCode == Keys.Down && dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
                {
                }
                else if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "BILLNO")
                {
                    // Unlike the account list, the pending-bill list opens on F1 for any user.
                    DisplayPendingBills();
                }
                else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "RECEIPTAMT" && string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()))
                {
                    // An empty receipt cell left with Tab, Enter or Right skips two cells, jumping
                    // past the discount column.
                    if (v_KeyPressed == "TAB" || v_KeyPressed == "ENTER" || v_KeyPressed == "RIGHT")
                        SendKeys.Send("{TAB 2}");
                }
            }

            catch (Exception ex)
            {
                // Any error in these branches is shown, and the key is then handled by the grid as
                // usual.
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_DataGridActive && dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
            {
                // Remembers the code when the cell is entered, so CellEndEdit can tell whether the
                // user changed it.
                o_AccoutCode = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
            }
            else if (_DataGridActive && dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "BILLNO")
            {
                // The pending-bill list opens by itself only for an empty bill cell reached by
                // something other than Up, Down, PageUp or PageDown, so moving through rows does
                // not keep popping it up.
                if (btnAutoBillnoHelpYN.Text.Contains("ON") && string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim())
                    && v_KeyPressed != "UP" && v_KeyPressed != "DOWN" && v_KeyPressed != "PAGEUP" && v_KeyPressed != "NEXT")
                {
                    DisplayPendingBills();
                }
            }
        }

        /// <summary>
        /// Reacts to the column just edited. A new account code is checked and named, a bill number
        /// is checked against the row's account and loaded, and receipt or discount edits recompute
        /// the totals.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int i;
            DataTable dt;
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
            {
                // Changing the account code clears every other cell of the row, so bill data from
                // the old account cannot stay attached to the new one.
                if (dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().ToUpper() != o_AccoutCode.ToUpper())
                {
                    // Starts at column 1, so the new code itself stays in the row.
                    for (i = 1; i < dataGridView1.Columns.Count; i++) dataGridView1.CurrentRow.Cells[i].Value = System.DBNull.Value;
                }
                // When the code matches the row above and auto fill is on, the name is copied from
                // that row instead of being looked up again.
                if (e.RowIndex > 0 &&
                    !string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["accountcode"].EditedFormattedValue.ToString().Trim()) && !string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString().Trim())
                    && btnAutoAccountHelpYN.Text.Contains("ON") && dataGridView1.Rows[e.RowIndex].Cells["accountcode"].Value == (object)dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString())
                {
                    dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dataGridView1.Rows[e.RowIndex - 1].Cells["accountname"].EditedFormattedValue.ToString();
                    // Tab moves on as soon as the name is filled in, with no extra key from the
                    // user.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    Property.FY = MyGlobals.G_FY;
                    // The cell's edited text is looked up as typed.
                    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    dt = ObjSml.Common_AccountDetails(Property);
                    if (dt.Rows.Count > 0)
                    {
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        SendKeys.Send("{TAB}");
                    }
                    else
                    {
                        MessageBox.Show("Invalid Account Code", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Starts at column 0 and wipes the whole row, including the invalid code.
                        // Shift+Tab then steps back.
                        for (i = 0; i < dataGridView1.Columns.Count; i++) dataGridView1.CurrentRow.Cells[i].Value = System.DBNull.Value;
                        SendKeys.Send("+{TAB}");
                    }
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "BILLNO")
            {
                if (string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim()))
                {
                    // An emptied bill number clears the bill columns but keeps the account code
                    // and name, which sit in columns 0 and 1.
                    for (i = 2; i < dataGridView1.Columns.Count; i++) dataGridView1.CurrentRow.Cells[i].Value = System.DBNull.Value;
                    // Shift+Tab steps back from the emptied bill cell.
                    SendKeys.Send("+{TAB}");
                }
                else
                {
                    Property.BILLNO = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    Property.RECEIPTNO = txtReceiptno.Text;
                    Property.XDT1=dtpTransdate.Value.Date;
                    // An unknown bill number returns no rows. Neither branch below then runs, and
                    // the row keeps the typed number with its previous amounts.
                    dt = ObjSml.SalesReceipts_BillDetails(Property);
                    // A bill that belongs to a different account wipes the whole row, account
                    // included.
                    if (dt.Rows.Count>0 && dt.Rows[0]["accountcode"].ToString().Trim().ToUpper() != dataGridView1.CurrentRow.Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim().ToUpper())
                    {
                        MessageBox.Show("Bill doesnot belong to "+dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].EditedFormattedValue.ToString()+".\nBill belongs to "+dt.Rows[0]["accountname"].ToString());
                        for (i = 0; i < dataGridView1.Columns.Count; i++) dataGridView1.CurrentRow.Cells[i].Value = System.DBNull.Value;
                    }
                    else  if (dt.Rows.Count > 0)
                    {
                        // The bill's stored amounts for this receipt are loaded too, so reopening
                        // a bill shows what this receipt already holds.
                        dataGridView1.CurrentRow.Cells["billamt"].Value = Convert.ToDecimal(dt.Rows[0]["billamt"].ToString());
                        // The bill date is written as dd/MM/yyyy text into a column whose data is
                        // typed as DateTime.
                        dataGridView1.CurrentRow.Cells["transdate"].Value = Convert.ToDateTime(dt.Rows[0]["transdate"].ToString()).ToString("dd/MM/yyyy");
                        dataGridView1.CurrentRow.Cells["payedamt"].Value = Convert.ToDecimal(dt.Rows[0]["payedamt"].ToString());
                        dataGridView1.CurrentRow.Cells["receiptamt"].Value = Convert.ToDecimal(dt.Rows[0]["receiptamt"].ToString());
                        dataGridView1.CurrentRow.Cells["discamt"].Value = Convert.ToDecimal(dt.Rows[0]["discamt"].ToString());
                        dataGridView1.CurrentRow.Cells["balanceamt"].Value = Convert.ToDecimal(dt.Rows[0]["balanceamt"].ToString());
                        v_BillAmt = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["BILLAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["BILLAMT"].EditedFormattedValue.ToString().Trim());
                        v_PayedAmt = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["PAYEDAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["PAYEDAMT"].EditedFormattedValue.ToString().Trim());
                        v_ReceiptAmt = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim());
                        v_BalanceAmt = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["BALANCEAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["BALANCEAMT"].EditedFormattedValue.ToString().Trim());
                        v_DiscAmt = Convert.ToDecimal(dataGridView1.CurrentRow.Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.CurrentRow.Cells["DISCAMT"].EditedFormattedValue.ToString().Trim());
                        // Reads the lump sum again here, because RowCalculations may not have run
                        // since the box was last edited.
                        x_MultiBillAmt = Convert.ToDecimal(txtMultiBillAmt.Text.Trim().Length != 0 ? txtMultiBillAmt.Text : "0");
                        // Spreading happens only when a lump sum was entered and the bill came
                        // back with no receipt and no discount. A bill that already carries
                        // amounts for this receipt keeps them.
                        if (x_MultiBillAmt != 0 && v_ReceiptAmt == 0 && v_DiscAmt == 0)
                        {
                            decimal rcptamt = 0;
                            // Discounts count as used-up lump sum along with receipts. The current
                            // row adds nothing here because its receipt and discount are zero.
                            for (i = 0; i < dataGridView1.RowCount; i++)
                            {
                                v_ReceiptAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["RECEIPTAMT"].EditedFormattedValue.ToString().Trim());
                                v_DiscAmt = Convert.ToDecimal(dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim().Length == 0 ? "0" : dataGridView1.Rows[i].Cells["DISCAMT"].EditedFormattedValue.ToString().Trim());
                                rcptamt += v_ReceiptAmt + v_DiscAmt;
                            }
                            // The lump sum is spread one bill at a time, as each bill is filled
                            // in. This bill gets what is left of the lump sum, capped at its
                            // balance. For example, with a lump sum of 1000 and 700 already spread
                            // over other rows, a balance of 500 gives 300 and a balance of 200
                            // gives 200. Once the rows already add up to 1000 or more, it gets 0.
                            v_ReceiptAmt = rcptamt < x_MultiBillAmt ? (x_MultiBillAmt - rcptamt) < v_BalanceAmt ? (x_MultiBillAmt - rcptamt) : v_BalanceAmt : 0;
                            dataGridView1.CurrentRow.Cells["RECEIPTAMT"].Value = v_ReceiptAmt.ToString("0.00");
                            // Recomputes the balances and totals now that this row has its share
                            // of the lump sum.
                            RowCalculations();
                        }
                    }
                }
            }
            // This is a substring test, so it matches both the RECEIPTAMT and DISCAMT column
            // names.
            if ("RECEIPTAMTDISCAMT".Contains(dataGridView1.Columns[e.ColumnIndex].Name.ToUpper()))
            {
                // Keeps the balance and the totals current after each receipt or discount edit.
                RowCalculations();
            }
        }

        /// <summary>
        /// Clearing the flag stops CellEnter from reacting while focus is outside the grid.
        /// </summary>
        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            _DataGridActive = false;
        }


        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Moving focus to the receipt number triggers its Enter handler, which throws away the
            // entry and proposes a new number.
            txtReceiptno.Focus();
        }

        /// <summary>
        /// Intercepts keys before the focused control sees them.
        /// </summary>
        protected override bool ProcessCmdKey(ref  Message msg, Keys keyData)
        {
            // Enter acts as Tab everywhere except on the Save button, where vf lets Enter click
            // the button.
            if (vf == false)
            {
                // Only the message's key code is compared, so modifier keys held with Enter make
                // no difference.
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    SendKeys.Send("{Tab}");
                    // Returning true stops the Enter key itself from reaching the control.
                    return true;
                }
            }
            
            // All other keys, and Enter while Save has focus, are processed normally.
            return base.ProcessCmdKey(ref  msg, keyData);
            

        }

        private void txtReceiptno_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplaySalesReceipt();
        }

        /// <summary>
        /// F1 opens the list of saved receipts. Escape closes the form, as it does in the payment
        /// mode field.
        /// </summary>
        private void txtReceiptno_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                DisplaySalesReceipt();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close(); ;
            }
        }

        void DisplaySalesReceipt()
        {
            // The list is seeded with whatever is in the receipt number field.
            var a = new Help_SalesReceipts(txtReceiptno.Text);
            a.Closing += new CancelEventHandler(ObjSalesReceipts_Closing);
            a.ShowDialog();
        }

        void ObjSalesReceipts_Closing(object sender, EventArgs e)
        {
            // Only an ENTER or DOUBLECLICK close loads a receipt. Any other close leaves the field
            // as it was.
            var a = (Help_SalesReceipts)sender;

            if (a.v_KeyPressed == "ENTER" || a.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{f2}");
                // Two tabs leave the receipt number field, so its Leave handler loads the chosen
                // receipt.
                txtReceiptno.Text = a.v_Receiptno;
                SendKeys.Send("{TAB 2}");
            }
        }

        private void txtPymtMode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccountList();
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // With auto fill on, a new empty row takes the account code of the row above. F2 first
            // puts the cell into edit mode.
            if (e.RowIndex > 0 && string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex].Cells["accountcode"].EditedFormattedValue.ToString().Trim()) && !string.IsNullOrEmpty(dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString().Trim()) && btnAutoAccountHelpYN.Text.Contains("ON"))
            {
                SendKeys.Send("{F2}");
                // The copied code goes into the cell being edited, so CellEndEdit looks it up, or
                // copies the name from the row above, when the user leaves it.
                dataGridView1.Rows[e.RowIndex].Cells["accountcode"].Value = dataGridView1.Rows[e.RowIndex - 1].Cells["accountcode"].EditedFormattedValue.ToString();
            }
        }

        /// <summary>
        /// For example, typing 12.5 is accepted, and a second point typed after it is dropped.
        /// </summary>
        private void txtMultiBillAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace (8) and a single decimal point are accepted.
            if ((!Char.IsNumber(e.KeyChar) && e.KeyChar != 8 && e.KeyChar.ToString()!=".") || (e.KeyChar.ToString() == "." && txtMultiBillAmt.Text.Contains(".")))
            {
                e.Handled = true;
            }

        }

        private void txtChequeno_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace are accepted.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                // Marking the key as handled stops the character from reaching the box.
                e.Handled = true;
            }
        }

        private void btnAutoBillnoHelpYN_Click(object sender, EventArgs e)
        {
            // Works like the account auto-fill toggle. CellEnter reads this text before opening
            // the pending-bill list by itself.
            if (btnAutoBillnoHelpYN.Text.Contains("ON")) btnAutoBillnoHelpYN.Text = btnAutoBillnoHelpYN.Text.Replace("ON", "OFF"); else btnAutoBillnoHelpYN.Text = btnAutoBillnoHelpYN.Text.Replace("OFF", "ON");
            dataGridView1.Focus();
        }

        private void btnSave_Enter(object sender, EventArgs e)
        {
            // While Save has focus, ProcessCmdKey lets Enter through so it clicks the button.
            vf = true;
        }

        private void btnSave_Leave(object sender, EventArgs e)
        {
            // Once focus leaves Save, Enter acts as Tab again.
            vf = false;
        }

    }
}
