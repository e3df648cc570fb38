/*
 * Shows a selection dialog that lists HSN codes with their descriptions and narrows the list as
 * the user types. Each change to the search box re-queries ObjSml.Lov_HSNCODEs with the box text
 * and rebinds the grid, and the constructor does one load with the still-empty search text before
 * the form shows. The grid's current row is mirrored into v_HSNCODE. Enter or a double-click sets
 * v_KeyPressed to "ENTER" and Escape sets "ESCAPE", so a caller reads both fields after the dialog
 * closes. Passing a code to the constructor preselects its row once the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    public partial class Help_HSNCODEs : Form
    {
        /// <summary>
        /// Integer value of the last key code handled by the grid's KeyDown, compared with Keys
        /// values such as 8 for Back.
        /// </summary>
        int ascii = 0;
        /// <summary>
        /// Set when a grid keystroke was copied into the search box, so focus moves there
        /// afterwards.
        /// </summary>
        bool v_txtSearchStrChanged = false;
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        PropertyCls Property = new PropertyCls();

        /// <summary>
        /// Filled only by Enter, double-click or Escape; closing the dialog any other way leaves it
        /// empty.
        /// </summary>
        public String v_KeyPressed = String.Empty;
        /// <summary>
        /// Code of the grid's current row, the value a caller reads as the selection.
        /// </summary>
        public String v_HSNCODE = String.Empty;
        /// <summary>
        /// Code to preselect, given to the constructor; a separate field from v_HSNCODE, which
        /// differs only in case.
        /// </summary>
        public String V_HSNCODE = String.Empty;

        public Help_HSNCODEs()
        {
            InitializeComponent();
            PopulateItemGroups();
        }

        public Help_HSNCODEs(String p_HSNCODE)
        {
            InitializeComponent();
            V_HSNCODE = p_HSNCODE;
            PopulateItemGroups();
        }

        private void Help_ItemGroup_Load(object sender, EventArgs e)
        {
            FindvalueInGrid();
        }

        private void PopulateItemGroups()
        {
            try
            {
                DataTable DT = new DataTable();

                Property.SEARCHSTRING = txtSearchStr.Text;
                DT = ObjSml.Lov_HSNCODEs(Property);

                // An empty result leaves the previous DataSource and title in place, so the grid
                // keeps showing the last non-empty match.
                if (DT.Rows.Count > 0)
                {
                    this.Text = "Commodity Codes  (" + DT.Rows.Count + " Records)";
                    dataGridView1.DataSource = DT;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void txtSearchStr_TextChanged(object sender, EventArgs e)
        {
            PopulateItemGroups();
        }

        private void FindvalueInGrid()
        {
            // Both sides are upper-cased before comparing, so "abc" selects a row holding "ABC";
            // only the first match is taken.
            if (!String.IsNullOrEmpty(V_HSNCODE) && dataGridView1.Rows.Count > 0)
            {
                for (Int32 rowno = 0; rowno < dataGridView1.Rows.Count; rowno++)
                {
                    if (dataGridView1.Rows[rowno].Cells["HSNCODE"].Value.ToString().ToUpper() == V_HSNCODE.ToUpper())
                    {
                        dataGridView1.Rows[rowno].Selected = true;
                        // Setting CurrentCell makes this row the CurrentRow that SelectionChanged
                        // reads.
                        dataGridView1.CurrentCell = dataGridView1["HSNDESC", rowno];
                        v_HSNCODE = dataGridView1.Rows[rowno].Cells["HSNCODE"].Value.ToString();
                        break;
                    }
                }
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row, v_HSNCODE keeps its last value.
            if (dataGridView1.CurrentRow != null)
            {
                v_HSNCODE = dataGridView1.CurrentRow.Cells["HSNCODE"].Value.ToString();
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                v_KeyPressed = "ENTER";
                this.Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                v_KeyPressed = "ESCAPE";
                this.Close();
            }
            else
            {
                v_txtSearchStrChanged = false;
                // KeyCode values for Back (8), Space (32), A to Z (65 to 90) and D0 to D9 (48 to
                // 57) equal those character codes, which lets the branches below test ranges.
                ascii = Convert.ToInt32(e.KeyCode);
                if (ascii == 8 && txtSearchStr.Text.Trim().Length > 0)
                {
                    // Drops the last character; the text change fires TextChanged, which
                    // re-queries the grid.
                    txtSearchStr.Text = txtSearchStr.Text.Substring(0, txtSearchStr.Text.Length - 1);
                    v_txtSearchStrChanged = true;
                }
                else if (ascii == 32)
                {
                    txtSearchStr.Text = txtSearchStr.Text + " ";
                    v_txtSearchStrChanged = true;
                }
                else if (ascii >= 65 && ascii <= 90)
                {
                    txtSearchStr.Text = txtSearchStr.Text + e.KeyCode.ToString();
                    v_txtSearchStrChanged = true;
                }
                else if (ascii >= 48 && ascii <= 57)
                {
                    // Digit-row keys are named D0 to D9, so the second character is the digit,
                    // e.g. D7 gives "7"; numpad keys fall outside 48 to 57 and are ignored.
                    txtSearchStr.Text = txtSearchStr.Text + e.KeyCode.ToString().Substring(1, 1);
                    v_txtSearchStrChanged = true;
                }

                if (v_txtSearchStrChanged == true)
                {
                    txtSearchStr.Focus();
                    // Caret goes to the end so further typing in the box appends to the search
                    // text.
                    txtSearchStr.Select(txtSearchStr.Text.Length, 0);
                }
            }
        }

        private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                dataGridView1.Focus();
                // The arrow is resent after the grid takes focus so it moves the grid's selection
                // rather than the caret.
                SendKeys.Send("{UP}");
            }
            else if (e.KeyCode == Keys.Down)
            {
                dataGridView1.Focus();
                SendKeys.Send("{DOWN}");
            }
            else if (e.KeyCode == Keys.Return)
            {
                v_KeyPressed = "ENTER";
                this.Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                v_KeyPressed = "ESCAPE";
                this.Close();
            }
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click accepts the current row the same way as Enter.
            v_KeyPressed = "ENTER";
            this.Close();
        }
    }
}
