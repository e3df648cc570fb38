namespace RenlaVel.Accounts
{
    partial class Payments
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtOpBalAmt = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ACCOUNTCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACCOUNTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.credittype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TRANSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NARRATION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.txtTotalPymtAmt = new System.Windows.Forms.TextBox();
            this.txtOpBalaAmt2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnAutoAccountHelpYN = new System.Windows.Forms.Button();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.cbPostedYN = new System.Windows.Forms.CheckBox();
            this.dtpPostedOn = new System.Windows.Forms.DateTimePicker();
            this.lblinstamt = new System.Windows.Forms.Label();
            this.lbl1timeamt = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblNarration = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOpBalAmt
            // 
            this.txtOpBalAmt.Location = new System.Drawing.Point(445, 42);
            this.txtOpBalAmt.Name = "txtOpBalAmt";
            this.txtOpBalAmt.ReadOnly = true;
            this.txtOpBalAmt.Size = new System.Drawing.Size(98, 20);
            this.txtOpBalAmt.TabIndex = 18;
            this.txtOpBalAmt.TabStop = false;
            this.txtOpBalAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(180, 42);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(265, 20);
            this.txtAccountName.TabIndex = 17;
            this.txtAccountName.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Pymt Mode";
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.BackColor = System.Drawing.Color.White;
            this.txtAccountCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountCode.Location = new System.Drawing.Point(80, 42);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(100, 20);
            this.txtAccountCode.TabIndex = 10;
            this.txtAccountCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Voucher No";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Voucher Date";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ACCOUNTCODE,
            this.ACCOUNTNAME,
            this.AMOUNT,
            this.credittype,
            this.TRANSID,
            this.NARRATION});
            this.dataGridView1.Location = new System.Drawing.Point(0, 67);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1016, 505);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // ACCOUNTCODE
            // 
            this.ACCOUNTCODE.DataPropertyName = "ACCOUNTCODE";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.ACCOUNTCODE.DefaultCellStyle = dataGridViewCellStyle1;
            this.ACCOUNTCODE.HeaderText = "AccountCode";
            this.ACCOUNTCODE.MaxInputLength = 10;
            this.ACCOUNTCODE.Name = "ACCOUNTCODE";
            this.ACCOUNTCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTCODE.Width = 80;
            // 
            // ACCOUNTNAME
            // 
            this.ACCOUNTNAME.DataPropertyName = "ACCOUNTNAME";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.ACCOUNTNAME.DefaultCellStyle = dataGridViewCellStyle2;
            this.ACCOUNTNAME.HeaderText = "AccountName";
            this.ACCOUNTNAME.Name = "ACCOUNTNAME";
            this.ACCOUNTNAME.ReadOnly = true;
            this.ACCOUNTNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTNAME.Width = 300;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "AMOUNT";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.AMOUNT.DefaultCellStyle = dataGridViewCellStyle3;
            this.AMOUNT.HeaderText = "Amount";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 80;
            // 
            // credittype
            // 
            this.credittype.DataPropertyName = "credittype";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.credittype.DefaultCellStyle = dataGridViewCellStyle4;
            this.credittype.HeaderText = "CreditType";
            this.credittype.Name = "credittype";
            this.credittype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.credittype.Width = 70;
            // 
            // TRANSID
            // 
            this.TRANSID.DataPropertyName = "TRANSID";
            this.TRANSID.HeaderText = "TransID";
            this.TRANSID.Name = "TRANSID";
            this.TRANSID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TRANSID.Width = 85;
            // 
            // NARRATION
            // 
            this.NARRATION.DataPropertyName = "NARRATION";
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.NARRATION.DefaultCellStyle = dataGridViewCellStyle5;
            this.NARRATION.HeaderText = "Narration";
            this.NARRATION.Name = "NARRATION";
            this.NARRATION.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NARRATION.Width = 340;
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.BackColor = System.Drawing.Color.White;
            this.txtVoucherNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherNo.Location = new System.Drawing.Point(80, 2);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(100, 20);
            this.txtVoucherNo.TabIndex = 2;
            this.txtVoucherNo.Click += new System.EventHandler(this.txtVoucherNo_Click);
            this.txtVoucherNo.Enter += new System.EventHandler(this.txtVoucherNo_Enter);
            this.txtVoucherNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherNo_KeyDown);
            this.txtVoucherNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVoucherNo_KeyPress);
            this.txtVoucherNo.Leave += new System.EventHandler(this.txtVoucherNo_Leave);
            this.txtVoucherNo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtVoucherNo_MouseDoubleClick);
            // 
            // txtTotalPymtAmt
            // 
            this.txtTotalPymtAmt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTotalPymtAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalPymtAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPymtAmt.ForeColor = System.Drawing.Color.Blue;
            this.txtTotalPymtAmt.Location = new System.Drawing.Point(453, 595);
            this.txtTotalPymtAmt.Name = "txtTotalPymtAmt";
            this.txtTotalPymtAmt.ReadOnly = true;
            this.txtTotalPymtAmt.Size = new System.Drawing.Size(100, 20);
            this.txtTotalPymtAmt.TabIndex = 229;
            this.txtTotalPymtAmt.TabStop = false;
            this.txtTotalPymtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOpBalaAmt2
            // 
            this.txtOpBalaAmt2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtOpBalaAmt2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtOpBalaAmt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOpBalaAmt2.ForeColor = System.Drawing.Color.Blue;
            this.txtOpBalaAmt2.Location = new System.Drawing.Point(124, 595);
            this.txtOpBalaAmt2.Name = "txtOpBalaAmt2";
            this.txtOpBalaAmt2.ReadOnly = true;
            this.txtOpBalaAmt2.Size = new System.Drawing.Size(100, 20);
            this.txtOpBalaAmt2.TabIndex = 230;
            this.txtOpBalaAmt2.TabStop = false;
            this.txtOpBalaAmt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 599);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 231;
            this.label3.Text = "Act Opening Balance";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(326, 599);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 13);
            this.label5.TabIndex = 232;
            this.label5.Text = "Total Payment Amount";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(754, 593);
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
            this.btnDelete.Location = new System.Drawing.Point(837, 593);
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
            this.btnSave.Location = new System.Drawing.Point(588, 593);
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
            // btnAutoAccountHelpYN
            // 
            this.btnAutoAccountHelpYN.Location = new System.Drawing.Point(854, 23);
            this.btnAutoAccountHelpYN.Name = "btnAutoAccountHelpYN";
            this.btnAutoAccountHelpYN.Size = new System.Drawing.Size(156, 23);
            this.btnAutoAccountHelpYN.TabIndex = 290;
            this.btnAutoAccountHelpYN.TabStop = false;
            this.btnAutoAccountHelpYN.Text = "&Auto fill AccountCode : ON";
            this.btnAutoAccountHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoAccountHelpYN.Click += new System.EventHandler(this.btnAutoAccountHelpYN_Click);
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(80, 22);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(100, 20);
            this.dtpTransdate.TabIndex = 8;
            // 
            // cbPostedYN
            // 
            this.cbPostedYN.AutoSize = true;
            this.cbPostedYN.Location = new System.Drawing.Point(187, 4);
            this.cbPostedYN.Name = "cbPostedYN";
            this.cbPostedYN.Size = new System.Drawing.Size(65, 17);
            this.cbPostedYN.TabIndex = 4;
            this.cbPostedYN.Text = "Pending";
            this.cbPostedYN.UseVisualStyleBackColor = true;
            this.cbPostedYN.CheckedChanged += new System.EventHandler(this.cbPostedYN_CheckedChanged);
            // 
            // dtpPostedOn
            // 
            this.dtpPostedOn.CustomFormat = "dd/MM/yyyy";
            this.dtpPostedOn.Enabled = false;
            this.dtpPostedOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPostedOn.Location = new System.Drawing.Point(251, 2);
            this.dtpPostedOn.Name = "dtpPostedOn";
            this.dtpPostedOn.Size = new System.Drawing.Size(100, 20);
            this.dtpPostedOn.TabIndex = 6;
            // 
            // lblinstamt
            // 
            this.lblinstamt.AutoSize = true;
            this.lblinstamt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblinstamt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblinstamt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblinstamt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblinstamt.Location = new System.Drawing.Point(747, 28);
            this.lblinstamt.Name = "lblinstamt";
            this.lblinstamt.Size = new System.Drawing.Size(32, 13);
            this.lblinstamt.TabIndex = 305;
            this.lblinstamt.Text = "0.00";
            // 
            // lbl1timeamt
            // 
            this.lbl1timeamt.AutoSize = true;
            this.lbl1timeamt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lbl1timeamt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1timeamt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lbl1timeamt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl1timeamt.Location = new System.Drawing.Point(747, 11);
            this.lbl1timeamt.Name = "lbl1timeamt";
            this.lbl1timeamt.Size = new System.Drawing.Size(32, 13);
            this.lbl1timeamt.TabIndex = 304;
            this.lbl1timeamt.Text = "0.00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label8.Location = new System.Drawing.Point(660, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 303;
            this.label8.Text = "9 - Others";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label7.Location = new System.Drawing.Point(660, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 302;
            this.label7.Text = "1 - Installment";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label6.Location = new System.Drawing.Point(660, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 301;
            this.label6.Text = "0 - OneTime ";
            // 
            // lblNarration
            // 
            this.lblNarration.AutoSize = true;
            this.lblNarration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNarration.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblNarration.Location = new System.Drawing.Point(854, 46);
            this.lblNarration.Name = "lblNarration";
            this.lblNarration.Size = new System.Drawing.Size(146, 13);
            this.lblNarration.TabIndex = 300;
            this.lblNarration.Text = "F12 - Copy last narration";
            this.lblNarration.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(671, 593);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 54;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Payments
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
            this.Controls.Add(this.lblNarration);
            this.Controls.Add(this.dtpPostedOn);
            this.Controls.Add(this.cbPostedYN);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.btnAutoAccountHelpYN);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOpBalaAmt2);
            this.Controls.Add(this.txtTotalPymtAmt);
            this.Controls.Add(this.txtOpBalAmt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVoucherNo);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(1, 51);
            this.Name = "Payments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Payments";
            this.Load += new System.EventHandler(this.Payments_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtOpBalAmt;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtVoucherNo;
        private System.Windows.Forms.TextBox txtTotalPymtAmt;
        private System.Windows.Forms.TextBox txtOpBalaAmt2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnAutoAccountHelpYN;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.CheckBox cbPostedYN;
        private System.Windows.Forms.DateTimePicker dtpPostedOn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNT;
        private System.Windows.Forms.DataGridViewTextBoxColumn credittype;
        private System.Windows.Forms.DataGridViewTextBoxColumn TRANSID;
        private System.Windows.Forms.DataGridViewTextBoxColumn NARRATION;
        private System.Windows.Forms.Label lblinstamt;
        private System.Windows.Forms.Label lbl1timeamt;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblNarration;
        private System.Windows.Forms.Button btnPrint;
    }
}
