/*
 * Shows a GST sales return report for a chosen date range, either bill by bill or summed per day,
 * and optionally limited to one account. The constructor and Load handler bound and default the
 * date pickers and combo boxes using the financial year in MyGlobals. The account box checks its
 * code on Leave and shows the account name and address, and F1 or a double click opens a lookup
 * dialog that feeds a code back. The Show button fills one of two typed tables through its table
 * adapter, sets the report parameters and refreshes the ReportViewer, which renders an embedded
 * RDLC report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using RenlaVelPal;
using ZenviLin;
using RenlaVel.DataSetGSTReportsTableAdapters;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
namespace RenlaVel.Efiling
{
    public class GSTSalesReturn : Form
    {
        #region Variables
        /// <summary>
        /// Reused on every account lookup: txtAccountCode_Leave overwrites its fields before each
        /// query.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();
        private IContainer components = null;
        private bool vf = false;
        private int pctr = 1;
        private string v_SqlQuery = string.Empty;
        private string v_SqlQuery2 = string.Empty;
        private int v_StartRownum=0;
        private int v_len=0;
        private int lctr = 0;
        private string v_head1 = string.Empty;
        private string v_hl = string.Empty;
        private string v_dline = string.Empty;
        private string v_prnfilename = string.Empty;
        private DataSet ds = new DataSet();
        private DataSet dsCompany = new DataSet();
        private DataSet dsTradeTax = new DataSet();
        private decimal x_TotalQty = 0;
        private decimal x_TaxableValue = 0;
        private decimal x_cgstamt = 0;
        private decimal x_sgstamt = 0;
        private decimal x_igstamt = 0;
        private decimal x_cessamt = 0;
        private decimal x_cessamt2 = 0; 
        private decimal x_TotalValue = 0;
        private StreamWriter sw;
        #endregion

        #region Controls
        private DateTimePicker dtpToDate;
        private DateTimePicker dtpFromDate;
        private Label label3;
        private Label lbltotal;
        private ToolStripProgressBar progressBar1;
        private StatusStrip statusStrip1;
        private Label label19;
        private TextBox txtAccountName;
        private TextBox txtAccountID;
        private Label lblparty;
        private ComboBox ddlSummaryYN;
        private ComboBox ddlbilltype;
        private Label label1;
        private RadioButton rbtGSTSalesReport;
        private RadioButton rbtGSTHSNBreakup;
        private Button btnLaserPrint;
        private ReportViewer reportViewer1;
        private BindingSource Report_GSTSalesReturnBillWiseBindingSource;
        private DataSetGSTReports dataSetGSTReports;
        private BindingSource Report_GSTSalesReturnSummaryBindingSource;
        private BindingSource reportGSTSalesReturnBillWiseBindingSource;
        private Report_GSTSalesReturnBillWiseTableAdapter report_GSTSalesReturnBillWiseTableAdapter;
        private BindingSource reportGSTSalesReturnSummaryBindingSource;
        private Report_GSTSalesReturnSummaryTableAdapter report_GSTSalesReturnSummaryTableAdapter;
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report binds DataSet1 to the bill-wise table and DataSet2 to the summary table, so
        /// both tables stay attached to the report whichever one the Show button fills.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ReportDataSource reportDataSource2 = new ReportDataSource();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GSTSalesReturn));
            this.dtpToDate = new DateTimePicker();
            this.dtpFromDate = new DateTimePicker();
            this.label3 = new Label();
            this.lbltotal = new Label();
            this.progressBar1 = new ToolStripProgressBar();
            this.statusStrip1 = new StatusStrip();
            this.label19 = new Label();
            this.txtAccountName = new TextBox();
            this.txtAccountID = new TextBox();
            this.lblparty = new Label();
            this.ddlSummaryYN = new ComboBox();
            this.ddlbilltype = new ComboBox();
            this.label1 = new Label();
            this.rbtGSTSalesReport = new RadioButton();
            this.rbtGSTHSNBreakup = new RadioButton();
            this.btnLaserPrint = new Button();
            this.reportViewer1 = new ReportViewer();
            this.dataSetGSTReports = new DataSetGSTReports();
            this.reportGSTSalesReturnBillWiseBindingSource = new BindingSource(this.components);
            this.report_GSTSalesReturnBillWiseTableAdapter = new Report_GSTSalesReturnBillWiseTableAdapter();
            this.reportGSTSalesReturnSummaryBindingSource = new BindingSource(this.components);
            this.report_GSTSalesReturnSummaryTableAdapter = new Report_GSTSalesReturnSummaryTableAdapter();
            this.Report_GSTSalesReturnBillWiseBindingSource = new BindingSource(this.components);
            this.Report_GSTSalesReturnSummaryBindingSource = new BindingSource(this.components);
            this.statusStrip1.SuspendLayout();
            ((ISupportInitialize)(this.dataSetGSTReports)).BeginInit();
            ((ISupportInitialize)(this.reportGSTSalesReturnBillWiseBindingSource)).BeginInit();
            ((ISupportInitialize)(this.reportGSTSalesReturnSummaryBindingSource)).BeginInit();
            ((ISupportInitialize)(this.Report_GSTSalesReturnBillWiseBindingSource)).BeginInit();
            ((ISupportInitialize)(this.Report_GSTSalesReturnSummaryBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpToDate.Format = DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new Point(60, 45);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new Size(95, 20);
            this.dtpToDate.TabIndex = 6;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFromDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpFromDate.Format = DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new Point(60, 25);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new Size(95, 20);
            this.dtpFromDate.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new Point(4, 28);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 13);
            this.label3.TabIndex = 59;
            this.label3.Text = "From Date";
            // 
            // lbltotal
            // 
            this.lbltotal.AutoSize = true;
            this.lbltotal.Location = new Point(3, 513);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Size = new Size(0, 13);
            this.lbltotal.TabIndex = 64;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(114, 16);
            this.progressBar1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.FromArgb(255, 192, 128);
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.progressBar1 });
            this.statusStrip1.Location = new Point(0, 601);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new Padding(1, 0, 15, 0);
            this.statusStrip1.Size = new Size(1016, 22);
            this.statusStrip1.TabIndex = 105;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = Color.FromArgb(255, 192, 128);
            this.label19.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = Color.Black;
            this.label19.Location = new Point(775, 606);
            this.label19.Name = "label19";
            this.label19.Size = new Size(219, 14);
            this.label19.TabIndex = 234;
            this.label19.Text = "  © 1998 - 2025  Example Systems";
            // 
            // txtAccountName
            // 
            this.txtAccountName.CharacterCasing = CharacterCasing.Upper;
            this.txtAccountName.Location = new Point(155, 5);
            this.txtAccountName.MaxLength = 10;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new Size(230, 20);
            this.txtAccountName.TabIndex = 10;
            this.txtAccountName.TabStop = false;
            // 
            // txtAccountID
            // 
            this.txtAccountID.CharacterCasing = CharacterCasing.Upper;
            this.txtAccountID.Location = new Point(60, 5);
            this.txtAccountID.MaxLength = 10;
            this.txtAccountID.Name = "txtAccountID";
            this.txtAccountID.Size = new Size(95, 20);
            this.txtAccountID.TabIndex = 2;
            this.txtAccountID.KeyDown += new KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountID.Leave += new EventHandler(this.txtAccountCode_Leave);
            this.txtAccountID.MouseDoubleClick += new MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // lblparty
            // 
            this.lblparty.AutoSize = true;
            this.lblparty.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.lblparty.Location = new Point(4, 8);
            this.lblparty.Name = "lblparty";
            this.lblparty.Size = new Size(47, 13);
            this.lblparty.TabIndex = 237;
            this.lblparty.Text = "Account";
            // 
            // ddlSummaryYN
            // 
            this.ddlSummaryYN.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlSummaryYN.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ddlSummaryYN.FormattingEnabled = true;
            this.ddlSummaryYN.Items.AddRange(new object[] {
            "Bill Wise Details",
            "Day Wise Summary"});
            this.ddlSummaryYN.Location = new Point(155, 46);
            this.ddlSummaryYN.Name = "ddlSummaryYN";
            this.ddlSummaryYN.Size = new Size(115, 21);
            this.ddlSummaryYN.TabIndex = 10;
            // 
            // ddlbilltype
            // 
            this.ddlbilltype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ddlbilltype.Enabled = false;
            this.ddlbilltype.FormattingEnabled = true;
            this.ddlbilltype.Items.AddRange(new object[] {
            "All Bills",
            "GST Bills",
            "Non-GST Bills"});
            this.ddlbilltype.Location = new Point(155, 25);
            this.ddlbilltype.Name = "ddlbilltype";
            this.ddlbilltype.Size = new Size(115, 21);
            this.ddlbilltype.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new Point(4, 48);
            this.label1.Name = "label1";
            this.label1.Size = new Size(46, 13);
            this.label1.TabIndex = 239;
            this.label1.Text = "To Date";
            // 
            // rbtGSTSalesReport
            // 
            this.rbtGSTSalesReport.AutoSize = true;
            this.rbtGSTSalesReport.Location = new Point(389, 7);
            this.rbtGSTSalesReport.Name = "rbtGSTSalesReport";
            this.rbtGSTSalesReport.Size = new Size(111, 17);
            this.rbtGSTSalesReport.TabIndex = 240;
            this.rbtGSTSalesReport.Text = "GST Sales Report";
            this.rbtGSTSalesReport.UseVisualStyleBackColor = true;
            this.rbtGSTSalesReport.Visible = false;
            // 
            // rbtGSTHSNBreakup
            // 
            this.rbtGSTHSNBreakup.AutoSize = true;
            this.rbtGSTHSNBreakup.Location = new Point(389, 24);
            this.rbtGSTHSNBreakup.Name = "rbtGSTHSNBreakup";
            this.rbtGSTHSNBreakup.Size = new Size(91, 17);
            this.rbtGSTHSNBreakup.TabIndex = 241;
            this.rbtGSTHSNBreakup.Text = "HSN Breakup";
            this.rbtGSTHSNBreakup.UseVisualStyleBackColor = true;
            this.rbtGSTHSNBreakup.Visible = false;
            // 
            // btnLaserPrint
            // 
            this.btnLaserPrint.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnLaserPrint.Location = new Point(288, 45);
            this.btnLaserPrint.Name = "btnLaserPrint";
            this.btnLaserPrint.Size = new Size(75, 23);
            this.btnLaserPrint.TabIndex = 26;
            this.btnLaserPrint.Text = "&Show";
            this.btnLaserPrint.UseVisualStyleBackColor = true;
            this.btnLaserPrint.Click += new EventHandler(this.button1_Click);
            this.btnLaserPrint.Enter += new EventHandler(this.btnLaserPrint_Enter);
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.Report_GSTSalesReturnBillWiseBindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.Report_GSTSalesReturnSummaryBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Efiling.Report_GSTSalesReturn.rdlc";
            this.reportViewer1.Location = new Point(0, 73);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new Size(1016, 528);
            this.reportViewer1.TabIndex = 242;
            this.reportViewer1.TabStop = false;
            // 
            // dataSetGSTReports
            // 
            this.dataSetGSTReports.DataSetName = "DataSetGSTReports";
            this.dataSetGSTReports.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // reportGSTSalesReturnBillWiseBindingSource
            // 
            this.reportGSTSalesReturnBillWiseBindingSource.DataMember = "Report_GSTSalesReturnBillWise";
            this.reportGSTSalesReturnBillWiseBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // report_GSTSalesReturnBillWiseTableAdapter
            // 
            this.report_GSTSalesReturnBillWiseTableAdapter.ClearBeforeFill = true;
            // 
            // reportGSTSalesReturnSummaryBindingSource
            // 
            this.reportGSTSalesReturnSummaryBindingSource.DataMember = "Report_GSTSalesReturnSummary";
            this.reportGSTSalesReturnSummaryBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // report_GSTSalesReturnSummaryTableAdapter
            // 
            this.report_GSTSalesReturnSummaryTableAdapter.ClearBeforeFill = true;
            // 
            // Report_GSTSalesReturnBillWiseBindingSource
            // 
            this.Report_GSTSalesReturnBillWiseBindingSource.DataMember = "Report_GSTSalesReturnBillWise";
            this.Report_GSTSalesReturnBillWiseBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // Report_GSTSalesReturnSummaryBindingSource
            // 
            this.Report_GSTSalesReturnSummaryBindingSource.DataMember = "Report_GSTSalesReturnSummary";
            this.Report_GSTSalesReturnSummaryBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // GSTSalesReturn
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.ClientSize = new Size(1016, 623);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.btnLaserPrint);
            this.Controls.Add(this.rbtGSTHSNBreakup);
            this.Controls.Add(this.rbtGSTSalesReport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ddlbilltype);
            this.Controls.Add(this.ddlSummaryYN);
            this.Controls.Add(this.lblparty);
            this.Controls.Add(this.txtAccountName);
            this.Controls.Add(this.txtAccountID);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lbltotal);
            this.Controls.Add(this.dtpToDate);
            this.Controls.Add(this.dtpFromDate);
            this.Controls.Add(this.label3);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Location = new Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "GSTSalesReturn";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "GST Sales Return Report";
            this.Load += new EventHandler(this.GSTSalesReturn_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((ISupportInitialize)(this.dataSetGSTReports)).EndInit();
            ((ISupportInitialize)(this.reportGSTSalesReturnBillWiseBindingSource)).EndInit();
            ((ISupportInitialize)(this.reportGSTSalesReturnSummaryBindingSource)).EndInit();
            ((ISupportInitialize)(this.Report_GSTSalesReturnBillWiseBindingSource)).EndInit();
            ((ISupportInitialize)(this.Report_GSTSalesReturnSummaryBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Constructor
        public GSTSalesReturn()
        {
            InitializeComponent();
           
            rbtGSTSalesReport.Checked = true;
            // Value is set to the start of the financial year before MinDate and MaxDate narrow
            // both pickers to that year.
            dtpFromDate.Value = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);

            dtpFromDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            dtpToDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);

            dtpFromDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO);
            dtpToDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO);

        }
        #endregion

        #region Help Searches
        /// <summary>
        /// Clears the vf flag that btnLaserPrint_Enter sets, and puts the layout back to Bill Wise
        /// Details.
        /// </summary>
        private void Reset()
        {
            vf = false;
            ddlSummaryYN.SelectedIndex = 0;

        }
        #endregion

        #region AccountHelp
        private void DisplayAccounts()
        {
            Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountID.Text, null);
            objAccountHelpList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();

        }
        /// <summary>
        /// Only an ENTER or DOUBLECLICK result copies the code back, so closing the lookup any
        /// other way leaves the box unchanged.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts objAccountHelpList = (Help_Accounts)sender;
            if (objAccountHelpList.v_KeyPressed == "ENTER" || objAccountHelpList.v_KeyPressed == "DOUBLECLICK")
            {
                // The simulated Tab moves focus off the account box, which fires
                // txtAccountCode_Leave and validates the chosen code.
                txtAccountID.Text = objAccountHelpList.v_AccountCode; SendKeys.Send("{TAB}");
            }
        }
        #endregion

        #region TextBox Events
        /// <summary>
        /// An empty box clears the name and means no account filter. A code the lookup does not
        /// find shows an error and returns focus to the box.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            txtAccountName.Text = string.Empty;
            if (txtAccountID.Text.Trim().Length > 0)
            {
                DataTable dtItem = new DataTable();
                Property.FY = MyGlobals.G_FY;
                Property.SHOPNO = MyGlobals.G_SHOPNO;
                Property.ACCOUNTCODE = txtAccountID.Text;
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                dtItem = ObjSml.Common_AccountDetails(Property);
                if (dtItem.Rows.Count > 0)
                {
                    // The name box shows the first matching row as "ACCOUNTNAME,ADDRESS1".
                    txtAccountName.Text = dtItem.Rows[0]["ACCOUNTNAME"].ToString() + "," + dtItem.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid Account Code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtAccountID.Focus();
                }
            }
            else
            {
                txtAccountName.Text = string.Empty;
            }
        }
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the account lookup, Escape closes the whole form, and Up arrow moves focus
            // back one control.
            if (e.KeyCode.ToString() == "F1")
            {
                DisplayAccounts();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                SendKeys.Send("+{tab}");
            }
        }
        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccounts();
        }
        #endregion

        #region Buttons Actions
        private void button1_Click(object sender, EventArgs e)
        {
          
            // Constraint checks are turned off before filling, so rows from the query that break
            // the typed dataset's keys or null rules do not stop the fill.
            this.dataSetGSTReports.EnforceConstraints = false;

            // Index 0 is "Bill Wise Details" and index 1 is "Day Wise Summary". Only the matching
            // table is refilled here, and the other keeps whatever it last held.
            if (ddlSummaryYN.SelectedIndex == 0)
            {
                // A blank account box is passed as null, not as empty text. The upper bound is the
                // last second of the To date: 31/03 becomes 01/04 00:00, and subtracting one
                // second gives 31/03 23:59:59, so returns posted during that day are included.
                this.report_GSTSalesReturnBillWiseTableAdapter.Fill(
                                this.dataSetGSTReports.Report_GSTSalesReturnBillWise,
                                MyGlobals.G_FY, MyGlobals.G_SHOPNO,
                                txtAccountID.Text.Trim().Length > 0 ? txtAccountID.Text : null,
                                dtpFromDate.Value.Date, dtpToDate.Value.Date.AddDays(1).AddSeconds(-1));
            }
            else
            {

                this.report_GSTSalesReturnSummaryTableAdapter.Fill(
                                this.dataSetGSTReports.Report_GSTSalesReturnSummary,
                                MyGlobals.G_FY, MyGlobals.G_SHOPNO,
                                txtAccountID.Text.Trim().Length > 0 ? txtAccountID.Text : null,
                                dtpFromDate.Value.Date, dtpToDate.Value.Date.AddDays(1).AddSeconds(-1));

            }

            // Each parameter name must match one declared in the embedded RDLC, because
            // SetParameters checks names against the report definition.
            ReportParameter CompanyCode = new ReportParameter("companycode", MyGlobals.G_FIRMNAME);
            ReportParameter Address1 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter Address2 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter Address3 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter GSTIN = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            // Index 0 gives "All", 1 gives "GST", and any other index gives "NonGST". The combo
            // box is disabled, so it keeps the index 0 that the Load handler sets.
            ReportParameter BillType = new ReportParameter("billtype",  ddlbilltype.SelectedIndex == 0 ? "All" : (ddlbilltype.SelectedIndex == 1 ? "GST" : "NonGST")  );
            ReportParameter UserName = new ReportParameter("username", MyGlobals.G_USERNAME);
            ReportParameter FromDate = new ReportParameter("fromdate", dtpFromDate.Value.Date.ToString("dd-MMM-yyyy"));
            ReportParameter ToDate = new ReportParameter("todate", dtpToDate.Value.Date.ToString("dd-MMM-yyyy"));
        // Tells the report which layout to show: "N" for bill-wise details and "Y" for the
        // day-wise summary, matching the table filled above.
        ReportParameter BillSummary = new ReportParameter("ddlsummaryyn", ddlSummaryYN.SelectedIndex == 0 ? "N" : "Y");
        this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { CompanyCode, Address1, Address2, Address3, GSTIN, BillType, UserName, FromDate, ToDate,BillSummary });
            



            this.reportViewer1.RefreshReport();
        }
       
        #endregion

        #region Control Events
       
        private void btnLaserPrint_Enter(object sender, EventArgs e)
        {
            // Marks that focus has reached the Show button. Reset clears this flag.
            vf = true;
        }
        private void GSTSalesReturn_Load(object sender, EventArgs e)
        {
            // The form opens on the day-wise summary with all bill types selected.
            ddlSummaryYN.SelectedIndex = 1;
            ddlbilltype.SelectedIndex = 0;
            rbtGSTSalesReport.Checked = true;
            // When today is past the end of the financial year, both pickers show the whole year.
            // Otherwise the To date keeps its default of today, within the bounds the constructor
            // set.
            if (DateTime.Today > Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO))
            {
                dtpFromDate.Text = MyGlobals.G_FINANCIALYEARFROM;
                dtpToDate.Text = MyGlobals.G_FINANCIALYEARTO;
            }
        }
        #endregion
    }
}
