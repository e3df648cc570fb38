/*
 * A lookup dialog that lists sales-return bills for one shop and the global financial year, lets
 * the user narrow the list by typing, and reports which bill was picked and how the dialog was
 * closed. On load it fills the grid through ObjSml.Lov_SalesReturn using the current search text,
 * then selects the row whose bill number was passed in. Keys typed while the grid has focus are
 * copied into txtSearchStr, and each change of that text reruns the query. The caller reads
 * v_KeyPressed and v_Billno after the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    public partial class Help_SalesReturn : Form
    {
        #region VARIABLE
        private IContainer components = null;
        /// <summary>
        /// Numeric Keys value of the last key pressed in the grid; for letters and top-row digits
        /// it equals the character code.
        /// </summary>
        int ascii = 0;

        /// <summary>
        /// Set when a grid keystroke edited the search text, so focus moves to the text box
        /// afterwards.
        /// </summary>
        bool v_txtSearchStrChanged = false;

        /// <summary>
        /// Holds "ENTER", "ESCAPE" or "DOUBLECLICK" depending on how the dialog closed; stays empty
        /// if it is closed any other way.
        /// </summary>
        public String v_KeyPressed = String.Empty;
        /// <summary>
        /// Bill number of the grid's current row, refreshed on every selection change, so it
        /// reflects the last highlighted row at close.
        /// </summary>
        public String v_Billno = String.Empty;

        public String p_BillNo = String.Empty;
        
        #endregion

        #region CONNECTION
        SqlConnection Conn = new SqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);
        #endregion

        #region PROPERTY
        PropertyCls Property = new PropertyCls();
        #endregion

        #region OBJECT
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        #endregion

        public Help_SalesReturn()
        {
            InitializeComponent();
        }
        /// <summary>
        /// p_topn is passed to the query as TOPN; p_billno names the bill to preselect once the
        /// grid is filled.
        /// </summary>
        public Help_SalesReturn(string p_shopno, int p_topn, string p_billno)
        {
            InitializeComponent();
            p_BillNo = p_billno;
            p_Shopno = p_shopno;
            p_Topn = p_topn;
        }

        private void Help_SalesMaster_Load(object sender, EventArgs e)
        {
            PopulateSalesReturn();
            FindSalesListInGrid();
        }

        private void PopulateSalesReturn()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Property.FY = MyGlobals.G_FY;
            Property.SHOPNO = p_Shopno;
            Property.TOPN = p_Topn;
            Property.SEARCHKEY = txtSearchStr.Text;
            dt = ObjSml.Lov_SalesReturn(Property);
            // With no rows, the grid keeps its previous data and title, so a search with no
            // matches leaves the last results on screen.
            if (dt.Rows.Count > 0)
            {
                this.Text = "Help SalesMaster  (" + dt.Rows.Count + " Records)";
                dataGridView1.DataSource = dt;
            }
        }

        private void FindSalesListInGrid()
        {
            if (!string.IsNullOrEmpty(p_BillNo) && (dataGridView1.Rows.Count > 0))
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Compared case-insensitively; only the first matching row is selected and
                    // made current, which also scrolls it into view.
                    if (dataGridView1.Rows[i].Cells["BILLNO"].Value.ToString().ToUpper() == p_BillNo.ToUpper())
                    {
                        dataGridView1.Rows[i].Selected = true;
                        dataGridView1.CurrentCell = dataGridView1["BILLNO", i];
                        break;
                    }
                }
            }
        }

        private void dgvSalesMasterList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                v_KeyPressed = "ENTER";
                Close();
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                v_KeyPressed = "ESCAPE";
                Close();
                return;
            }

            v_txtSearchStrChanged = false;

            ascii = Convert.ToInt32(e.KeyCode);

            // Backspace removes the last character; the Trim check means text made only of spaces
            // is not shortened.
            if (ascii == 8 && txtSearchStr.Text.Trim().Length > 0)
            {
                txtSearchStr.Text = txtSearchStr.Text.Substring(0, txtSearchStr.Text.Length - 1);
                v_txtSearchStrChanged = true;
            }

            if (ascii == 32)
            {
                
                txtSearchStr.Text = txtSearchStr.Text + " ";
                v_txtSearchStrChanged = true;
            }
            
            if (ascii >= 65 && ascii <= 90)
            {
                txtSearchStr.Text = txtSearchStr.Text + e.KeyCode;
                v_txtSearchStrChanged = true;
            }

            // Top-row digit keys are named D0 to D9, so the second character is the digit, e.g.
            // Keys.D7 gives "D7" and appends "7"; keypad digits fall outside this range.
            if ((ascii >= 48 && ascii <= 57))
            {
                txtSearchStr.Text = txtSearchStr.Text + e.KeyCode.ToString().Substring(1, 1);
                v_txtSearchStrChanged = true;
            }

            // Each assignment to txtSearchStr.Text above raises TextChanged, which requeries; the
            // caret is then put at the end so further typing appends.
            if (v_txtSearchStrChanged)
            {
                txtSearchStr.Focus();
                txtSearchStr.Select(txtSearchStr.Text.Length, 0);
            }
        }

        private void dgvSalesMasterList_SelectionChanged(object sender, EventArgs e)
        {
            // An exception while reading the current row is shown in a message box instead of
            // being thrown.
            try
            {
                if (dataGridView1.Rows.Count > 0)
                {
                    v_Billno = dataGridView1.CurrentRow.Cells["Billno"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dgvSalesMasterList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            v_KeyPressed = "DOUBLECLICK";
            this.Close();
        }

        private void txtSearchStr_TextChanged(object sender, EventArgs e)
        {
            PopulateSalesReturn();
        }

        private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    v_KeyPressed = "ENTER";
                    Close();
                    return;
                }

                if (e.KeyCode == Keys.Escape)
                {
                    v_KeyPressed = "ESCAPE";
                    Close();
                    return;
                }

                // Focus moves to the grid and the arrow key is replayed there so the grid moves
                // its selection; later letters typed in the grid are echoed back into the text
                // box.
                if (e.KeyCode == Keys.Up)
                {
                    dataGridView1.Focus();
                    SendKeys.Send("{UP}");
                    return;
                }

                if (e.KeyCode == Keys.Down)
                {
                    dataGridView1.Focus();
                    SendKeys.Send("{DOWN}");
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        
    }
}
