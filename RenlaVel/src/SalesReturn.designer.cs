using System;
using System.Windows.Forms;

namespace RenlaVel
{
    partial class SalesReturn :Form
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesReturn));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ITEMCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITEMNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hsncode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Billno2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BilledQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Transdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PurchRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SALERATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BASICRATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISCperc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISCAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cd1amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IGSTAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CESSAMT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AMOUNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtSaleAmt = new System.Windows.Forms.TextBox();
            this.txtBillAmt = new System.Windows.Forms.TextBox();
            this.txtDiscAmt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtOpBalAmt = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.txtAccountCode = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBillno = new System.Windows.Forms.TextBox();
            this.lblTaxAmt2 = new System.Windows.Forms.Label();
            this.txtSGSTAMT = new System.Windows.Forms.TextBox();
            this.txtCGSTAMT = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGSTIN = new System.Windows.Forms.TextBox();
            this.ddlPymtType = new System.Windows.Forms.ComboBox();
            this.dtpTransdate = new System.Windows.Forms.DateTimePicker();
            this.txtCCNO = new System.Windows.Forms.TextBox();
            this.ddlShopno = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtstatename = new System.Windows.Forms.TextBox();
            this.txtstatecode = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtIGSTAMT = new System.Windows.Forms.TextBox();
            this.txtCessAmt = new System.Windows.Forms.TextBox();
            this.lblCD2Amt = new System.Windows.Forms.Label();
            this.txtRemarks = new System.Windows.Forms.TextBox();
            this.txtCD1Amt = new System.Windows.Forms.TextBox();
            this.txtCD1Perc = new System.Windows.Forms.TextBox();
            this.lblCd1Perc = new System.Windows.Forms.Label();
            this.rbtnLASERPrint = new System.Windows.Forms.RadioButton();
            this.rbtnDosPrint = new System.Windows.Forms.RadioButton();
            this.btnPrintBill = new System.Windows.Forms.Button();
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
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ITEMCODE,
            this.ITEMNAME,
            this.hsncode,
            this.Billno2,
            this.BilledQty,
            this.Transdate,
            this.PurchRate,
            this.SALERATE,
            this.BASICRATE,
            this.QTY,
            this.DISCperc,
            this.DISCAMT,
            this.cd1amt,
            this.gst,
            this.CGST,
            this.CGSTAMT,
            this.SGST,
            this.SGSTAMT,
            this.IGST,
            this.IGSTAMT,
            this.cess,
            this.CESSAMT,
            this.AMOUNT});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridView1.Location = new System.Drawing.Point(1, 94);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1048, 413);
            this.dataGridView1.TabIndex = 20;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.Enter += MonoGrid.Entered(this.dataGridView1, this.dataGridView1_Enter);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.Leave += new System.EventHandler(this.dataGridView1_Leave);
            MonoGrid.KeepFocus(this.dataGridView1);
            // 
            // ITEMCODE
            // 
            this.ITEMCODE.DataPropertyName = "ITEMCODE";
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
            this.ITEMCODE.DefaultCellStyle = dataGridViewCellStyle11;
            this.ITEMCODE.Frozen = true;
            this.ITEMCODE.HeaderText = "ItemCode";
            this.ITEMCODE.Name = "ITEMCODE";
            this.ITEMCODE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMCODE.Width = 68;
            // 
            // ITEMNAME
            // 
            this.ITEMNAME.DataPropertyName = "ITEMNAME";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.ITEMNAME.DefaultCellStyle = dataGridViewCellStyle1;
            this.ITEMNAME.Frozen = true;
            this.ITEMNAME.HeaderText = "ItemName";
            this.ITEMNAME.Name = "ITEMNAME";
            this.ITEMNAME.ReadOnly = true;
            this.ITEMNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ITEMNAME.Width = 190;
            // 
            // hsncode
            // 
            this.hsncode.DataPropertyName = "hsncode";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.hsncode.DefaultCellStyle = dataGridViewCellStyle2;
            this.hsncode.HeaderText = "hsncode";
            this.hsncode.Name = "hsncode";
            this.hsncode.ReadOnly = true;
            this.hsncode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.hsncode.Visible = false;
            // 
            // Billno2
            // 
            this.Billno2.DataPropertyName = "Billno2";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Billno2.DefaultCellStyle = dataGridViewCellStyle3;
            this.Billno2.HeaderText = "SalesBillno";
            this.Billno2.Name = "Billno2";
            this.Billno2.ReadOnly = true;
            this.Billno2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Billno2.Width = 75;
            // 
            // BilledQty
            // 
            this.BilledQty.DataPropertyName = "BilledQty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.BilledQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.BilledQty.HeaderText = "SalesQty";
            this.BilledQty.Name = "BilledQty";
            this.BilledQty.ReadOnly = true;
            this.BilledQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BilledQty.Width = 60;
            // 
            // Transdate
            // 
            this.Transdate.DataPropertyName = "Transdate";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Transdate.DefaultCellStyle = dataGridViewCellStyle5;
            this.Transdate.HeaderText = "SalesDate";
            this.Transdate.Name = "Transdate";
            this.Transdate.ReadOnly = true;
            this.Transdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Transdate.Width = 75;
            // 
            // PurchRate
            // 
            this.PurchRate.DataPropertyName = "PurchRate";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            this.PurchRate.DefaultCellStyle = dataGridViewCellStyle6;
            this.PurchRate.HeaderText = "PurchRate";
            this.PurchRate.Name = "PurchRate";
            this.PurchRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PurchRate.Visible = false;
            this.PurchRate.Width = 60;
            // 
            // SALERATE
            // 
            this.SALERATE.DataPropertyName = "SALERATE";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            this.SALERATE.DefaultCellStyle = dataGridViewCellStyle7;
            this.SALERATE.HeaderText = "SaleRate";
            this.SALERATE.Name = "SALERATE";
            this.SALERATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SALERATE.Visible = false;
            this.SALERATE.Width = 60;
            // 
            // BASICRATE
            // 
            this.BASICRATE.DataPropertyName = "BASICRATE";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            this.BASICRATE.DefaultCellStyle = dataGridViewCellStyle8;
            this.BASICRATE.HeaderText = "Rate";
            this.BASICRATE.Name = "BASICRATE";
            this.BASICRATE.ReadOnly = true;
            this.BASICRATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BASICRATE.Width = 60;
            // 
            // QTY
            // 
            this.QTY.DataPropertyName = "QTY";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            this.QTY.DefaultCellStyle = dataGridViewCellStyle9;
            this.QTY.HeaderText = "Qty";
            this.QTY.Name = "QTY";
            this.QTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.QTY.Width = 50;
            // 
            // DISCperc
            // 
            this.DISCperc.DataPropertyName = "DISCPERC";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            this.DISCperc.DefaultCellStyle = dataGridViewCellStyle12;
            this.DISCperc.HeaderText = "Disc%";
            this.DISCperc.Name = "DISCperc";
            this.DISCperc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DISCperc.Width = 40;
            // 
            // DISCAMT
            // 
            this.DISCAMT.DataPropertyName = "DISCAMT";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            this.DISCAMT.DefaultCellStyle = dataGridViewCellStyle13;
            this.DISCAMT.HeaderText = "DiscAmt";
            this.DISCAMT.Name = "DISCAMT";
            this.DISCAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DISCAMT.Width = 55;
            // 
            // cd1amt
            // 
            this.cd1amt.DataPropertyName = "cd1amt";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.White;
            this.cd1amt.DefaultCellStyle = dataGridViewCellStyle14;
            this.cd1amt.HeaderText = "CD1Amt";
            this.cd1amt.Name = "cd1amt";
            this.cd1amt.ReadOnly = true;
            this.cd1amt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cd1amt.Width = 55;
            // 
            // gst
            // 
            this.gst.DataPropertyName = "gst";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.White;
            this.gst.DefaultCellStyle = dataGridViewCellStyle16;
            this.gst.HeaderText = "GST%";
            this.gst.Name = "gst";
            this.gst.ReadOnly = true;
            this.gst.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gst.Visible = false;
            this.gst.Width = 45;
            // 
            // CGST
            // 
            this.CGST.DataPropertyName = "CGST";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.White;
            this.CGST.DefaultCellStyle = dataGridViewCellStyle17;
            this.CGST.HeaderText = "CGST%";
            this.CGST.Name = "CGST";
            this.CGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CGST.Width = 45;
            // 
            // CGSTAMT
            // 
            this.CGSTAMT.DataPropertyName = "CGSTAMT";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.White;
            this.CGSTAMT.DefaultCellStyle = dataGridViewCellStyle18;
            this.CGSTAMT.HeaderText = "CGSTAmt";
            this.CGSTAMT.Name = "CGSTAMT";
            this.CGSTAMT.ReadOnly = true;
            this.CGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CGSTAMT.Visible = false;
            this.CGSTAMT.Width = 60;
            // 
            // SGST
            // 
            this.SGST.DataPropertyName = "SGST";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.White;
            this.SGST.DefaultCellStyle = dataGridViewCellStyle19;
            this.SGST.HeaderText = "SGST%";
            this.SGST.Name = "SGST";
            this.SGST.ReadOnly = true;
            this.SGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGST.Width = 45;
            // 
            // SGSTAMT
            // 
            this.SGSTAMT.DataPropertyName = "SGSTAMT";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.White;
            this.SGSTAMT.DefaultCellStyle = dataGridViewCellStyle20;
            this.SGSTAMT.HeaderText = "SGSTAmt";
            this.SGSTAMT.Name = "SGSTAMT";
            this.SGSTAMT.ReadOnly = true;
            this.SGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SGSTAMT.Visible = false;
            this.SGSTAMT.Width = 60;
            // 
            // IGST
            // 
            this.IGST.DataPropertyName = "IGST";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.White;
            this.IGST.DefaultCellStyle = dataGridViewCellStyle21;
            this.IGST.HeaderText = "IGST";
            this.IGST.Name = "IGST";
            this.IGST.ReadOnly = true;
            this.IGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IGST.Visible = false;
            this.IGST.Width = 45;
            // 
            // IGSTAMT
            // 
            this.IGSTAMT.DataPropertyName = "IGSTAMT";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.White;
            this.IGSTAMT.DefaultCellStyle = dataGridViewCellStyle22;
            this.IGSTAMT.HeaderText = "IGSTAMT";
            this.IGSTAMT.Name = "IGSTAMT";
            this.IGSTAMT.ReadOnly = true;
            this.IGSTAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IGSTAMT.Visible = false;
            this.IGSTAMT.Width = 60;
            // 
            // cess
            // 
            this.cess.DataPropertyName = "cess";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.White;
            this.cess.DefaultCellStyle = dataGridViewCellStyle23;
            this.cess.HeaderText = "Cess%";
            this.cess.Name = "cess";
            this.cess.ReadOnly = true;
            this.cess.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cess.Width = 45;
            // 
            // CESSAMT
            // 
            this.CESSAMT.DataPropertyName = "CESSAMT";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.White;
            this.CESSAMT.DefaultCellStyle = dataGridViewCellStyle24;
            this.CESSAMT.HeaderText = "CessAmt";
            this.CESSAMT.Name = "CESSAMT";
            this.CESSAMT.ReadOnly = true;
            this.CESSAMT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CESSAMT.Width = 60;
            // 
            // AMOUNT
            // 
            this.AMOUNT.DataPropertyName = "AMOUNT";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.White;
            this.AMOUNT.DefaultCellStyle = dataGridViewCellStyle25;
            this.AMOUNT.HeaderText = "Amount";
            this.AMOUNT.Name = "AMOUNT";
            this.AMOUNT.ReadOnly = true;
            this.AMOUNT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AMOUNT.Width = 65;
            // 
            // txtSaleAmt
            // 
            this.txtSaleAmt.BackColor = System.Drawing.Color.White;
            this.txtSaleAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaleAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSaleAmt.Location = new System.Drawing.Point(777, 512);
            this.txtSaleAmt.Name = "txtSaleAmt";
            this.txtSaleAmt.ReadOnly = true;
            this.txtSaleAmt.Size = new System.Drawing.Size(100, 20);
            this.txtSaleAmt.TabIndex = 40;
            this.txtSaleAmt.TabStop = false;
            this.txtSaleAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtBillAmt
            // 
            this.txtBillAmt.BackColor = System.Drawing.Color.White;
            this.txtBillAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBillAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBillAmt.Location = new System.Drawing.Point(949, 572);
            this.txtBillAmt.Name = "txtBillAmt";
            this.txtBillAmt.ReadOnly = true;
            this.txtBillAmt.Size = new System.Drawing.Size(100, 20);
            this.txtBillAmt.TabIndex = 48;
            this.txtBillAmt.TabStop = false;
            this.txtBillAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDiscAmt
            // 
            this.txtDiscAmt.BackColor = System.Drawing.Color.White;
            this.txtDiscAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDiscAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDiscAmt.Location = new System.Drawing.Point(777, 532);
            this.txtDiscAmt.Name = "txtDiscAmt";
            this.txtDiscAmt.ReadOnly = true;
            this.txtDiscAmt.Size = new System.Drawing.Size(100, 20);
            this.txtDiscAmt.TabIndex = 42;
            this.txtDiscAmt.TabStop = false;
            this.txtDiscAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(717, 516);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Sale Amt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(717, 536);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Disc Amt";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(887, 576);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Bill Amt";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.label24.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(807, 603);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(219, 14);
            this.label24.TabIndex = 222;
            this.label24.Text = "  © 1998 - 2025  Northwind Systems";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 598);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1049, 22);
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
            this.btnCancel.Location = new System.Drawing.Point(492, 571);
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
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Location = new System.Drawing.Point(575, 571);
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
            this.btnSave.Location = new System.Drawing.Point(409, 571);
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
            // txtOpBalAmt
            // 
            this.txtOpBalAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtOpBalAmt.Location = new System.Drawing.Point(519, 47);
            this.txtOpBalAmt.Name = "txtOpBalAmt";
            this.txtOpBalAmt.ReadOnly = true;
            this.txtOpBalAmt.Size = new System.Drawing.Size(113, 20);
            this.txtOpBalAmt.TabIndex = 250;
            this.txtOpBalAmt.TabStop = false;
            this.txtOpBalAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAddress3
            // 
            this.txtAddress3.BackColor = System.Drawing.Color.White;
            this.txtAddress3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtAddress3.ForeColor = System.Drawing.Color.Blue;
            this.txtAddress3.Location = new System.Drawing.Point(349, 67);
            this.txtAddress3.MaxLength = 35;
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.ReadOnly = true;
            this.txtAddress3.Size = new System.Drawing.Size(142, 20);
            this.txtAddress3.TabIndex = 249;
            this.txtAddress3.TabStop = false;
            // 
            // txtAddress2
            // 
            this.txtAddress2.BackColor = System.Drawing.Color.White;
            this.txtAddress2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtAddress2.ForeColor = System.Drawing.Color.Blue;
            this.txtAddress2.Location = new System.Drawing.Point(199, 67);
            this.txtAddress2.MaxLength = 35;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.ReadOnly = true;
            this.txtAddress2.Size = new System.Drawing.Size(150, 20);
            this.txtAddress2.TabIndex = 12;
            this.txtAddress2.TabStop = false;
            // 
            // txtAddress1
            // 
            this.txtAddress1.BackColor = System.Drawing.Color.White;
            this.txtAddress1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAddress1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtAddress1.ForeColor = System.Drawing.Color.Blue;
            this.txtAddress1.Location = new System.Drawing.Point(199, 47);
            this.txtAddress1.MaxLength = 35;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.ReadOnly = true;
            this.txtAddress1.Size = new System.Drawing.Size(320, 20);
            this.txtAddress1.TabIndex = 10;
            this.txtAddress1.TabStop = false;
            // 
            // txtAccountName
            // 
            this.txtAccountName.BackColor = System.Drawing.Color.White;
            this.txtAccountName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtAccountName.ForeColor = System.Drawing.Color.Blue;
            this.txtAccountName.Location = new System.Drawing.Point(199, 27);
            this.txtAccountName.MaxLength = 35;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(210, 20);
            this.txtAccountName.TabIndex = 8;
            this.txtAccountName.TabStop = false;
            this.txtAccountName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountName_KeyDown);
            // 
            // txtAccountCode
            // 
            this.txtAccountCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtAccountCode.Location = new System.Drawing.Point(65, 47);
            this.txtAccountCode.MaxLength = 10;
            this.txtAccountCode.Name = "txtAccountCode";
            this.txtAccountCode.Size = new System.Drawing.Size(134, 20);
            this.txtAccountCode.TabIndex = 6;
            this.txtAccountCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountCode.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(6, 30);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 244;
            this.label6.Text = "SaleRtnno";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 243;
            this.label5.Text = "A/c Code";
            // 
            // txtBillno
            // 
            this.txtBillno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtBillno.Location = new System.Drawing.Point(65, 27);
            this.txtBillno.Name = "txtBillno";
            this.txtBillno.Size = new System.Drawing.Size(134, 20);
            this.txtBillno.TabIndex = 2;
            this.txtBillno.Enter += new System.EventHandler(this.txtBillno_Enter);
            this.txtBillno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBillno_KeyDown);
            this.txtBillno.Leave += new System.EventHandler(this.txtBillno_Leave);
            this.txtBillno.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtBillno_MouseDoubleClick);
            // 
            // lblTaxAmt2
            // 
            this.lblTaxAmt2.AutoSize = true;
            this.lblTaxAmt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTaxAmt2.ForeColor = System.Drawing.Color.Black;
            this.lblTaxAmt2.Location = new System.Drawing.Point(887, 516);
            this.lblTaxAmt2.Name = "lblTaxAmt2";
            this.lblTaxAmt2.Size = new System.Drawing.Size(57, 13);
            this.lblTaxAmt2.TabIndex = 260;
            this.lblTaxAmt2.Text = "SGST Amt";
            // 
            // txtSGSTAMT
            // 
            this.txtSGSTAMT.BackColor = System.Drawing.Color.White;
            this.txtSGSTAMT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSGSTAMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSGSTAMT.Location = new System.Drawing.Point(949, 512);
            this.txtSGSTAMT.MaxLength = 12;
            this.txtSGSTAMT.Name = "txtSGSTAMT";
            this.txtSGSTAMT.ReadOnly = true;
            this.txtSGSTAMT.Size = new System.Drawing.Size(100, 20);
            this.txtSGSTAMT.TabIndex = 46;
            this.txtSGSTAMT.TabStop = false;
            this.txtSGSTAMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCGSTAMT
            // 
            this.txtCGSTAMT.BackColor = System.Drawing.Color.White;
            this.txtCGSTAMT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCGSTAMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCGSTAMT.Location = new System.Drawing.Point(777, 572);
            this.txtCGSTAMT.MaxLength = 12;
            this.txtCGSTAMT.Name = "txtCGSTAMT";
            this.txtCGSTAMT.ReadOnly = true;
            this.txtCGSTAMT.Size = new System.Drawing.Size(100, 20);
            this.txtCGSTAMT.TabIndex = 45;
            this.txtCGSTAMT.TabStop = false;
            this.txtCGSTAMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(717, 576);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 13);
            this.label11.TabIndex = 257;
            this.label11.Text = "CGST Amt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 264;
            this.label1.Text = "Pymt Type";
            // 
            // txtGSTIN
            // 
            this.txtGSTIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtGSTIN.Location = new System.Drawing.Point(519, 27);
            this.txtGSTIN.Name = "txtGSTIN";
            this.txtGSTIN.ReadOnly = true;
            this.txtGSTIN.Size = new System.Drawing.Size(114, 20);
            this.txtGSTIN.TabIndex = 267;
            this.txtGSTIN.TabStop = false;
            this.txtGSTIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ddlPymtType
            // 
            this.ddlPymtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPymtType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ddlPymtType.FormattingEnabled = true;
            this.ddlPymtType.Items.AddRange(new object[] {
            "Cash",
            "Credit"});
            this.ddlPymtType.Location = new System.Drawing.Point(65, 67);
            this.ddlPymtType.Name = "ddlPymtType";
            this.ddlPymtType.Size = new System.Drawing.Size(134, 21);
            this.ddlPymtType.TabIndex = 14;
            this.ddlPymtType.SelectedValueChanged += new System.EventHandler(this.ddlPymtType_SelectedValueChanged);
            // 
            // dtpTransdate
            // 
            this.dtpTransdate.CustomFormat = "dd/MM/yyyy";
            this.dtpTransdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.dtpTransdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTransdate.Location = new System.Drawing.Point(199, 6);
            this.dtpTransdate.Name = "dtpTransdate";
            this.dtpTransdate.Size = new System.Drawing.Size(107, 20);
            this.dtpTransdate.TabIndex = 4;
            this.dtpTransdate.TabStop = false;
            // 
            // txtCCNO
            // 
            this.txtCCNO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCCNO.Location = new System.Drawing.Point(409, 27);
            this.txtCCNO.Name = "txtCCNO";
            this.txtCCNO.ReadOnly = true;
            this.txtCCNO.Size = new System.Drawing.Size(110, 20);
            this.txtCCNO.TabIndex = 465;
            this.txtCCNO.TabStop = false;
            // 
            // ddlShopno
            // 
            this.ddlShopno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShopno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ddlShopno.FormattingEnabled = true;
            this.ddlShopno.Location = new System.Drawing.Point(65, 6);
            this.ddlShopno.Name = "ddlShopno";
            this.ddlShopno.Size = new System.Drawing.Size(134, 21);
            this.ddlShopno.TabIndex = 0;
            this.ddlShopno.SelectionChangeCommitted += new System.EventHandler(this.ddlShopno_SelectionChangeCommitted);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(6, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 271;
            this.label7.Text = "Shop No";
            // 
            // txtstatename
            // 
            this.txtstatename.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtstatename.Location = new System.Drawing.Point(519, 67);
            this.txtstatename.MaxLength = 35;
            this.txtstatename.Name = "txtstatename";
            this.txtstatename.ReadOnly = true;
            this.txtstatename.Size = new System.Drawing.Size(114, 20);
            this.txtstatename.TabIndex = 473;
            this.txtstatename.TabStop = false;
            // 
            // txtstatecode
            // 
            this.txtstatecode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtstatecode.Location = new System.Drawing.Point(491, 67);
            this.txtstatecode.MaxLength = 35;
            this.txtstatecode.Name = "txtstatecode";
            this.txtstatecode.ReadOnly = true;
            this.txtstatecode.Size = new System.Drawing.Size(28, 20);
            this.txtstatecode.TabIndex = 472;
            this.txtstatecode.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(887, 536);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 13);
            this.label12.TabIndex = 475;
            this.label12.Text = "IGSTAmt";
            // 
            // txtIGSTAMT
            // 
            this.txtIGSTAMT.BackColor = System.Drawing.Color.White;
            this.txtIGSTAMT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIGSTAMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtIGSTAMT.Location = new System.Drawing.Point(949, 532);
            this.txtIGSTAMT.MaxLength = 12;
            this.txtIGSTAMT.Name = "txtIGSTAMT";
            this.txtIGSTAMT.ReadOnly = true;
            this.txtIGSTAMT.Size = new System.Drawing.Size(100, 20);
            this.txtIGSTAMT.TabIndex = 474;
            this.txtIGSTAMT.TabStop = false;
            this.txtIGSTAMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCessAmt
            // 
            this.txtCessAmt.BackColor = System.Drawing.SystemColors.Window;
            this.txtCessAmt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCessAmt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCessAmt.ForeColor = System.Drawing.Color.Black;
            this.txtCessAmt.Location = new System.Drawing.Point(949, 552);
            this.txtCessAmt.MaxLength = 12;
            this.txtCessAmt.Name = "txtCessAmt";
            this.txtCessAmt.ReadOnly = true;
            this.txtCessAmt.Size = new System.Drawing.Size(100, 20);
            this.txtCessAmt.TabIndex = 502;
            this.txtCessAmt.TabStop = false;
            this.txtCessAmt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCD2Amt
            // 
            this.lblCD2Amt.AutoSize = true;
            this.lblCD2Amt.BackColor = System.Drawing.Color.Transparent;
            this.lblCD2Amt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCD2Amt.Location = new System.Drawing.Point(887, 556);
            this.lblCD2Amt.Name = "lblCD2Amt";
            this.lblCD2Amt.Size = new System.Drawing.Size(48, 13);
            this.lblCD2Amt.TabIndex = 503;
            this.lblCD2Amt.Text = "CessAmt";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtRemarks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemarks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtRemarks.Location = new System.Drawing.Point(1, 507);
            this.txtRemarks.Multiline = true;
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new System.Drawing.Size(337, 90);
            this.txtRemarks.TabIndex = 50;
            // 
            // txtCD1Amt
            // 
            this.txtCD1Amt.BackColor = System.Drawing.Color.White;
            this.txtCD1Amt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCD1Amt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCD1Amt.ForeColor = System.Drawing.Color.Red;
            this.txtCD1Amt.Location = new System.Drawing.Point(815, 552);
            this.txtCD1Amt.MaxLength = 12;
            this.txtCD1Amt.Name = "txtCD1Amt";
            this.txtCD1Amt.ReadOnly = true;
            this.txtCD1Amt.Size = new System.Drawing.Size(62, 20);
            this.txtCD1Amt.TabIndex = 44;
            this.txtCD1Amt.TabStop = false;
            this.txtCD1Amt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCD1Perc
            // 
            this.txtCD1Perc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCD1Perc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtCD1Perc.ForeColor = System.Drawing.Color.Red;
            this.txtCD1Perc.Location = new System.Drawing.Point(777, 552);
            this.txtCD1Perc.MaxLength = 12;
            this.txtCD1Perc.Name = "txtCD1Perc";
            this.txtCD1Perc.Size = new System.Drawing.Size(38, 20);
            this.txtCD1Perc.TabIndex = 43;
            this.txtCD1Perc.Text = "0.00";
            this.txtCD1Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCD1Perc.Leave += new System.EventHandler(this.txtCD1Perc_Leave);
            // 
            // lblCd1Perc
            // 
            this.lblCd1Perc.AutoSize = true;
            this.lblCd1Perc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCd1Perc.Location = new System.Drawing.Point(717, 556);
            this.lblCd1Perc.Name = "lblCd1Perc";
            this.lblCd1Perc.Size = new System.Drawing.Size(39, 13);
            this.lblCd1Perc.TabIndex = 523;
            this.lblCd1Perc.Text = "CD 1%";
            // 
            // rbtnLASERPrint
            // 
            this.rbtnLASERPrint.AutoSize = true;
            this.rbtnLASERPrint.Checked = true;
            this.rbtnLASERPrint.Location = new System.Drawing.Point(428, 535);
            this.rbtnLASERPrint.Name = "rbtnLASERPrint";
            this.rbtnLASERPrint.Size = new System.Drawing.Size(75, 17);
            this.rbtnLASERPrint.TabIndex = 52;
            this.rbtnLASERPrint.TabStop = true;
            this.rbtnLASERPrint.Text = "Laser Print";
            this.rbtnLASERPrint.UseVisualStyleBackColor = true;
            // 
            // rbtnDosPrint
            // 
            this.rbtnDosPrint.AutoSize = true;
            this.rbtnDosPrint.Location = new System.Drawing.Point(503, 535);
            this.rbtnDosPrint.Name = "rbtnDosPrint";
            this.rbtnDosPrint.Size = new System.Drawing.Size(72, 17);
            this.rbtnDosPrint.TabIndex = 54;
            this.rbtnDosPrint.Text = "DOS Print";
            this.rbtnDosPrint.UseVisualStyleBackColor = true;
            // 
            // btnPrintBill
            // 
            this.btnPrintBill.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrintBill.ForeColor = System.Drawing.Color.Black;
            this.btnPrintBill.Location = new System.Drawing.Point(575, 510);
            this.btnPrintBill.Name = "btnPrintBill";
            this.btnPrintBill.Size = new System.Drawing.Size(75, 59);
            this.btnPrintBill.TabIndex = 56;
            this.btnPrintBill.TabStop = false;
            this.btnPrintBill.Text = "&Print Bill";
            this.btnPrintBill.UseVisualStyleBackColor = true;
            this.btnPrintBill.Visible = false;
            this.btnPrintBill.Click += new System.EventHandler(this.btnPrintBill_Click);
            // 
            // SalesReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1049, 620);
            this.Controls.Add(this.btnPrintBill);
            this.Controls.Add(this.rbtnLASERPrint);
            this.Controls.Add(this.rbtnDosPrint);
            this.Controls.Add(this.txtCD1Amt);
            this.Controls.Add(this.txtCD1Perc);
            this.Controls.Add(this.lblCd1Perc);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.txtCessAmt);
            this.Controls.Add(this.lblCD2Amt);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtIGSTAMT);
            this.Controls.Add(this.txtstatename);
            this.Controls.Add(this.txtstatecode);
            this.Controls.Add(this.txtCCNO);
            this.Controls.Add(this.dtpTransdate);
            this.Controls.Add(this.ddlShopno);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ddlPymtType);
            this.Controls.Add(this.txtGSTIN);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTaxAmt2);
            this.Controls.Add(this.txtSGSTAMT);
            this.Controls.Add(this.txtCGSTAMT);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtOpBalAmt);
            this.Controls.Add(this.txtAddress3);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.txtAccountCode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtBillno);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDiscAmt);
            this.Controls.Add(this.txtBillAmt);
            this.Controls.Add(this.txtSaleAmt);
            this.Controls.Add(this.dataGridView1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "SalesReturn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Sales Return";
            this.Load += new System.EventHandler(this.SalesReturn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DataGridView dataGridView1;
        private TextBox txtSaleAmt;
        private TextBox txtBillAmt;
        private TextBox txtDiscAmt;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label24;
        private StatusStrip statusStrip1;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnSave;
        private TextBox txtOpBalAmt;
        private TextBox txtAddress3;
        private TextBox txtAddress2;
        private TextBox txtAddress1;
        private TextBox txtAccountName;
        private TextBox txtAccountCode;
        private Label label6;
        private Label label5;
        private TextBox txtBillno;
        private Label lblTaxAmt2;
        private TextBox txtSGSTAMT;
        private TextBox txtCGSTAMT;
        private Label label11;
        private Label label1;
        private TextBox txtGSTIN;
        private ComboBox ddlPymtType;
        private DateTimePicker dtpTransdate;
        private TextBox txtCCNO;
        private ComboBox ddlShopno;
        private Label label7;
        private DataGridViewTextBoxColumn TAXAMT;
        private DataGridViewTextBoxColumn TAXAMT2;
        private TextBox txtstatename;
        private TextBox txtstatecode;
        private Label label12;
        private TextBox txtIGSTAMT;
        private TextBox txtCessAmt;
        private Label lblCD2Amt;
        private TextBox txtRemarks;
        private TextBox txtCD1Amt;
        private TextBox txtCD1Perc;
        private Label lblCd1Perc;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private DataGridViewTextBoxColumn ITEMCODE;
        private DataGridViewTextBoxColumn ITEMNAME;
        private DataGridViewTextBoxColumn hsncode;
        private DataGridViewTextBoxColumn Billno2;
        private DataGridViewTextBoxColumn BilledQty;
        private DataGridViewTextBoxColumn Transdate;
        private DataGridViewTextBoxColumn PurchRate;
        private DataGridViewTextBoxColumn SALERATE;
        private DataGridViewTextBoxColumn BASICRATE;
        private DataGridViewTextBoxColumn QTY;
        private DataGridViewTextBoxColumn DISCperc;
        private DataGridViewTextBoxColumn DISCAMT;
        private DataGridViewTextBoxColumn cd1amt;
        private DataGridViewTextBoxColumn gst;
        private DataGridViewTextBoxColumn CGST;
        private DataGridViewTextBoxColumn CGSTAMT;
        private DataGridViewTextBoxColumn SGST;
        private DataGridViewTextBoxColumn SGSTAMT;
        private DataGridViewTextBoxColumn IGST;
        private DataGridViewTextBoxColumn IGSTAMT;
        private DataGridViewTextBoxColumn cess;
        private DataGridViewTextBoxColumn CESSAMT;
        private DataGridViewTextBoxColumn AMOUNT;
        private RadioButton rbtnLASERPrint;
        private RadioButton rbtnDosPrint;
        private Button btnPrintBill;
    }
}
