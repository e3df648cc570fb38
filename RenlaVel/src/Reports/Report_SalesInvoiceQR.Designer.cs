namespace RenlaVel.Reports
{
    partial class Report_SalesInvoiceQR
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
            this.Sales_SalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSalesPrinting = new RenlaVel.dataSetSalesPrinting();
            this.Sales_BreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.salesSalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sales_SalesDetails2TableAdapter = new RenlaVel.dataSetSalesPrintingTableAdapters.Sales_SalesDetails2TableAdapter();
            this.salesBreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sales_BreakupTableAdapter = new RenlaVel.dataSetSalesPrintingTableAdapters.Sales_BreakupTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_SalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSalesPrinting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesSalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // Sales_SalesDetails2BindingSource
            // 
            this.Sales_SalesDetails2BindingSource.DataMember = "Sales_SalesDetails2";
            this.Sales_SalesDetails2BindingSource.DataSource = this.dataSetSalesPrinting;
            // 
            // dataSetSalesPrinting
            // 
            this.dataSetSalesPrinting.DataSetName = "dataSetSalesPrinting";
            this.dataSetSalesPrinting.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Sales_BreakupBindingSource
            // 
            this.Sales_BreakupBindingSource.DataMember = "Sales_Breakup";
            this.Sales_BreakupBindingSource.DataSource = this.dataSetSalesPrinting;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "SalesDetails";
            reportDataSource1.Value = this.Sales_SalesDetails2BindingSource;
            reportDataSource2.Name = "SalesBreakup";
            reportDataSource2.Value = this.Sales_BreakupBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_SalesInvoiceQR.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(784, 610);
            this.reportViewer1.TabIndex = 0;
            // 
            // salesSalesDetails2BindingSource
            // 
            this.salesSalesDetails2BindingSource.DataMember = "Sales_SalesDetails2";
            this.salesSalesDetails2BindingSource.DataSource = this.dataSetSalesPrinting;
            // 
            // sales_SalesDetails2TableAdapter
            // 
            this.sales_SalesDetails2TableAdapter.ClearBeforeFill = true;
            // 
            // salesBreakupBindingSource
            // 
            this.salesBreakupBindingSource.DataMember = "Sales_Breakup";
            this.salesBreakupBindingSource.DataSource = this.dataSetSalesPrinting;
            // 
            // sales_BreakupTableAdapter
            // 
            this.sales_BreakupTableAdapter.ClearBeforeFill = true;
            // 
            // Report_SalesInvoiceQR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 610);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Report_SalesInvoiceQR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SalesInvoice";
            this.Load += new System.EventHandler(this.Report_SalesInvoiceQR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Sales_SalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSalesPrinting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesSalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource Sales_SalesDetails2BindingSource;
        private RenlaVel.dataSetSalesPrinting dataSetSalesPrinting;
        private System.Windows.Forms.BindingSource Sales_BreakupBindingSource;
        private System.Windows.Forms.BindingSource salesSalesDetails2BindingSource;
        private RenlaVel.dataSetSalesPrintingTableAdapters.Sales_SalesDetails2TableAdapter sales_SalesDetails2TableAdapter;
        private System.Windows.Forms.BindingSource salesBreakupBindingSource;
        private RenlaVel.dataSetSalesPrintingTableAdapters.Sales_BreakupTableAdapter sales_BreakupTableAdapter;
    }
}
