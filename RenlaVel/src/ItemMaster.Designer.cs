namespace RenlaVel
{
    partial class ItemMaster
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemMaster));
            this.txtItemName = new System.Windows.Forms.TextBox();
            this.txtItemCode = new System.Windows.Forms.TextBox();
            this.lblItemCode = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtgst = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtMrg = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ddlItemGroup = new System.Windows.Forms.ComboBox();
            this.txtHSNDESC = new System.Windows.Forms.TextBox();
            this.txtHSNCODE = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtcess = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ddluom = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReorderPoint = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbIsActive = new System.Windows.Forms.CheckBox();
            this.PurchRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shopno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CESS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SALERATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BASICRATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PRQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SRQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DQTY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GTOQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GTIQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EFFDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PFR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new System.Drawing.Point(181, 2);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(317, 20);
            this.txtItemName.TabIndex = 4;
            this.txtItemName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStkMrg_KeyDown);
            // 
            // txtItemCode
            // 
            this.txtItemCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtItemCode.Location = new System.Drawing.Point(66, 2);
            this.txtItemCode.MaxLength = 20;
            this.txtItemCode.Name = "txtItemCode";
            this.txtItemCode.Size = new System.Drawing.Size(115, 20);
            this.txtItemCode.TabIndex = 2;
            this.txtItemCode.Enter += new System.EventHandler(this.txtItemCode_Enter);
            this.txtItemCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItemCode_KeyDown);
            this.txtItemCode.Leave += new System.EventHandler(this.txtItemCode_Leave);
            this.txtItemCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtItemCode_MouseDoubleClick);
            // 
            // lblItemCode
            // 
            this.lblItemCode.AutoSize = true;
            this.lblItemCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblItemCode.Location = new System.Drawing.Point(5, 5);
            this.lblItemCode.Name = "lblItemCode";
            this.lblItemCode.Size = new System.Drawing.Size(55, 13);
            this.lblItemCode.TabIndex = 5;
            this.lblItemCode.Text = "Item Code";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 608);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 151;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(776, 613);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 14);
            this.label1.TabIndex = 152;
            this.label1.Text = "  © 1998 - 2025  Sample Systems Pvt. Ltd";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(466, 580);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 64;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(548, 580);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 66;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnDelete.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(384, 580);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 62;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnCancel_Enter);
            this.btnSave.Leave += new System.EventHandler(this.btnCancel_Leave);
            // 
            // txtgst
            // 
            this.txtgst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtgst.Location = new System.Drawing.Point(66, 62);
            this.txtgst.Name = "txtgst";
            this.txtgst.Size = new System.Drawing.Size(61, 20);
            this.txtgst.TabIndex = 10;
            this.txtgst.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtgst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStkMrg_KeyDown);
            this.txtgst.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTradeTax_KeyPress);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PurchRate,
            this.shopno,
            this.MRG,
            this.GST,
            this.CESS,
            this.AM,
            this.SALERATE,
            this.BASICRATE,
            this.BQTY,
            this.OQTY,
            this.PQTY,
            this.PRQty,
            this.SQTY,
            this.SRQTY,
            this.HQTY,
            this.DQTY,
            this.EQty,
            this.GTOQty,
            this.GTIQty,
            this.EFFDATE,
            this.PFR});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView1.Location = new System.Drawing.Point(0, 91);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1016, 480);
            this.dataGridView1.TabIndex = 30;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            MonoGrid.DeletingRows(this.dataGridView1, this.dataGridView1_UserDeletingRow);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // txtMrg
            // 
            this.txtMrg.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtMrg.Location = new System.Drawing.Point(287, 63);
            this.txtMrg.Name = "txtMrg";
            this.txtMrg.Size = new System.Drawing.Size(61, 20);
            this.txtMrg.TabIndex = 14;
            this.txtMrg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMrg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStkMrg_KeyDown);
            this.txtMrg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTradeTax_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(240, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 273;
            this.label5.Text = "Margin%";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new System.Drawing.Point(5, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 274;
            this.label6.Text = "GST%";
            // 
            // ddlItemGroup
            // 
            this.ddlItemGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlItemGroup.FormattingEnabled = true;
            this.ddlItemGroup.Location = new System.Drawing.Point(181, 42);
            this.ddlItemGroup.MaxLength = 32767;
            this.ddlItemGroup.Name = "ddlItemGroup";
            this.ddlItemGroup.Size = new System.Drawing.Size(317, 21);
            this.ddlItemGroup.TabIndex = 8;
            this.ddlItemGroup.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtStkMrg_KeyDown);
            // 
            // txtHSNDESC
            // 
            this.txtHSNDESC.Location = new System.Drawing.Point(181, 22);
            this.txtHSNDESC.Name = "txtHSNDESC";
            this.txtHSNDESC.ReadOnly = true;
            this.txtHSNDESC.Size = new System.Drawing.Size(317, 20);
            this.txtHSNDESC.TabIndex = 276;
            this.txtHSNDESC.TabStop = false;
            // 
            // txtHSNCODE
            // 
            this.txtHSNCODE.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtHSNCODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtHSNCODE.ForeColor = System.Drawing.Color.Red;
            this.txtHSNCODE.Location = new System.Drawing.Point(66, 22);
            this.txtHSNCODE.Name = "txtHSNCODE";
            this.txtHSNCODE.Size = new System.Drawing.Size(115, 20);
            this.txtHSNCODE.TabIndex = 6;
            this.txtHSNCODE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSNCODE_KeyDown);
            this.txtHSNCODE.Leave += new System.EventHandler(this.txtHSNCODE_Leave);
            this.txtHSNCODE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtHSNCODE_MouseDoubleClick);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 277;
            this.label4.Text = "HSN Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(132, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 279;
            this.label2.Text = "CESS%";
            // 
            // txtcess
            // 
            this.txtcess.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtcess.Location = new System.Drawing.Point(181, 63);
            this.txtcess.Name = "txtcess";
            this.txtcess.Size = new System.Drawing.Size(61, 20);
            this.txtcess.TabIndex = 12;
            this.txtcess.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(360, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 294;
            this.label13.Text = "Measure";
            // 
            // ddluom
            // 
            this.ddluom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddluom.FormattingEnabled = true;
            this.ddluom.Location = new System.Drawing.Point(420, 63);
            this.ddluom.Name = "ddluom";
            this.ddluom.Size = new System.Drawing.Size(78, 21);
            this.ddluom.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(5, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 296;
            this.label7.Text = "Min Qty";
            // 
            // txtReorderPoint
            // 
            this.txtReorderPoint.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtReorderPoint.Location = new System.Drawing.Point(66, 42);
            this.txtReorderPoint.MaxLength = 10;
            this.txtReorderPoint.Name = "txtReorderPoint";
            this.txtReorderPoint.Size = new System.Drawing.Size(61, 20);
            this.txtReorderPoint.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(132, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 297;
            this.label3.Text = "Group";
            // 
            // cbIsActive
            // 
            this.cbIsActive.AutoSize = true;
            this.cbIsActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbIsActive.Location = new System.Drawing.Point(503, 5);
            this.cbIsActive.Name = "cbIsActive";
            this.cbIsActive.Size = new System.Drawing.Size(62, 17);
            this.cbIsActive.TabIndex = 18;
            this.cbIsActive.TabStop = false;
            this.cbIsActive.Text = "Active";
            this.cbIsActive.UseVisualStyleBackColor = true;
            this.cbIsActive.CheckedChanged += new System.EventHandler(this.cbIsActive_CheckedChanged);
            // 
            // PurchRate
            // 
            this.PurchRate.DataPropertyName = "PurchRate";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PurchRate.DefaultCellStyle = dataGridViewCellStyle9;
            this.PurchRate.Frozen = true;
            this.PurchRate.HeaderText = "PurchRate";
            this.PurchRate.Name = "PurchRate";
            this.PurchRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PurchRate.Width = 70;
            // 
            // shopno
            // 
            this.shopno.DataPropertyName = "shopno";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.shopno.DefaultCellStyle = dataGridViewCellStyle10;
            this.shopno.Frozen = true;
            this.shopno.HeaderText = "Shopno";
            this.shopno.Name = "shopno";
            this.shopno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.shopno.Width = 50;
            // 
            // MRG
            // 
            this.MRG.DataPropertyName = "MRG";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MRG.DefaultCellStyle = dataGridViewCellStyle11;
            this.MRG.Frozen = true;
            this.MRG.HeaderText = "Mrg%";
            this.MRG.Name = "MRG";
            this.MRG.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MRG.Width = 43;
            // 
            // GST
            // 
            this.GST.DataPropertyName = "GST";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GST.DefaultCellStyle = dataGridViewCellStyle12;
            this.GST.HeaderText = "GST%";
            this.GST.Name = "GST";
            this.GST.ReadOnly = true;
            this.GST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GST.Width = 43;
            // 
            // CESS
            // 
            this.CESS.DataPropertyName = "CESS";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.CESS.DefaultCellStyle = dataGridViewCellStyle13;
            this.CESS.HeaderText = "CESS%";
            this.CESS.Name = "CESS";
            this.CESS.ReadOnly = true;
            this.CESS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CESS.Width = 45;
            // 
            // AM
            // 
            this.AM.DataPropertyName = "AM";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.AM.DefaultCellStyle = dataGridViewCellStyle14;
            this.AM.HeaderText = "AM";
            this.AM.Name = "AM";
            this.AM.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AM.Width = 30;
            // 
            // SALERATE
            // 
            this.SALERATE.DataPropertyName = "SALERATE";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SALERATE.DefaultCellStyle = dataGridViewCellStyle15;
            this.SALERATE.HeaderText = "SaleRate";
            this.SALERATE.Name = "SALERATE";
            this.SALERATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SALERATE.Width = 75;
            // 
            // BASICRATE
            // 
            this.BASICRATE.DataPropertyName = "BASICRATE";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.BASICRATE.DefaultCellStyle = dataGridViewCellStyle16;
            this.BASICRATE.HeaderText = "BasicRate";
            this.BASICRATE.Name = "BASICRATE";
            this.BASICRATE.ReadOnly = true;
            this.BASICRATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BASICRATE.Width = 75;
            // 
            // BQTY
            // 
            this.BQTY.DataPropertyName = "BQTY";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.Color.Red;
            this.BQTY.DefaultCellStyle = dataGridViewCellStyle17;
            this.BQTY.HeaderText = "BalanceQty";
            this.BQTY.Name = "BQTY";
            this.BQTY.ReadOnly = true;
            this.BQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BQTY.Width = 65;
            // 
            // OQTY
            // 
            this.OQTY.DataPropertyName = "OQTY";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.OQTY.DefaultCellStyle = dataGridViewCellStyle18;
            this.OQTY.HeaderText = "OpenQty";
            this.OQTY.Name = "OQTY";
            this.OQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OQTY.Width = 70;
            // 
            // PQTY
            // 
            this.PQTY.DataPropertyName = "PQTY";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PQTY.DefaultCellStyle = dataGridViewCellStyle19;
            this.PQTY.HeaderText = "PurchQty";
            this.PQTY.Name = "PQTY";
            this.PQTY.ReadOnly = true;
            this.PQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PQTY.Width = 70;
            // 
            // PRQty
            // 
            this.PRQty.DataPropertyName = "PRQty";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PRQty.DefaultCellStyle = dataGridViewCellStyle20;
            this.PRQty.HeaderText = "PurchRtn";
            this.PRQty.Name = "PRQty";
            this.PRQty.ReadOnly = true;
            this.PRQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PRQty.Width = 65;
            // 
            // SQTY
            // 
            this.SQTY.DataPropertyName = "SQTY";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SQTY.DefaultCellStyle = dataGridViewCellStyle21;
            this.SQTY.HeaderText = "SalesQty";
            this.SQTY.Name = "SQTY";
            this.SQTY.ReadOnly = true;
            this.SQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SQTY.Width = 70;
            // 
            // SRQTY
            // 
            this.SRQTY.DataPropertyName = "SRQTY";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SRQTY.DefaultCellStyle = dataGridViewCellStyle22;
            this.SRQTY.HeaderText = "SalesRtn";
            this.SRQTY.Name = "SRQTY";
            this.SRQTY.ReadOnly = true;
            this.SRQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SRQTY.Width = 65;
            // 
            // HQTY
            // 
            this.HQTY.DataPropertyName = "HQTY";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.HQTY.DefaultCellStyle = dataGridViewCellStyle23;
            this.HQTY.HeaderText = "ShortQty";
            this.HQTY.Name = "HQTY";
            this.HQTY.ReadOnly = true;
            this.HQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HQTY.Width = 60;
            // 
            // DQTY
            // 
            this.DQTY.DataPropertyName = "DQTY";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.DQTY.DefaultCellStyle = dataGridViewCellStyle24;
            this.DQTY.HeaderText = "DmgQty";
            this.DQTY.Name = "DQTY";
            this.DQTY.ReadOnly = true;
            this.DQTY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DQTY.Width = 60;
            // 
            // EQty
            // 
            this.EQty.DataPropertyName = "EQty";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EQty.DefaultCellStyle = dataGridViewCellStyle25;
            this.EQty.HeaderText = "ExcessQty";
            this.EQty.Name = "EQty";
            this.EQty.ReadOnly = true;
            this.EQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EQty.Width = 60;
            // 
            // GTOQty
            // 
            this.GTOQty.DataPropertyName = "GTOQty";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GTOQty.DefaultCellStyle = dataGridViewCellStyle26;
            this.GTOQty.HeaderText = "GTOQty";
            this.GTOQty.Name = "GTOQty";
            this.GTOQty.ReadOnly = true;
            this.GTOQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GTOQty.Width = 60;
            // 
            // GTIQty
            // 
            this.GTIQty.DataPropertyName = "GTIQty";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GTIQty.DefaultCellStyle = dataGridViewCellStyle27;
            this.GTIQty.HeaderText = "GTIQty";
            this.GTIQty.Name = "GTIQty";
            this.GTIQty.ReadOnly = true;
            this.GTIQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GTIQty.Width = 60;
            // 
            // EFFDATE
            // 
            this.EFFDATE.DataPropertyName = "EFFDATE";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.EFFDATE.DefaultCellStyle = dataGridViewCellStyle28;
            this.EFFDATE.HeaderText = "DateCreated";
            this.EFFDATE.Name = "EFFDATE";
            this.EFFDATE.ReadOnly = true;
            this.EFFDATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EFFDATE.Width = 75;
            // 
            // PFR
            // 
            this.PFR.DataPropertyName = "PFR";
            this.PFR.HeaderText = "PFR";
            this.PFR.Name = "PFR";
            this.PFR.ReadOnly = true;
            this.PFR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PFR.Width = 30;
            // 
            // ItemMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1016, 630);
            this.Controls.Add(this.cbIsActive);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtReorderPoint);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.ddluom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtcess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtHSNDESC);
            this.Controls.Add(this.txtHSNCODE);
            this.Controls.Add(this.ddlItemGroup);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtMrg);
            this.Controls.Add(this.txtgst);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.txtItemCode);
            this.Controls.Add(this.lblItemCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "ItemMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Item Master";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TextBox txtItemName;
        private System.Windows.Forms.TextBox txtItemCode;
        private System.Windows.Forms.Label lblItemCode;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtgst;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtMrg;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox ddlItemGroup;
        private System.Windows.Forms.TextBox txtHSNDESC;
        private System.Windows.Forms.TextBox txtHSNCODE;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtcess;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox ddluom;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtReorderPoint;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbIsActive;
        private System.Windows.Forms.DataGridViewTextBoxColumn PurchRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn shopno;
        private System.Windows.Forms.DataGridViewTextBoxColumn MRG;
        private System.Windows.Forms.DataGridViewTextBoxColumn GST;
        private System.Windows.Forms.DataGridViewTextBoxColumn CESS;
        private System.Windows.Forms.DataGridViewTextBoxColumn AM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SALERATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BASICRATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn BQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn OQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn PQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn PRQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn SQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn SRQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn HQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn DQTY;
        private System.Windows.Forms.DataGridViewTextBoxColumn EQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn GTOQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn GTIQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn EFFDATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn PFR;
    }
}
