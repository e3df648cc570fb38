/*
 * Prints one voucher through a local RDLC report. The constructor wires two report data sources to
 * tables of a DataSetAccounts instance. The Load handler then fills those tables and sets the
 * report parameters before rendering. DataSet1 is the header table and DataSet2 the lines table.
 * Both are filled for the current FY, the voucher number and the voucher type, which the adapters
 * send as @P_PASSEDFROM. Because filling happens in Load, the viewer has no data until the form is
 * shown.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ZenviLin;

namespace RenlaVel.Accounts
{
    /// <summary>
    /// Print of an account voucher (JOURNAL, CONTRA, RECEIPTS or PAYMENTS): its header
    /// (Accounts_VoucherDetails2) and its ledger lines (Accounts_VoucherDetails3) in
    /// ReportVoucherPrintJournalContra.rdlc. Esc closes it.
    /// </summary>
    public class ReportVoucherPrintJournalContra : Form
    {
        private String x_VoucherNo;
        private DateTime x_VoucherDate;
        private String x_VoucherType;
        private DataSetAccounts dataSetAccounts = new DataSetAccounts();
        /// <summary>
        /// ClearBeforeFill empties a table before each Fill, so loading again replaces rows instead
        /// of appending duplicates.
        /// </summary>
        private DataSetAccountsTableAdapters.Accounts_VoucherDetails2TableAdapter accounts_VoucherDetails2TableAdapter = new DataSetAccountsTableAdapters.Accounts_VoucherDetails2TableAdapter { ClearBeforeFill = true };
        private DataSetAccountsTableAdapters.Accounts_VoucherDetails3TableAdapter accounts_VoucherDetails3TableAdapter = new DataSetAccountsTableAdapters.Accounts_VoucherDetails3TableAdapter { ClearBeforeFill = true };
        private ReportViewer reportViewer1 = new ReportViewer();

        public ReportVoucherPrintJournalContra(string p_VoucherNo, DateTime p_VoucherDate, string p_VoucherType)
        {
            x_VoucherNo = p_VoucherNo;
            x_VoucherDate = p_VoucherDate;
            x_VoucherType = p_VoucherType;
            Text = "Voucher";
            ClientSize = new System.Drawing.Size(1004, 630);
            StartPosition = FormStartPosition.CenterParent;
            reportViewer1.Dock = DockStyle.Fill;
            reportViewer1.LocalReport.ReportEmbeddedResource = "RenlaVel.Accounts.ReportVoucherPrintJournalContra.rdlc";
            // These data source names must match the dataset names used inside the rdlc. Each
            // BindingSource wraps the named table of dataSetAccounts.
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet1", Value = new BindingSource(dataSetAccounts, "Accounts_VoucherDetails2") });
            reportViewer1.LocalReport.DataSources.Add(new ReportDataSource { Name = "DataSet2", Value = new BindingSource(dataSetAccounts, "Accounts_VoucherDetails3") });
            Controls.Add(reportViewer1);
            Load += ReportVoucherPrintJournalContra_Load;
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void ReportVoucherPrintJournalContra_Load(object sender, EventArgs e)
        {
            accounts_VoucherDetails2TableAdapter.Fill(dataSetAccounts.Accounts_VoucherDetails2, MyGlobals.G_FY, x_VoucherNo, x_VoucherType);
            accounts_VoucherDetails3TableAdapter.Fill(dataSetAccounts.Accounts_VoucherDetails3, MyGlobals.G_FY, x_VoucherNo, x_VoucherType);
            // Parameters are set after both fills and before RefreshReport. The voucher date goes
            // as dd/MM/yyyy text.
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] {
                new ReportParameter("firmname", MyGlobals.G_FIRMNAME),
                new ReportParameter("vouchertype", x_VoucherType),
                new ReportParameter("voucherdate", x_VoucherDate.ToString("dd/MM/yyyy")) });
            reportViewer1.RefreshReport();
        }
    }
}
