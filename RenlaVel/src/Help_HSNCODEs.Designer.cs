namespace RenlaVel
{
    partial class Help_HSNCODEs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Help_HSNCODEs));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtSearchStr = new System.Windows.Forms.TextBox();
            this.HSNCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HSNDESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.Bisque;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HSNCODE,
            this.HSNDESC});
            this.dataGridView1.GridColor = System.Drawing.Color.PeachPuff;
            this.dataGridView1.Location = new System.Drawing.Point(1, 1);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(385, 512);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // txtSearchStr
            // 
            this.txtSearchStr.BackColor = System.Drawing.Color.Navy;
            this.txtSearchStr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSearchStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchStr.ForeColor = System.Drawing.Color.Yellow;
            this.txtSearchStr.Location = new System.Drawing.Point(-1, 514);
            this.txtSearchStr.Name = "txtSearchStr";
            this.txtSearchStr.Size = new System.Drawing.Size(388, 20);
            this.txtSearchStr.TabIndex = 0;
            this.txtSearchStr.TextChanged += new System.EventHandler(this.txtSearchStr_TextChanged);
            this.txtSearchStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchStr_KeyDown);
            // 
            // HSNCODE
            // 
            this.HSNCODE.DataPropertyName = "HSNCODE";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Bisque;
            this.HSNCODE.DefaultCellStyle = dataGridViewCellStyle1;
            this.HSNCODE.HeaderText = "HSN CODE";
            this.HSNCODE.Name = "HSNCODE";
            this.HSNCODE.ReadOnly = true;
            this.HSNCODE.Width = 125;
            // 
            // HSNDESC
            // 
            this.HSNDESC.DataPropertyName = "HSNDESC";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Bisque;
            this.HSNDESC.DefaultCellStyle = dataGridViewCellStyle2;
            this.HSNDESC.HeaderText = "HSN DESCRIPTION";
            this.HSNDESC.Name = "HSNDESC";
            this.HSNDESC.ReadOnly = true;
            this.HSNDESC.Width = 200;
            // 
            // Help_HSNCODEs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 534);
            this.Controls.Add(this.txtSearchStr);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(500, 75);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Help_HSNCODEs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select";
            this.Load += new System.EventHandler(this.Help_ItemGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtSearchStr;
        private System.Windows.Forms.DataGridViewTextBoxColumn HSNCODE;
        private System.Windows.Forms.DataGridViewTextBoxColumn HSNDESC;
    }
}
