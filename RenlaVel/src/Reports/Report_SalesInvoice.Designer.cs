namespace RenlaVel.Reports
{
    partial class Report_SalesInvoice
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.dataSet_DailySalesReport = new RenlaVel.dataSet_DailySalesReport();
            this.salesSalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sales_SalesDetails2TableAdapter = new RenlaVel.dataSet_DailySalesReportTableAdapters.Sales_SalesDetails2TableAdapter();
            this.salesBreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sales_BreakupTableAdapter = new RenlaVel.dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter();
            this.Sales_SalesDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Sales_BreakupBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_DailySalesReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesSalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_SalesDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.Sales_SalesDetails2BindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.Sales_BreakupBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_SalesInvoice2.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(486, 622);
            this.reportViewer1.TabIndex = 0;
            // 
            // dataSet_DailySalesReport
            // 
            this.dataSet_DailySalesReport.DataSetName = "dataSet_DailySalesReport";
            this.dataSet_DailySalesReport.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // salesSalesDetails2BindingSource
            // 
            this.salesSalesDetails2BindingSource.DataMember = "Sales_SalesDetails2";
            this.salesSalesDetails2BindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // sales_SalesDetails2TableAdapter
            // 
            this.sales_SalesDetails2TableAdapter.ClearBeforeFill = true;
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
            // Sales_SalesDetails2BindingSource
            // 
            this.Sales_SalesDetails2BindingSource.DataMember = "Sales_SalesDetails2";
            this.Sales_SalesDetails2BindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // Sales_BreakupBindingSource
            // 
            this.Sales_BreakupBindingSource.DataMember = "Sales_Breakup";
            this.Sales_BreakupBindingSource.DataSource = this.dataSet_DailySalesReport;
            // 
            // Report_SalesInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(486, 622);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(1, 51);
            this.Name = "Report_SalesInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sales Invoice";
            this.Load += new System.EventHandler(this.Report_SalesInvoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet_DailySalesReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesSalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.salesBreakupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_SalesDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sales_BreakupBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource Sales_SalesDetails2BindingSource;
        private dataSet_DailySalesReport dataSet_DailySalesReport;
        private System.Windows.Forms.BindingSource Sales_BreakupBindingSource;
        private System.Windows.Forms.BindingSource salesSalesDetails2BindingSource;
        private dataSet_DailySalesReportTableAdapters.Sales_SalesDetails2TableAdapter sales_SalesDetails2TableAdapter;
        private System.Windows.Forms.BindingSource salesBreakupBindingSource;
        private dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter sales_BreakupTableAdapter;
    }
}
