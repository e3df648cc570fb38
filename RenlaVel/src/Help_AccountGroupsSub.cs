/*
 * A selection dialog that lists sub account groups in a grid, filtered by an optional parent group
 * ID and the search text, and preselects the row whose sub group ID was passed in. Each change to
 * the search box reloads the list, and letters, digits, space and backspace pressed in the grid
 * are redirected into the search box. Enter, Escape or a double-click closes the dialog and
 * records which one in v_KeyPressed, while v_SubActGroupID follows the grid's current row, so the
 * caller reads both after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;

namespace RenlaVel
{
    public partial class Help_AccountGroupsSub : Form
    {
        /// <summary>
        /// Holds the last key code as an int; the letter and digit key codes match their ASCII
        /// values.
        /// </summary>
        int ascii = 0;
        bool v_txtSearchStrChanged = false;
        PropertyCls Property = new PropertyCls(); SelectFromMasterList ObjSml = new SelectFromMasterList();
        DataTable dt = new DataTable();
        public string v_KeyPressed = string.Empty,v_ActGroupID = string.Empty, v_SubActGroupID = string.Empty;

        public Help_AccountGroupsSub()
        {
            InitializeComponent();
            DisplayAccountGroupList();
        }
        public Help_AccountGroupsSub(string p_SubActGroupID)
        { InitializeComponent();
          v_ActGroupID = string.Empty;
          // Must be set before DisplayAccountGroupList runs, because the load uses it to pick the
          // preselected row.
          v_SubActGroupID = p_SubActGroupID.Length > 0 ? p_SubActGroupID : string.Empty;
          DisplayAccountGroupList(); }
        public Help_AccountGroupsSub(string p_ActGroupID, string p_SubActGroupID)
        { InitializeComponent(); v_ActGroupID = p_ActGroupID;
          v_SubActGroupID = p_SubActGroupID.Length > 0 ? p_SubActGroupID : string.Empty;
          DisplayAccountGroupList(); }

        private void DisplayAccountGroupList()
        {
            try
            {
                // An empty parent ID is passed on as null rather than as an empty string.
                Property.ACTGROUPCODE = v_ActGroupID.Length > 0 ? v_ActGroupID : null;
                Property.SEARCHSTRING = txtSearchStr.Text;

                dt = ObjSml.Lov_AccountGroupsSub(Property);
                // With no matching rows, the grid and title keep whatever the previous load
                // showed.
                if (dt.Rows.Count > 0)
                {
                    this.Text = "Sub Account Groups List  (" + dt.Rows.Count + " Records)";
                    dataGridView1.DataSource = dt;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Compared as strings, and the loop stops at the first match.
                        if (dt.Rows[i]["SubActGroupID"].ToString() == v_SubActGroupID)
                        {
                            dataGridView1.FirstDisplayedScrollingRowIndex = i;
                            dataGridView1.Rows[i].Selected = true;
                            dataGridView1.CurrentCell = dataGridView1[0, i];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            // Up or Down moves focus to the grid and sends a Down press, so the grid moves one
            // row.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
            { dataGridView1.Focus(); SendKeys.Send("{DOWN}"); }
            else if (e.KeyCode == Keys.Return)
            { v_KeyPressed = "ENTER"; this.Close(); }
            else if (e.KeyCode == Keys.Escape)
            { v_KeyPressed = "ESCAPE"; this.Close(); }
            else if (e.KeyCode == Keys.Tab)
            { dataGridView1.Select(); dataGridView1.Focus(); }
        }

        private void txtSearchStr_TextChanged(object sender, EventArgs e)
        { DisplayAccountGroupList(); }
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        { if (e.KeyCode == Keys.Return) { v_KeyPressed = "ENTER"; this.Close(); }
          else if (e.KeyCode == Keys.Escape) { v_KeyPressed = "ESCAPE"; this.Close(); }
          else if ((e.KeyCode == Keys.Tab) && dataGridView1.Focused) { txtSearchStr.Select(); txtSearchStr.Focus(); }
          else {
            // Key code 8 is Backspace and 32 is Space. Digit keys are named D0 to D9, so
            // Substring(1, 1) turns "D5" into "5". Any change to the text raises TextChanged,
            // which reloads the list.
            v_txtSearchStrChanged = false; ascii = Convert.ToInt32(e.KeyCode);
            if (ascii == 8 && txtSearchStr.Text.Trim().Length > 0)
			{ txtSearchStr.Text = txtSearchStr.Text.Substring(0, txtSearchStr.Text.Length - 1); v_txtSearchStrChanged = true; }
			else if (ascii == 32)
			{ txtSearchStr.Text += " "; v_txtSearchStrChanged = true; }
			else if (ascii >= 65 && ascii <= 90)
			{ txtSearchStr.Text += e.KeyCode.ToString(); v_txtSearchStrChanged = true; }
			else if (ascii >= 48 && ascii <= 57)
			{ txtSearchStr.Text += e.KeyCode.ToString().Substring(1, 1); v_txtSearchStrChanged = true; }
			// Returns focus to the search box with the caret at the end, so further typing
			// appends.
			if (v_txtSearchStrChanged) { txtSearchStr.Focus(); txtSearchStr.Select(txtSearchStr.Text.Length, 0); }
          }
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        { v_KeyPressed = "DOUBLECLICK"; this.Close(); }

        private void Help_AccountGroup_KeyDown(object sender, KeyEventArgs e)
        { if (e.KeyCode == Keys.Escape) { v_KeyPressed = "ESCAPE"; this.Close(); } }

        /// <summary>
        /// Keeps v_SubActGroupID in step with the current row, so the caller can read the chosen ID
        /// once the dialog closes.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        { if (dataGridView1.Rows.Count > 0)
          { v_SubActGroupID = dataGridView1.CurrentRow.Cells["SubActGroupID"].Value.ToString();
             
          }
        }
    }
}
