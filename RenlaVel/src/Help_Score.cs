/*
 * Shows a selection dialog of score records for the financial year in MyGlobals.G_FY, as returned
 * by ObjSml.Lov_scores, filtered by the text in txtSearchStr. Every change to that text reruns the
 * query, and keys typed while the grid has focus are added to the search text. Selection changes
 * keep v_Voucherno and v_Voucherdate set to the current row. Closing with Enter, Escape or a
 * double-click records ENTER, ESCAPE or DOUBLECLICK in v_KeyPressed for the caller to read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;
namespace RenlaVel
{
	public partial class Help_Score : Form
	{
		private int ascii = 0;
		private bool v_txtSearchStrChanged = false;
		public string v_KeyPressed = string.Empty;
		public string v_Voucherno = string.Empty;
		public string p_Voucherno = string.Empty;
		public DateTime v_Voucherdate;
		private PropertyCls Property = new PropertyCls();
		private SelectFromMasterList ObjSml = new SelectFromMasterList();
		public Help_Score()
		{
			this.InitializeComponent();
			this.PopulateDeductions();
		}
		/// <summary>
		/// Keeps p_voucherno so that FindvalueInGrid can preselect the matching row when the form
		/// loads.
		/// </summary>
		public Help_Score(string p_voucherno)
		{
			this.InitializeComponent();
			this.p_Voucherno = p_voucherno;
			this.PopulateDeductions();
		}
		private void Help_Accounts_Load(object sender, EventArgs e)
		{
			this.FindvalueInGrid();
		}
		private void PopulateDeductions()
		{
			DataTable dataTable = new DataTable();
			this.Property.FY = MyGlobals.G_FY;
			this.Property.SEARCHKEY = this.txtSearchStr.Text;
			dataTable = this.ObjSml.Lov_scores(this.Property);
			// The grid is rebound only when the query returns rows, so an empty result leaves the
			// previously listed rows on screen.
			if (dataTable.Rows.Count > 0)
			{
				this.dataGridView1.DataSource = dataTable;
			}

		}
		private void FindvalueInGrid()
		{
			// The voucher numbers are compared case-insensitively, and the first matching row
			// becomes both the selected row and the current row.
			if (!string.IsNullOrEmpty(this.p_Voucherno) && this.dataGridView1.Rows.Count > 0)
			{
				for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				{
					if (this.dataGridView1.Rows[i].Cells["VOUCHERNO"].Value.ToString().ToUpper() == this.p_Voucherno.ToUpper())
					{
						this.dataGridView1.Rows[i].Selected = true;
						this.dataGridView1.CurrentCell = this.dataGridView1["VOUCHERNO", i];
						this.v_Voucherno = this.dataGridView1.Rows[i].Cells["VOUCHERNO"].Value.ToString();
						this.v_Voucherdate = Convert.ToDateTime(this.dataGridView1.Rows[i].Cells["TRANSDATE"].Value.ToString());
						break;
					}
				}
			}
		}
		private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.v_KeyPressed = "ENTER";
				base.Close();
				return;
			}
			if (e.KeyCode == Keys.Escape)
			{
				this.v_KeyPressed = "ESCAPE";
				base.Close();
				return;
			}
			this.v_txtSearchStrChanged = false;
			// For space, A–Z and the top-row digits, the Keys values equal their ASCII codes, so
			// the code adds text directly from the key. For example, Keys.D7 is 55, and
			// "D7".Substring(1, 1) gives "7".
			this.ascii = Convert.ToInt32(e.KeyCode);
			//1 blank space 
			if (this.ascii == 32)
			{
				this.txtSearchStr.Text += " ";
				this.v_txtSearchStrChanged = true;
			}
			//2 =	Capital Letters  =  65 To  90 = A-Z
			else if (this.ascii >= 65 && this.ascii <= 90)
			{
				this.txtSearchStr.Text += e.KeyCode.ToString();
				this.v_txtSearchStrChanged = true;
			}
			else if (this.ascii >= (int)Keys.NumPad0 && this.ascii <= (int)Keys.NumPad9)
			{
				// NumPad keys map to their digit by offset, so NumPad3 minus NumPad0 gives 3.
				this.txtSearchStr.Text += (this.ascii - (int)Keys.NumPad0).ToString();
				this.v_txtSearchStrChanged = true;
			}
			//4 =	Numbers  =  48	To		57
			else if (this.ascii >= 48 && this.ascii <= 57)
			{
				this.txtSearchStr.Text += e.KeyCode.ToString().Substring(1, 1);
				this.v_txtSearchStrChanged = true;
			}
			//5	Backspace
			else if (this.ascii == 8 && this.txtSearchStr.Text.Trim().Length > 0)
			{
				this.txtSearchStr.Text = this.txtSearchStr.Text.Substring(0, this.txtSearchStr.Text.Length - 1);
				this.v_txtSearchStrChanged = true;
			}
			if (this.v_txtSearchStrChanged)
			{
				// Focus moves to the search box with the caret at the end, so further typing
				// continues there.
				this.txtSearchStr.Focus();
				this.txtSearchStr.Select(this.txtSearchStr.Text.Length, 0);
			}
		}
		private void dataGridView1_SelectionChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.dataGridView1.Rows.Count > 0)
				{
					// Convert.ToDateTime throws if TRANSDATE cannot be parsed, and that error is
					// shown in the message box.
					this.v_Voucherno = this.dataGridView1.CurrentRow.Cells["VOUCHERNO"].Value.ToString();
					this.v_Voucherdate = Convert.ToDateTime(this.dataGridView1.CurrentRow.Cells["TRANSDATE"].Value.ToString());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.v_KeyPressed = "DOUBLECLICK";
			base.Close();
		}
		private void txtSearchStr_TextChanged(object sender, EventArgs e)
		{
			this.PopulateDeductions();
		}
		private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					this.v_KeyPressed = "ENTER";
					base.Close();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					this.v_KeyPressed = "ESCAPE";
					base.Close();
				}
				else if (e.KeyCode == Keys.Up)
				{
					// Focusing the grid before SendKeys makes the arrow key move the grid's
					// current row, which then fires SelectionChanged.
					this.dataGridView1.Focus();
					SendKeys.Send("{UP}");
				}
				else if (e.KeyCode == Keys.Down)
				{
					this.dataGridView1.Focus();
					SendKeys.Send("{DOWN}");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
