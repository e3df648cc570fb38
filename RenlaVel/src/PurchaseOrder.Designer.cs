namespace RenlaVel
{
    partial class PurchaseOrder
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseOrder));
            this.Order_DetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetPurchase = new RenlaVel.DataSetPurchase();
            this.Order_Details2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label19 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnGenerateOrder = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtOrderAmt = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAvgSaledays = new System.Windows.Forms.NumericUpDown();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.ddlShopno = new System.Windows.Forms.ComboBox();
            this.orderDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.order_DetailsTableAdapter = new RenlaVel.DataSetPurchaseTableAdapters.Order_DetailsTableAdapter();
            this.orderDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.order_Details2TableAdapter = new RenlaVel.DataSetPurchaseTableAdapters.Order_Details2TableAdapter();
            this.txtBillno = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Shopno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITEMCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITEMNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastPurchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastPurchdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastPurchQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saleqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BALQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MINQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.purchrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gstamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GrossAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OthBalQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Order_DetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Order_Details2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgSaledays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDetails2BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Order_DetailsBindingSource
            // 
            this.Order_DetailsBindingSource.DataMember = "Order_Details";
            this.Order_DetailsBindingSource.DataSource = this.dataSetPurchase;
            // 
            // dataSetPurchase
            // 
            this.dataSetPurchase.DataSetName = "DataSetPurchase";
            this.dataSetPurchase.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Order_Details2BindingSource
            // 
            this.Order_Details2BindingSource.DataMember = "Order_Details2";
            this.Order_Details2BindingSource.DataSource = this.dataSetPurchase;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Shopno,
            this.ITEMCODE,
            this.ITEMNAME,
            this.LastPurchNo,
            this.LastPurchdate,
            this.LastPurchQty,
            this.saleqty,
            this.BALQTY,
            this.MINQTY,
            this.OrderQty,
            this.purchrate,
            this.gst,
            this.amount,
            this.gstamt,
            this.GrossAmt,
            this.OthBalQty});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridView1.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Location = new System.Drawing.Point(0, 90);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridView1.Size = new System.Drawing.Size(1016, 510);
            this.dataGridView1.TabIndex = 50;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(773, 606);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(219, 14);
            this.label19.TabIndex = 1002;
            this.label19.Text = "  © 1998 - 2025  Northwind Softworks Pvt. Ltd";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1,
            this.StatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 602);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 1003;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            this.progressBar1.Visible = false;
            // 
            // StatusLabel2
            // 
            this.StatusLabel2.AutoToolTip = true;
            this.StatusLabel2.BackColor = System.Drawing.Color.White;
            this.StatusLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.StatusLabel2.ForeColor = System.Drawing.Color.Red;
            this.StatusLabel2.Name = "StatusLabel2";
            this.StatusLabel2.Size = new System.Drawing.Size(180, 17);
            this.StatusLabel2.Text = "please wait for some time ........";
            this.StatusLabel2.Visible = false;
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(153, 6);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(107, 20);
            this.dtpToDate.TabIndex = 4;
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountCode.Location = new System.Drawing.Point(59, 47);
            this.txtAccountCode.MaxLength = 10;
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(94, 20);
            this.txtAccountCode.TabIndex = 12;
            this.txtAccountCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(4, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 1006;
            this.label4.Text = "Supplier";
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOrderNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrderNo.Location = new System.Drawing.Point(59, 6);
            this.txtOrderNo.MaxLength = 10;
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(94, 20);
            this.txtOrderNo.TabIndex = 2;
            this.txtOrderNo.Enter += new System.EventHandler(this.txtOrderNo_Enter);
            this.txtOrderNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrderNo_KeyDown);
            this.txtOrderNo.Leave += new System.EventHandler(this.txtOrderNo_Leave);
            this.txtOrderNo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtOrderNo_MouseDoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(4, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1009;
            this.label1.Text = "Order No";
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.Location = new System.Drawing.Point(565, 64);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 24;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.Enter += new System.EventHandler(this.btnFinalOrder_Enter);
            this.btnPrint.Leave += new System.EventHandler(this.btnFinalOrder_Leave);
            // 
            // btnGenerateOrder
            // 
            this.btnGenerateOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnGenerateOrder.Location = new System.Drawing.Point(399, 64);
            this.btnGenerateOrder.Name = "btnGenerateOrder";
            this.btnGenerateOrder.Size = new System.Drawing.Size(75, 23);
            this.btnGenerateOrder.TabIndex = 20;
            this.btnGenerateOrder.Text = "&Create Order";
            this.btnGenerateOrder.UseVisualStyleBackColor = true;
            this.btnGenerateOrder.Click += new System.EventHandler(this.btnGenerateOrder_Click);
            this.btnGenerateOrder.Enter += new System.EventHandler(this.btnFinalOrder_Enter);
            this.btnGenerateOrder.Leave += new System.EventHandler(this.btnFinalOrder_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.Location = new System.Drawing.Point(482, 64);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "&Save Order";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnFinalOrder_Enter);
            this.btnSave.Leave += new System.EventHandler(this.btnFinalOrder_Leave);
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrderAmt.ForeColor = System.Drawing.Color.Red;
            this.txtOrderAmt.Location = new System.Drawing.Point(812, 63);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(113, 22);
            this.txtOrderAmt.TabIndex = 1013;
            this.txtOrderAmt.TabStop = false;
            this.txtOrderAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.Location = new System.Drawing.Point(648, 64);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 26;
            this.btnDelete.Text = "&Delete Order";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new System.EventHandler(this.btnFinalOrder_Enter);
            this.btnDelete.Leave += new System.EventHandler(this.btnFinalOrder_Leave);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(731, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Enter += new System.EventHandler(this.btnFinalOrder_Enter);
            this.btnCancel.Leave += new System.EventHandler(this.btnFinalOrder_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(4, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 1011;
            this.label2.Text = "SaleDays";
            // 
            // txtAvgSaledays
            // 
            this.txtAvgSaledays.Location = new System.Drawing.Point(59, 67);
            this.txtAvgSaledays.Name = "txtAvgSaledays";
            this.txtAvgSaledays.Size = new System.Drawing.Size(94, 20);
            this.txtAvgSaledays.TabIndex = 16;
            this.txtAvgSaledays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // txtAddress1
            // 
            this.txtAddress1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress1.Location = new System.Drawing.Point(153, 66);
            this.txtAddress1.MaxLength = 10;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.ReadOnly = true;
            this.txtAddress1.Size = new System.Drawing.Size(238, 20);
            this.txtAddress1.TabIndex = 18;
            this.txtAddress1.TabStop = false;
            // 
            // txtAccountName
            // 
            this.txtAccountName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountName.Location = new System.Drawing.Point(153, 46);
            this.txtAccountName.MaxLength = 10;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(238, 20);
            this.txtAccountName.TabIndex = 14;
            this.txtAccountName.TabStop = false;
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.Order_DetailsBindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.Order_Details2BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_PurchaseOrderSheet.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 90);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(1012, 510);
            this.reportViewer1.TabIndex = 1014;
            // 
            // ddlShopno
            // 
            this.ddlShopno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShopno.FormattingEnabled = true;
            this.ddlShopno.Location = new System.Drawing.Point(59, 26);
            this.ddlShopno.Name = "ddlShopno";
            this.ddlShopno.Size = new System.Drawing.Size(94, 21);
            this.ddlShopno.TabIndex = 8;
            // 
            // orderDetailsBindingSource
            // 
            this.orderDetailsBindingSource.DataMember = "Order_Details";
            this.orderDetailsBindingSource.DataSource = this.dataSetPurchase;
            // 
            // order_DetailsTableAdapter
            // 
            this.order_DetailsTableAdapter.ClearBeforeFill = true;
            // 
            // orderDetails2BindingSource
            // 
            this.orderDetails2BindingSource.DataMember = "Order_Details2";
            this.orderDetails2BindingSource.DataSource = this.dataSetPurchase;
            // 
            // order_Details2TableAdapter
            // 
            this.order_Details2TableAdapter.ClearBeforeFill = true;
            // 
            // txtBillno
            // 
            this.txtBillno.Location = new System.Drawing.Point(153, 26);
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.ReadOnly = true;
            this.txtBillno.Size = new System.Drawing.Size(107, 20);
            this.txtBillno.TabIndex = 6;
            this.txtBillno.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(4, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 1015;
            this.label3.Text = "Shopno";
            // 
            // Shopno
            // 
            this.Shopno.DataPropertyName = "Shopno";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Shopno.DefaultCellStyle = dataGridViewCellStyle14;
            this.Shopno.HeaderText = "Sh";
            this.Shopno.Name = "Shopno";
            this.Shopno.ReadOnly = true;
            this.Shopno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Shopno.Visible = false;
            this.Shopno.Width = 20;
            // 
            // ITEMCODE
            // 
            this.ITEMCODE.DataPropertyName = "ITEMCODE";
            this.ITEMCODE.HeaderText = "ItemCode";
            this.ITEMCODE.Name = "ITEMCODE";
            this.ITEMCODE.ReadOnly = true;
            this.ITEMCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMCODE.Width = 86;
            // 
            // ITEMNAME
            // 
            this.ITEMNAME.DataPropertyName = "ITEMNAME";
            this.ITEMNAME.HeaderText = "ItemName";
            this.ITEMNAME.Name = "ITEMNAME";
            this.ITEMNAME.ReadOnly = true;
            this.ITEMNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMNAME.Width = 190;
            // 
            // LastPurchNo
            // 
            this.LastPurchNo.DataPropertyName = "LastPurchNo";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LastPurchNo.DefaultCellStyle = dataGridViewCellStyle15;
            this.LastPurchNo.HeaderText = "LastPurchNo";
            this.LastPurchNo.Name = "LastPurchNo";
            this.LastPurchNo.ReadOnly = true;
            this.LastPurchNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LastPurchNo.Width = 70;
            // 
            // LastPurchdate
            // 
            this.LastPurchdate.DataPropertyName = "LastPurchdate";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LastPurchdate.DefaultCellStyle = dataGridViewCellStyle16;
            this.LastPurchdate.HeaderText = "PurchDate";
            this.LastPurchdate.Name = "LastPurchdate";
            this.LastPurchdate.ReadOnly = true;
            this.LastPurchdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LastPurchdate.Width = 70;
            // 
            // LastPurchQty
            // 
            this.LastPurchQty.DataPropertyName = "LastPurchQty";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LastPurchQty.DefaultCellStyle = dataGridViewCellStyle17;
            this.LastPurchQty.HeaderText = "LastPurchQty";
            this.LastPurchQty.Name = "LastPurchQty";
            this.LastPurchQty.ReadOnly = true;
            this.LastPurchQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LastPurchQty.Width = 72;
            // 
            // saleqty
            // 
            this.saleqty.DataPropertyName = "saleqty";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.saleqty.DefaultCellStyle = dataGridViewCellStyle18;
            this.saleqty.HeaderText = "AvgSaleQty";
            this.saleqty.Name = "saleqty";
            this.saleqty.ReadOnly = true;
            this.saleqty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.saleqty.Width = 65;
            // 
            // BALQTY
            // 
            this.BALQTY.DataPropertyName = "BALQTY";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.BALQTY.DefaultCellStyle = dataGridViewCellStyle19;
            this.BALQTY.HeaderText = "BalStock";
            this.BALQTY.Name = "BALQTY";
            this.BALQTY.ReadOnly = true;
            this.BALQTY.Width = 62;
            // 
            // MINQTY
            // 
            this.MINQTY.DataPropertyName = "MINQTY";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MINQTY.DefaultCellStyle = dataGridViewCellStyle20;
            this.MINQTY.HeaderText = "MinQty";
            this.MINQTY.Name = "MINQTY";
            this.MINQTY.ReadOnly = true;
            this.MINQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MINQTY.Width = 60;
            // 
            // OrderQty
            // 
            this.OrderQty.DataPropertyName = "OrderQty";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OrderQty.DefaultCellStyle = dataGridViewCellStyle21;
            this.OrderQty.HeaderText = "OrderQty";
            this.OrderQty.Name = "OrderQty";
            this.OrderQty.Width = 60;
            // 
            // purchrate
            // 
            this.purchrate.DataPropertyName = "purchrate";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.purchrate.DefaultCellStyle = dataGridViewCellStyle22;
            this.purchrate.HeaderText = "PurchRate";
            this.purchrate.Name = "purchrate";
            this.purchrate.ReadOnly = true;
            this.purchrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.purchrate.Width = 60;
            // 
            // gst
            // 
            this.gst.DataPropertyName = "gst";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gst.DefaultCellStyle = dataGridViewCellStyle23;
            this.gst.HeaderText = "GST%";
            this.gst.Name = "gst";
            this.gst.ReadOnly = true;
            this.gst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gst.Width = 40;
            // 
            // amount
            // 
            this.amount.DataPropertyName = "amount";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.amount.DefaultCellStyle = dataGridViewCellStyle24;
            this.amount.HeaderText = "OrderAmt";
            this.amount.Name = "amount";
            this.amount.ReadOnly = true;
            this.amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.amount.Visible = false;
            this.amount.Width = 65;
            // 
            // gstamt
            // 
            this.gstamt.DataPropertyName = "gstamt";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gstamt.DefaultCellStyle = dataGridViewCellStyle25;
            this.gstamt.HeaderText = "GSTAmt";
            this.gstamt.Name = "gstamt";
            this.gstamt.ReadOnly = true;
            this.gstamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gstamt.Visible = false;
            this.gstamt.Width = 60;
            // 
            // GrossAmt
            // 
            this.GrossAmt.DataPropertyName = "GrossAmt";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GrossAmt.DefaultCellStyle = dataGridViewCellStyle26;
            this.GrossAmt.HeaderText = "GrossAmt";
            this.GrossAmt.Name = "GrossAmt";
            this.GrossAmt.ReadOnly = true;
            this.GrossAmt.Width = 60;
            // 
            // OthBalQty
            // 
            this.OthBalQty.DataPropertyName = "OthBalQty";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OthBalQty.DefaultCellStyle = dataGridViewCellStyle27;
            this.OthBalQty.HeaderText = "OthBalQty";
            this.OthBalQty.Name = "OthBalQty";
            this.OthBalQty.ReadOnly = true;
            this.OthBalQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OthBalQty.Width = 60;
            // 
            // PurchaseOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1016, 624);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.ddlShopno);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.txtAvgSaledays);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtOrderAmt);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnGenerateOrder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOrderNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "PurchaseOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Purchase Order Entry";
            ((System.ComponentModel.ISupportInitialize)(this.Order_DetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Order_Details2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgSaledays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderDetails2BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnGenerateOrder;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtOrderAmt;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown txtAvgSaledays;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtAccountName;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.ComboBox ddlShopno;
        private System.Windows.Forms.BindingSource Order_DetailsBindingSource;
        private DataSetPurchase dataSetPurchase;
        private System.Windows.Forms.BindingSource Order_Details2BindingSource;
        private System.Windows.Forms.BindingSource orderDetailsBindingSource;
        private DataSetPurchaseTableAdapters.Order_DetailsTableAdapter order_DetailsTableAdapter;
        private System.Windows.Forms.BindingSource orderDetails2BindingSource;
        private DataSetPurchaseTableAdapters.Order_Details2TableAdapter order_Details2TableAdapter;
        private System.Windows.Forms.TextBox txtBillno;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Shopno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITEMCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITEMNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastPurchNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastPurchdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastPurchQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn saleqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn BALQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn MINQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn purchrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn gst;
        private System.Windows.Forms.DataGridViewTextBoxColumn amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn gstamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn GrossAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn OthBalQty;
    }
}
