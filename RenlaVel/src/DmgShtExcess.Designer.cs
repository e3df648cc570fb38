namespace RenlaVel
{
    partial class DmgShtExcess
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DmgShtExcess));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label24 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBillno = new System.Windows.Forms.TextBox();
            this.btnAutoItemHelpYN = new System.Windows.Forms.Button();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.ddlShopno = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCurrentStock = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDmgAmt = new System.Windows.Forms.TextBox();
            this.txtExcAmt = new System.Windows.Forms.TextBox();
            this.txtShtAmt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.ttype = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ITEMCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITEMNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Shopno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SALERATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BASICRATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cgst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.igst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
                this.ttype,
                this.ITEMCODE,
                this.ITEMNAME,
                this.Shopno,
                this.PurchRate,
                this.SALERATE,
                this.BASICRATE,
                this.QTY,
                this.MRG,
                this.GST,
                this.cgst,
                this.CGSTAMT,
                this.SGST,
                this.SGSTAMT,
                this.igst,
                this.IGSTAMT,
                this.AMOUNT});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.Location = new System.Drawing.Point(0, 71);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1006, 457);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            MonoGrid.PickedValues(this.dataGridView1);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new System.EventHandler(this.dataGridView1_Leave);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.label24.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(769, 603);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(219, 14);
            this.label24.TabIndex = 222;
            this.label24.Text = "  © 1998 - 2025  Northwind Data Systems";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 598);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1006, 22);
            this.statusStrip1.TabIndex = 221;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(367, 569);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 64;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancel_KeyDown);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(450, 569);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 66;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDelete_KeyDown);
            this.btnDelete.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.Location = new System.Drawing.Point(284, 569);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 62;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSave_KeyDown);
            this.btnSave.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(3, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 244;
            this.label6.Text = "TrnNo";
            // 
            // txtBillno
            // 
            this.txtBillno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBillno.Location = new System.Drawing.Point(53, 6);
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.Size = new System.Drawing.Size(109, 20);
            this.txtBillno.TabIndex = 2;
            this.txtBillno.Enter += new System.EventHandler(this.txtBillno_Enter);
            this.txtBillno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBillno_KeyDown);
            this.txtBillno.Leave += new System.EventHandler(this.txtBillno_Leave);
            this.txtBillno.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtBillno_MouseDoubleClick);
            // 
            // btnAutoItemHelpYN
            // 
            this.btnAutoItemHelpYN.Location = new System.Drawing.Point(877, 28);
            this.btnAutoItemHelpYN.Name = "btnAutoItemHelpYN";
            this.btnAutoItemHelpYN.Size = new System.Drawing.Size(108, 23);
            this.btnAutoItemHelpYN.TabIndex = 9;
            this.btnAutoItemHelpYN.TabStop = false;
            this.btnAutoItemHelpYN.Text = "&Auto item help OFF";
            this.btnAutoItemHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoItemHelpYN.Click += new System.EventHandler(this.btnAutoItemHelpYN_Click);
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(53, 26);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(109, 20);
            this.dtpTransdate.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 261;
            this.label1.Text = "TrnDate";
            // 
            // ddlShopno
            // 
            this.ddlShopno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShopno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlShopno.FormattingEnabled = true;
            this.ddlShopno.Location = new System.Drawing.Point(53, 46);
            this.ddlShopno.Name = "ddlShopno";
            this.ddlShopno.Size = new System.Drawing.Size(109, 21);
            this.ddlShopno.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(3, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 273;
            this.label7.Text = "ShopNo";
            // 
            // txtCurrentStock
            // 
            this.txtCurrentStock.BackColor = System.Drawing.Color.White;
            this.txtCurrentStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentStock.ForeColor = System.Drawing.Color.Red;
            this.txtCurrentStock.Location = new System.Drawing.Point(210, 530);
            this.txtCurrentStock.Name = "txtCurrentStock";
            this.txtCurrentStock.ReadOnly = true;
            this.txtCurrentStock.Size = new System.Drawing.Size(100, 20);
            this.txtCurrentStock.TabIndex = 274;
            this.txtCurrentStock.TabStop = false;
            this.txtCurrentStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(2, 534);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 13);
            this.label3.TabIndex = 275;
            this.label3.Text = "Current Stock of                           ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDmgAmt
            // 
            this.txtDmgAmt.BackColor = System.Drawing.Color.White;
            this.txtDmgAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDmgAmt.ForeColor = System.Drawing.Color.Red;
            this.txtDmgAmt.Location = new System.Drawing.Point(906, 551);
            this.txtDmgAmt.Name = "txtDmgAmt";
            this.txtDmgAmt.ReadOnly = true;
            this.txtDmgAmt.Size = new System.Drawing.Size(100, 21);
            this.txtDmgAmt.TabIndex = 276;
            this.txtDmgAmt.TabStop = false;
            this.txtDmgAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtExcAmt
            // 
            this.txtExcAmt.BackColor = System.Drawing.Color.White;
            this.txtExcAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExcAmt.ForeColor = System.Drawing.Color.Red;
            this.txtExcAmt.Location = new System.Drawing.Point(906, 572);
            this.txtExcAmt.Name = "txtExcAmt";
            this.txtExcAmt.ReadOnly = true;
            this.txtExcAmt.Size = new System.Drawing.Size(100, 21);
            this.txtExcAmt.TabIndex = 277;
            this.txtExcAmt.TabStop = false;
            this.txtExcAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtShtAmt
            // 
            this.txtShtAmt.BackColor = System.Drawing.Color.White;
            this.txtShtAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtShtAmt.ForeColor = System.Drawing.Color.Red;
            this.txtShtAmt.Location = new System.Drawing.Point(906, 530);
            this.txtShtAmt.Name = "txtShtAmt";
            this.txtShtAmt.ReadOnly = true;
            this.txtShtAmt.Size = new System.Drawing.Size(100, 21);
            this.txtShtAmt.TabIndex = 278;
            this.txtShtAmt.TabStop = false;
            this.txtShtAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Maroon;
            this.label5.Location = new System.Drawing.Point(818, 534);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 279;
            this.label5.Text = "Shortage Amt";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Maroon;
            this.label8.Location = new System.Drawing.Point(818, 576);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 280;
            this.label8.Text = "Excess Amt";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Maroon;
            this.label9.Location = new System.Drawing.Point(818, 555);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 281;
            this.label9.Text = "Damage Amt";
            // 
            // ttype
            // 
            this.ttype.DataPropertyName = "ttype";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttype.DefaultCellStyle = dataGridViewCellStyle2;
            this.ttype.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ttype.DisplayStyleForCurrentCellOnly = true;
            this.ttype.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ttype.HeaderText = "on Account of";
            this.ttype.Items.AddRange(new object[] {
                "Damage",
                "Shotage",
                "Excess"});
            this.ttype.Name = "ttype";
            this.ttype.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ITEMCODE
            // 
            this.ITEMCODE.DataPropertyName = "ITEMCODE";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.ITEMCODE.DefaultCellStyle = dataGridViewCellStyle3;
            this.ITEMCODE.HeaderText = "ItemCode";
            this.ITEMCODE.Name = "ITEMCODE";
            this.ITEMCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMCODE.Width = 81;
            // 
            // ITEMNAME
            // 
            this.ITEMNAME.DataPropertyName = "ITEMNAME";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.ITEMNAME.DefaultCellStyle = dataGridViewCellStyle4;
            this.ITEMNAME.HeaderText = "ItemName";
            this.ITEMNAME.Name = "ITEMNAME";
            this.ITEMNAME.ReadOnly = true;
            this.ITEMNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMNAME.Width = 217;
            // 
            // Shopno
            // 
            this.Shopno.DataPropertyName = "shopno";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            this.Shopno.DefaultCellStyle = dataGridViewCellStyle6;
            this.Shopno.HeaderText = "Shop";
            this.Shopno.Name = "Shopno";
            this.Shopno.ReadOnly = true;
            this.Shopno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Shopno.Width = 35;
            // 
            // PurchRate
            // 
            this.PurchRate.DataPropertyName = "PurchRate";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            this.PurchRate.DefaultCellStyle = dataGridViewCellStyle7;
            this.PurchRate.HeaderText = "PurchRate";
            this.PurchRate.Name = "PurchRate";
            this.PurchRate.ReadOnly = true;
            this.PurchRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PurchRate.Width = 75;
            // 
            // SALERATE
            // 
            this.SALERATE.DataPropertyName = "SALERATE";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            this.SALERATE.DefaultCellStyle = dataGridViewCellStyle8;
            this.SALERATE.HeaderText = "SaleRate";
            this.SALERATE.Name = "SALERATE";
            this.SALERATE.ReadOnly = true;
            this.SALERATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SALERATE.Visible = false;
            this.SALERATE.Width = 70;
            // 
            // BASICRATE
            // 
            this.BASICRATE.DataPropertyName = "BASICRATE";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            this.BASICRATE.DefaultCellStyle = dataGridViewCellStyle9;
            this.BASICRATE.HeaderText = "BasicRate";
            this.BASICRATE.Name = "BASICRATE";
            this.BASICRATE.ReadOnly = true;
            this.BASICRATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BASICRATE.Width = 70;
            // 
            // QTY
            // 
            this.QTY.DataPropertyName = "QTY";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.White;
            this.QTY.DefaultCellStyle = dataGridViewCellStyle10;
            this.QTY.HeaderText = "Qty";
            this.QTY.Name = "QTY";
            this.QTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QTY.Width = 70;
            // 
            // MRG
            // 
            this.MRG.DataPropertyName = "MRG";
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            this.MRG.DefaultCellStyle = dataGridViewCellStyle11;
            this.MRG.HeaderText = "MRG%";
            this.MRG.Name = "MRG";
            this.MRG.ReadOnly = true;
            this.MRG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MRG.Visible = false;
            // 
            // GST
            // 
            this.GST.DataPropertyName = "GST";
            this.GST.HeaderText = "GST%";
            this.GST.Name = "GST";
            this.GST.ReadOnly = true;
            this.GST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GST.Visible = false;
            this.GST.Width = 45;
            // 
            // cgst
            // 
            this.cgst.DataPropertyName = "cgst";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            this.cgst.DefaultCellStyle = dataGridViewCellStyle12;
            this.cgst.HeaderText = "CGST%";
            this.cgst.Name = "cgst";
            this.cgst.ReadOnly = true;
            this.cgst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cgst.Width = 50;
            // 
            // CGSTAMT
            // 
            this.CGSTAMT.DataPropertyName = "CGSTAMT";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            this.CGSTAMT.DefaultCellStyle = dataGridViewCellStyle13;
            this.CGSTAMT.HeaderText = "CGSTAmt";
            this.CGSTAMT.Name = "CGSTAMT";
            this.CGSTAMT.ReadOnly = true;
            this.CGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CGSTAMT.Width = 60;
            // 
            // SGST
            // 
            this.SGST.DataPropertyName = "SGST";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            this.SGST.DefaultCellStyle = dataGridViewCellStyle14;
            this.SGST.HeaderText = "SGST%";
            this.SGST.Name = "SGST";
            this.SGST.ReadOnly = true;
            this.SGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGST.Width = 45;
            // 
            // SGSTAMT
            // 
            this.SGSTAMT.DataPropertyName = "SGSTAMT";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.White;
            this.SGSTAMT.DefaultCellStyle = dataGridViewCellStyle15;
            this.SGSTAMT.HeaderText = "SGSTAmt";
            this.SGSTAMT.Name = "SGSTAMT";
            this.SGSTAMT.ReadOnly = true;
            this.SGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGSTAMT.Width = 60;
            // 
            // igst
            // 
            this.igst.DataPropertyName = "IGST";
            this.igst.HeaderText = "IGST%";
            this.igst.Name = "igst";
            this.igst.ReadOnly = true;
            this.igst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.igst.Visible = false;
            // 
            // IGSTAMT
            // 
            this.IGSTAMT.DataPropertyName = "IGSTAMT";
            this.IGSTAMT.HeaderText = "IGSTAMT";
            this.IGSTAMT.Name = "IGSTAMT";
            this.IGSTAMT.ReadOnly = true;
            this.IGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IGSTAMT.Visible = false;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "AMOUNT";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
            this.AMOUNT.DefaultCellStyle = dataGridViewCellStyle16;
            this.AMOUNT.HeaderText = "Amount";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.ReadOnly = true;
            this.AMOUNT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 82;
            // 
            // DmgShtExcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1006, 620);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtShtAmt);
            this.Controls.Add(this.txtExcAmt);
            this.Controls.Add(this.txtDmgAmt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCurrentStock);
            this.Controls.Add(this.ddlShopno);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.btnAutoItemHelpYN);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "DmgShtExcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Excess / Shortage / Damage - Declaration entry";
            this.Load += new System.EventHandler(this.DmgShtExcess_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBillno;
        private System.Windows.Forms.Button btnAutoItemHelpYN;
        private System.Windows.Forms.DateTimePicker dtpTransdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ddlShopno;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCurrentStock;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDmgAmt;
        private System.Windows.Forms.TextBox txtExcAmt;
        private System.Windows.Forms.TextBox txtShtAmt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DataGridViewTextBoxColumn TAXAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn TAXAMT2;
        private System.Windows.Forms.DataGridViewComboBoxColumn ttype;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITEMCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITEMNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn Shopno;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn SALERATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BASICRATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn QTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn GST;
        private System.Windows.Forms.DataGridViewTextBoxColumn cgst;
        private System.Windows.Forms.DataGridViewTextBoxColumn CGSTAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn SGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn SGSTAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn igst;
        private System.Windows.Forms.DataGridViewTextBoxColumn IGSTAMT;
        private System.Windows.Forms.DataGridViewTextBoxColumn AMOUNT;
    }
}
