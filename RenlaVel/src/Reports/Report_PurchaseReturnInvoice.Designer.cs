namespace RenlaVel.Reports
{
    partial class Report_PurchaseReturnInvoice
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
            this.dataSetPurchase = new RenlaVel.DataSetPurchase();
            this.purchaseReturnDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.purchaseReturn_DetailsTableAdapter = new RenlaVel.DataSetPurchaseTableAdapters.PurchaseReturn_DetailsTableAdapter();
            this.purchaseReturnDetails2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.purchaseReturn_Details2TableAdapter = new RenlaVel.DataSetPurchaseTableAdapters.PurchaseReturn_Details2TableAdapter();
            this.PurchaseReturn_DetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.PurchaseReturn_Details2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseReturnDetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseReturnDetails2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchaseReturn_DetailsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchaseReturn_Details2BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            reportDataSource1.Name = "DataSet1";
            reportDataSource1.Value = this.PurchaseReturn_DetailsBindingSource;
            reportDataSource2.Name = "DataSet2";
            reportDataSource2.Value = this.PurchaseReturn_Details2BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Reports.Report_PurchaseReturnInvoice.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(1004, 630);
            this.reportViewer1.TabIndex = 0;
            // 
            // dataSetPurchase
            // 
            this.dataSetPurchase.DataSetName = "DataSetPurchase";
            this.dataSetPurchase.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // purchaseReturnDetailsBindingSource
            // 
            this.purchaseReturnDetailsBindingSource.DataMember = "PurchaseReturn_Details";
            this.purchaseReturnDetailsBindingSource.DataSource = this.dataSetPurchase;
            // 
            // purchaseReturn_DetailsTableAdapter
            // 
            this.purchaseReturn_DetailsTableAdapter.ClearBeforeFill = true;
            // 
            // purchaseReturnDetails2BindingSource
            // 
            this.purchaseReturnDetails2BindingSource.DataMember = "PurchaseReturn_Details2";
            this.purchaseReturnDetails2BindingSource.DataSource = this.dataSetPurchase;
            // 
            // purchaseReturn_Details2TableAdapter
            // 
            this.purchaseReturn_Details2TableAdapter.ClearBeforeFill = true;
            // 
            // PurchaseReturn_DetailsBindingSource
            // 
            this.PurchaseReturn_DetailsBindingSource.DataMember = "PurchaseReturn_Details";
            this.PurchaseReturn_DetailsBindingSource.DataSource = this.dataSetPurchase;
            // 
            // PurchaseReturn_Details2BindingSource
            // 
            this.PurchaseReturn_Details2BindingSource.DataMember = "PurchaseReturn_Details2";
            this.PurchaseReturn_Details2BindingSource.DataSource = this.dataSetPurchase;
            // 
            // Report_PurchaseReturnInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 630);
            this.Controls.Add(this.reportViewer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Report_PurchaseReturnInvoice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PurchaseReturn Invoice";
            this.Load += new System.EventHandler(this.Report_PurchaseReturnInvoice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseReturnDetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.purchaseReturnDetails2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchaseReturn_DetailsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PurchaseReturn_Details2BindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.BindingSource PurchaseReturn_DetailsBindingSource;
        private DataSetPurchase dataSetPurchase;
        private System.Windows.Forms.BindingSource PurchaseReturn_Details2BindingSource;
        private System.Windows.Forms.BindingSource purchaseReturnDetailsBindingSource;
        private DataSetPurchaseTableAdapters.PurchaseReturn_DetailsTableAdapter purchaseReturn_DetailsTableAdapter;
        private System.Windows.Forms.BindingSource purchaseReturnDetails2BindingSource;
        private DataSetPurchaseTableAdapters.PurchaseReturn_Details2TableAdapter purchaseReturn_Details2TableAdapter;
    }
}
