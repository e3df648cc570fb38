/*
 * Shows a GST sales report for the current fiscal year, filtered by shop, account, bill type and
 * date range, as either bill-wise details or a day-wise summary. The constructor limits the date
 * pickers to the fiscal year, and Load fills the shop list and sets the default choices. The
 * account code box checks each code through a master lookup when it loses focus, and F1 or a
 * double-click opens a help dialog that writes a code back and tabs out to trigger that check. The
 * Show button fills one of two typed dataset tables through its table adapter, sets the report
 * header parameters and refreshes the embedded local report.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenlaVelPal;
using ZenviLin;
using RenlaVel;
using System.IO;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;

namespace RenlaVel.Efiling
{
    /// <summary>
    /// Each Show click loads fresh data, because both table adapters are set to clear their table
    /// before filling, so no rows from an earlier run remain.
    /// </summary>
    public class GSTSales : Form
    {
        /// <summary>
        /// Owns the binding sources created in InitializeComponent and is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set to true when focus enters the Show button and back to false by Reset.
        /// </summary>
        private Boolean vf = false;
        int pctr = 1, v_StartRownum, v_len, lctr;

        string v_SqlQuery = string.Empty, v_SqlQuery2 = string.Empty, v_head1, v_hl, v_dline, v_prnfilename;

        DataSet ds = new DataSet();
        DataSet dsCompany = new DataSet();
        DataSet dsTradeTax = new DataSet();

        /// <summary>
        /// One parameter object is shared by the shop list and account lookups. Each call sets the
        /// fields it needs, and fields set by an earlier call are not cleared here.
        /// </summary>
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        SqlHelp ObjSqlHelp = new SqlHelp();

        decimal x_TotalQty, x_TaxableValue, x_cgstamt, x_sgstamt, x_igstamt, x_cessamt, x_cessamt2, x_TotalValue;

        StreamWriter sw;

        /// <summary>
        /// The report-type radio button is checked here and again in Load, although the designer
        /// hides it.
        /// </summary>
        public GSTSales()
        {
            InitializeComponent();
            rbtGSTSalesReport.Checked = true;
            // Both pickers are limited to the fiscal year range held in MyGlobals.
            dtpFromDate.Value = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            dtpFromDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            dtpToDate.MinDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
            dtpFromDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO);
            dtpToDate.MaxDate = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARTO);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// The viewer gets two data sources named DataSet1 and DataSet2, bound to the bill-wise and
        /// summary tables, and the embedded report refers to them by those names. The two binding
        /// sources whose names start in lower case point at the same tables but are not attached to
        /// the viewer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GSTSales));
            this.dtpToDate = new System.Windows.Forms.DateTimePicker();
            this.dtpFromDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.lbltotal = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.label19 = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.txtAccountID = new System.Windows.Forms.TextBox();
            this.lblparty = new System.Windows.Forms.Label();
            this.ddlSummaryYN = new System.Windows.Forms.ComboBox();
            this.ddlbilltype = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtGSTSalesReport = new System.Windows.Forms.RadioButton();
            this.rbtGSTHSNBreakup = new System.Windows.Forms.RadioButton();
            this.btnLaserPrint = new System.Windows.Forms.Button();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.ddlShopno = new System.Windows.Forms.ComboBox();
            this.dataSetGSTReports = new RenlaVel.DataSetGSTReports();
            this.reportGSTSalesBillWiseBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.report_GSTSalesBillWiseTableAdapter = new RenlaVel.DataSetGSTReportsTableAdapters.Report_GSTSalesBillWiseTableAdapter();
            this.reportGSTSalesSummaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.report_GSTSalesSummaryTableAdapter = new RenlaVel.DataSetGSTReportsTableAdapters.Report_GSTSalesSummaryTableAdapter();
            this.Report_GSTSalesBillWiseBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Report_GSTSalesSummaryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetGSTReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGSTSalesBillWiseBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGSTSalesSummaryBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Report_GSTSalesBillWiseBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Report_GSTSalesSummaryBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpToDate
            // 
            this.dtpToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToDate.Location = new System.Drawing.Point(60, 45);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Size = new System.Drawing.Size(95, 20);
            this.dtpToDate.TabIndex = 6;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpFromDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromDate.Location = new System.Drawing.Point(60, 25);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Size = new System.Drawing.Size(95, 20);
            this.dtpFromDate.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(4, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 59;
            this.label3.Text = "From Date";
            // 
            // lbltotal
            // 
            this.lbltotal.AutoSize = true;
            this.lbltotal.Location = new System.Drawing.Point(3, 513);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Size = new System.Drawing.Size(0, 13);
            this.lbltotal.TabIndex = 64;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(114, 16);
            this.progressBar1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 601);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 15, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
            this.statusStrip1.TabIndex = 105;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.Location = new System.Drawing.Point(775, 606);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(219, 14);
            this.label19.TabIndex = 234;
            this.label19.Text = "  © 1998 - 2025  Northwind Systems Pvt. Ltd";
            // 
            // txtAccountName
            // 
            this.txtAccountName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountName.Location = new System.Drawing.Point(155, 5);
            this.txtAccountName.MaxLength = 10;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(230, 20);
            this.txtAccountName.TabIndex = 10;
            this.txtAccountName.TabStop = false;
            // 
            // txtAccountID
            // 
            this.txtAccountID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAccountID.Location = new System.Drawing.Point(60, 5);
            this.txtAccountID.MaxLength = 10;
            this.txtAccountID.Name = "txtAccountID";
            this.txtAccountID.Size = new System.Drawing.Size(95, 20);
            this.txtAccountID.TabIndex = 2;
            this.txtAccountID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAccountCode_KeyDown);
            this.txtAccountID.Leave += new System.EventHandler(this.txtAccountCode_Leave);
            this.txtAccountID.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtAccountCode_MouseDoubleClick);
            // 
            // lblparty
            // 
            this.lblparty.AutoSize = true;
            this.lblparty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblparty.Location = new System.Drawing.Point(4, 8);
            this.lblparty.Name = "lblparty";
            this.lblparty.Size = new System.Drawing.Size(47, 13);
            this.lblparty.TabIndex = 237;
            this.lblparty.Text = "Account";
            // 
            // ddlSummaryYN
            // 
            this.ddlSummaryYN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlSummaryYN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlSummaryYN.FormattingEnabled = true;
            this.ddlSummaryYN.Items.AddRange(new object[] {
            "Bill Wise Details",
            "Day Wise Summary"});
            this.ddlSummaryYN.Location = new System.Drawing.Point(155, 46);
            this.ddlSummaryYN.Name = "ddlSummaryYN";
            this.ddlSummaryYN.Size = new System.Drawing.Size(115, 21);
            this.ddlSummaryYN.TabIndex = 10;
            // 
            // ddlbilltype
            // 
            this.ddlbilltype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlbilltype.FormattingEnabled = true;
            this.ddlbilltype.Items.AddRange(new object[] {
            "All Bills",
            "GST Bills",
            "Non-GST Bills"});
            this.ddlbilltype.Location = new System.Drawing.Point(155, 25);
            this.ddlbilltype.Name = "ddlbilltype";
            this.ddlbilltype.Size = new System.Drawing.Size(115, 21);
            this.ddlbilltype.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(4, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 239;
            this.label1.Text = "To Date";
            // 
            // rbtGSTSalesReport
            // 
            this.rbtGSTSalesReport.AutoSize = true;
            this.rbtGSTSalesReport.Location = new System.Drawing.Point(389, 7);
            this.rbtGSTSalesReport.Name = "rbtGSTSalesReport";
            this.rbtGSTSalesReport.Size = new System.Drawing.Size(111, 17);
            this.rbtGSTSalesReport.TabIndex = 240;
            this.rbtGSTSalesReport.Text = "GST Sales Report";
            this.rbtGSTSalesReport.UseVisualStyleBackColor = true;
            this.rbtGSTSalesReport.Visible = false;
            // 
            // rbtGSTHSNBreakup
            // 
            this.rbtGSTHSNBreakup.AutoSize = true;
            this.rbtGSTHSNBreakup.Location = new System.Drawing.Point(389, 24);
            this.rbtGSTHSNBreakup.Name = "rbtGSTHSNBreakup";
            this.rbtGSTHSNBreakup.Size = new System.Drawing.Size(91, 17);
            this.rbtGSTHSNBreakup.TabIndex = 241;
            this.rbtGSTHSNBreakup.Text = "HSN Breakup";
            this.rbtGSTHSNBreakup.UseVisualStyleBackColor = true;
            this.rbtGSTHSNBreakup.Visible = false;
            // 
            // btnLaserPrint
            // 
            this.btnLaserPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnLaserPrint.Location = new System.Drawing.Point(405, 45);
            this.btnLaserPrint.Name = "btnLaserPrint";
            this.btnLaserPrint.Size = new System.Drawing.Size(75, 23);
            this.btnLaserPrint.TabIndex = 26;
            this.btnLaserPrint.Text = "&Show";
            this.btnLaserPrint.UseVisualStyleBackColor = true;
            this.btnLaserPrint.Click += new System.EventHandler(this.button1_Click);
            this.btnLaserPrint.Enter += new System.EventHandler(this.btnLaserPrint_Enter);
            // 
            // reportViewer1
            // 
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.Report_GSTSalesBillWiseBindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.Report_GSTSalesSummaryBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Efiling.Report_GSTSalesBillWise.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 73);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(1016, 528);
            this.reportViewer1.TabIndex = 242;
            this.reportViewer1.TabStop = false;
            // 
            // ddlShopno
            // 
            this.ddlShopno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlShopno.FormattingEnabled = true;
            this.ddlShopno.Location = new System.Drawing.Point(269, 25);
            this.ddlShopno.Name = "ddlShopno";
            this.ddlShopno.Size = new System.Drawing.Size(116, 21);
            this.ddlShopno.TabIndex = 11;
            // 
            // dataSetGSTReports
            // 
            this.dataSetGSTReports.DataSetName = "DataSetGSTReports";
            this.dataSetGSTReports.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportGSTSalesBillWiseBindingSource
            // 
            this.reportGSTSalesBillWiseBindingSource.DataMember = "Report_GSTSalesBillWise";
            this.reportGSTSalesBillWiseBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // report_GSTSalesBillWiseTableAdapter
            // 
            this.report_GSTSalesBillWiseTableAdapter.ClearBeforeFill = true;
            // 
            // reportGSTSalesSummaryBindingSource
            // 
            this.reportGSTSalesSummaryBindingSource.DataMember = "Report_GSTSalesSummary";
            this.reportGSTSalesSummaryBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // report_GSTSalesSummaryTableAdapter
            // 
            this.report_GSTSalesSummaryTableAdapter.ClearBeforeFill = true;
            // 
            // Report_GSTSalesBillWiseBindingSource
            // 
            this.Report_GSTSalesBillWiseBindingSource.DataMember = "Report_GSTSalesBillWise";
            this.Report_GSTSalesBillWiseBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // Report_GSTSalesSummaryBindingSource
            // 
            this.Report_GSTSalesSummaryBindingSource.DataMember = "Report_GSTSalesSummary";
            this.Report_GSTSalesSummaryBindingSource.DataSource = this.dataSetGSTReports;
            // 
            // GSTSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(1016, 623);
            this.Controls.Add(this.ddlShopno);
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
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(1, 51);
            this.MaximizeBox = false;
            this.Name = "GSTSales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GST Sales Report";
            this.Load += new System.EventHandler(this.GSTSales_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetGSTReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGSTSalesBillWiseBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportGSTSalesSummaryBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Report_GSTSalesBillWiseBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Report_GSTSalesSummaryBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DateTimePicker dtpToDate;
        private System.Windows.Forms.DateTimePicker dtpFromDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbltotal;
        private System.Windows.Forms.ToolStripProgressBar progressBar1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.TextBox txtAccountID;
        private System.Windows.Forms.Label lblparty;
        private System.Windows.Forms.ComboBox ddlSummaryYN;
        private System.Windows.Forms.ComboBox ddlbilltype;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtGSTSalesReport;
        private System.Windows.Forms.RadioButton rbtGSTHSNBreakup;
        private System.Windows.Forms.Button btnLaserPrint;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.ComboBox ddlShopno;
        private System.Windows.Forms.BindingSource reportGSTSalesBillWiseBindingSource;
        private RenlaVel.DataSetGSTReports dataSetGSTReports;
        private System.Windows.Forms.BindingSource reportGSTSalesSummaryBindingSource;
        private RenlaVel.DataSetGSTReportsTableAdapters.Report_GSTSalesBillWiseTableAdapter report_GSTSalesBillWiseTableAdapter;
        private RenlaVel.DataSetGSTReportsTableAdapters.Report_GSTSalesSummaryTableAdapter report_GSTSalesSummaryTableAdapter;
        private System.Windows.Forms.BindingSource Report_GSTSalesBillWiseBindingSource;
        private System.Windows.Forms.BindingSource Report_GSTSalesSummaryBindingSource;
        #endregion

        #region "Reset"
        /// <summary>
        /// Returns the screen to bill-wise details, unlike Load, which opens on the summary.
        /// </summary>
        private void Reset()
        {
            vf = false;
            ddlSummaryYN.SelectedIndex = 0;
        }
        #endregion

        #region "Generic Function"
        /// <summary>
        /// ShowDialog blocks until the help form closes. Its Closing handler runs before this
        /// method returns, so the code box is already filled by then.
        /// </summary>
        void DisplayAccounts()
        {
            // The help list opens with whatever has been typed in the code box so far.
            Help_Accounts objAccountHelpList = new Help_Accounts(txtAccountID.Text, null);
            objAccountHelpList.Closing += new System.ComponentModel.CancelEventHandler(objAccountHelpList_Closing);
            objAccountHelpList.ShowDialog();
        }

        /// <summary>
        /// Only an Enter or a double-click in the help list copies the picked code. Any other way
        /// of closing leaves the code box as it was.
        /// </summary>
        protected void objAccountHelpList_Closing(object sender, EventArgs e)
        {
            Help_Accounts objsitem = (Help_Accounts)sender;
            if (objsitem.v_KeyPressed == "ENTER" || objsitem.v_KeyPressed == "DOUBLECLICK")
            {
                txtAccountID.Text = objsitem.v_AccountCode;
                // Tabbing out of the code box fires its Leave handler, which validates the picked
                // code and fills in the name.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// An empty or whitespace-only code skips the lookup, so the account filter is simply left
        /// blank.
        /// </summary>
        private void txtAccountCode_Leave(object sender, EventArgs e)
        {
            // The name is cleared first so that a failed or blank lookup never leaves the previous
            // account's name on screen.
            txtAccountName.Text = string.Empty;

            if (txtAccountID.Text.Trim().Length != 0)
            {
                DataTable dt = new DataTable();

                Property.FY = MyGlobals.G_FY;
                Property.SHOPNO = MyGlobals.G_SHOPNO;
                Property.ACCOUNTCODE = txtAccountID.Text;
                Property.XDT1 = Convert.ToDateTime(MyGlobals.G_FINANCIALYEARFROM);
                // The lookup uses the current year, the shop and the start of the fiscal year as
                // well as the code.
                dt = ObjSml.Common_AccountDetails(Property);
                // Only the first matching row is used. The box shows the account name and its
                // first address line, joined by a comma with no space.
                if (dt.Rows.Count > 0)
                {
                    txtAccountName.Text = dt.Rows[0]["ACCOUNTNAME"].ToString() + ","
                        + dt.Rows[0]["ADDRESS1"].ToString();
                }
                else
                {
                    MessageBox.Show("Invalid Account Code", "Press F1 for Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Focus goes back to the code box so the user has to correct an unknown code
                    // before moving on.
                    txtAccountID.Focus();
                }
            }
            else
            {
                txtAccountName.Text = string.Empty;
            }

        }

        /// <summary>
        /// Any other key passes through to the text box unchanged.
        /// </summary>
        private void txtAccountCode_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 and a double-click both open account help. Escape closes the whole form.
            if (e.KeyCode.ToString() == "F1")
            {
                DisplayAccounts();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.Up)
            {
                // The Up arrow moves focus to the previous control.
                SendKeys.Send("+{tab}");
            }
        }

        private void txtAccountCode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DisplayAccounts();
        }
        #endregion

        /// <summary>
        /// Only one table is filled per click, chosen by the view index. The other table keeps
        /// whatever it held before, and the report's summary parameter decides which table is
        /// shown.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Constraints are turned off before filling, so rows that do not satisfy the typed
            // dataset's keys or null rules are loaded instead of throwing during Fill.
            dataSetGSTReports.EnforceConstraints = false;
            // Index 0 is Bill Wise Details and index 1 is Day Wise Summary, matching the item
            // order set in the designer.
            if (ddlSummaryYN.SelectedIndex == 0)
            {
                // The to-date is pushed to 23:59:59 of the chosen day so that bills stamped with
                // any time on the last day are still inside the range. A shop index of 0 is sent
                // as null. That first entry comes from a list loaded with SELECTALLYN set to "Y".
                // A blank account code is also sent as null. The bill type is passed as its list
                // index, 0, 1 or 2.
                this.report_GSTSalesBillWiseTableAdapter.Fill(dataSetGSTReports.Report_GSTSalesBillWise, MyGlobals.G_FY, ddlShopno.SelectedIndex == 0 ? null : ddlShopno.SelectedValue.ToString(), txtAccountID.Text.Trim().Length != 0 ? txtAccountID.Text : null, dtpFromDate.Value.Date, dtpToDate.Value.Date.AddDays(1).AddSeconds(-1), ddlbilltype.SelectedIndex);
            }
            else
            {
                // This uses the same filters and the same end-of-day to-date as the bill-wise
                // branch, so both views cover the same bills.
                this.report_GSTSalesSummaryTableAdapter.Fill(dataSetGSTReports.Report_GSTSalesSummary, MyGlobals.G_FY, ddlShopno.SelectedIndex == 0 ? null : ddlShopno.SelectedValue.ToString(), txtAccountID.Text.Trim().Length != 0 ? txtAccountID.Text : null, dtpFromDate.Value.Date, dtpToDate.Value.Date.AddDays(1).AddSeconds(-1), ddlbilltype.SelectedIndex);
            }

            // Each parameter name must match a parameter declared in the embedded report
            // definition, or SetParameters fails. The firm name, address lines, GSTIN and user
            // name come from the application globals.
            ReportParameter param1 = new ReportParameter("companycode", MyGlobals.G_FIRMNAME);
            ReportParameter param2 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter param3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter param4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter param5 = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            // These labels depend on the item order in ddlbilltype: All Bills, then GST Bills,
            // then Non-GST Bills. Reordering the list changes both this text and the index sent to
            // the query.
            ReportParameter param7 = new ReportParameter("billtype", ddlbilltype.SelectedIndex == 0 ? "All" : (ddlbilltype.SelectedIndex == 1 ? "GST" : "NonGST"));
            ReportParameter param8 = new ReportParameter("username", MyGlobals.G_USERNAME);
            // The dates are formatted here only as header text. The query received the DateTime
            // values, with the to-date stretched to the end of the day.
            ReportParameter param9 = new ReportParameter("fromdate", dtpFromDate.Value.Date.ToString("dd-MMM-yyyy"));
            ReportParameter param10 = new ReportParameter("todate", dtpToDate.Value.Date.ToString("dd-MMM-yyyy"));
            // One embedded report serves both views. "N" selects the bill-wise layout and "Y"
            // selects the day-wise summary, matching ddlSummaryYN index 0 and 1.
            ReportParameter param11 = new ReportParameter("ddlsummaryyn", ddlSummaryYN.SelectedIndex == 0 ? "N" : "Y");
            // The parameters are set before RefreshReport so the header and the chosen layout are
            // applied when the report renders.
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param1, param2, param3, param4, param5, param7, param8, param9, param10, param11 });
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// PopulateShops must run first so that the shop list has items before its index is set.
        /// Index 0 is the all-shops entry, which the Show button sends as a null shop.
        /// </summary>
        private void GSTSales_Load(object sender, EventArgs e)
        {
            PopulateShops();

            ddlShopno.SelectedIndex = 0;
            ddlbilltype.SelectedIndex = 0;
            // The screen opens on the day-wise summary, while Reset switches it back to bill-wise
            // details.
            ddlSummaryYN.SelectedIndex = 1;
            rbtGSTSalesReport.Checked = true;
        }

        /// <summary>
        /// SELECTALLYN "Y" asks the lookup for a list whose first row stands for all shops, and an
        /// empty SEARCHSTRING applies no name filter. The shop name is displayed while the shop
        /// number is the value sent to the query.
        /// </summary>
        private void PopulateShops()
        {
            DataTable dt = new DataTable();

            Property.SELECTALLYN = "Y";
            Property.SEARCHSTRING = string.Empty;
            dt = ObjSml.Lov_Shops(Property);
            // The shop list is bound only when rows come back. ValueMember "shopno" supplies the
            // value sent to the query.
            if (dt.Rows.Count > 0)
            {
                ddlShopno.DataSource = dt;
                ddlShopno.ValueMember = "shopno";
                ddlShopno.DisplayMember = "shopname";
            }
        }

        /// <summary>
        /// The flag is raised whenever focus enters the Show button, whether by Tab or by mouse.
        /// </summary>
        private void btnLaserPrint_Enter(object sender, EventArgs e)
        {
            vf = true;
        }

    }
}
