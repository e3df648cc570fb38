/*
 * Maintains commodity master records, each a code with a description, and sends each chosen item's
 * code, GST and margin to an item procedure. Leaving the code box looks the code up. A hit loads
 * the description and the items already carrying that code, with those rows ticked, and switches
 * to update mode. A miss offers to add the code. Saving writes the header through an insert or
 * update procedure, then each ticked grid row, all in one SQL transaction; delete calls its own
 * procedure. The field x_Recno carries the mode from the lookup to the write, and v_CalledRoutine
 * decides whether a finished edit clears the form or closes it, while keys typed in the grid build
 * a search string that moves the current cell and a separate button recomputes basic rates in the
 * stock master.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// The form's mode lives in three fields: x_Recno for add, update or delete, v_CalledRoutine
    /// for clearing or closing after a write, and vf for how the Enter key behaves.
    /// </summary>
    public class CommodityMaster : Form
    {
        #region Private Variables
        /// <summary>
        /// Row count from the latest statement run in WriteHSNCODE or button1_Click; each item
        /// write replaces the header's count.
        /// </summary>
        private int v_Count;
        /// <summary>
        /// Key code of the latest grid key, tested against the ranges in dataGridView1_KeyDown.
        /// </summary>
        private int ascii = 0;//For Validation
        /// <summary>
        /// When true, ProcessCmdKey lets Enter through instead of turning it into Tab. It is set by
        /// the Enter events of the buttons, the grid and the search box.
        /// </summary>
        private bool vf = false;
        /// <summary>
        /// Turns false only when a write throws; WriteHSNCODE then skips the success messages and
        /// keeps the form as it is.
        /// </summary>
        private bool _Success = true;
        /// <summary>
        /// True only through the one-code constructor. Load and the code box's Enter then skip
        /// Reset, and save, delete and cancel close the form.
        /// </summary>
        private bool v_CalledRoutine = false;
        /// <summary>
        /// Set for each grid key that changed the search text, so that focus then moves to the
        /// search box.
        /// </summary>
        private bool v_txtSearchStrChanged = false;
        /// <summary>
        /// 0 adds, 1 updates a code found on leave, 2 deletes; WriteHSNCODE reads it to choose the
        /// procedure and the message.
        /// </summary>
        private int x_Recno;
        private int atpos;
        /// <summary>
        /// Search text copied from txtSearchStr just before LocateAccountinDataGrid runs.
        /// </summary>
        private string v_Itemname;
        /// <summary>
        /// KeyData of the latest grid key as upper-case text, such as "U, ALT" for Alt+U.
        /// </summary>
        private string v_KeyPressed;

        /// <summary>
        /// Runs the plain SQL text of the item query and of the basic-rate update.
        /// </summary>
        private ZenviLin.SqlHelp ObjSqlHelp = new ZenviLin.SqlHelp();
        private RenlaVelPal.PropertyCls Property = new RenlaVelPal.PropertyCls();
        /// <summary>
        /// Common_HSNDESC takes Property with HSNCODE set and returns master rows in
        /// txtHSNCODE_Leave; an empty result means the code is new.
        /// </summary>
        private ZenviLin.SelectFromMasterList ObjSml = new ZenviLin.SelectFromMasterList();

        private DialogResult v_DialogResult;
        /// <summary>
        /// One connection for the life of the form, opened at the start of each WriteHSNCODE and
        /// closed in its finally block.
        /// </summary>
        private SqlConnection Conn;
        /// <summary>
        /// Replaced by each WriteHSNCODE call and left set afterwards.
        /// </summary>
        private SqlTransaction Tran=null;
        /// <summary>
        /// Read from the ConnectionString app setting when the form is built.
        /// </summary>
        private string connectionString1 = ConfigurationManager.AppSettings["ConnectionString"];

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox txtHSNCODE;
        private TextBox txtHSNDESC;
        private Button btnDelete;
        private Button btnSave;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button btnCancel;
        private Label label20;
        private Button button1;
        private DataGridView dataGridView1;
        private DataGridViewCheckBoxColumn Tag;
        private DataGridViewTextBoxColumn GST;
        private DataGridViewTextBoxColumn MRG;
        private DataGridViewTextBoxColumn ItemCode;
        private DataGridViewTextBoxColumn Itemname;
        private DataGridViewTextBoxColumn ItemGroup;
        private DataGridViewTextBoxColumn ItemGroupName;
        private DataGridViewTextBoxColumn HSNCODE;
        private DataGridViewTextBoxColumn HSNDESC;
        private TextBox txtSearchStr;
        #endregion Private Variables

        #region Constructor

        /// <summary>
        /// Stand-alone use: v_CalledRoutine stays false, so Load resets the form and every finished
        /// write clears it for the next code.
        /// </summary>
        public CommodityMaster()
        {
            InitializeComponent();
            // Only created here; WriteHSNCODE opens it for each write.
            Conn = new SqlConnection(connectionString1);
        }
        /// <summary>
        /// Opens the form preset to one code. The queued Tab leaves the code box, which runs the
        /// lookup in txtHSNCODE_Leave. Close-after-write behaviour follows from v_CalledRoutine.
        /// </summary>
        public CommodityMaster(string p_itemgroup)
        {
            InitializeComponent();
            Conn = new SqlConnection(connectionString1);
            Reset();
            // Set after Reset and before Load, so Load skips its own Reset and keeps the preset
            // code.
            v_CalledRoutine = true;
            txtHSNCODE.Text = p_itemgroup;
            // SendKeys queues the key, so it is processed after the form shows and the code box
            // has focus.
            SendKeys.Send("{tab}");
        }
        /// <summary>
        /// Builds an empty table with the item columns the grid binds to by DataPropertyName, used
        /// by Reset as a blank data source.
        /// </summary>
        private DataTable InitdataGridView1()
        {
            var dt = new DataTable()
            {
                Columns =
                {
                    { "Tag", typeof(string)},
                    { "ItemCode", typeof(string)},
                    { "ItemName", typeof(string)},
                    { "ItemGroup", typeof(string)},
                    { "ItemGroupName", typeof(string)},
                    { "HSNCODE", typeof(string)},
                    { "HSNDESC", typeof(string)},
                    { "GST", typeof(decimal)} ,
                    { "TradeTax2", typeof(decimal)},
                    { "MRG", typeof(decimal)}
                }
            };
            return dt;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base form release
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires their events. The code box drives lookup and help, the
        /// Save, Delete and Cancel buttons and the grid set vf on Enter and clear it on Leave, and
        /// the search box passes Enter and arrow keys to the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommodityMaster));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHSNCODE = new System.Windows.Forms.TextBox();
            this.txtHSNDESC = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.txtSearchStr = new System.Windows.Forms.TextBox();
            this.Tag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.GST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MRG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Itemname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HSNCODE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HSNDESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "HSN Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Description";
            // 
            // txtHSNCODE
            // 
            this.txtHSNCODE.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtHSNCODE.Location = new System.Drawing.Point(64, 10);
            this.txtHSNCODE.Name = "txtHSNCODE";
            this.txtHSNCODE.Size = new System.Drawing.Size(134, 20);
            this.txtHSNCODE.TabIndex = 0;
            this.txtHSNCODE.Enter += new System.EventHandler(this.txtHSNCODE_Enter);
            this.txtHSNCODE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHSNCODE_KeyDown);
            this.txtHSNCODE.Leave += new System.EventHandler(this.txtHSNCODE_Leave);
            this.txtHSNCODE.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtHSNCODE_MouseDoubleClick);
            // 
            // txtHSNDESC
            // 
            this.txtHSNDESC.Location = new System.Drawing.Point(64, 30);
            this.txtHSNDESC.Name = "txtHSNDESC";
            this.txtHSNDESC.Size = new System.Drawing.Size(341, 20);
            this.txtHSNDESC.TabIndex = 2;
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnDelete.Location = new System.Drawing.Point(450, 574);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Enter += new System.EventHandler(this.btnCancel_Enter_1);
            this.btnDelete.Leave += new System.EventHandler(this.btnCancel_Leave_1);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSave.Location = new System.Drawing.Point(367, 574);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Enter += new System.EventHandler(this.btnCancel_Enter_1);
            this.btnSave.Leave += new System.EventHandler(this.btnCancel_Leave_1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 604);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(990, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(533, 574);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.btnCancel_Enter_1);
            this.btnCancel.Leave += new System.EventHandler(this.btnCancel_Leave_1);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label20.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.DarkBlue;
            this.label20.Location = new System.Drawing.Point(752, 609);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(225, 15);
            this.label20.TabIndex = 481;
            this.label20.Text = "© 1998 - 2025  Sample Software Co.";
            this.label20.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Tag,
            this.GST,
            this.MRG,
            this.ItemCode,
            this.Itemname,
            this.ItemGroup,
            this.ItemGroupName,
            this.HSNCODE,
            this.HSNDESC});
            this.dataGridView1.Location = new System.Drawing.Point(0, 56);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(990, 511);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.Enter += new System.EventHandler(this.btnCancel_Enter_1);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            MonoGrid.KeepFocus(this.dataGridView1);
            this.dataGridView1.Leave += new System.EventHandler(this.btnCancel_Leave_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(614, 574);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(119, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "&Calculate Basic Rate";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtSearchStr
            // 
            this.txtSearchStr.BackColor = System.Drawing.Color.Blue;
            this.txtSearchStr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSearchStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchStr.ForeColor = System.Drawing.Color.Yellow;
            this.txtSearchStr.Location = new System.Drawing.Point(-2, 574);
            this.txtSearchStr.Name = "txtSearchStr";
            this.txtSearchStr.Size = new System.Drawing.Size(204, 20);
            this.txtSearchStr.TabIndex = 486;
            this.txtSearchStr.TabStop = false;
            this.txtSearchStr.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txtSearchStr.Enter += new System.EventHandler(this.btnCancel_Enter_1);
            this.txtSearchStr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchStr_KeyDown);
            this.txtSearchStr.Leave += new System.EventHandler(this.btnCancel_Enter_1);
            // 
            // Tag
            // 
            this.Tag.DataPropertyName = "tag";
            this.Tag.HeaderText = "Tag";
            this.Tag.Name = "Tag";
            this.Tag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Tag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Tag.Width = 35;
            // 
            // GST
            // 
            this.GST.DataPropertyName = "GST";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.GST.DefaultCellStyle = dataGridViewCellStyle1;
            this.GST.HeaderText = "GST%";
            this.GST.Name = "GST";
            this.GST.Width = 45;
            // 
            // MRG
            // 
            this.MRG.DataPropertyName = "MRG";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.MRG.DefaultCellStyle = dataGridViewCellStyle2;
            this.MRG.HeaderText = "Mrg%";
            this.MRG.Name = "MRG";
            this.MRG.Width = 45;
            // 
            // ItemCode
            // 
            this.ItemCode.DataPropertyName = "itemcode";
            this.ItemCode.HeaderText = "ItemCode";
            this.ItemCode.Name = "ItemCode";
            this.ItemCode.ReadOnly = true;
            this.ItemCode.Width = 65;
            // 
            // Itemname
            // 
            this.Itemname.DataPropertyName = "itemname";
            this.Itemname.HeaderText = "ItemName";
            this.Itemname.Name = "Itemname";
            this.Itemname.ReadOnly = true;
            this.Itemname.Width = 250;
            // 
            // ItemGroup
            // 
            this.ItemGroup.DataPropertyName = "ItemGroup";
            this.ItemGroup.HeaderText = "ItemGroup";
            this.ItemGroup.Name = "ItemGroup";
            this.ItemGroup.ReadOnly = true;
            this.ItemGroup.Width = 70;
            // 
            // ItemGroupName
            // 
            this.ItemGroupName.DataPropertyName = "ItemGroupName";
            this.ItemGroupName.HeaderText = "ItemGroupName";
            this.ItemGroupName.Name = "ItemGroupName";
            this.ItemGroupName.ReadOnly = true;
            // 
            // HSNCODE
            // 
            this.HSNCODE.DataPropertyName = "HSNCODE";
            this.HSNCODE.HeaderText = "HSNCODE";
            this.HSNCODE.Name = "HSNCODE";
            this.HSNCODE.ReadOnly = true;
            this.HSNCODE.Width = 80;
            // 
            // HSNDESC
            // 
            this.HSNDESC.DataPropertyName = "HSNDESC";
            this.HSNDESC.HeaderText = "HSNDESC";
            this.HSNDESC.Name = "HSNDESC";
            this.HSNDESC.ReadOnly = true;
            this.HSNDESC.Width = 240;
            // 
            // CommodityMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(990, 626);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtSearchStr);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtHSNDESC);
            this.Controls.Add(this.txtHSNCODE);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 51);
            this.MaximizeBox = false;
            this.Name = "CommodityMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "HSN Master";
            this.Load += new System.EventHandler(this.HSNCODE_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Puts the form into add mode: x_Recno 0, the Save caption restored, Delete disabled, all
        /// three text boxes blank and the grid empty.
        /// </summary>
        private void Reset()
        {

            x_Recno = 0;
            _Success = true;
            // An empty table with the grid's columns, so a reset grid shows no rows but keeps its
            // column bindings.
            dataGridView1.DataSource = InitdataGridView1();
            txtHSNCODE.Text = string.Empty;
            txtHSNDESC.Text = string.Empty;
            txtSearchStr.Text = string.Empty;

            btnSave.Text = "&Save";
            
            btnDelete.Enabled = false;
            txtHSNCODE.Focus();
        }
        #endregion

        #region Control Events

        /// <summary>
        /// F1 opens the code help; Escape closes the form from the code box.
        /// </summary>
        private void txtHSNCODE_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                DisplayCommodityCodes();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        /// <summary>
        /// Shows the code help modally, seeded with the current code. The chosen code comes back
        /// through the Closing handler, not as a return value.
        /// </summary>
        private void DisplayCommodityCodes()
        {
            try
            {
                Help_HSNCODEs objHSNCODE = new Help_HSNCODEs(txtHSNCODE.Text);
                objHSNCODE.Closing += new System.ComponentModel.CancelEventHandler(objHSNCODE_Closing);
                objHSNCODE.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any error opening the help is shown in full, stack trace included, and the code
                // box stays as it was.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Reads v_KeyPressed and v_HSNCODE from the closing help form to learn how it was closed
        /// and which code was picked.
        /// </summary>
        void objHSNCODE_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help_HSNCODEs objHSNCODE = (Help_HSNCODEs)sender;
            // Only a pick by Enter or double-click copies the code back. Any other close leaves
            // the box unchanged.
            if (objHSNCODE.v_KeyPressed == "ENTER" || objHSNCODE.v_KeyPressed == "DOUBLECLICK")
            {
                txtHSNCODE.Text = objHSNCODE.v_HSNCODE;
                // Tab leaves the code box, so the chosen code is looked up as if typed.
                SendKeys.Send("{TAB}");
            }
        }

        private void txtHSNCODE_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayCommodityCodes();
        }

        /// <summary>
        /// Runs whenever focus leaves the code box, including the queued Tabs from the constructor
        /// and the help form, so every way of entering a code ends here.
        /// </summary>
        private void txtHSNCODE_Leave(object sender, EventArgs e)
        {
            // Reset to "new" before the lookup, so a blank or unknown code is never saved as an
            // update.
            x_Recno = 0;
            if (txtHSNCODE.Text.Trim().Length != 0)
            {
                DataTable dt = new DataTable();
                Property.HSNCODE = txtHSNCODE.Text;
                dt = ObjSml.Common_HSNDESC(Property);
                if (dt.Rows.Count > 0)
                {
                    // Any number of rows counts as found; only the first row's description is
                    // shown.
                    x_Recno = 1;
                    txtHSNDESC.Text = dt.Rows[0]["HSNDESC"].ToString();                
                  
                    // Loads the items that carry this code and ticks them.
                    fetchItems();
                    // The new caption also makes Alt+U the button's access key, which
                    // dataGridView1_KeyDown keeps out of type-ahead.
                    btnSave.Text = "&Update";
                    btnDelete.Enabled = true;
                    // Skips the description box and lands in the grid for tagging.
                    SendKeys.Send("{TAB 2}");

                }
                else
                {
                    // No is the default button, so pressing Enter declines the add.
                    v_DialogResult = MessageBox.Show("HSN CODE not found. Add ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (v_DialogResult == DialogResult.No)
                    {
                        // Declining the add returns focus to the code box. Accepting stays in add
                        // mode with x_Recno 0.
                        SendKeys.Send("+{TAB}");
                    }
                }
            }
            else
            {
                
                // A blank code keeps focus in the code box instead of moving on.
                txtHSNCODE.Focus();
            }

        }

        /// <summary>
        /// Loads every item whose code equals the typed code. The left joins keep items that have
        /// no master or group row, showing blanks for the description or group name.
        /// </summary>
        private void fetchItems()
        {
            string s;
            // Each row starts with Tag 0 for the checkbox column, before the ticking loop below.
            s = "SELECT 0 Tag,ItemCode,ItemName,i.ItemGroup,ItemGroupName,i.HSNCODE,HSNDESC,GST,MRG ";
            s = s + "FROM ItemMaster i ";
            s = s + "left outer join CommodityMaster c on i.HSNCODE=c.HSNCODE ";
            s = s + "left outer join ItemGroups itg on i.itemgroup=itg.ItemGroup ";
            // Single quotes are doubled, so a code containing a quote stays inside the SQL string
            // literal.
            s = s + "where i.hsncode='" + txtHSNCODE.Text.Replace("'", "''") + "'";
            s = s + "order by itemcode,itemgroup";
            DataTable dtab = ObjSqlHelp.U_ExecuteQueryDataTable(s);
            // With no matching items the grid keeps its previous data source.
            if (dtab.Rows.Count > 0)
            {
                dataGridView1.DataSource = dtab;
                // Rows whose code equals the typed code start ticked, so saving without changes
                // rewrites their GST and margin.
                for (int v_Row = 0; v_Row < dataGridView1.Rows.Count; v_Row++)
                {
                    // The comparison is exact and case-sensitive on the cell's displayed text; the
                    // code box already forces upper case on typing.
                    if (dataGridView1.Rows[v_Row].Cells["HSNCODE"].EditedFormattedValue.ToString() == txtHSNCODE.Text)
                    {
                        dataGridView1.Rows[v_Row].Cells["tag"].Value = 1;
                    }


                }
            }
        }
        private void HSNCODE_Load(object sender, EventArgs e)
        {
            // When opened for one code, the constructor has already reset and filled the form, so
            // a reset here would clear the preset code.
            if (!v_CalledRoutine)
            {
                Reset();
            }
        }


        /// <summary>
        /// Writes in the mode set by the last lookup: insert when x_Recno is 0, update when it is
        /// 1.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            WriteHSNCODE();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // 2 selects the delete path in WriteHSNCODE. WriteHSNCODE already resets or closes the
            // form, so the branch below runs a second time on the same outcome.
            x_Recno = 2;
            WriteHSNCODE();
            if (!v_CalledRoutine)
            {
                Reset();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Validates, writes in one transaction, reports the outcome by mode, and on success clears
        /// or closes the form.
        /// </summary>
        private void WriteHSNCODE()
        {

            // Only a thrown exception clears this again below.
            _Success = true;
            // These checks apply only when adding (x_Recno 0). An update or delete goes ahead even
            // with a blank description.
            if (txtHSNCODE.Text.Trim().Length == 0 && x_Recno == 0)
            {
                MessageBox.Show("Enter commodity code", "Must Enter mandatory field", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtHSNCODE.Focus();
                return;
            }
            else if (txtHSNDESC.Text.Trim().Length == 0 && x_Recno == 0)
            {
                MessageBox.Show("Enter Description", "Must enter mandatory field", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtHSNDESC.Focus();
                return;
            }
            try
            {
                // The header write and every tagged item write share one transaction. If any item
                // fails, the header change is rolled back too.
                Conn.Open();
                // BeginTransaction needs the connection opened just above.
                Tran = Conn.BeginTransaction();
                SqlCommand cmd;
                if (x_Recno == 2)
                {
                    // Delete removes the master code only; no grid rows are written on this path.
                    cmd = new SqlCommand("CommodityMaster_Delete", Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_HSNCODE", SqlDbType.VarChar).Value = txtHSNCODE.Text.Trim();
                    cmd.Transaction = Tran;
                    v_Count = cmd.ExecuteNonQuery();
                    // ExecuteNonQuery returns -1 when the procedure reports no row count. This
                    // turns -1 into 1, so a delete is never counted as negative.
                    v_Count = v_Count < 0 ? Math.Abs(v_Count) : v_Count;
                }
                else
                {
                    // x_Recno 0 means the code was not found on leave, so it is inserted. 1 means
                    // it was loaded, so it is updated.
                    cmd = new SqlCommand(x_Recno == 0 ? "CommodityMaster_Insert" : "CommodityMaster_Update", Conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@P_HSNCODE", SqlDbType.VarChar).Value = txtHSNCODE.Text.Trim();
                    cmd.Parameters.Add("@P_HSNDESC", SqlDbType.VarChar).Value = txtHSNDESC.Text.Trim();
                    cmd.Transaction = Tran;
                    // The header's count survives only if no ticked row follows, since each item
                    // write replaces it. Example: an insert returning 1 followed by a ticked row
                    // whose write returns 0 leaves v_Count at 0, and the created message is not
                    // shown.
                    v_Count = cmd.ExecuteNonQuery();

                    // Only ticked rows are written. Unticked rows are left as they are in the item
                    // master.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // EditedFormattedValue includes a tick still being edited in the current
                        // cell, so a click not yet committed still counts.
                        if (Convert.ToBoolean(dataGridView1.Rows[i].Cells["tag"].EditedFormattedValue))
                        {
                          
                            SqlCommand cmda = new SqlCommand("CommodityMaster_UpdateItems", Conn);
                            cmda.CommandType = CommandType.StoredProcedure;
                            cmda.Parameters.Add("@P_ItemCode", SqlDbType.VarChar).Value = dataGridView1.Rows[i].Cells["itemcode"].EditedFormattedValue.ToString();
                            cmda.Parameters.Add("@P_HSNCode", SqlDbType.VarChar).Value = txtHSNCODE.Text;
                            // A blank GST or margin cell is sent as 0 rather than an empty string,
                            // which could not convert to decimal.
                            cmda.Parameters.Add("@P_gst", SqlDbType.Decimal).Value = dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue.ToString().Trim().Length!=0 ? dataGridView1.Rows[i].Cells["gst"].EditedFormattedValue.ToString(): "0" ;
                            cmda.Parameters.Add("@P_mrg", SqlDbType.Decimal).Value = dataGridView1.Rows[i].Cells["mrg"].EditedFormattedValue.ToString().Trim().Length!=0 ? dataGridView1.Rows[i].Cells["mrg"].EditedFormattedValue.ToString() : "0";
                            cmda.Transaction = Tran;
                            v_Count = cmda.ExecuteNonQuery();

                        }
                    }

                }
                // Reached only after the header and every ticked item ran without an exception.
                Tran.Commit();
            }
            catch (Exception x)
            {
                // Rollback is attempted only while the transaction is still tied to a connection.
                // After a commit or an earlier rollback, Connection is null.
                if (Tran != null && Tran.Connection != null)
                    Tran.Rollback();
                _Success = false;
                // Only the message is shown; the form keeps its entries so the save can be tried
                // again.
                MessageBox.Show(x.Message);

            }
            finally
            {
                // Closing here releases the connection whether the write committed or failed, so
                // the next call can open it again.
                if (Conn.State == ConnectionState.Open)
                {
                    Conn.Close();
                }
                // The messages go by x_Recno. "Created" also needs a positive row count from the
                // insert; update and delete report success whenever no exception was raised.
                if (_Success)
                {
                    if (v_Count > 0 && x_Recno == 0)
                    {
                        MessageBox.Show("HSN created successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (x_Recno == 1)
                    {
                        MessageBox.Show("HSN updated successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (x_Recno == 2)
                    {
                        MessageBox.Show("HSN deleted successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }

            }
            // Every successful save, update or delete ends the edit. A stand-alone form clears for
            // the next code; a form opened for one code closes.
            if (!_Success)
            {
                return;
            }
            if (!v_CalledRoutine)
            {
                Reset();
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Enter moves focus like Tab, except while vf is set. The buttons and the grid set vf on
        /// Enter and clear it on Leave, so there Enter clicks the button or toggles the row's tag.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (!vf)
            {
                if (msg.WParam.ToInt32() == (int)Keys.Enter)
                {
                    SendKeys.Send("{Tab}");
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtHSNCODE_Enter(object sender, EventArgs e)
        {
            // Entering the code box starts a fresh record each time, dropping any loaded code,
            // description and grid.
            if (!v_CalledRoutine)
                Reset();
        }

        /// <summary>
        /// Drops unsaved edits: a stand-alone form resets, and a form opened for one code closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!v_CalledRoutine)
            {
                Reset();
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Sets the same vf flag as btnCancel_Enter_1.
        /// </summary>
        private void btnCancel_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

        /// <summary>
        /// Clears vf in the same way as btnCancel_Leave_1.
        /// </summary>
        private void btnCancel_Leave(object sender, EventArgs e)
        {
            vf = false;
        }
        #endregion

        /// <summary>
        /// Each change of the search text reruns the search; emptying the box leaves the current
        /// cell where it is.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtSearchStr.Text))
            {
                v_Itemname = txtSearchStr.Text;
                LocateAccountinDataGrid();
            }

        }

        /// <summary>
        /// Selects the first row whose item code starts with the search text. If none matches, it
        /// tries item name, then item group. Case is ignored.
        /// </summary>
        private void LocateAccountinDataGrid()
        {

            try
            {
                bool found = false;

                // First pass, on item code prefix, stops at the first match in grid order.
                // Example: text "AB" selects a row with code "AB12" before any row whose name is
                // "ABC".
                for (int v_Row = 0; v_Row < dataGridView1.Rows.Count; v_Row++)
                {
                    // The length check keeps Substring from throwing on values shorter than the
                    // search text.
                    if (dataGridView1.Rows[v_Row].Cells["ITEMCODE"].EditedFormattedValue.ToString().Trim().Length >= v_Itemname.Length)
                    {
                        if (dataGridView1.Rows[v_Row].Cells["ITEMCODE"].EditedFormattedValue.ToString().Substring(0, v_Itemname.Length).ToUpper() == v_Itemname.ToUpper())
                        {
                            dataGridView1.CurrentCell = dataGridView1["ITEMCODE", v_Row];
                            found = true;
                            break;
                        }
                    }

                }
                if (found == false)
                {
                    // Runs only when no item code matched.
                    for (int v_Row = 0; v_Row < dataGridView1.Rows.Count; v_Row++)
                    {
                        if (dataGridView1.Rows[v_Row].Cells["ITEMNAME"].EditedFormattedValue.ToString().Trim().Length >= v_Itemname.Length)
                        {
                            if (dataGridView1.Rows[v_Row].Cells["ITEMNAME"].EditedFormattedValue.ToString().Substring(0, v_Itemname.Length).ToUpper() == v_Itemname.ToUpper())
                            {
                                dataGridView1.CurrentCell = dataGridView1["ITEMNAME", v_Row];
                                found = true;
                                break;
                            }
                        }

                    }
                }
                if (found == false)
                {
                    // Last pass, on item group; if it fails too, the current cell stays unchanged.
                    for (int v_Row = 0; v_Row < dataGridView1.Rows.Count; v_Row++)
                    {
                        if (dataGridView1.Rows[v_Row].Cells["ITEMGROUP"].EditedFormattedValue.ToString().Trim().Length >= v_Itemname.Length)
                        {
                            if (dataGridView1.Rows[v_Row].Cells["ITEMGROUP"].EditedFormattedValue.ToString().Substring(0, v_Itemname.Length).ToUpper() == v_Itemname.ToUpper())
                            {
                                dataGridView1.CurrentCell = dataGridView1["ITEMGROUP", v_Row];
                                found = true;
                                break;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown, and the search text is kept.
                MessageBox.Show(ex.Message.ToString());
            }
        }





        /// <summary>
        /// Enter ticks or unticks the current row, Escape closes the form, and every other key
        /// except Alt+U may extend the search text in txtSearchStr.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Kept as text so that Alt+U can be told apart from a plain U.
            v_KeyPressed = e.KeyData.ToString().ToUpper();
            // Enter toggles the tag of the current row only when the grid has more than one row.
            if (e.KeyCode == Keys.Return && dataGridView1.Rows.Count > 1)
            {
                // Reads the tick as shown, so the toggle takes account of a click not yet
                // committed.
                if (Convert.ToBoolean(dataGridView1.CurrentRow.Cells["tag"].EditedFormattedValue))
                {
                    dataGridView1.CurrentRow.Cells["tag"].Value = false;
                }
                else
                {
                    dataGridView1.CurrentRow.Cells["tag"].Value = true;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (v_KeyPressed != "U, ALT")
            {

                v_txtSearchStrChanged = false;

                // The key code, not the typed character, drives type-ahead. 8 is Backspace, 32 is
                // Space, 65 to 90 are letter keys, and 48 to 57 are the top-row digit keys.
                ascii = Convert.ToInt32(e.KeyCode);
                // Backspace on empty text is ignored, so Substring never gets a negative length.
                if (ascii == 8 && txtSearchStr.Text.Trim().Length > 0)//Back space
                {
                    txtSearchStr.Text = txtSearchStr.Text.Substring(0, txtSearchStr.Text.Length - 1);
                    v_txtSearchStrChanged = true;

                }
                else if (ascii == 32)//Space
                {
                    txtSearchStr.Text = txtSearchStr.Text + " ";
                    v_txtSearchStrChanged = true;

                }
                else if (ascii >= 65 && ascii <= 90)//A-Z
                {
                    // The KeyCode of a letter key converts to its upper-case letter, such as "K".
                    txtSearchStr.Text = txtSearchStr.Text + e.KeyCode;
                    v_txtSearchStrChanged = true;

                }

                else if (ascii >= 48 && ascii <= 57)
                {
                    // Digit key names read "D0" to "D9", so the second character is the digit. For
                    // example, "D7" gives "7".
                    txtSearchStr.Text = txtSearchStr.Text + e.KeyCode.ToString().Substring(1, 1);
                    v_txtSearchStrChanged = true;
                }
                if (v_txtSearchStrChanged)
                {
                    // Focus moves to the search box with the caret at its end, so further typing
                    // continues the search there.
                    txtSearchStr.Focus();
                    txtSearchStr.Select(txtSearchStr.Text.Length, 0);
                }

            }

        }

        /// <summary>
        /// Wired to the Enter events of the Save, Delete and Cancel buttons, the grid and the
        /// search box, so Enter there reaches those controls' own handlers.
        /// </summary>
        private void btnCancel_Enter_1(object sender, EventArgs e)
        {
            vf = true;
        }

        /// <summary>
        /// Wired to the Leave events of the Save, Delete and Cancel buttons and the grid, so Enter
        /// turns back into Tab once focus moves away.
        /// </summary>
        private void btnCancel_Leave_1(object sender, EventArgs e)
        {
            vf = false;
        }

        /// <summary>
        /// The search box's Enter event set vf, so Enter arrives here instead of becoming Tab.
        /// </summary>
        private void txtSearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter clears the search and replays Enter into the grid, which toggles the tag of
            // the row found.
            if (e.KeyCode == Keys.Return && txtSearchStr.Text.Trim().Length != 0 && dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Focus();
                // Clearing the text raises TextChanged, which ignores empty text, so the row found
                // stays current.
                txtSearchStr.Text = string.Empty;
                // With only one row in the grid, the grid's handler does not toggle on this Enter.
                SendKeys.Send("{enter}");
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Focus();
                txtSearchStr.Text = string.Empty;
                // Up or Down hands focus back to the grid and moves one row down.
                SendKeys.Send("{down}");
            }
        }

        /// <summary>
        /// Saves first through WriteHSNCODE. Its validation returns without throwing, so the rate
        /// question still appears when the save stopped on a missing field.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
           {
                WriteHSNCODE();

                // WriteHSNCODE above runs first, so any pending header and tag edits are saved, or
                // the form reset, before the rate question.
                DialogResult result = MessageBox.Show("Update Basic Rate ? ", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    // This recalculates every stock row of the current financial year, not only
                    // items of this code. Example: sale rate 118, GST 18, cess 0 gives 118 / 1.18
                    // = 100.00. Null GST or cess counts as 0.
                    string updstk = "update Stockmaster set am='M', basicrate=cast(Salerate/(1+((isnull(gst,0)+isnull(cess,0))/100)) as decimal(12,2)) where fy='" + MyGlobals.G_FY + "'";
                    // The count shown is whatever U_ExecuteNonQuery returns for this statement.
                    v_Count = ObjSqlHelp.U_ExecuteNonQuery(updstk);

                    MessageBox.Show(v_Count.ToString() + " basic rate updated", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                // v_Count may still hold a count from an earlier statement when the update itself
                // fails.
                MessageBox.Show(ex.Message+"\n"+v_Count.ToString()+" Basic Rates updated");
            }
        }
     }
}
