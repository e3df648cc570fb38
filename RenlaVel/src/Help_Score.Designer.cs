using System.ComponentModel;
namespace RenlaVel
{
	public partial class Help_Score
	{
		private IContainer components;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn VoucherNo;
		private global::System.Windows.Forms.DataGridView dataGridView1;
		private global::System.Windows.Forms.TextBox txtSearchStr;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn TransDate;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn xlsFileName;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn Lupdate;
		private global::System.Windows.Forms.DataGridViewTextBoxColumn UserID;
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new global::System.Windows.Forms.DataGridViewCellStyle();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::RenlaVel.Help_Score));
			this.dataGridView1 = new global::System.Windows.Forms.DataGridView();
			this.txtSearchStr = new global::System.Windows.Forms.TextBox();
			this.VoucherNo = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TransDate = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.xlsFileName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lupdate = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			this.UserID = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
			((global::System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			base.SuspendLayout();
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = global::System.Drawing.Color.White;
			this.dataGridView1.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[]
			{
				this.VoucherNo,
				this.TransDate,
				this.xlsFileName,
				this.Lupdate,
				this.UserID
			});
			this.dataGridView1.Location = new global::System.Drawing.Point(0, 1);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new global::System.Drawing.Size(655, 531);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.SelectionChanged += new global::System.EventHandler(this.dataGridView1_SelectionChanged);
			this.dataGridView1.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
			this.dataGridView1.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
			this.txtSearchStr.BackColor = global::System.Drawing.Color.DarkBlue;
			this.txtSearchStr.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.txtSearchStr.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
			this.txtSearchStr.ForeColor = global::System.Drawing.Color.Yellow;
			this.txtSearchStr.Location = new global::System.Drawing.Point(-1, 532);
			this.txtSearchStr.Name = "txtSearchStr";
			this.txtSearchStr.Size = new global::System.Drawing.Size(656, 20);
			this.txtSearchStr.TabIndex = 0;
			this.txtSearchStr.TextChanged += new global::System.EventHandler(this.txtSearchStr_TextChanged);
			this.txtSearchStr.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.txtSearchStr_KeyDown);
			this.VoucherNo.DataPropertyName = "VoucherNo";
			dataGridViewCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = global::System.Drawing.Color.White;
			this.VoucherNo.DefaultCellStyle = dataGridViewCellStyle;
			this.VoucherNo.HeaderText = "VoucherNo";
			this.VoucherNo.Name = "VoucherNo";
			this.VoucherNo.ReadOnly = true;
			this.VoucherNo.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.VoucherNo.Width = 75;
			this.TransDate.DataPropertyName = "TransDate";
			dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = global::System.Drawing.Color.White;
			this.TransDate.DefaultCellStyle = dataGridViewCellStyle2;
			this.TransDate.HeaderText = "TransDate";
			this.TransDate.Name = "TransDate";
			this.TransDate.ReadOnly = true;
			this.TransDate.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.TransDate.Width = 75;
			this.xlsFileName.DataPropertyName = "xlsFileName";
			dataGridViewCellStyle3.BackColor = global::System.Drawing.Color.White;
			this.xlsFileName.DefaultCellStyle = dataGridViewCellStyle3;
			this.xlsFileName.HeaderText = "xlsFileName";
			this.xlsFileName.Name = "xlsFileName";
			this.xlsFileName.ReadOnly = true;
			this.xlsFileName.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.xlsFileName.Width = 300;
			this.Lupdate.DataPropertyName = "Lupdate";
			dataGridViewCellStyle4.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = global::System.Drawing.Color.White;
			this.Lupdate.DefaultCellStyle = dataGridViewCellStyle4;
			this.Lupdate.HeaderText = "LastUpdatedOn";
			this.Lupdate.Name = "Lupdate";
			this.Lupdate.ReadOnly = true;
			this.Lupdate.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Lupdate.Width = 125;
			this.UserID.DataPropertyName = "UserID";
			dataGridViewCellStyle5.BackColor = global::System.Drawing.Color.White;
			this.UserID.DefaultCellStyle = dataGridViewCellStyle5;
			this.UserID.HeaderText = "UserID";
			this.UserID.Name = "UserID";
			this.UserID.ReadOnly = true;
			this.UserID.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.UserID.Width = 60;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			base.ClientSize = new global::System.Drawing.Size(655, 552);
			base.Controls.Add(this.txtSearchStr);
			base.Controls.Add(this.dataGridView1);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Location = new global::System.Drawing.Point(157, 82);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Help_Scores";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select";
			base.Load += new global::System.EventHandler(this.Help_Accounts_Load);
			((global::System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
