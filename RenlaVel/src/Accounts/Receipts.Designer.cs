using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel.Accounts
{
    public class Receipts : Form
    {
        private TextBox txtOpBalAmt;
        private TextBox txtAccountName;
        private Label label4;
        private TextBox txtAccountCode;
        private Label label2;
        private DataGridView dataGridView1;
        private TextBox txtVoucherNo;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnSave;
        private TextBox txtTotalPymtAmt;
        private TextBox txtOpBalaAmt2;
        private Label label3;
        private Label label5;
        private DataGridViewTextBoxColumn ACCOUNTCODE;
        private DataGridViewTextBoxColumn ACCOUNTNAME;
        private DataGridViewTextBoxColumn AMOUNT;
        private DataGridViewTextBoxColumn CreditType;
        private DataGridViewTextBoxColumn TransID;
        private DataGridViewTextBoxColumn NARRATION;
        private DateTimePicker dtpTransdate;
        private Label label1;
        private Label lblinstamt;
        private Label lbl1timeamt;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label lblNarration;
        private Button btnPrint;
        private System.ComponentModel.IContainer components = null;
        private bool vf = false;
        private bool _success = true;
        private int x_Recno;
        private int v_Count;
        private bool v_CalledRoutine =false;
        private int v_maxrows = 30;
        private int v_StartingRownum;
        private decimal v_TransAmt;
        private decimal v_Amount;
        private DateTime v_Ltd = Convert.ToDateTime(DateTime.Today.Date);
        private string v_AccountCode = string.Empty;
        private string p_AccountCode = string.Empty;
        private string v_ButtonPressed = string.Empty;
        private string v_ProcedureName = string.Empty;
        private string v_HelpInvokedAtTextBox = string.Empty;
        private string v_LastKeyPressed = string.Empty;
        private decimal x_Amount;
        private System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection((ConfigurationManager.AppSettings["ConnectionString"]));
        private ZenviLin.SqlHelp ObjSqlHelp = new ZenviLin.SqlHelp();
        RenlaVelPal.PropertyCls Property = new RenlaVelPal.PropertyCls();
        ZenviLin.SelectFromMasterList ObjSml = new ZenviLin.SelectFromMasterList();
        SqlTransaction Tran;

        //-------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //-------------------------------------------------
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
            this.txtOpBalAmt = new TextBox();
            this.txtAccountName = new TextBox();
            this.label4 = new Label();
            this.txtAccountCode = new TextBox();
            this.label2 = new Label();
            this.dataGridView1 = new DataGridView();
            this.ACCOUNTCODE = new DataGridViewTextBoxColumn();
            this.ACCOUNTNAME = new DataGridViewTextBoxColumn();
            this.AMOUNT = new DataGridViewTextBoxColumn();
            this.CreditType = new DataGridViewTextBoxColumn();
            this.TransID = new DataGridViewTextBoxColumn();
            this.NARRATION = new DataGridViewTextBoxColumn();
            this.txtVoucherNo = new TextBox();
            this.btnCancel = new Button();
            this.btnDelete = new Button();
            this.btnSave = new Button();
            this.txtTotalPymtAmt = new TextBox();
            this.txtOpBalaAmt2 = new TextBox();
            this.label3 = new Label();
            this.label5 = new Label();
            this.dtpTransdate = new DateTimePicker();
            this.label1 = new Label();
            this.lblinstamt = new Label();
            this.lbl1timeamt = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.lblNarration = new Label();
            this.btnPrint = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOpBalAmt
            // 
            this.txtOpBalAmt.Location = new Point(450, 42);
            this.txtOpBalAmt.Name = "txtOpBalAmt";
            this.txtOpBalAmt.ReadOnly = true;
            this.txtOpBalAmt.Size = new Size(98, 20);
            this.txtOpBalAmt.TabIndex = 18;
            this.txtOpBalAmt.TabStop = false;
            this.txtOpBalAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new Point(185, 42);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new Size(265, 20);
            this.txtAccountName.TabIndex = 17;
            this.txtAccountName.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 45);
            this.label4.Name = "label4";
            this.label4.Size = new Size(60, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Pymt Mode";
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.BackColor = Color.White;
            this.txtAccountCode.CharacterCasing = CharacterCasing.Upper;
            this.txtAccountCode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountCode.Location = new Point(80, 42);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new Size(105, 20);
            this.txtAccountCode.TabIndex = 6;
            this.txtAccountCode.Text = "CASH";
            this.txtAccountCode.KeyDown += new KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Voucher No";
            // 
            // dataGridView1
            // 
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
            this.ACCOUNTCODE,
            this.ACCOUNTNAME,
            this.AMOUNT,
            this.CreditType,
            this.TransID,
            this.NARRATION});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(0, 67);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.Size = new Size(1016, 505);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += new EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // ACCOUNTCODE
            // 
            this.ACCOUNTCODE.DataPropertyName = "ACCOUNTCODE";
            dataGridViewCellStyle4.BackColor = Color.White;
            this.ACCOUNTCODE.DefaultCellStyle = dataGridViewCellStyle4;
            this.ACCOUNTCODE.HeaderText = "AccountCode";
            this.ACCOUNTCODE.MaxInputLength = 10;
            this.ACCOUNTCODE.Name = "ACCOUNTCODE";
            this.ACCOUNTCODE.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTCODE.Width = 80;
            // 
            // ACCOUNTNAME
            // 
            this.ACCOUNTNAME.DataPropertyName = "ACCOUNTNAME";
            dataGridViewCellStyle5.BackColor = Color.White;
            this.ACCOUNTNAME.DefaultCellStyle = dataGridViewCellStyle5;
            this.ACCOUNTNAME.HeaderText = "AccountName";
            this.ACCOUNTNAME.Name = "ACCOUNTNAME";
            this.ACCOUNTNAME.ReadOnly = true;
            this.ACCOUNTNAME.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTNAME.Width = 300;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "AMOUNT";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = Color.White;
            this.AMOUNT.DefaultCellStyle = dataGridViewCellStyle6;
            this.AMOUNT.HeaderText = "Amount";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 80;
            // 
            // CreditType
            // 
            this.CreditType.DataPropertyName = "CreditType";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.CreditType.DefaultCellStyle = dataGridViewCellStyle7;
            this.CreditType.HeaderText = "CreditType";
            this.CreditType.Name = "CreditType";
            this.CreditType.Resizable = DataGridViewTriState.True;
            this.CreditType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.CreditType.Width = 70;
            // 
            // TransID
            // 
            this.TransID.DataPropertyName = "TransID";
            this.TransID.HeaderText = "TransID";
            this.TransID.Name = "TransID";
            this.TransID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.TransID.Width = 85;
            // 
            // NARRATION
            // 
            this.NARRATION.DataPropertyName = "NARRATION";
            dataGridViewCellStyle8.BackColor = Color.White;
            this.NARRATION.DefaultCellStyle = dataGridViewCellStyle8;
            this.NARRATION.HeaderText = "Narration";
            this.NARRATION.Name = "NARRATION";
            this.NARRATION.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.NARRATION.Width = 340;
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.BackColor = Color.White;
            this.txtVoucherNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherNo.Location = new Point(80, 2);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new Size(105, 20);
            this.txtVoucherNo.TabIndex = 2;
            this.txtVoucherNo.Click += new EventHandler(this.txtVoucherNo_Click);
            this.txtVoucherNo.Enter += new EventHandler(this.txtVoucherNo_Enter);
            this.txtVoucherNo.KeyDown += new KeyEventHandler(this.txtVoucherNo_KeyDown);
            this.txtVoucherNo.KeyPress += new KeyPressEventHandler(this.txtVoucherNo_KeyPress);
            this.txtVoucherNo.Leave += new EventHandler(this.txtVoucherNo_Leave);
            this.txtVoucherNo.MouseDoubleClick += new MouseEventHandler(this.txtVoucherNo_MouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.Location = new Point(701, 594);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnCancel.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = Color.Black;
            this.btnDelete.Location = new Point(784, 594);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 58;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnDelete.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = Color.Black;
            this.btnSave.Location = new Point(535, 594);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 52;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new EventHandler(this.btnCancel_Enter);
            this.btnSave.KeyDown += new KeyEventHandler(this.btnSave_KeyDown);
            this.btnSave.Leave += new EventHandler(this.btnCancel_Leave);
            // 
            // txtTotalPymtAmt
            // 
            this.txtTotalPymtAmt.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTotalPymtAmt.BorderStyle = BorderStyle.FixedSingle;
            this.txtTotalPymtAmt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPymtAmt.ForeColor = Color.Red;
            this.txtTotalPymtAmt.Location = new Point(413, 596);
            this.txtTotalPymtAmt.Name = "txtTotalPymtAmt";
            this.txtTotalPymtAmt.ReadOnly = true;
            this.txtTotalPymtAmt.Size = new Size(90, 20);
            this.txtTotalPymtAmt.TabIndex = 229;
            this.txtTotalPymtAmt.TabStop = false;
            this.txtTotalPymtAmt.TextAlign = HorizontalAlignment.Right;
            // 
            // txtOpBalaAmt2
            // 
            this.txtOpBalaAmt2.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtOpBalaAmt2.BorderStyle = BorderStyle.FixedSingle;
            this.txtOpBalaAmt2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtOpBalaAmt2.ForeColor = Color.Red;
            this.txtOpBalaAmt2.Location = new Point(117, 595);
            this.txtOpBalaAmt2.Name = "txtOpBalaAmt2";
            this.txtOpBalaAmt2.ReadOnly = true;
            this.txtOpBalaAmt2.Size = new Size(100, 20);
            this.txtOpBalaAmt2.TabIndex = 230;
            this.txtOpBalaAmt2.TabStop = false;
            this.txtOpBalaAmt2.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(25, 598);
            this.label3.Name = "label3";
            this.label3.Size = new Size(89, 13);
            this.label3.TabIndex = 231;
            this.label3.Text = "Opening Balance";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(327, 599);
            this.label5.Name = "label5";
            this.label5.Size = new Size(83, 13);
            this.label5.TabIndex = 232;
            this.label5.Text = "Receipt Amount";
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Format = DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new Point(79, 22);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new Size(106, 20);
            this.dtpTransdate.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 13);
            this.label1.TabIndex = 239;
            this.label1.Text = "Voucher Date";
            // 
            // lblinstamt
            // 
            this.lblinstamt.AutoSize = true;
            this.lblinstamt.FlatStyle = FlatStyle.Popup;
            this.lblinstamt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblinstamt.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblinstamt.Location = new Point(743, 28);
            this.lblinstamt.Name = "lblinstamt";
            this.lblinstamt.Size = new Size(32, 13);
            this.lblinstamt.TabIndex = 311;
            this.lblinstamt.Text = "0.00";
            // 
            // lbl1timeamt
            // 
            this.lbl1timeamt.AutoSize = true;
            this.lbl1timeamt.FlatStyle = FlatStyle.Popup;
            this.lbl1timeamt.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl1timeamt.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbl1timeamt.Location = new Point(743, 11);
            this.lbl1timeamt.Name = "lbl1timeamt";
            this.lbl1timeamt.Size = new Size(32, 13);
            this.lbl1timeamt.TabIndex = 310;
            this.lbl1timeamt.Text = "0.00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = FlatStyle.Popup;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Location = new Point(656, 46);
            this.label8.Name = "label8";
            this.label8.Size = new Size(63, 13);
            this.label8.TabIndex = 309;
            this.label8.Text = "9 - Others";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = FlatStyle.Popup;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new Point(656, 28);
            this.label7.Name = "label7";
            this.label7.Size = new Size(87, 13);
            this.label7.TabIndex = 308;
            this.label7.Text = "1 - Installment";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = FlatStyle.Popup;
            this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label6.Location = new Point(656, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(80, 13);
            this.label6.TabIndex = 307;
            this.label6.Text = "0 - OneTime ";
            // 
            // lblNarration
            // 
            this.lblNarration.AutoSize = true;
            this.lblNarration.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblNarration.ForeColor = Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblNarration.Location = new Point(850, 46);
            this.lblNarration.Name = "lblNarration";
            this.lblNarration.Size = new Size(146, 13);
            this.lblNarration.TabIndex = 306;
            this.lblNarration.Text = "F12 - Copy last narration";
            this.lblNarration.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.ForeColor = Color.Black;
            this.btnPrint.Location = new Point(618, 594);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(75, 23);
            this.btnPrint.TabIndex = 54;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // Receipts
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new Size(1016, 630);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblinstamt);
            this.Controls.Add(this.lbl1timeamt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblNarration);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOpBalaAmt2);
            this.Controls.Add(this.txtTotalPymtAmt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtOpBalAmt);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtVoucherNo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Location = new Point(1, 51);
            this.Name = "Receipts";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Receipts";
            this.Load += new EventHandler(this.Receipts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        //-------------------------------------------------
        public Receipts()
        {
            InitializeComponent();
        }

        //----------------------------------------------------
        public Receipts(DateTime p_voucherdate,string p_voucherno,string p_accountcode,decimal p_transamt)
        {
            InitializeComponent();
            Reset();
            v_CalledRoutine = true;
            dtpTransdate.Value = p_voucherdate;
            txtVoucherNo.Text = p_voucherno; 
            p_AccountCode = p_accountcode;
            v_TransAmt = p_transamt;

            if(MyGlobals.G_READONLY)
            {
                btnSave.Enabled = false;
            }
            else
            {
                btnSave.Enabled = true;
            }
            
            SendKeys.Send("{enter 5}");
        }
        //--------------------------
        private System.Data.DataTable InitdataGridView1()
        {
            // Create new DataTable instance.
            System.Data.DataTable objTable = new System.Data.DataTable();
            // Create six new DataColumn instances and add them to the DataTable.
            DataColumn objAccountCode = new DataColumn("ACCOUNTCODE", typeof(string));
            objTable.Columns.Add(objAccountCode);
            DataColumn objAccountName = new DataColumn("ACCOUNTNAME", typeof(string));
            objTable.Columns.Add(objAccountName);
            DataColumn objAmount = new DataColumn("AMOUNT", typeof(Decimal));
            objTable.Columns.Add(objAmount);
            DataColumn objCreditType = new DataColumn("CREDITTYPE", typeof(int));
            objTable.Columns.Add(objCreditType);
            DataColumn objTransID = new DataColumn("TRANSID", typeof(string));
            objTable.Columns.Add(objTransID);
            DataColumn objNARRATION = new DataColumn("NARRATION", typeof(string));
            objTable.Columns.Add(objNARRATION);

            for (int i = 0; i < v_maxrows; i++)
            {
                DataRow row = objTable.NewRow();
                objTable.Rows.Add(row);
            }

            return objTable;
        }

        //-----------------------------------
        private void Receipts_Load(object sender, EventArgs e)
        {
            if(!v_CalledRoutine)    SendKeys.Send("{END}");
        }

        //-----------------------------
        private void Reset()
        {
            x_Recno = 0;
            dataGridView1.DataSource = InitdataGridView1();
            lblNarration.Visible = false;

            txtAccountName.Text = string.Empty;
            txtOpBalAmt.Text = string.Empty;
            txtTotalPymtAmt.Text = string.Empty;
            txtOpBalaAmt2.Text = string.Empty;
            lbl1timeamt.Text = "0.00";
            lblinstamt.Text = "0.00";

            btnSave.Enabled    = true;
            btnPrint.Enabled   = true;
            btnDelete.Enabled = false;
            btnSave.Text      = "&Save";

            dtpTransdate.Value = ((DateTime.Today < Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM)) ||
                                          (DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO)) ?
                                          Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO) : DateTime.Today);
        }

        //--------------------------
        private string NextVoucherNo()
        {
            int v_VoucherNo = 1;

            if(!v_CalledRoutine)
            {
                Property.FY = MyGlobals.G_FY;
                Property.PASSEDFROM = "RECEIPTS";

                System.Data.DataTable dtbl = new System.Data.DataTable();
                dtbl = ObjSml.Accounts_MaxVoucherNo(Property);

                if (dtbl.Rows.Count > 0)
                {
                    v_VoucherNo = Convert.ToInt32(dtbl.Rows[0]["VOUCHERNO"].ToString());

                    if (string.IsNullOrEmpty(txtAccountCode.Text.Trim()))
                    {
                        txtAccountCode.Text = "CASH";
                    }
                }
                
            }
            return v_VoucherNo.ToString();
        }

        //-------------------------------
        private void txtVoucherNo_KeyDown(object sender, KeyEventArgs e)
        {
            v_LastKeyPressed = e.KeyCode.ToString().ToUpper();

            if (e.KeyCode == Keys.F1)
            {
                DisplayVoucherList();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                v_LastKeyPressed = "UP";
                SendKeys.Send("+{tab}");
            }
            else if(e.KeyCode == Keys.Return)
            {
                v_LastKeyPressed = "ENTER";
            }
        }
        //---------------------------
        private void txtVoucherNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar!=8)
            {
                e.Handled = true;
            }
        }
        //-----------------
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
        //------------------------
        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            v_HelpInvokedAtTextBox = "txtAccountCode";
            DisplayAccounts();
        }
        //----------------------
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtAccountCode.Text))
            {
                try
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Property.FY = MyGlobals.G_FY;
                    Property.ACCOUNTCODE = txtAccountCode.Text;
                    dt = ObjSml.Common_AccountDetails(Property);

                    if (dt.Rows.Count > 0 && (dt.Rows[0]["ACTGROUPCODE"].ToString() =="100201" || dt.Rows[0]["ACTGROUPCODE"].ToString() =="100202" ))
                    {
                        txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString();
                    }
                    else
                    {
                        MessageBox.Show("Payment received can be throught 'CASH' and 'BANK' only", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        SendKeys.Send("+{TAB}");
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                MessageBox.Show("Invalid CASH/BANK code", "Mandatory field", MessageBoxButtons.OK, MessageBoxIcon.Error);
                SendKeys.Send("+{TAB}");
            }
        }
        //--------------------------
        private void dataGridView1_Enter(object sender, EventArgs e)
        {
            v_HelpInvokedAtTextBox = string.Empty;
        }
        //---------------------------
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0 && dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                v_HelpInvokedAtTextBox = string.Empty;
                DisplayAccounts();
            }
        }

        //------------------------------
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                v_HelpInvokedAtTextBox = string.Empty;
                DisplayAccounts();
                return;
            }
            else if (e.KeyCode == Keys.F3 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                AccountMaster f = new AccountMaster(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                f.ShowDialog();

            }
            else if(e.KeyCode == Keys.F12 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "NARRATION" && dataGridView1.CurrentRow.Index >0)
            {
                dataGridView1.CurrentCell.Value = dataGridView1.Rows[dataGridView1.CurrentRow.Index-1].Cells["NARRATION"].EditedFormattedValue.ToString();
                SendKeys.Send("{TAB}");
            }
            else if (e.KeyCode == Keys.Escape && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name != "ACCOUNTCODE")
            {
                dataGridView1.CurrentCell = dataGridView1["AccountCode", dataGridView1.CurrentRow.Index];
                return;
            }
            else if(e.KeyCode == Keys.Escape)
            {
                btnSave.Focus();
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "AMOUNT" )
            { 
                CalculateRows();
            }
            else if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name == "ACCOUNTCODE" && !string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
            {
                getopenings(dataGridView1.CurrentCell.EditedFormattedValue.ToString());
                
                Property.FY = MyGlobals.G_FY;
                Property.VOUCHERNO = txtVoucherNo.Text;
                Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);

                System.Data.DataTable tblList = ObjSml.Accounts_OpeningBalance(Property);
                if (tblList.Rows.Count > 0)
                {
                    txtOpBalaAmt2.Text = Math.Abs(Convert.ToDecimal(tblList.Rows[0]["OPBALAMT"].ToString())).ToString()
                                       + " " + (Convert.ToDecimal(tblList.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                }

                return;

            }
        }

        // ---------------------------
        private void getopenings(string p_accountcode)
        {
            System.Data.DataTable dtbl = new System.Data.DataTable();
            Property.FY = MyGlobals.G_FY;
            Property.VOUCHERNO = txtVoucherNo.Text;
            Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
            Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);

            dtbl = ObjSml.Accounts_OpeningBalance1TimeandInst(Property);

            if (dtbl.Rows.Count == 2)
            {
                lbl1timeamt.Text = dtbl.Rows[0]["amount"].ToString();
                lblinstamt.Text = dtbl.Rows[1]["amount"].ToString();
            }
            else if (dtbl.Rows.Count == 1 && dtbl.Rows[0]["credittype"].ToString() == "0")
            {
                lbl1timeamt.Text = dtbl.Rows[0]["amount"].ToString();
            }
            else if (dtbl.Rows.Count == 1 && dtbl.Rows[0]["credittype"].ToString() == "1")
            {
                lblinstamt.Text = dtbl.Rows[0]["amount"].ToString();
            }
        }
        //----------------------------------------
        private void InitDataGridView1Row()
        {
            for(int i=0; i< dataGridView1.ColumnCount; i++)
            {
                dataGridView1.CurrentRow.Cells[i].Value = DBNull.Value;
            }
        }

        //-----------------------------
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode
                    && dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length == 0)
                {
                    if(dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "ACCOUNTCODE")
                    { 
                        InitDataGridView1Row();
                        SendKeys.Send("+{TAB}");
                    }
                }
                else if (dataGridView1.CurrentCell.EditedFormattedValue.ToString() != v_AccountCode
                         && v_AccountCode.Length != 0)
                {
                    dataGridView1.CurrentRow.Cells["AccountName"].Value = DBNull.Value;
                }


                if (!string.IsNullOrEmpty(dataGridView1.CurrentCell.EditedFormattedValue.ToString()))
                {
                    DataTable dt = new DataTable();
                    DataTable dtl = new DataTable();

                    Property.FY = MyGlobals.G_FY;
                    Property.ACCOUNTCODE = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                    Property.XDT1 = Convert.ToDateTime(dtpTransdate.Text);

                    dt = ObjSml.Common_AccountDetails(Property);
                    dtl = ObjSml.Accounts_OpeningBalance(Property);

                    if (dt.Rows.Count > 0)
                    {
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dt.Rows[0]["ACCOUNTNAME"].ToString();
                        dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value = dataGridView1.CurrentRow.Cells["ACCOUNTNAME"].Value + dt.Rows[0]["ADDRESS1"].ToString();

                        if (dtl.Rows.Count > 0) txtOpBalaAmt2.Text = Math.Abs(Convert.ToDecimal(dtl.Rows[0]["OPBALAMT"].ToString())).ToString()
                                                         + " " + (Convert.ToDecimal(dtl.Rows[0]["OPBALAMT"].ToString()) < 0 ? "Cr" : "Dr");
                            
                        SendKeys.Send("{TAB}");
                    }
                    else
                    {
                        MessageBox.Show("Invalid account code", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        SendKeys.Send("+{TAB}");
                        dataGridView1.CurrentCell.Value = DBNull.Value;
                    }
                }
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name == "AMOUNT")
            {
                dataGridView1.CurrentCell.Value = Convert.ToDecimal((dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "0.00")).ToString("0.00");
                CalculateRows();
            }
            else if (dataGridView1.Columns[e.ColumnIndex].Name.ToUpper() == "CREDITTYPE")
            {
                v_Count = Convert.ToInt32((dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "9"));
                if (!(v_Count == 0 || v_Count == 1 || v_Count == 9))   dataGridView1.CurrentCell.Value = 9;
                
                if (dataGridView1.CurrentRow.Cells["Narration"].EditedFormattedValue.ToString().Trim().Length == 0 && v_Count !=9 )
                {
                        dataGridView1.CurrentRow.Cells["Narration"].Value = "By " + (v_Count == 0 ? " 1Time Receipt" : "Installment Receipt");
                }
            }
        }

        //-----------------------------
        private void CalculateRows()
        {
            x_Amount = 0;

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (!string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                {
                    x_Amount = x_Amount + Convert.ToDecimal(dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0.00");
                }

            }

            txtTotalPymtAmt.Text = x_Amount.ToString("0.00");
        }

        //------------------------------
        private bool WriteReceipts()
        {
            _success = true;
            int ordNo = 0;

            try
            {
                Conn.Open();
                Tran = Conn.BeginTransaction();

                if (x_Recno != 0)
                {
                    SqlCommand cmd1 = new SqlCommand("LedgerInsert_Reverse", Conn);
                    cmd1.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd1.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                    cmd1.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                    cmd1.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "RECEIPTS";
                    cmd1.Transaction = Tran;
                    v_Count = cmd1.ExecuteNonQuery();
                }


                if (x_Recno == 0 || x_Recno == 1)
                {
                    if (x_Recno == 0) txtVoucherNo.Text = NextVoucherNo();
                        
                    
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (string.IsNullOrEmpty(dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString().Trim()))
                        {
                            continue; 
                        }
                        v_Amount = Convert.ToDecimal(dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["AMOUNT"].EditedFormattedValue.ToString() : "0");
                        if (v_Amount == 0) continue;

                        //to credit customer
                        SqlCommand cmd = new SqlCommand("LedgerInsert_Forward", Conn);
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text);
                        cmd.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                        cmd.Parameters.Add("@P_PACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                        cmd.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["ACCOUNTCODE"].EditedFormattedValue.ToString();
                        cmd.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = "C";
                        cmd.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString() : "9");
                        cmd.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = (v_Amount != 0 ? v_Amount : 0);
                        cmd.Parameters.Add("@P_TRANSID", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString() : null);
                        cmd.Parameters.Add("@P_ACCOUNTCODE2", SqlDbType.VarChar).Value = txtAccountCode.Text;
                        cmd.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString() : null);
                        cmd.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
                        cmd.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date;
                        cmd.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "RECEIPTS";
                        cmd.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = (++ordNo); 
                        cmd.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                        cmd.Transaction = Tran;
                        v_Count = cmd.ExecuteNonQuery();

                        // to debit CASH/BANK
                        SqlCommand cmd1 = new SqlCommand("LedgerInsert_Forward", Conn);
                        cmd1.CommandType = CommandType.StoredProcedure;
                        cmd1.Parameters.Add("@P_FY", SqlDbType.VarChar).Value = MyGlobals.G_FY;
                        cmd1.Parameters.Add("@P_TRANSDATE", SqlDbType.DateTime).Value = Convert.ToDateTime(dtpTransdate.Text).ToString("dd/MM/yyyy");
                        cmd1.Parameters.Add("@P_VOUCHERNO", SqlDbType.VarChar).Value = txtVoucherNo.Text;
                        cmd1.Parameters.Add("@P_PACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                        cmd1.Parameters.Add("@P_ACCOUNTCODE", SqlDbType.VarChar).Value = txtAccountCode.Text;
                        cmd1.Parameters.Add("@P_TTYPE", SqlDbType.VarChar).Value = "D";
                        cmd1.Parameters.Add("@P_CREDITTYPE", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["CREDITTYPE"].EditedFormattedValue.ToString() : "9");
                        cmd1.Parameters.Add("@P_AMOUNT", SqlDbType.Decimal).Value = (v_Amount != 0 ? v_Amount : 0);
                        cmd1.Parameters.Add("@P_TRANSID", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["TRANSID"].EditedFormattedValue.ToString() : null);
                        cmd1.Parameters.Add("@P_ACCOUNTCODE2", SqlDbType.VarChar).Value = txtAccountCode.Text;
                        cmd1.Parameters.Add("@P_NARRATION", SqlDbType.VarChar).Value = (dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.Rows[i].Cells["NARRATION"].EditedFormattedValue.ToString() : null);
                        cmd1.Parameters.Add("@P_POSTEDYN", SqlDbType.VarChar).Value = "Y";
                        cmd1.Parameters.Add("@P_POSTEDON", SqlDbType.DateTime).Value = dtpTransdate.Value.Date; 
                        cmd1.Parameters.Add("@P_PASSEDFROM", SqlDbType.VarChar).Value = "RECEIPTS";
                        cmd1.Parameters.Add("@P_Ordinalno", SqlDbType.Int).Value = ordNo;
                        cmd1.Parameters.Add("@P_USERID", SqlDbType.VarChar).Value = MyGlobals.G_USERID;
                        cmd1.Transaction = Tran;
                        v_Count = cmd1.ExecuteNonQuery();
                    }
                }

                Tran.Commit();

                // --------------------------------
                // SAVE THE LAST ENTRY DATE IN REGISTRY
                //----------------------------------
                DateTime v_Ltd = Convert.ToDateTime("1999/01/01");
                Microsoft.Win32.RegistryKey sKey;
                sKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                if (sKey != null)
                {
                    v_Ltd = Convert.ToDateTime(sKey.GetValue("LastRunDate").ToString());
                    if (dtpTransdate.Value.Date >= v_Ltd)
                    {
                        sKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\MICROSOFT\\PathFinders");
                        sKey.SetValue("LastRunDate", dtpTransdate.Value.Date.ToString("yyyy-MM-dd hh:mm:ss tt"));
                    }
                    sKey.Close();
                }


            }
            catch (Exception ex)
            {
                if (Tran != null && Tran.Connection != null) Tran.Rollback();
                _success = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Conn.Close();
            }


            return _success;
        }
        //------------------
        private void btnCancel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }
        //---------------------
        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }

        //--------------------
        private void btnDelete_Click(object sender, EventArgs e)
        {
        }

        //----------------------------
        private void btnSave_Click(object sender, EventArgs e)
        {
            CalculateRows();
            if( (WriteReceipts()) )
            {
                PrintVoucher();
            }
            else
            {
                return;
            }
           
            if (!v_CalledRoutine)
            {
                txtVoucherNo.Focus();
            }
            else
                this.Close();
        }

        //-----------------------
        private void btnSave_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
        }

        //----------------------
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if(e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{TAB}");
            }
            else if(e.KeyCode == Keys.F1)
            {
                v_HelpInvokedAtTextBox = "txtAccountCode";
                DisplayAccounts();
            }
        }

        //----------------------------
        private void DisplayVoucherList()
        {
          
            if (dtpTransdate.Focused.ToString().ToUpper() == "TRUE")
            {
                v_HelpInvokedAtTextBox = "VOUCHERDATE";
            }
            else if (txtVoucherNo.Focused.ToString().ToUpper() == "TRUE")
            {
                v_HelpInvokedAtTextBox = "VOUCHERNO";
            }
            else
            {
                v_HelpInvokedAtTextBox = string.Empty;
            }
            Help_AccountVoucherList objVoucherList = new Help_AccountVoucherList("RECEIPTS");
            objVoucherList.Closing += new CancelEventHandler(objVoucherList_Closing);
            objVoucherList.ShowDialog();
        }

        //--------------------------------
        protected void objVoucherList_Closing(object sender, EventArgs e)
        {
            Help_AccountVoucherList f = (Help_AccountVoucherList)sender;

            if (f.v_KeyPressed == "ENTER" || f.v_KeyPressed == "DOUBLECLICK")
            {
                dtpTransdate.Text = f._voucharDate.ToString("dd/MM/yyyy");
                txtVoucherNo.Text = f.v_VoucherNo;
                if(v_HelpInvokedAtTextBox == "VOUCHERDATE")    SendKeys.Send("{tab 4}");
                else
                SendKeys.Send("{tab 3}");
            }
            else
                v_HelpInvokedAtTextBox = string.Empty;
        }

        //-------------------------
        private void txtVoucherNo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayVoucherList();
        }

        //----------------------------
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            string rowNumber = (e.RowIndex + 1).ToString();
            while (rowNumber.Length < dataGridView1.RowCount.ToString().Length) rowNumber = "0" + rowNumber;

            SizeF size = e.Graphics.MeasureString(rowNumber, this.Font);
            if (dataGridView1.RowHeadersWidth < (int)(size.Width + 20)) dataGridView1.RowHeadersWidth = (int)(size.Width + 20);

            Brush b = SystemBrushes.ControlText;
            e.Graphics.DrawString(rowNumber, this.Font, b, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + ((e.RowBounds.Height - size.Height) / 2));
        }

        //-------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                dtpTransdate.Focus();
                SendKeys.Send("{tab}{END}");
            }
            else
                this.Close();
        }

        //-----------------------------
        private void DisplayAccounts()
        {
            Help_Accounts f = new Help_Accounts((v_HelpInvokedAtTextBox =="txtAccountCode" ? txtAccountCode.Text : dataGridView1.CurrentCell.EditedFormattedValue.ToString()), 
                                                (v_HelpInvokedAtTextBox == "txtAccountCode" ? "100201,100202" : null));
            f.Closing += new CancelEventHandler(objAccountHelpList_Closing);
            f.ShowDialog();

            
        }
        //------------------------------------------------
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts f = (Help_Accounts)sender;

            if (f.v_KeyPressed == "ENTER" || f.v_KeyPressed == "DOUBLECLICK")
            {
                SendKeys.Send("{F2}");
                if (v_HelpInvokedAtTextBox == "txtAccountCode") txtAccountCode.Text = f.v_AccountCode; else dataGridView1.CurrentCell.Value = f.v_AccountCode;

                SendKeys.Send("{TAB}");
            }
        }

        //-------------------- 
        private void txtVoucherNo_Click(object sender, EventArgs e)
        {
            dataGridView1.DataSource = InitdataGridView1();
            if (!v_CalledRoutine)
            {
                txtVoucherNo.Text = NextVoucherNo();
                SendKeys.Send("{end}");
            }
        }

        //--------------------------------
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if(dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() !="NARRATION")
            {
                lblNarration.Visible = false;
            }
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper().Contains("ACCOUNTCODE"))
            {
                v_AccountCode = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                txtOpBalaAmt2.Text = string.Empty;
            }
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "CREDITTYPE")
            {
                v_Count = Convert.ToInt32((dataGridView1.CurrentCell.EditedFormattedValue.ToString().Trim().Length != 0 ? dataGridView1.CurrentCell.EditedFormattedValue.ToString() : "9"));
                if (!(v_Count == 0 || v_Count == 1))    dataGridView1.CurrentCell.Value = 9;
            }
            else if (e.RowIndex > 0 && dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "NARRATION")
            {
                lblNarration.Visible = true;
            }
        }

        //------------------------------------------
        private void txtVoucherNo_Leave(object sender, EventArgs e)
        {
            x_Recno = 0;
            v_StartingRownum = 0; // to ensure that no row is selected initially 

            DataSet dsDocDetails = new DataSet();

            Property.FY = MyGlobals.G_FY;
            Property.VOUCHERNO = txtVoucherNo.Text;
            Property.PASSEDFROM = "RECEIPTS";
            Property.TTYPE = "C";

            dsDocDetails = ObjSml.Accounts_VoucherDetails(Property);

            if (dsDocDetails.Tables.Count > 1 && dsDocDetails.Tables[0].Rows.Count > 0)
            {
                x_Recno = 1;
                txtAccountCode.Text = dsDocDetails.Tables[0].Rows[0]["PACCOUNTCODE"].ToString();
                dtpTransdate.Text = Convert.ToDateTime(dsDocDetails.Tables[0].Rows[0]["TRANSDATE"].ToString()).ToString("dd/MM/yyyy");

                if (dsDocDetails.Tables[1].Rows.Count > 0)
                {

                    if (!string.IsNullOrEmpty(p_AccountCode))
                    {
                        for (int i = 0; i < dsDocDetails.Tables[1].Rows.Count; i++)
                        {
                            if (dsDocDetails.Tables[1].Rows[i]["AccountCode"].ToString() == p_AccountCode
                                  && Convert.ToDecimal(dsDocDetails.Tables[1].Rows[i]["AMOUNT"].ToString()) == v_TransAmt)
                            {
                                v_StartingRownum = i;
                                break;
                            }
                        }
                    }
                    v_Count = (dsDocDetails.Tables[1].Rows.Count < v_maxrows ? v_maxrows - dsDocDetails.Tables[1].Rows.Count : 1);
                    for (int i = 0; i < v_Count; i++)
                    {
                        dsDocDetails.Tables[1].Rows.Add();
                    }

                    dataGridView1.DataSource = dsDocDetails.Tables[1];
                    if (v_CalledRoutine && v_StartingRownum != 0)
                    {
                        dataGridView1.FirstDisplayedScrollingRowIndex = v_StartingRownum;
                        dataGridView1.CurrentCell = dataGridView1[0, (v_StartingRownum == 0 ? dataGridView1.Rows.Count - 1 : v_StartingRownum)];
                        dataGridView1.Columns["Amount"].Selected = true;
                    }
                }

                btnSave.Text   = "&Update";
                btnDelete.Enabled = true;

            }

            CalculateRows();

            if (MyGlobals.G_READONLY)
            {
                btnSave.Enabled   = false;
                btnDelete.Enabled = false;
            }
        }

        //-----------------------------
        private void txtVoucherNo_Enter(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                Reset();
                txtVoucherNo.Text = NextVoucherNo();
                SendKeys.Send("{end}");
            }
        }

        //-----------------------------
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Columns[dataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "CREDITTYPE"
                && dataGridView1.CurrentRow.Cells["accountcode"].EditedFormattedValue.ToString().Trim().Length == 0)
            {
                dataGridView1.CurrentRow.Cells["credittype"].Value = DBNull.Value;
                dataGridView1.CurrentRow.Cells["narration"].Value  = DBNull.Value;
            }
        }
        //----------------------
        private void PrintVoucher()
        {
            DialogResult confirm2 = MessageBox.Show("Print this voucher ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (confirm2 == DialogResult.Yes)
            {
                ReportVoucherPrintJournalContra f = new ReportVoucherPrintJournalContra(txtVoucherNo.Text, dtpTransdate.Value.Date, "RECEIPTS");
                f.ShowDialog();
            }
            else
            {
                btnCancel.PerformClick();
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            btnSave.Enabled    = false;
            btnDelete.Enabled  = false;
            btnPrint.Enabled   = false;
            PrintVoucher();
        }
    }
}
