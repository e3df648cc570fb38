namespace RenlaVel.Accounts
{
    partial class Contra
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtVoucherNo = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtAmountDebit = new System.Windows.Forms.TextBox();
            this.txtOpBalaAmt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ACCOUNTCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACCOUNTNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNTDEBIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNTCREDIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NARRATION = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtAmountCredit = new System.Windows.Forms.TextBox();
            this.lblNarration = new System.Windows.Forms.Label();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.btnPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Voucher No";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Voucher Date";
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVoucherNo.Location = new System.Drawing.Point(79, 8);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(100, 20);
            this.txtVoucherNo.TabIndex = 2;
            this.txtVoucherNo.Enter += new System.EventHandler(this.txtVoucherNo_Enter);
            this.txtVoucherNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherNo_KeyDown);
            this.txtVoucherNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVoucherNo_KeyPress);
            this.txtVoucherNo.Leave += new System.EventHandler(this.txtVoucherNo_Leave);
            this.txtVoucherNo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtVoucherNo_MouseDoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(840, 587);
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
            this.btnDelete.Location = new System.Drawing.Point(923, 587);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 58;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnDelete.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(674, 587);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 52;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnSave.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // txtAmountDebit
            // 
            this.txtAmountDebit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAmountDebit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountDebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountDebit.ForeColor = System.Drawing.Color.Blue;
            this.txtAmountDebit.Location = new System.Drawing.Point(462, 589);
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
            this.txtOpBalaAmt.ForeColor = System.Drawing.Color.Blue;
            this.txtOpBalaAmt.Location = new System.Drawing.Point(119, 589);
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
            this.label3.Location = new System.Drawing.Point(5, 593);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 231;
            this.label3.Text = "Act Opening Balance";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(326, 593);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 13);
            this.label5.TabIndex = 232;
            this.label5.Text = "Total Debit/Credit Amount";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ACCOUNTCODE,
            this.ACCOUNTNAME,
            this.TTYPE,
            this.AMOUNTDEBIT,
            this.AMOUNTCREDIT,
            this.NARRATION});
            this.dataGridView1.Location = new System.Drawing.Point(0, 60);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1016, 508);
            this.dataGridView1.TabIndex = 10;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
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
            this.ACCOUNTNAME.Width = 279;
            // 
            // TTYPE
            // 
            this.TTYPE.DataPropertyName = "TTYPE";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.TTYPE.DefaultCellStyle = dataGridViewCellStyle3;
            this.TTYPE.HeaderText = "Dr/Cr";
            this.TTYPE.MaxInputLength = 1;
            this.TTYPE.Name = "TTYPE";
            this.TTYPE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TTYPE.Width = 40;
            // 
            // AMOUNTDEBIT
            // 
            this.AMOUNTDEBIT.DataPropertyName = "AMOUNTDEBIT";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.AMOUNTDEBIT.DefaultCellStyle = dataGridViewCellStyle4;
            this.AMOUNTDEBIT.HeaderText = "DebitAmount";
            this.AMOUNTDEBIT.Name = "AMOUNTDEBIT";
            this.AMOUNTDEBIT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AMOUNTCREDIT
            // 
            this.AMOUNTCREDIT.DataPropertyName = "AMOUNTCREDIT";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.AMOUNTCREDIT.DefaultCellStyle = dataGridViewCellStyle5;
            this.AMOUNTCREDIT.HeaderText = "CreditAmount";
            this.AMOUNTCREDIT.Name = "AMOUNTCREDIT";
            this.AMOUNTCREDIT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NARRATION
            // 
            this.NARRATION.DataPropertyName = "NARRATION";
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            this.NARRATION.DefaultCellStyle = dataGridViewCellStyle6;
            this.NARRATION.HeaderText = "Narration";
            this.NARRATION.Name = "NARRATION";
            this.NARRATION.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NARRATION.Width = 334;
            // 
            // txtAmountCredit
            // 
            this.txtAmountCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtAmountCredit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAmountCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountCredit.ForeColor = System.Drawing.Color.Blue;
            this.txtAmountCredit.Location = new System.Drawing.Point(562, 589);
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
            this.lblNarration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblNarration.ForeColor = System.Drawing.Color.Blue;
            this.lblNarration.Location = new System.Drawing.Point(872, 44);
            this.lblNarration.Name = "lblNarration";
            this.lblNarration.Size = new System.Drawing.Size(121, 13);
            this.lblNarration.TabIndex = 237;
            this.lblNarration.Text = "F12 - Copy last narration";
            this.lblNarration.Visible = false;
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(79, 28);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(100, 20);
            this.dtpTransdate.TabIndex = 4;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(757, 587);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 54;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnPrint.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // Contra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1016, 630);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.lblNarration);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtAmountCredit);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOpBalaAmt);
            this.Controls.Add(this.txtAmountDebit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtVoucherNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(1, 51);
            this.Name = "Contra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Contra";
            this.Load += new System.EventHandler(this.Contra_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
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
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn TTYPE;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNTDEBIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNTCREDIT;
        private System.Windows.Forms.DataGridViewTextBoxColumn NARRATION;
        private System.Windows.Forms.TextBox txtAmountCredit;
        private System.Windows.Forms.Label lblNarration;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.Button btnPrint;
    }
}
