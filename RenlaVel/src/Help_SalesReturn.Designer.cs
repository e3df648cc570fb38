namespace RenlaVel
{
    using System.Windows.Forms;
    partial class Help_SalesReturn
    {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Help_SalesReturn));
            this.txtSearchStr = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.SHOPNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BILLNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IRN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PymtType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACCOUNTCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaleAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cd1amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cessamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BillAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITCOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearchStr
            // 
            this.txtSearchStr.BackColor = System.Drawing.Color.Blue;
            this.txtSearchStr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSearchStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchStr.ForeColor = System.Drawing.Color.Yellow;
            this.txtSearchStr.Location = new System.Drawing.Point(1, 585);
            this.txtSearchStr.Name = "txtSearchStr";
            this.txtSearchStr.Size = new System.Drawing.Size(1033, 20);
            this.txtSearchStr.TabIndex = 0;
            this.txtSearchStr.TextChanged += new System.EventHandler(this.txtSearchStr_TextChanged);
            this.txtSearchStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchStr_KeyDown);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SHOPNO,
            this.BILLNO,
            this.TransDate,
            this.IRN,
            this.PymtType,
            this.ACCOUNTCODE,
            this.AccountName,
            this.CCNO,
            this.SaleAmt,
            this.discamt,
            this.cd1amt,
            this.GSTAMT,
            this.Cessamt,
            this.BillAmt,
            this.ITCOUNT});
            this.dataGridView1.Location = new System.Drawing.Point(1, 1);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1033, 583);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dgvSalesMasterList_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSalesMasterList_KeyDown);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvSalesMasterList_MouseDoubleClick);
            // 
            // SHOPNO
            // 
            this.SHOPNO.DataPropertyName = "SHOPNO";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SHOPNO.DefaultCellStyle = dataGridViewCellStyle2;
            this.SHOPNO.HeaderText = "Shop";
            this.SHOPNO.Name = "SHOPNO";
            this.SHOPNO.ReadOnly = true;
            this.SHOPNO.Visible = false;
            this.SHOPNO.Width = 35;
            // 
            // BILLNO
            // 
            this.BILLNO.DataPropertyName = "Billno";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BILLNO.DefaultCellStyle = dataGridViewCellStyle3;
            this.BILLNO.HeaderText = "BillNo";
            this.BILLNO.Name = "BILLNO";
            this.BILLNO.ReadOnly = true;
            this.BILLNO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BILLNO.Width = 75;
            // 
            // TransDate
            // 
            this.TransDate.DataPropertyName = "TransDate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.TransDate.HeaderText = "BillDate";
            this.TransDate.Name = "TransDate";
            this.TransDate.ReadOnly = true;
            this.TransDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TransDate.Width = 75;
            // 
            // IRN
            // 
            this.IRN.DataPropertyName = "IRN";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.IRN.DefaultCellStyle = dataGridViewCellStyle5;
            this.IRN.HeaderText = "IRN";
            this.IRN.Name = "IRN";
            this.IRN.ReadOnly = true;
            this.IRN.Width = 30;
            // 
            // PymtType
            // 
            this.PymtType.DataPropertyName = "PymtType";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PymtType.DefaultCellStyle = dataGridViewCellStyle6;
            this.PymtType.HeaderText = "PymtType";
            this.PymtType.Name = "PymtType";
            this.PymtType.ReadOnly = true;
            this.PymtType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PymtType.Width = 55;
            // 
            // ACCOUNTCODE
            // 
            this.ACCOUNTCODE.DataPropertyName = "AccountCode";
            this.ACCOUNTCODE.DefaultCellStyle = dataGridViewCellStyle7;
            this.ACCOUNTCODE.HeaderText = "AccountCode";
            this.ACCOUNTCODE.Name = "ACCOUNTCODE";
            this.ACCOUNTCODE.ReadOnly = true;
            this.ACCOUNTCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ACCOUNTCODE.Width = 80;
            // 
            // AccountName
            // 
            this.AccountName.DataPropertyName = "AccountName";
            this.AccountName.DefaultCellStyle = dataGridViewCellStyle8;
            this.AccountName.HeaderText = "AccountName";
            this.AccountName.Name = "AccountName";
            this.AccountName.ReadOnly = true;
            this.AccountName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AccountName.Width = 167;
            // 
            // CCNO
            // 
            this.CCNO.DataPropertyName = "ccno";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CCNO.DefaultCellStyle = dataGridViewCellStyle9;
            this.CCNO.HeaderText = "CardNo";
            this.CCNO.Name = "CCNO";
            this.CCNO.ReadOnly = true;
            this.CCNO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CCNO.Width = 60;
            // 
            // SaleAmt
            // 
            this.SaleAmt.DataPropertyName = "SaleAmt";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SaleAmt.DefaultCellStyle = dataGridViewCellStyle10;
            this.SaleAmt.HeaderText = "SaleAmt";
            this.SaleAmt.Name = "SaleAmt";
            this.SaleAmt.ReadOnly = true;
            this.SaleAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SaleAmt.Width = 75;
            // 
            // discamt
            // 
            this.discamt.DataPropertyName = "discamt";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.discamt.DefaultCellStyle = dataGridViewCellStyle11;
            this.discamt.HeaderText = "DiscAmt";
            this.discamt.Name = "discamt";
            this.discamt.ReadOnly = true;
            this.discamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.discamt.Width = 55;
            // 
            // cd1amt
            // 
            this.cd1amt.DataPropertyName = "cd1amt";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cd1amt.DefaultCellStyle = dataGridViewCellStyle12;
            this.cd1amt.HeaderText = "CDAmt";
            this.cd1amt.Name = "cd1amt";
            this.cd1amt.ReadOnly = true;
            this.cd1amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cd1amt.Width = 55;
            // 
            // GSTAMT
            // 
            this.GSTAMT.DataPropertyName = "GSTAMT";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GSTAMT.DefaultCellStyle = dataGridViewCellStyle13;
            this.GSTAMT.HeaderText = "GSTAmt";
            this.GSTAMT.Name = "GSTAMT";
            this.GSTAMT.ReadOnly = true;
            this.GSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GSTAMT.Width = 75;
            // 
            // Cessamt
            // 
            this.Cessamt.DataPropertyName = "cessamt";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Cessamt.DefaultCellStyle = dataGridViewCellStyle14;
            this.Cessamt.HeaderText = "CessAmt";
            this.Cessamt.Name = "Cessamt";
            this.Cessamt.ReadOnly = true;
            this.Cessamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Cessamt.Width = 55;
            // 
            // BillAmt
            // 
            this.BillAmt.DataPropertyName = "BillAmt";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.BillAmt.DefaultCellStyle = dataGridViewCellStyle15;
            this.BillAmt.HeaderText = "BillAmt";
            this.BillAmt.Name = "BillAmt";
            this.BillAmt.ReadOnly = true;
            this.BillAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BillAmt.Width = 75;
            // 
            // ITCOUNT
            // 
            this.ITCOUNT.DataPropertyName = "ITCOUNT";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ITCOUNT.DefaultCellStyle = dataGridViewCellStyle16;
            this.ITCOUNT.HeaderText = "Items";
            this.ITCOUNT.Name = "ITCOUNT";
            this.ITCOUNT.ReadOnly = true;
            this.ITCOUNT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITCOUNT.Width = 40;
            // 
            // Help_SalesReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1035, 607);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtSearchStr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(157, 82);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Help_SalesReturn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select - SalesReturn / MRN";
            this.Load += new System.EventHandler(this.Help_SalesMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSearchStr;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn SHOPNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn BILLNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn IRN;
        private System.Windows.Forms.DataGridViewTextBoxColumn PymtType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACCOUNTCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn CCNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn SaleAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn discamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn cd1amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn GSTAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cessamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn BillAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITCOUNT;
        private string p_Shopno;
        private int p_Topn;
    }
}
