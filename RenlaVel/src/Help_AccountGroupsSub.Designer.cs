namespace RenlaVel
{
    partial class Help_AccountGroupsSub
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Help_AccountGroupsSub));
            this.txtSearchStr = new System.Windows.Forms.TextBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ActGroupID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ACTGROUPNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subactgroupid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subactgroupname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSearchStr
            // 
            this.txtSearchStr.BackColor = System.Drawing.Color.Navy;
            this.txtSearchStr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSearchStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchStr.ForeColor = System.Drawing.Color.Yellow;
            this.txtSearchStr.Location = new System.Drawing.Point(-2, 484);
            this.txtSearchStr.Name = "txtSearchStr";
            this.txtSearchStr.Size = new System.Drawing.Size(538, 20);
            this.txtSearchStr.TabIndex = 3;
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
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ActGroupID,
            this.ACTGROUPNAME,
            this.subactgroupid,
            this.subactgroupname});
            this.dataGridView1.GridColor = System.Drawing.Color.PeachPuff;
            this.dataGridView1.Location = new System.Drawing.Point(0, 1);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(534, 483);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // ActGroupID
            // 
            this.ActGroupID.DataPropertyName = "ActGroupID";
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.ActGroupID.DefaultCellStyle = dataGridViewCellStyle1;
            this.ActGroupID.HeaderText = "Account Group";
            this.ActGroupID.Name = "ActGroupID";
            this.ActGroupID.ReadOnly = true;
            this.ActGroupID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ActGroupID.Visible = false;
            this.ActGroupID.Width = 125;
            // 
            // ACTGROUPNAME
            // 
            this.ACTGROUPNAME.DataPropertyName = "ACTGROUPNAME";
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.ACTGROUPNAME.DefaultCellStyle = dataGridViewCellStyle2;
            this.ACTGROUPNAME.HeaderText = "Group Description";
            this.ACTGROUPNAME.Name = "ACTGROUPNAME";
            this.ACTGROUPNAME.ReadOnly = true;
            this.ACTGROUPNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ACTGROUPNAME.Visible = false;
            this.ACTGROUPNAME.Width = 350;
            // 
            // subactgroupid
            // 
            this.subactgroupid.DataPropertyName = "subactgroupid";
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.subactgroupid.DefaultCellStyle = dataGridViewCellStyle3;
            this.subactgroupid.HeaderText = "SubActGroupID";
            this.subactgroupid.Name = "subactgroupid";
            this.subactgroupid.ReadOnly = true;
            this.subactgroupid.Width = 125;
            // 
            // subactgroupname
            // 
            this.subactgroupname.DataPropertyName = "subactgroupname";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            this.subactgroupname.DefaultCellStyle = dataGridViewCellStyle4;
            this.subactgroupname.HeaderText = "SubActGroupName";
            this.subactgroupname.Name = "subactgroupname";
            this.subactgroupname.ReadOnly = true;
            this.subactgroupname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.subactgroupname.Width = 350;
            // 
            // Help_AccountGroupsSub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 503);
            this.Controls.Add(this.txtSearchStr);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(464, 90);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Help_AccountGroupsSub";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Select";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Help_AccountGroup_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtSearchStr;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ActGroupID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ACTGROUPNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn subactgroupid;
        private System.Windows.Forms.DataGridViewTextBoxColumn subactgroupname;
    }
}
