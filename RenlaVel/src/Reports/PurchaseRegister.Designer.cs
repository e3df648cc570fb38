namespace RenlaVel.Reports
{
    partial class PurchaseRegister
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
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurchaseRegister));
            this.Report_PurchRegisterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetPurchase = new RenlaVel.DataSetPurchase();
            this.btnShow = new System.Windows.Forms.Button();
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.lblfdate = new System.Windows.Forms.Label();
            this.lbltotal = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.lblparty = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnPrint = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLaserPrint = new System.Windows.Forms.Button();
            this.reportPurchRegisterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.report_PurchRegisterTableAdapter = new RenlaVel.DataSetPurchaseTableAdapters.Report_PurchRegisterTableAdapter();
            this.ddlShopno = new System.Windows.Forms.ComboBox();
            this.tag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.billno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Transdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PostedYN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Accountcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.address1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GStin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Invoiceno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Purchamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gstamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cessamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OthAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SHTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.Report_PurchRegisterBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportPurchRegisterBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Report_PurchRegisterBindingSource
            // 
            this.Report_PurchRegisterBindingSource.DataMember = "Report_PurchRegister";
            this.Report_PurchRegisterBindingSource.DataSource = this.dataSetPurchase;
            // 
            // dataSetPurchase
            // 
            this.dataSetPurchase.DataSetName = "DataSetPurchase";
            this.dataSetPurchase.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnShow
            // 
            this.btnShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShow.Location = new System.Drawing.Point(354, 41);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.TabIndex = 10;
            this.btnShow.Text = "&Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.btnShow.Enter += new System.EventHandler(this.btnShow_Enter);
            this.btnShow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpFromDate_KeyDown);
            this.btnShow.Leave += new System.EventHandler(this.btnShow_Leave);
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(156, 3);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(95, 20);
            this.dtpToDate.TabIndex = 4;
            this.dtpToDate.CloseUp += new System.EventHandler(this.dtpFromDate_CloseUp);
            this.dtpToDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpFromDate_KeyDown);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(61, 3);
            this.dtpFromDate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(95, 20);
            this.dtpFromDate.TabIndex = 2;
            this.dtpFromDate.CloseUp += new System.EventHandler(this.dtpFromDate_CloseUp);
            this.dtpFromDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpFromDate_KeyDown);
            // 
            // lblfdate
            // 
            this.lblfdate.AutoSize = true;
            this.lblfdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblfdate.Location = new System.Drawing.Point(4, 7);
            this.lblfdate.Name = "lblfdate";
            this.lblfdate.Size = new System.Drawing.Size(56, 13);
            this.lblfdate.TabIndex = 13;
            this.lblfdate.Text = "From Date";
            // 
            // lbltotal
            // 
            this.lbltotal.AutoSize = true;
            this.lbltotal.Location = new System.Drawing.Point(78, 523);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Size = new System.Drawing.Size(0, 13);
            this.lbltotal.TabIndex = 24;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 604);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1046, 22);
            this.statusStrip1.TabIndex = 100;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(100, 16);
            this.progressBar1.Visible = false;
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountCode.Location = new System.Drawing.Point(61, 43);
            this.txtAccountCode.MaxLength = 10;
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(95, 20);
            this.txtAccountCode.TabIndex = 8;
            this.txtAccountCode.Enter += new System.EventHandler(this.txtAccountCode_Enter);
            this.txtAccountCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // lblparty
            // 
            this.lblparty.AutoSize = true;
            this.lblparty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblparty.Location = new System.Drawing.Point(4, 46);
            this.lblparty.Name = "lblparty";
            this.lblparty.Size = new System.Drawing.Size(45, 13);
            this.lblparty.TabIndex = 139;
            this.lblparty.Text = "Supplier";
            // 
            // txtAccountName
            // 
            this.txtAccountName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountName.Location = new System.Drawing.Point(156, 43);
            this.txtAccountName.MaxLength = 10;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(192, 20);
            this.txtAccountName.TabIndex = 10;
            this.txtAccountName.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.label20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.Location = new System.Drawing.Point(800, 608);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(213, 14);
            this.label20.TabIndex = 482;
            this.label20.Text = "© 1998 - 2025  Example Vendor Co";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.Report_PurchRegisterBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_PurchaseRegister.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 69);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(1046, 533);
            this.reportViewer1.TabIndex = 30;
            this.reportViewer1.TabStop = false;
            this.reportViewer1.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(437, 41);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 12;
            this.btnPrint.Text = "&DOS Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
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
            this.tag,
            this.billno,
            this.Transdate,
            this.PostedYN,
            this.shopno,
            this.Accountcode,
            this.AccountName,
            this.address1,
            this.GStin,
            this.Invoiceno,
            this.InvoiceDate,
            this.Purchamt,
            this.DiscAmt,
            this.gstamt,
            this.cessamt,
            this.OthAmt,
            this.InvAmt,
            this.ItCount,
            this.SHTAMT});
            this.dataGridView1.Location = new System.Drawing.Point(0, 67);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1046, 533);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.Enter += new System.EventHandler(this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new System.EventHandler(this.dataGridView1_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(4, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Shop No";
            // 
            // btnLaserPrint
            // 
            this.btnLaserPrint.Location = new System.Drawing.Point(518, 41);
            this.btnLaserPrint.Name = "btnLaserPrint";
            this.btnLaserPrint.Size = new System.Drawing.Size(75, 23);
            this.btnLaserPrint.TabIndex = 14;
            this.btnLaserPrint.Text = "&Laser Print";
            this.btnLaserPrint.UseVisualStyleBackColor = true;
            this.btnLaserPrint.Click += new System.EventHandler(this.btnLaserPrint_Click);
            // 
            // reportPurchRegisterBindingSource
            // 
            this.reportPurchRegisterBindingSource.DataMember = "Report_PurchRegister";
            this.reportPurchRegisterBindingSource.DataSource = this.dataSetPurchase;
            // 
            // report_PurchRegisterTableAdapter
            // 
            this.report_PurchRegisterTableAdapter.ClearBeforeFill = true;
            // 
            // ddlShopno
            // 
            this.ddlShopno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShopno.FormattingEnabled = true;
            this.ddlShopno.Location = new System.Drawing.Point(61, 22);
            this.ddlShopno.Name = "ddlShopno";
            this.ddlShopno.Size = new System.Drawing.Size(95, 21);
            this.ddlShopno.TabIndex = 485;
            this.ddlShopno.TabStop = false;
            // 
            // tag
            // 
            this.tag.FalseValue = "0";
            this.tag.HeaderText = "Tag";
            this.tag.IndeterminateValue = "1";
            this.tag.Name = "tag";
            this.tag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.tag.TrueValue = "1";
            this.tag.Width = 28;
            // 
            // billno
            // 
            this.billno.DataPropertyName = "billno";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.billno.DefaultCellStyle = dataGridViewCellStyle2;
            this.billno.HeaderText = "PurchNo";
            this.billno.Name = "billno";
            this.billno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.billno.Width = 73;
            // 
            // Transdate
            // 
            this.Transdate.DataPropertyName = "Transdate";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Transdate.DefaultCellStyle = dataGridViewCellStyle3;
            this.Transdate.HeaderText = "PurchDate";
            this.Transdate.Name = "Transdate";
            this.Transdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Transdate.Width = 73;
            // 
            // PostedYN
            // 
            this.PostedYN.DataPropertyName = "PostedYN";
            this.PostedYN.HeaderText = "Posted";
            this.PostedYN.Name = "PostedYN";
            this.PostedYN.ReadOnly = true;
            this.PostedYN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PostedYN.Visible = false;
            this.PostedYN.Width = 55;
            // 
            // shopno
            // 
            this.shopno.DataPropertyName = "shopno";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.shopno.DefaultCellStyle = dataGridViewCellStyle4;
            this.shopno.HeaderText = "Shop";
            this.shopno.Name = "shopno";
            this.shopno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shopno.Width = 30;
            // 
            // Accountcode
            // 
            this.Accountcode.DataPropertyName = "Accountcode";
            this.Accountcode.HeaderText = "AccountCode";
            this.Accountcode.Name = "Accountcode";
            this.Accountcode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Accountcode.Visible = false;
            // 
            // AccountName
            // 
            this.AccountName.DataPropertyName = "AccountName";
            this.AccountName.HeaderText = "AccountName";
            this.AccountName.Name = "AccountName";
            this.AccountName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AccountName.Width = 204;
            // 
            // address1
            // 
            this.address1.DataPropertyName = "address1";
            this.address1.HeaderText = "Address";
            this.address1.Name = "address1";
            this.address1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.address1.Visible = false;
            // 
            // GStin
            // 
            this.GStin.DataPropertyName = "gstin";
            this.GStin.HeaderText = "GSTIN";
            this.GStin.Name = "GStin";
            this.GStin.ReadOnly = true;
            this.GStin.Visible = false;
            this.GStin.Width = 110;
            // 
            // Invoiceno
            // 
            this.Invoiceno.DataPropertyName = "Invoiceno";
            this.Invoiceno.HeaderText = "Invoiceno";
            this.Invoiceno.Name = "Invoiceno";
            this.Invoiceno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Invoiceno.Width = 80;
            // 
            // InvoiceDate
            // 
            this.InvoiceDate.DataPropertyName = "InvoiceDate";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.InvoiceDate.DefaultCellStyle = dataGridViewCellStyle5;
            this.InvoiceDate.HeaderText = "InvoiceDate";
            this.InvoiceDate.Name = "InvoiceDate";
            this.InvoiceDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InvoiceDate.Width = 80;
            // 
            // Purchamt
            // 
            this.Purchamt.DataPropertyName = "Purchamt";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Purchamt.DefaultCellStyle = dataGridViewCellStyle6;
            this.Purchamt.HeaderText = "PurchaseAmt";
            this.Purchamt.Name = "Purchamt";
            this.Purchamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Purchamt.Width = 80;
            // 
            // DiscAmt
            // 
            this.DiscAmt.DataPropertyName = "DiscAmt";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DiscAmt.DefaultCellStyle = dataGridViewCellStyle7;
            this.DiscAmt.HeaderText = "DiscAmt";
            this.DiscAmt.Name = "DiscAmt";
            this.DiscAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DiscAmt.Width = 60;
            // 
            // gstamt
            // 
            this.gstamt.DataPropertyName = "gstamt";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gstamt.DefaultCellStyle = dataGridViewCellStyle8;
            this.gstamt.HeaderText = "GSTAmt";
            this.gstamt.Name = "gstamt";
            this.gstamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gstamt.Width = 62;
            // 
            // cessamt
            // 
            this.cessamt.DataPropertyName = "cessamt";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.cessamt.DefaultCellStyle = dataGridViewCellStyle9;
            this.cessamt.HeaderText = "CessAmt";
            this.cessamt.Name = "cessamt";
            this.cessamt.ReadOnly = true;
            this.cessamt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cessamt.Width = 61;
            // 
            // OthAmt
            // 
            this.OthAmt.DataPropertyName = "OthAmt";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OthAmt.DefaultCellStyle = dataGridViewCellStyle10;
            this.OthAmt.HeaderText = "OtherAmt";
            this.OthAmt.Name = "OthAmt";
            this.OthAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OthAmt.Width = 58;
            // 
            // InvAmt
            // 
            this.InvAmt.DataPropertyName = "InvAmt";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.InvAmt.DefaultCellStyle = dataGridViewCellStyle11;
            this.InvAmt.HeaderText = "InvoiceAmt";
            this.InvAmt.Name = "InvAmt";
            this.InvAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.InvAmt.Width = 67;
            // 
            // ItCount
            // 
            this.ItCount.DataPropertyName = "ItCount";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ItCount.DefaultCellStyle = dataGridViewCellStyle12;
            this.ItCount.HeaderText = "Item";
            this.ItCount.Name = "ItCount";
            this.ItCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItCount.Width = 30;
            // 
            // SHTAMT
            // 
            this.SHTAMT.DataPropertyName = "shtamt";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SHTAMT.DefaultCellStyle = dataGridViewCellStyle13;
            this.SHTAMT.HeaderText = "ShtAmt";
            this.SHTAMT.Name = "SHTAMT";
            this.SHTAMT.ReadOnly = true;
            this.SHTAMT.Width = 65;
            // 
            // PurchaseRegister
            // 
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(1046, 626);
            this.Controls.Add(this.ddlShopno);
            this.Controls.Add(this.btnLaserPrint);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.lblparty);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lbltotal);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.lblfdate);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "PurchaseRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Purchase Register";
            this.Load += new System.EventHandler(this.PurchaseRegister_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Report_PurchRegisterBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportPurchRegisterBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label lblfdate;
        private System.Windows.Forms.Label lbltotal;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.TextBox txtAccountCode;
        private System.Windows.Forms.Label lblparty;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label label20;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLaserPrint;
        private System.Windows.Forms.BindingSource Report_PurchRegisterBindingSource;
        private RenlaVel.DataSetPurchase dataSetPurchase;
        private System.Windows.Forms.BindingSource reportPurchRegisterBindingSource;
        private RenlaVel.DataSetPurchaseTableAdapters.Report_PurchRegisterTableAdapter report_PurchRegisterTableAdapter;
        private System.Windows.Forms.ComboBox ddlShopno;
        private System.Windows.Forms.DataGridViewCheckBoxColumn tag;
        private System.Windows.Forms.DataGridViewTextBoxColumn billno;
        private System.Windows.Forms.DataGridViewTextBoxColumn Transdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PostedYN;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopno;
        private System.Windows.Forms.DataGridViewTextBoxColumn Accountcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountName;
        private System.Windows.Forms.DataGridViewTextBoxColumn address1;
        private System.Windows.Forms.DataGridViewTextBoxColumn GStin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Invoiceno;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Purchamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn gstamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn cessamt;
        private System.Windows.Forms.DataGridViewTextBoxColumn OthAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn SHTAMT;
    }
}
