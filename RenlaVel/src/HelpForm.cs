using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// The lookup dialog the Help_* forms and the pickers share: a search box over a grid filled by
    /// an Lov_ procedure or with rows the caller has read. Enter or a double-click picks the current
    /// row, Esc cancels; v_KeyPressed tells the caller which ("ENTER", "DOUBLECLICK" or "ESCAPE"),
    /// read in its Closing handler together with the picked value. Keys typed on the grid go to the
    /// search box, which re-queries.
    /// </summary>
    public class HelpForm : Form
    {
        public String v_KeyPressed = String.Empty;
        protected SelectFromMasterList ObjSml = new SelectFromMasterList();
        protected PropertyCls Property = new PropertyCls();
        protected TextBox txtSearchStr = new TextBox();
        protected DataGridView dataGridView1 = new DataGridView();
        private readonly string v_Title;
        private readonly string v_KeyColumn;
        private readonly string v_Preselect;
        protected readonly DataTable v_Rows;

        /// <summary>
        /// keyColumn names the grid column holding the value picked; preselect, when given, is the
        /// value whose row is current when the dialog opens; rows, when given, are rows the caller
        /// has read (a picker over them shows them all, whatever the search text).
        /// </summary>
        protected HelpForm(string title, string keyColumn, string preselect, DataTable rows = null)
        {
            v_Title = title;
            v_KeyColumn = keyColumn;
            v_Preselect = preselect;
            v_Rows = rows;
            Text = title;
            Size = new Size(760, 460);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            MinimizeBox = false;
            MaximizeBox = false;
            txtSearchStr.Dock = DockStyle.Top;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            Controls.Add(dataGridView1);
            Controls.Add(txtSearchStr);
            txtSearchStr.TextChanged += delegate { Populate(); };
            txtSearchStr.KeyDown += txtSearchStr_KeyDown;
            dataGridView1.KeyDown += dataGridView1_KeyDown;
            dataGridView1.MouseDoubleClick += delegate { Pick("DOUBLECLICK"); };
            Load += delegate { Populate(); FindValueInGrid(); };
        }

        /// <summary>The rows for the search text; here the rows the caller gave.</summary>
        protected virtual DataTable Query(string search)
        {
            return v_Rows;
        }

        /// <summary>Copies the picked row's values into the dialog's public fields.</summary>
        protected virtual void Picked(DataGridViewRow row)
        {
        }

        /// <summary>The value of a column of the row, or "" when the column or value is missing.</summary>
        protected static string Cell(DataGridViewRow row, string column)
        {
            foreach (DataGridViewColumn c in row.DataGridView.Columns)
                if (String.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase) || String.Equals(c.DataPropertyName, column, StringComparison.OrdinalIgnoreCase))
                    return Convert.ToString(row.Cells[c.Index].Value);
            return String.Empty;
        }

        /// <summary>The number in a column of the row, 0 when it is blank.</summary>
        protected static decimal Number(DataGridViewRow row, string column)
        {
            string v = Cell(row, column);
            return v.Trim().Length == 0 ? 0 : Convert.ToDecimal(v);
        }

        protected void Populate()
        {
            try
            {
                DataTable dt = Query(txtSearchStr.Text.Trim());
                dataGridView1.DataSource = dt;
                Text = v_Title + "  (" + dt.Rows.Count + " Records)";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void FindValueInGrid()
        {
            if (String.IsNullOrEmpty(v_Preselect)) return;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (Cell(row, v_KeyColumn).Trim().ToUpper() == v_Preselect.Trim().ToUpper())
                {
                    dataGridView1.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        /// <summary>Picks the current row (Enter / double-click) and closes.</summary>
        public void Pick(string key)
        {
            if (dataGridView1.CurrentRow == null) return;
            Picked(dataGridView1.CurrentRow);
            v_KeyPressed = key;
            Close();
        }

        private void Cancel()
        {
            v_KeyPressed = "ESCAPE";
            Close();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) { e.Handled = true; Pick("ENTER"); }
            else if (e.KeyCode == Keys.Escape) Cancel();
            else if (e.KeyCode == Keys.Back && txtSearchStr.Text.Length > 0)
                txtSearchStr.Text = txtSearchStr.Text.Substring(0, txtSearchStr.Text.Length - 1);
            else if (e.KeyCode == Keys.Space || (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) || (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9))
            {
                txtSearchStr.Text += e.KeyCode == Keys.Space ? " " : e.KeyCode.ToString().Substring(e.KeyCode.ToString().Length - 1);
                txtSearchStr.Focus();
                txtSearchStr.Select(txtSearchStr.Text.Length, 0);
            }
        }

        private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                dataGridView1.Focus();
                int row = dataGridView1.CurrentRow == null ? 0 : dataGridView1.CurrentRow.Index + (e.KeyCode == Keys.Up ? -1 : 1);
                if (row >= 0 && row < dataGridView1.Rows.Count) dataGridView1.CurrentCell = dataGridView1.Rows[row].Cells[0];
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return) { e.Handled = true; Pick("ENTER"); }
            else if (e.KeyCode == Keys.Escape) Cancel();
        }
    }
}
