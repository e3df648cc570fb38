namespace RenlaVel
{
    partial class Sales
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ITEMCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITEMNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HSNCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SALERATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BASICRATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISCperc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISCAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cd1amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cessamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBillno = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.ddlPymtType = new System.Windows.Forms.ComboBox();
            this.lblCreditType = new System.Windows.Forms.Label();
            this.ddlCreditType = new System.Windows.Forms.ComboBox();
            this.btnAutoItemHelpYN = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAccounttype = new System.Windows.Forms.TextBox();
            this.txtCCNO = new System.Windows.Forms.TextBox();
            this.txtCcnoRemarks = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtStateCode = new System.Windows.Forms.TextBox();
            this.txtStateName = new System.Windows.Forms.TextBox();
            this.txtGSTIN = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtOpBalAmt = new System.Windows.Forms.TextBox();
            this.txtOpBal1Time = new System.Windows.Forms.TextBox();
            this.txtMaxCrdAllowed = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSaleAmt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.lblCd1Perc = new System.Windows.Forms.Label();
            this.txtCD1Perc = new System.Windows.Forms.TextBox();
            this.lblCd1Amt = new System.Windows.Forms.Label();
            this.txtCD1Amt = new System.Windows.Forms.TextBox();
            this.lblCD2Perc = new System.Windows.Forms.Label();
            this.txtCD2Perc = new System.Windows.Forms.TextBox();
            this.lblCD2Amt = new System.Windows.Forms.Label();
            this.txtCD2Amt = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCGSTAMT = new System.Windows.Forms.TextBox();
            this.txtSGSTAMT = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtIGSTAMT = new System.Windows.Forms.TextBox();
            this.txtCessAmt = new System.Windows.Forms.TextBox();
            this.lblDisc1Amt = new System.Windows.Forms.Label();
            this.txtDisc1CouponAmt = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtDisc1CouponPerc = new System.Windows.Forms.TextBox();
            this.lblDisc2Amt = new System.Windows.Forms.Label();
            this.txtDisc2CouponAmt = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtFrtAmt = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtBillAmt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDownPaymentAmt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBalanceAmt = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtProcessingFeeAmt = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtNoOfInstallments = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtInstallmentAmt = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtPayableAmt = new System.Windows.Forms.TextBox();
            this.txtfinalamt = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrintBill = new System.Windows.Forms.Button();
            this.rbtnDosPrint = new System.Windows.Forms.RadioButton();
            this.rbtnDisplaynPrint = new System.Windows.Forms.RadioButton();
            this.rbtnPrint = new System.Windows.Forms.RadioButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ITEMCODE,
            this.ITEMNAME,
            this.HSNCODE,
            this.uom,
            this.PurchRate,
            this.SALERATE,
            this.BASICRATE,
            this.QTY,
            this.DISCperc,
            this.DISCAMT,
            this.cd1amt,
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
            this.dataGridView1.Location = new System.Drawing.Point(8, 114);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1000, 306);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += MonoGrid.Entered(this.dataGridView1, this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new System.EventHandler(this.dataGridView1_Leave);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            MonoGrid.KeepFocus(this.dataGridView1);
            // 
            // ITEMCODE
            // 
            this.ITEMCODE.DataPropertyName = "ItemCode";
            this.ITEMCODE.HeaderText = "ItemCode";
            this.ITEMCODE.Name = "ITEMCODE";
            this.ITEMCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMCODE.Width = 70;
            // 
            // ITEMNAME
            // 
            this.ITEMNAME.DataPropertyName = "ItemName";
            this.ITEMNAME.HeaderText = "ItemName";
            this.ITEMNAME.Name = "ITEMNAME";
            this.ITEMNAME.ReadOnly = true;
            this.ITEMNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMNAME.Width = 160;
            // 
            // HSNCODE
            // 
            this.HSNCODE.DataPropertyName = "hsncode";
            this.HSNCODE.HeaderText = "HSN";
            this.HSNCODE.Name = "HSNCODE";
            this.HSNCODE.ReadOnly = true;
            this.HSNCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HSNCODE.Width = 60;
            // 
            // uom
            // 
            this.uom.DataPropertyName = "uom";
            this.uom.HeaderText = "Uom";
            this.uom.Name = "uom";
            this.uom.ReadOnly = true;
            this.uom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.uom.Width = 40;
            // 
            // PurchRate
            // 
            this.PurchRate.DataPropertyName = "PurchRate";
            this.PurchRate.HeaderText = "PurchRate";
            this.PurchRate.Name = "PurchRate";
            this.PurchRate.ReadOnly = true;
            this.PurchRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PurchRate.Width = 60;
            // 
            // SALERATE
            // 
            this.SALERATE.DataPropertyName = "SaleRate";
            this.SALERATE.HeaderText = "SaleRate";
            this.SALERATE.Name = "SALERATE";
            this.SALERATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SALERATE.Width = 60;
            // 
            // BASICRATE
            // 
            this.BASICRATE.DataPropertyName = "BasicRate";
            this.BASICRATE.HeaderText = "Rate";
            this.BASICRATE.Name = "BASICRATE";
            this.BASICRATE.ReadOnly = true;
            this.BASICRATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BASICRATE.Width = 60;
            // 
            // QTY
            // 
            this.QTY.DataPropertyName = "Qty";
            this.QTY.HeaderText = "Qty";
            this.QTY.Name = "QTY";
            this.QTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QTY.Width = 50;
            // 
            // DISCperc
            // 
            this.DISCperc.DataPropertyName = "DiscPerc";
            this.DISCperc.HeaderText = "Disc%";
            this.DISCperc.Name = "DISCperc";
            this.DISCperc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DISCperc.Width = 40;
            // 
            // DISCAMT
            // 
            this.DISCAMT.DataPropertyName = "DiscAmt";
            this.DISCAMT.HeaderText = "DiscAmt";
            this.DISCAMT.Name = "DISCAMT";
            this.DISCAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DISCAMT.Width = 50;
            // 
            // cd1amt
            // 
            this.cd1amt.DataPropertyName = "CD1Amt";
            this.cd1amt.HeaderText = "CD1Amt";
            this.cd1amt.Name = "cd1amt";
            this.cd1amt.ReadOnly = true;
            this.cd1amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cd1amt.Width = 50;
            // 
            // GST
            // 
            this.GST.DataPropertyName = "GST";
            this.GST.HeaderText = "GST%";
            this.GST.Name = "GST";
            this.GST.ReadOnly = true;
            this.GST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GST.Width = 40;
            // 
            // CGST
            // 
            this.CGST.DataPropertyName = "CGST";
            this.CGST.HeaderText = "CGST%";
            this.CGST.Name = "CGST";
            this.CGST.ReadOnly = true;
            this.CGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CGST.Width = 40;
            // 
            // CGSTAMT
            // 
            this.CGSTAMT.DataPropertyName = "CGSTAMT";
            this.CGSTAMT.HeaderText = "CGSTAmt";
            this.CGSTAMT.Name = "CGSTAMT";
            this.CGSTAMT.ReadOnly = true;
            this.CGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CGSTAMT.Width = 55;
            // 
            // SGST
            // 
            this.SGST.DataPropertyName = "SGST";
            this.SGST.HeaderText = "SGST%";
            this.SGST.Name = "SGST";
            this.SGST.ReadOnly = true;
            this.SGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGST.Width = 40;
            // 
            // SGSTAMT
            // 
            this.SGSTAMT.DataPropertyName = "SGSTAMT";
            this.SGSTAMT.HeaderText = "SGSTAmt";
            this.SGSTAMT.Name = "SGSTAMT";
            this.SGSTAMT.ReadOnly = true;
            this.SGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGSTAMT.Width = 55;
            // 
            // IGST
            // 
            this.IGST.DataPropertyName = "IGST";
            this.IGST.HeaderText = "IGST%";
            this.IGST.Name = "IGST";
            this.IGST.ReadOnly = true;
            this.IGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IGST.Width = 40;
            // 
            // IGSTAMT
            // 
            this.IGSTAMT.DataPropertyName = "IGSTAMT";
            this.IGSTAMT.HeaderText = "IGSTAmt";
            this.IGSTAMT.Name = "IGSTAMT";
            this.IGSTAMT.ReadOnly = true;
            this.IGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IGSTAMT.Width = 55;
            // 
            // cess
            // 
            this.cess.DataPropertyName = "CESS";
            this.cess.HeaderText = "Cess%";
            this.cess.Name = "cess";
            this.cess.ReadOnly = true;
            this.cess.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cess.Width = 40;
            // 
            // cessamt
            // 
            this.cessamt.DataPropertyName = "CESSAMT";
            this.cessamt.HeaderText = "CessAmt";
            this.cessamt.Name = "cessamt";
            this.cessamt.ReadOnly = true;
            this.cessamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cessamt.Width = 55;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "Amount";
            this.AMOUNT.HeaderText = "Amount";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.ReadOnly = true;
            this.AMOUNT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 70;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 13);
            this.label6.Name = "label6";
            this.label6.Text = "Bill No";
            // 
            // txtBillno
            // 
            this.txtBillno.Location = new System.Drawing.Point(80, 10);
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.Size = new System.Drawing.Size(90, 20);
            this.txtBillno.TabIndex = 0;
            this.txtBillno.Enter += new System.EventHandler(this.txtBillno_Enter);
            this.txtBillno.Leave += new System.EventHandler(this.txtBillno_Leave);
            this.txtBillno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBillno_KeyDown);
            this.txtBillno.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtBillno_MouseDoubleClick);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(180, 13);
            this.label22.Name = "label22";
            this.label22.Text = "Date";
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(220, 10);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(100, 20);
            this.dtpTransdate.TabIndex = 1;
            this.dtpTransdate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpTransdate_KeyDown);
            this.dtpTransdate.Leave += new System.EventHandler(this.dtpTransdate_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(330, 13);
            this.label1.Name = "label1";
            this.label1.Text = "Pymt Type";
            // 
            // ddlPymtType
            // 
            this.ddlPymtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPymtType.Items.AddRange(new object[] {
            "Cash",
            "Credit",
            "Card"});
            this.ddlPymtType.Location = new System.Drawing.Point(400, 10);
            this.ddlPymtType.Name = "ddlPymtType";
            this.ddlPymtType.Size = new System.Drawing.Size(90, 20);
            this.ddlPymtType.TabIndex = 5;
            this.ddlPymtType.SelectionChangeCommitted += new System.EventHandler(this.ddlPymtType_SelectionChangeCommitted);
            // 
            // lblCreditType
            // 
            this.lblCreditType.AutoSize = true;
            this.lblCreditType.Location = new System.Drawing.Point(500, 13);
            this.lblCreditType.Name = "lblCreditType";
            this.lblCreditType.Text = "Credit Type";
            // 
            // ddlCreditType
            // 
            this.ddlCreditType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlCreditType.Items.AddRange(new object[] {
            "One Time",
            "Installment"});
            this.ddlCreditType.Location = new System.Drawing.Point(580, 10);
            this.ddlCreditType.Name = "ddlCreditType";
            this.ddlCreditType.Size = new System.Drawing.Size(100, 20);
            this.ddlCreditType.TabIndex = 6;
            this.ddlCreditType.SelectedIndexChanged += new System.EventHandler(this.ddlCreditType_SelectedIndexChanged);
            // 
            // btnAutoItemHelpYN
            // 
            this.btnAutoItemHelpYN.Location = new System.Drawing.Point(700, 8);
            this.btnAutoItemHelpYN.Name = "btnAutoItemHelpYN";
            this.btnAutoItemHelpYN.Size = new System.Drawing.Size(130, 23);
            this.btnAutoItemHelpYN.TabIndex = 7;
            this.btnAutoItemHelpYN.Text = "Auto Help OFF";
            this.btnAutoItemHelpYN.UseVisualStyleBackColor = true;
            this.btnAutoItemHelpYN.Click += new System.EventHandler(this.btnAutoItemHelpYN_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 39);
            this.label5.Name = "label5";
            this.label5.Text = "A/c Code";
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.Location = new System.Drawing.Point(80, 36);
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(90, 20);
            this.txtAccountCode.TabIndex = 2;
            this.txtAccountCode.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(175, 36);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(230, 20);
            this.txtAccountName.TabIndex = 3;
            this.txtAccountName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountName_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(415, 39);
            this.label7.Name = "label7";
            this.label7.Text = "Type / Card No";
            // 
            // txtAccounttype
            // 
            this.txtAccounttype.Location = new System.Drawing.Point(515, 36);
            this.txtAccounttype.Name = "txtAccounttype";
            this.txtAccounttype.ReadOnly = true;
            this.txtAccounttype.Size = new System.Drawing.Size(80, 20);
            this.txtAccounttype.TabIndex = 8;
            this.txtAccounttype.TabStop = false;
            // 
            // txtCCNO
            // 
            this.txtCCNO.Location = new System.Drawing.Point(600, 36);
            this.txtCCNO.Name = "txtCCNO";
            this.txtCCNO.ReadOnly = true;
            this.txtCCNO.Size = new System.Drawing.Size(90, 20);
            this.txtCCNO.TabIndex = 9;
            this.txtCCNO.TabStop = false;
            // 
            // txtCcnoRemarks
            // 
            this.txtCcnoRemarks.Location = new System.Drawing.Point(695, 36);
            this.txtCcnoRemarks.Name = "txtCcnoRemarks";
            this.txtCcnoRemarks.ReadOnly = true;
            this.txtCcnoRemarks.Size = new System.Drawing.Size(220, 20);
            this.txtCcnoRemarks.TabIndex = 10;
            this.txtCcnoRemarks.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 65);
            this.label8.Name = "label8";
            this.label8.Text = "Address";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(80, 62);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.ReadOnly = true;
            this.txtAddress1.Size = new System.Drawing.Size(160, 20);
            this.txtAddress1.TabIndex = 11;
            this.txtAddress1.TabStop = false;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(245, 62);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.ReadOnly = true;
            this.txtAddress2.Size = new System.Drawing.Size(160, 20);
            this.txtAddress2.TabIndex = 12;
            this.txtAddress2.TabStop = false;
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(410, 62);
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.ReadOnly = true;
            this.txtAddress3.Size = new System.Drawing.Size(160, 20);
            this.txtAddress3.TabIndex = 13;
            this.txtAddress3.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(580, 65);
            this.label9.Name = "label9";
            this.label9.Text = "State / GSTIN";
            // 
            // txtStateCode
            // 
            this.txtStateCode.Location = new System.Drawing.Point(680, 62);
            this.txtStateCode.Name = "txtStateCode";
            this.txtStateCode.ReadOnly = true;
            this.txtStateCode.Size = new System.Drawing.Size(40, 20);
            this.txtStateCode.TabIndex = 14;
            this.txtStateCode.TabStop = false;
            // 
            // txtStateName
            // 
            this.txtStateName.Location = new System.Drawing.Point(725, 62);
            this.txtStateName.Name = "txtStateName";
            this.txtStateName.ReadOnly = true;
            this.txtStateName.Size = new System.Drawing.Size(120, 20);
            this.txtStateName.TabIndex = 15;
            this.txtStateName.TabStop = false;
            // 
            // txtGSTIN
            // 
            this.txtGSTIN.Location = new System.Drawing.Point(850, 62);
            this.txtGSTIN.Name = "txtGSTIN";
            this.txtGSTIN.ReadOnly = true;
            this.txtGSTIN.Size = new System.Drawing.Size(130, 20);
            this.txtGSTIN.TabIndex = 16;
            this.txtGSTIN.TabStop = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 91);
            this.label13.Name = "label13";
            this.label13.Text = "Op Bal / 1-Time Bal / Max Credit";
            // 
            // txtOpBalAmt
            // 
            this.txtOpBalAmt.Location = new System.Drawing.Point(200, 88);
            this.txtOpBalAmt.Name = "txtOpBalAmt";
            this.txtOpBalAmt.ReadOnly = true;
            this.txtOpBalAmt.Size = new System.Drawing.Size(110, 20);
            this.txtOpBalAmt.TabIndex = 17;
            this.txtOpBalAmt.TabStop = false;
            // 
            // txtOpBal1Time
            // 
            this.txtOpBal1Time.Location = new System.Drawing.Point(315, 88);
            this.txtOpBal1Time.Name = "txtOpBal1Time";
            this.txtOpBal1Time.ReadOnly = true;
            this.txtOpBal1Time.Size = new System.Drawing.Size(90, 20);
            this.txtOpBal1Time.TabIndex = 18;
            this.txtOpBal1Time.TabStop = false;
            // 
            // txtMaxCrdAllowed
            // 
            this.txtMaxCrdAllowed.Location = new System.Drawing.Point(410, 88);
            this.txtMaxCrdAllowed.Name = "txtMaxCrdAllowed";
            this.txtMaxCrdAllowed.ReadOnly = true;
            this.txtMaxCrdAllowed.Size = new System.Drawing.Size(90, 20);
            this.txtMaxCrdAllowed.TabIndex = 19;
            this.txtMaxCrdAllowed.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 433);
            this.label2.Name = "label2";
            this.label2.Text = "Sale Amt";
            // 
            // txtSaleAmt
            // 
            this.txtSaleAmt.Location = new System.Drawing.Point(86, 430);
            this.txtSaleAmt.Name = "txtSaleAmt";
            this.txtSaleAmt.ReadOnly = true;
            this.txtSaleAmt.Size = new System.Drawing.Size(70, 20);
            this.txtSaleAmt.TabIndex = 20;
            this.txtSaleAmt.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(168, 433);
            this.label4.Name = "label4";
            this.label4.Text = "Disc Amt";
            // 
            // txtDiscAmt
            // 
            this.txtDiscAmt.Location = new System.Drawing.Point(246, 430);
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.ReadOnly = true;
            this.txtDiscAmt.Size = new System.Drawing.Size(70, 20);
            this.txtDiscAmt.TabIndex = 21;
            this.txtDiscAmt.TabStop = false;
            // 
            // lblCd1Perc
            // 
            this.lblCd1Perc.AutoSize = true;
            this.lblCd1Perc.Location = new System.Drawing.Point(328, 433);
            this.lblCd1Perc.Name = "lblCd1Perc";
            this.lblCd1Perc.Text = "CD1 %";
            // 
            // txtCD1Perc
            // 
            this.txtCD1Perc.Location = new System.Drawing.Point(406, 430);
            this.txtCD1Perc.Name = "txtCD1Perc";
            this.txtCD1Perc.Size = new System.Drawing.Size(70, 20);
            this.txtCD1Perc.TabIndex = 22;
            this.txtCD1Perc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCD1Perc_KeyPress);
            this.txtCD1Perc.Leave += new System.EventHandler(this.txtCD1Perc_Leave);
            // 
            // lblCd1Amt
            // 
            this.lblCd1Amt.AutoSize = true;
            this.lblCd1Amt.Location = new System.Drawing.Point(488, 433);
            this.lblCd1Amt.Name = "lblCd1Amt";
            this.lblCd1Amt.Text = "CD1 Amt";
            // 
            // txtCD1Amt
            // 
            this.txtCD1Amt.Location = new System.Drawing.Point(566, 430);
            this.txtCD1Amt.Name = "txtCD1Amt";
            this.txtCD1Amt.ReadOnly = true;
            this.txtCD1Amt.Size = new System.Drawing.Size(70, 20);
            this.txtCD1Amt.TabIndex = 23;
            this.txtCD1Amt.TabStop = false;
            // 
            // lblCD2Perc
            // 
            this.lblCD2Perc.AutoSize = true;
            this.lblCD2Perc.Location = new System.Drawing.Point(648, 433);
            this.lblCD2Perc.Name = "lblCD2Perc";
            this.lblCD2Perc.Text = "CD2 %";
            // 
            // txtCD2Perc
            // 
            this.txtCD2Perc.Location = new System.Drawing.Point(726, 430);
            this.txtCD2Perc.Name = "txtCD2Perc";
            this.txtCD2Perc.Size = new System.Drawing.Size(70, 20);
            this.txtCD2Perc.TabIndex = 24;
            // 
            // lblCD2Amt
            // 
            this.lblCD2Amt.AutoSize = true;
            this.lblCD2Amt.Location = new System.Drawing.Point(808, 433);
            this.lblCD2Amt.Name = "lblCD2Amt";
            this.lblCD2Amt.Text = "CD2 Amt";
            // 
            // txtCD2Amt
            // 
            this.txtCD2Amt.Location = new System.Drawing.Point(886, 430);
            this.txtCD2Amt.Name = "txtCD2Amt";
            this.txtCD2Amt.Size = new System.Drawing.Size(70, 20);
            this.txtCD2Amt.TabIndex = 25;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 459);
            this.label11.Name = "label11";
            this.label11.Text = "CGST / SGST";
            // 
            // txtCGSTAMT
            // 
            this.txtCGSTAMT.Location = new System.Drawing.Point(86, 456);
            this.txtCGSTAMT.Name = "txtCGSTAMT";
            this.txtCGSTAMT.ReadOnly = true;
            this.txtCGSTAMT.Size = new System.Drawing.Size(70, 20);
            this.txtCGSTAMT.TabIndex = 26;
            this.txtCGSTAMT.TabStop = false;
            // 
            // txtSGSTAMT
            // 
            this.txtSGSTAMT.Location = new System.Drawing.Point(160, 456);
            this.txtSGSTAMT.Name = "txtSGSTAMT";
            this.txtSGSTAMT.ReadOnly = true;
            this.txtSGSTAMT.Size = new System.Drawing.Size(70, 20);
            this.txtSGSTAMT.TabIndex = 27;
            this.txtSGSTAMT.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(242, 459);
            this.label16.Name = "label16";
            this.label16.Text = "IGST / Cess";
            // 
            // txtIGSTAMT
            // 
            this.txtIGSTAMT.Location = new System.Drawing.Point(320, 456);
            this.txtIGSTAMT.Name = "txtIGSTAMT";
            this.txtIGSTAMT.ReadOnly = true;
            this.txtIGSTAMT.Size = new System.Drawing.Size(70, 20);
            this.txtIGSTAMT.TabIndex = 28;
            this.txtIGSTAMT.TabStop = false;
            // 
            // txtCessAmt
            // 
            this.txtCessAmt.Location = new System.Drawing.Point(394, 456);
            this.txtCessAmt.Name = "txtCessAmt";
            this.txtCessAmt.ReadOnly = true;
            this.txtCessAmt.Size = new System.Drawing.Size(70, 20);
            this.txtCessAmt.TabIndex = 29;
            this.txtCessAmt.TabStop = false;
            // 
            // lblDisc1Amt
            // 
            this.lblDisc1Amt.AutoSize = true;
            this.lblDisc1Amt.Location = new System.Drawing.Point(476, 459);
            this.lblDisc1Amt.Name = "lblDisc1Amt";
            this.lblDisc1Amt.Text = "Coupon Amt";
            // 
            // txtDisc1CouponAmt
            // 
            this.txtDisc1CouponAmt.Location = new System.Drawing.Point(554, 456);
            this.txtDisc1CouponAmt.Name = "txtDisc1CouponAmt";
            this.txtDisc1CouponAmt.Size = new System.Drawing.Size(70, 20);
            this.txtDisc1CouponAmt.TabIndex = 30;
            this.txtDisc1CouponAmt.Leave += new System.EventHandler(this.txtDisc1CouponAmt_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(636, 459);
            this.label18.Name = "label18";
            this.label18.Text = "Coupon %";
            // 
            // txtDisc1CouponPerc
            // 
            this.txtDisc1CouponPerc.Location = new System.Drawing.Point(714, 456);
            this.txtDisc1CouponPerc.Name = "txtDisc1CouponPerc";
            this.txtDisc1CouponPerc.Size = new System.Drawing.Size(70, 20);
            this.txtDisc1CouponPerc.TabIndex = 31;
            this.txtDisc1CouponPerc.Leave += new System.EventHandler(this.txtDisc1CouponPerc_Leave);
            // 
            // lblDisc2Amt
            // 
            this.lblDisc2Amt.AutoSize = true;
            this.lblDisc2Amt.Location = new System.Drawing.Point(8, 485);
            this.lblDisc2Amt.Name = "lblDisc2Amt";
            this.lblDisc2Amt.Text = "Coupon Disc";
            // 
            // txtDisc2CouponAmt
            // 
            this.txtDisc2CouponAmt.Location = new System.Drawing.Point(86, 482);
            this.txtDisc2CouponAmt.Name = "txtDisc2CouponAmt";
            this.txtDisc2CouponAmt.ReadOnly = true;
            this.txtDisc2CouponAmt.Size = new System.Drawing.Size(70, 20);
            this.txtDisc2CouponAmt.TabIndex = 32;
            this.txtDisc2CouponAmt.TabStop = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(168, 485);
            this.label19.Name = "label19";
            this.label19.Text = "Freight";
            // 
            // txtFrtAmt
            // 
            this.txtFrtAmt.Location = new System.Drawing.Point(246, 482);
            this.txtFrtAmt.Name = "txtFrtAmt";
            this.txtFrtAmt.Size = new System.Drawing.Size(70, 20);
            this.txtFrtAmt.TabIndex = 33;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(328, 485);
            this.label20.Name = "label20";
            this.label20.Text = "Bill Amt";
            // 
            // txtBillAmt
            // 
            this.txtBillAmt.Location = new System.Drawing.Point(406, 482);
            this.txtBillAmt.Name = "txtBillAmt";
            this.txtBillAmt.ReadOnly = true;
            this.txtBillAmt.Size = new System.Drawing.Size(70, 20);
            this.txtBillAmt.TabIndex = 34;
            this.txtBillAmt.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(488, 485);
            this.label21.Name = "label21";
            this.label21.Text = "Down Pymt";
            // 
            // txtDownPaymentAmt
            // 
            this.txtDownPaymentAmt.Location = new System.Drawing.Point(566, 482);
            this.txtDownPaymentAmt.Name = "txtDownPaymentAmt";
            this.txtDownPaymentAmt.Size = new System.Drawing.Size(70, 20);
            this.txtDownPaymentAmt.TabIndex = 35;
            this.txtDownPaymentAmt.Leave += new System.EventHandler(this.txtDownPaymentAmt_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(648, 485);
            this.label3.Name = "label3";
            this.label3.Text = "Balance";
            // 
            // txtBalanceAmt
            // 
            this.txtBalanceAmt.Location = new System.Drawing.Point(726, 482);
            this.txtBalanceAmt.Name = "txtBalanceAmt";
            this.txtBalanceAmt.ReadOnly = true;
            this.txtBalanceAmt.Size = new System.Drawing.Size(70, 20);
            this.txtBalanceAmt.TabIndex = 36;
            this.txtBalanceAmt.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(808, 485);
            this.label12.Name = "label12";
            this.label12.Text = "Process Fee";
            // 
            // txtProcessingFeeAmt
            // 
            this.txtProcessingFeeAmt.Location = new System.Drawing.Point(886, 482);
            this.txtProcessingFeeAmt.Name = "txtProcessingFeeAmt";
            this.txtProcessingFeeAmt.Size = new System.Drawing.Size(70, 20);
            this.txtProcessingFeeAmt.TabIndex = 37;
            this.txtProcessingFeeAmt.Leave += new System.EventHandler(this.txtProcessingFee_Leave);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 511);
            this.label15.Name = "label15";
            this.label15.Text = "Instalments";
            // 
            // txtNoOfInstallments
            // 
            this.txtNoOfInstallments.Location = new System.Drawing.Point(86, 508);
            this.txtNoOfInstallments.Name = "txtNoOfInstallments";
            this.txtNoOfInstallments.Size = new System.Drawing.Size(70, 20);
            this.txtNoOfInstallments.TabIndex = 38;
            this.txtNoOfInstallments.Leave += new System.EventHandler(this.txtNoOfInstallments_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(168, 511);
            this.label17.Name = "label17";
            this.label17.Text = "Inst Amt";
            // 
            // txtInstallmentAmt
            // 
            this.txtInstallmentAmt.Location = new System.Drawing.Point(246, 508);
            this.txtInstallmentAmt.Name = "txtInstallmentAmt";
            this.txtInstallmentAmt.ReadOnly = true;
            this.txtInstallmentAmt.Size = new System.Drawing.Size(70, 20);
            this.txtInstallmentAmt.TabIndex = 39;
            this.txtInstallmentAmt.TabStop = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(328, 511);
            this.label14.Name = "label14";
            this.label14.Text = "Payable / Final";
            // 
            // txtPayableAmt
            // 
            this.txtPayableAmt.Location = new System.Drawing.Point(406, 508);
            this.txtPayableAmt.Name = "txtPayableAmt";
            this.txtPayableAmt.ReadOnly = true;
            this.txtPayableAmt.Size = new System.Drawing.Size(70, 20);
            this.txtPayableAmt.TabIndex = 40;
            this.txtPayableAmt.TabStop = false;
            // 
            // txtfinalamt
            // 
            this.txtfinalamt.Location = new System.Drawing.Point(480, 508);
            this.txtfinalamt.Name = "txtfinalamt";
            this.txtfinalamt.ReadOnly = true;
            this.txtfinalamt.Size = new System.Drawing.Size(70, 20);
            this.txtfinalamt.TabIndex = 41;
            this.txtfinalamt.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 537);
            this.label10.Name = "label10";
            this.label10.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.Location = new System.Drawing.Point(86, 534);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(600, 20);
            this.txtRemarks.TabIndex = 42;
            this.txtRemarks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemarks_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(8, 564);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 23);
            this.btnSave.TabIndex = 43;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSave_KeyDown);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(104, 564);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 44;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDelete_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 564);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 45;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCancel_KeyDown);
            // 
            // btnPrintBill
            // 
            this.btnPrintBill.Location = new System.Drawing.Point(296, 564);
            this.btnPrintBill.Name = "btnPrintBill";
            this.btnPrintBill.Size = new System.Drawing.Size(90, 23);
            this.btnPrintBill.TabIndex = 46;
            this.btnPrintBill.Text = "&Print Bill";
            this.btnPrintBill.UseVisualStyleBackColor = true;
            this.btnPrintBill.Click += new System.EventHandler(this.btnPrintBill_Click);
            // 
            // rbtnDosPrint
            // 
            this.rbtnDosPrint.AutoSize = true;
            this.rbtnDosPrint.Location = new System.Drawing.Point(392, 568);
            this.rbtnDosPrint.Name = "rbtnDosPrint";
            this.rbtnDosPrint.Size = new System.Drawing.Size(110, 20);
            this.rbtnDosPrint.TabIndex = 47;
            this.rbtnDosPrint.Text = "DOS Print";
            // 
            // rbtnDisplaynPrint
            // 
            this.rbtnDisplaynPrint.AutoSize = true;
            this.rbtnDisplaynPrint.Checked = true;
            this.rbtnDisplaynPrint.Location = new System.Drawing.Point(508, 568);
            this.rbtnDisplaynPrint.Name = "rbtnDisplaynPrint";
            this.rbtnDisplaynPrint.Size = new System.Drawing.Size(110, 20);
            this.rbtnDisplaynPrint.TabIndex = 48;
            this.rbtnDisplaynPrint.Text = "Display && Print";
            // 
            // rbtnPrint
            // 
            this.rbtnPrint.AutoSize = true;
            this.rbtnPrint.Location = new System.Drawing.Point(624, 568);
            this.rbtnPrint.Name = "rbtnPrint";
            this.rbtnPrint.Size = new System.Drawing.Size(110, 20);
            this.rbtnPrint.TabIndex = 49;
            this.rbtnPrint.Text = "Direct Print";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            // 
            // Sales
            // 
            this.ClientSize = new System.Drawing.Size(1016, 648);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ddlPymtType);
            this.Controls.Add(this.lblCreditType);
            this.Controls.Add(this.ddlCreditType);
            this.Controls.Add(this.btnAutoItemHelpYN);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtAccounttype);
            this.Controls.Add(this.txtCCNO);
            this.Controls.Add(this.txtCcnoRemarks);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.txtAddress3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtStateCode);
            this.Controls.Add(this.txtStateName);
            this.Controls.Add(this.txtGSTIN);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtOpBalAmt);
            this.Controls.Add(this.txtOpBal1Time);
            this.Controls.Add(this.txtMaxCrdAllowed);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSaleAmt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDiscAmt);
            this.Controls.Add(this.lblCd1Perc);
            this.Controls.Add(this.txtCD1Perc);
            this.Controls.Add(this.lblCd1Amt);
            this.Controls.Add(this.txtCD1Amt);
            this.Controls.Add(this.lblCD2Perc);
            this.Controls.Add(this.txtCD2Perc);
            this.Controls.Add(this.lblCD2Amt);
            this.Controls.Add(this.txtCD2Amt);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtCGSTAMT);
            this.Controls.Add(this.txtSGSTAMT);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txtIGSTAMT);
            this.Controls.Add(this.txtCessAmt);
            this.Controls.Add(this.lblDisc1Amt);
            this.Controls.Add(this.txtDisc1CouponAmt);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.txtDisc1CouponPerc);
            this.Controls.Add(this.lblDisc2Amt);
            this.Controls.Add(this.txtDisc2CouponAmt);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.txtFrtAmt);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtBillAmt);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.txtDownPaymentAmt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBalanceAmt);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtProcessingFeeAmt);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtNoOfInstallments);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtInstallmentAmt);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtPayableAmt);
            this.Controls.Add(this.txtfinalamt);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrintBill);
            this.Controls.Add(this.rbtnDosPrint);
            this.Controls.Add(this.rbtnDisplaynPrint);
            this.Controls.Add(this.rbtnPrint);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Sales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales";
            this.Load += new System.EventHandler(this.Sales_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
