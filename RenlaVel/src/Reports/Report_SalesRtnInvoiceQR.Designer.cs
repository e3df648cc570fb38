namespace RenlaVel.Reports
{
    partial class Report_SalesRtnInvoiceQR
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource3 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.dataSet_DailySalesReport = new RenlaVel.dataSet_DailySalesReport();
            this.salesReturnSalesDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.salesReturn_SalesDetailsTableAdapter = new RenlaVel.dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetailsTableAdapter();
            this.salesReturnSalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.salesReturn_SalesDetails2TableAdapter = new RenlaVel.dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetails2TableAdapter();
            this.salesBreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sales_BreakupTableAdapter = new RenlaVel.dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter();
            this.SalesReturn_SalesDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SalesReturn_SalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Sales_BreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_DailySalesReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesReturnSalesDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesReturnSalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesReturn_SalesDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesReturn_SalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "SalesDetails";
            reportDataSource1.Value = this.SalesReturn_SalesDetailsBindingSource;
            reportDataSource2.Name = "SalesDetails2";
            reportDataSource2.Value = this.SalesReturn_SalesDetails2BindingSource;
            reportDataSource3.Name = "SalesBreakup";
            reportDataSource3.Value = this.Sales_BreakupBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_SalesRtnInvoiceQR.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(784, 610);
            this.reportViewer1.TabIndex = 0;
            // 
            // dataSet_DailySalesReport
            // 
            this.dataSet_DailySalesReport.DataSetName = "dataSet_DailySalesReport";
            this.dataSet_DailySalesReport.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // salesReturnSalesDetailsBindingSource
            // 
            this.salesReturnSalesDetailsBindingSource.DataMember = "SalesReturn_SalesDetails";
            this.salesReturnSalesDetailsBindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // salesReturn_SalesDetailsTableAdapter
            // 
            this.salesReturn_SalesDetailsTableAdapter.ClearBeforeFill = true;
            // 
            // salesReturnSalesDetails2BindingSource
            // 
            this.salesReturnSalesDetails2BindingSource.DataMember = "SalesReturn_SalesDetails2";
            this.salesReturnSalesDetails2BindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // salesReturn_SalesDetails2TableAdapter
            // 
            this.salesReturn_SalesDetails2TableAdapter.ClearBeforeFill = true;
            // 
            // salesBreakupBindingSource
            // 
            this.salesBreakupBindingSource.DataMember = "Sales_Breakup";
            this.salesBreakupBindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // sales_BreakupTableAdapter
            // 
            this.sales_BreakupTableAdapter.ClearBeforeFill = true;
            // 
            // SalesReturn_SalesDetailsBindingSource
            // 
            this.SalesReturn_SalesDetailsBindingSource.DataMember = "SalesReturn_SalesDetails";
            this.SalesReturn_SalesDetailsBindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // SalesReturn_SalesDetails2BindingSource
            // 
            this.SalesReturn_SalesDetails2BindingSource.DataMember = "SalesReturn_SalesDetails2";
            this.SalesReturn_SalesDetails2BindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // Sales_BreakupBindingSource
            // 
            this.Sales_BreakupBindingSource.DataMember = "Sales_Breakup";
            this.Sales_BreakupBindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // Report_SalesRtnInvoiceQR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 610);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Report_SalesRtnInvoiceQR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SalesInvoice";
            this.Load += new System.EventHandler(this.Report_SalesRtnInvoiceQR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_DailySalesReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesReturnSalesDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesReturnSalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesReturn_SalesDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SalesReturn_SalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource SalesReturn_SalesDetailsBindingSource;
        private RenlaVel.dataSet_DailySalesReport dataSet_DailySalesReport;
        private System.Windows.Forms.BindingSource SalesReturn_SalesDetails2BindingSource;
        private System.Windows.Forms.BindingSource Sales_BreakupBindingSource;
        private System.Windows.Forms.BindingSource salesReturnSalesDetailsBindingSource;
        private RenlaVel.dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetailsTableAdapter salesReturn_SalesDetailsTableAdapter;
        private System.Windows.Forms.BindingSource salesReturnSalesDetails2BindingSource;
        private RenlaVel.dataSet_DailySalesReportTableAdapters.SalesReturn_SalesDetails2TableAdapter salesReturn_SalesDetails2TableAdapter;
        private System.Windows.Forms.BindingSource salesBreakupBindingSource;
        private RenlaVel.dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter sales_BreakupTableAdapter;
    }
}
