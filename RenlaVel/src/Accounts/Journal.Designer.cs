namespace RenlaVel.Accounts
{
    partial class Journal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
           
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource5 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.Accounts_VoucherDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetAccounts = new RenlaVel.DataSetAccounts();
            this.Accounts_VoucherDetails3BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtAmountDebit = new System.Windows.Forms.TextBox();
            this.txtOpBalaAmt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.transdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACCOUNTCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACCOUNTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNTDEBIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNTCREDIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.credittype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NARRATION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editableyn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtAmountCredit = new System.Windows.Forms.TextBox();
            this.lblNarration = new System.Windows.Forms.Label();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.lbl1timeamt = new System.Windows.Forms.Label();
            this.lblinstamt = new System.Windows.Forms.Label();
            this.accountsVoucherDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accounts_VoucherDetails2TableAdapter = new RenlaVel.DataSetAccountsTableAdapters.Accounts_VoucherDetails2TableAdapter();
            this.accountsVoucherDetails3BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.accounts_VoucherDetails3TableAdapter = new RenlaVel.DataSetAccountsTableAdapters.Accounts_VoucherDetails3TableAdapter();
            this.btnPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Accounts_VoucherDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Accounts_VoucherDetails3BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsVoucherDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsVoucherDetails3BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Accounts_VoucherDetails2BindingSource
            // 
            this.Accounts_VoucherDetails2BindingSource.DataMember = "Accounts_VoucherDetails2";
            this.Accounts_VoucherDetails2BindingSource.DataSource = this.dataSetAccounts;
            // 
            // dataSetAccounts
            // 
            this.dataSetAccounts.DataSetName = "DataSetAccounts";
            this.dataSetAccounts.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Accounts_VoucherDetails3BindingSource
            // 
            this.Accounts_VoucherDetails3BindingSource.DataMember = "Accounts_VoucherDetails3";
            this.Accounts_VoucherDetails3BindingSource.DataSource = this.dataSetAccounts;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Voucher ID";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Voucher Date";
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherNo.Location = new System.Drawing.Point(84, 9);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(100, 20);
            this.txtVoucherNo.TabIndex = 2;
            this.txtVoucherNo.Click += new System.EventHandler(this.txtVoucherNo_Click);
            this.txtVoucherNo.Enter += new System.EventHandler(this.txtVoucherNo_Enter);
            this.txtVoucherNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherNo_KeyDown);
            this.txtVoucherNo.Leave += new System.EventHandler(this.txtVoucherNo_Leave);
            this.txtVoucherNo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtVoucherNo_MouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(848, 596);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 56;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(931, 596);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 58;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnDelete.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(682, 596);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 52;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSave_KeyDown);
            this.btnSave.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // txtAmountDebit
            // 
            this.txtAmountDebit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAmountDebit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountDebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountDebit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtAmountDebit.Location = new System.Drawing.Point(469, 598);
            this.txtAmountDebit.Name = "txtAmountDebit";
            this.txtAmountDebit.ReadOnly = true;
            this.txtAmountDebit.Size = new System.Drawing.Size(100, 20);
            this.txtAmountDebit.TabIndex = 229;
            this.txtAmountDebit.TabStop = false;
            this.txtAmountDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOpBalaAmt
            // 
            this.txtOpBalaAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtOpBalaAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOpBalaAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpBalaAmt.ForeColor = System.Drawing.Color.Red;
            this.txtOpBalaAmt.Location = new System.Drawing.Point(119, 598);
            this.txtOpBalaAmt.Name = "txtOpBalaAmt";
            this.txtOpBalaAmt.ReadOnly = true;
            this.txtOpBalaAmt.Size = new System.Drawing.Size(105, 20);
            this.txtOpBalaAmt.TabIndex = 230;
            this.txtOpBalaAmt.TabStop = false;
            this.txtOpBalaAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 602);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 231;
            this.label3.Text = "Act Opening Balance";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.transdate,
            this.ACCOUNTCODE,
            this.ACCOUNTNAME,
            this.TTYPE,
            this.AMOUNTDEBIT,
            this.AMOUNTCREDIT,
            this.credittype,
            this.NARRATION,
            this.editableyn});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.Location = new System.Drawing.Point(0, 58);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView1.RowHeadersWidth = 50;
            this.dataGridView1.Size = new System.Drawing.Size(1016, 527);
            this.dataGridView1.TabIndex = 10;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            MonoGrid.TabToNextRow(this.dataGridView1);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // transdate
            // 
            this.transdate.DataPropertyName = "transdate";
            this.transdate.HeaderText = "Transdate";
            this.transdate.Name = "transdate";
            this.transdate.ReadOnly = true;
            this.transdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.transdate.Visible = false;
            // 
            // ACCOUNTCODE
            // 
            this.ACCOUNTCODE.DataPropertyName = "ACCOUNTCODE";
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            this.ACCOUNTCODE.DefaultCellStyle = dataGridViewCellStyle7;
            this.ACCOUNTCODE.HeaderText = "ACCOUNTCODE";
            this.ACCOUNTCODE.MaxInputLength = 10;
            this.ACCOUNTCODE.Name = "ACCOUNTCODE";
            this.ACCOUNTCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ACCOUNTNAME
            // 
            this.ACCOUNTNAME.DataPropertyName = "ACCOUNTNAME";
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            this.ACCOUNTNAME.DefaultCellStyle = dataGridViewCellStyle8;
            this.ACCOUNTNAME.HeaderText = "AccountName";
            this.ACCOUNTNAME.Name = "ACCOUNTNAME";
            this.ACCOUNTNAME.ReadOnly = true;
            this.ACCOUNTNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTNAME.Width = 279;
            // 
            // TTYPE
            // 
            this.TTYPE.DataPropertyName = "TTYPE";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            this.TTYPE.DefaultCellStyle = dataGridViewCellStyle9;
            this.TTYPE.HeaderText = "Dr/Cr";
            this.TTYPE.MaxInputLength = 1;
            this.TTYPE.Name = "TTYPE";
            this.TTYPE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TTYPE.Width = 40;
            // 
            // AMOUNTDEBIT
            // 
            this.AMOUNTDEBIT.DataPropertyName = "AMOUNTDEBIT";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.AMOUNTDEBIT.DefaultCellStyle = dataGridViewCellStyle10;
            this.AMOUNTDEBIT.HeaderText = "DebitAmount";
            this.AMOUNTDEBIT.Name = "AMOUNTDEBIT";
            this.AMOUNTDEBIT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AMOUNTCREDIT
            // 
            this.AMOUNTCREDIT.DataPropertyName = "AMOUNTCREDIT";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            this.AMOUNTCREDIT.DefaultCellStyle = dataGridViewCellStyle11;
            this.AMOUNTCREDIT.HeaderText = "CreditAmount";
            this.AMOUNTCREDIT.Name = "AMOUNTCREDIT";
            this.AMOUNTCREDIT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // credittype
            // 
            this.credittype.DataPropertyName = "credittype";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.credittype.DefaultCellStyle = dataGridViewCellStyle12;
            this.credittype.HeaderText = "TransID";
            this.credittype.Name = "credittype";
            this.credittype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.credittype.Width = 50;
            // 
            // NARRATION
            // 
            this.NARRATION.DataPropertyName = "NARRATION";
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            this.NARRATION.DefaultCellStyle = dataGridViewCellStyle13;
            this.NARRATION.HeaderText = "Narration";
            this.NARRATION.Name = "NARRATION";
            this.NARRATION.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NARRATION.Width = 277;
            // 
            // editableyn
            // 
            this.editableyn.DataPropertyName = "editableyn";
            this.editableyn.HeaderText = "editableyn";
            this.editableyn.Name = "editableyn";
            this.editableyn.ReadOnly = true;
            this.editableyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.editableyn.Visible = false;
            this.editableyn.Width = 40;
            // 
            // txtAmountCredit
            // 
            this.txtAmountCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAmountCredit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountCredit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtAmountCredit.Location = new System.Drawing.Point(569, 598);
            this.txtAmountCredit.Name = "txtAmountCredit";
            this.txtAmountCredit.ReadOnly = true;
            this.txtAmountCredit.Size = new System.Drawing.Size(100, 20);
            this.txtAmountCredit.TabIndex = 235;
            this.txtAmountCredit.TabStop = false;
            this.txtAmountCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNarration
            // 
            this.lblNarration.AutoSize = true;
            this.lblNarration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNarration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblNarration.Location = new System.Drawing.Point(848, 41);
            this.lblNarration.Name = "lblNarration";
            this.lblNarration.Size = new System.Drawing.Size(146, 13);
            this.lblNarration.TabIndex = 236;
            this.lblNarration.Text = "F12 - Copy last narration";
            this.lblNarration.Visible = false;
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(84, 29);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(100, 20);
            this.dtpTransdate.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(438, 602);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 13);
            this.label4.TabIndex = 237;
            this.label4.Text = "Total";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Location = new System.Drawing.Point(672, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 296;
            this.label8.Text = "9 - Others";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(672, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 295;
            this.label7.Text = "1 - Installment";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label6.Location = new System.Drawing.Point(672, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 294;
            this.label6.Text = "0 - OneTime ";
            // 
            // reportViewer1
            // 
            reportDataSource4.Name = "DataSet1";
            reportDataSource4.Value = this.Accounts_VoucherDetails2BindingSource;
            reportDataSource5.Name = "DataSet2";
            reportDataSource5.Value = this.Accounts_VoucherDetails3BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource5);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "QuarozoApps.Accounts.ReportVoucherPrintJournalContra.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 58);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(1016, 527);
            this.reportViewer1.TabIndex = 297;
            this.reportViewer1.Visible = false;
            // 
            // lbl1timeamt
            // 
            this.lbl1timeamt.AutoSize = true;
            this.lbl1timeamt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lbl1timeamt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1timeamt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbl1timeamt.Location = new System.Drawing.Point(759, 6);
            this.lbl1timeamt.Name = "lbl1timeamt";
            this.lbl1timeamt.Size = new System.Drawing.Size(32, 13);
            this.lbl1timeamt.TabIndex = 298;
            this.lbl1timeamt.Text = "0.00";
            // 
            // lblinstamt
            // 
            this.lblinstamt.AutoSize = true;
            this.lblinstamt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblinstamt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstamt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblinstamt.Location = new System.Drawing.Point(759, 23);
            this.lblinstamt.Name = "lblinstamt";
            this.lblinstamt.Size = new System.Drawing.Size(32, 13);
            this.lblinstamt.TabIndex = 299;
            this.lblinstamt.Text = "0.00";
            // 
            // accountsVoucherDetails2BindingSource
            // 
            this.accountsVoucherDetails2BindingSource.DataMember = "Accounts_VoucherDetails2";
            this.accountsVoucherDetails2BindingSource.DataSource = this.dataSetAccounts;
            // 
            // accounts_VoucherDetails2TableAdapter
            // 
            this.accounts_VoucherDetails2TableAdapter.ClearBeforeFill = true;
            // 
            // accountsVoucherDetails3BindingSource
            // 
            this.accountsVoucherDetails3BindingSource.DataMember = "Accounts_VoucherDetails3";
            this.accountsVoucherDetails3BindingSource.DataSource = this.dataSetAccounts;
            // 
            // accounts_VoucherDetails3TableAdapter
            // 
            this.accounts_VoucherDetails3TableAdapter.ClearBeforeFill = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(765, 596);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 54;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Journal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1016, 630);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblinstamt);
            this.Controls.Add(this.lbl1timeamt);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.lblNarration);
            this.Controls.Add(this.txtAmountCredit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOpBalaAmt);
            this.Controls.Add(this.txtAmountDebit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVoucherNo);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(1, 51);
            this.Name = "Journal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Journal";
            this.Load += new System.EventHandler(this.Journal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Accounts_VoucherDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Accounts_VoucherDetails3BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsVoucherDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsVoucherDetails3BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtAmountDebit;
        private System.Windows.Forms.TextBox txtOpBalaAmt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtAmountCredit;
        private System.Windows.Forms.Label lblNarration;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Label lbl1timeamt;
        private System.Windows.Forms.Label lblinstamt;

        private int x_Recno;
        private int v_Count;
        private int v_StartingRownum;
        private bool vf = false;
        private bool v_CalledRoutine = false;
         private System.DateTime v_Transdate;
        private bool _Success = true;
        private int v_maxrows = 25;
        private decimal v_TransAmt;
        private string v_Ttype = string.Empty;
        private string v_AccountCode = string.Empty;
        private string v_AccountID2 = string.Empty;
        private decimal v_Amount;
        private decimal x_AmountDebit;
        private decimal x_AmountCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn transdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn TTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNTDEBIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNTCREDIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn credittype;
        private System.Windows.Forms.DataGridViewTextBoxColumn NARRATION;
        private System.Windows.Forms.DataGridViewTextBoxColumn editableyn;
        private System.Windows.Forms.BindingSource Accounts_VoucherDetails2BindingSource;
        private DataSetAccounts dataSetAccounts;
        private System.Windows.Forms.BindingSource Accounts_VoucherDetails3BindingSource;
        private System.Windows.Forms.BindingSource accountsVoucherDetails2BindingSource;
        private DataSetAccountsTableAdapters.Accounts_VoucherDetails2TableAdapter accounts_VoucherDetails2TableAdapter;
        private System.Windows.Forms.BindingSource accountsVoucherDetails3BindingSource;
        private DataSetAccountsTableAdapters.Accounts_VoucherDetails3TableAdapter accounts_VoucherDetails3TableAdapter;

        private string v_ButtonPressed = string.Empty;

        private string v_ProcedureName = string.Empty;

        private string v_HelpInvokedAtTextBox = string.Empty;

        private string v_LastKeyPressed = string.Empty;

        private System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings["ConnectionString"]);

        private ZenviLin.SqlHelp ObjSqlHelp = new ZenviLin.SqlHelp();

        private RenlaVelPal.PropertyCls Property = new RenlaVelPal.PropertyCls();

        private ZenviLin.SelectFromMasterList ObjSml = new ZenviLin.SelectFromMasterList();

        private System.Data.SqlClient.SqlTransaction Tran;

        private System.Windows.Forms.Button btnPrint;
    }
}
