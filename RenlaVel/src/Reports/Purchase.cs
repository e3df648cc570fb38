/*
 * Loads one bill of the current financial year through Purchase_PurchDetails while the form is
 * built. The first row of table 0 fills the header label, and table 1 is bound to the read-only
 * grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;
using RenlaVelPal;

namespace RenlaVel.Reports
{
    /// <summary>
    /// A purchase bill, view only, opened by Enter on a bill of the GST Purchase Report: the header
    /// (supplier, invoice, totals) over the lines, both from Purchase_PurchDetails. Esc closes it.
    /// Purchase entry itself is not in this project.
    /// </summary>
    public class Purchase : Form
    {
        private Label lblHeader;
        private DataGridView dataGridView1;

        public Purchase(string billno)
        {
            InitializeComponent();
            PropertyCls Property = new PropertyCls();
            Property.FY = MyGlobals.G_FY;
            Property.BILLNO = billno;
            DataSet ds = new SelectFromMasterList().Purchase_PurchDetails(Property);
            // With no header row the label stays empty, but the grid still binds table 1.
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // A NULL invoicedate arrives as DBNull rather than DateTime, so the date is left
                // blank instead of being passed to Convert.
                lblHeader.Text = "Purchase No : " + dr["billno"] + "   Date : " + Convert.ToDateTime(dr["transdate"]).ToString("dd/MM/yyyy")
                    + "\nSupplier : " + dr["accountname"] + " [" + dr["accountcode"] + "], " + dr["address1"] + " " + dr["address2"] + " " + dr["address3"]
                    + "\nInvoice No : " + dr["invoiceno"] + "   Dated : " + (dr["invoicedate"] is DateTime ? Convert.ToDateTime(dr["invoicedate"]).ToString("dd/MM/yyyy") : "")
                    + "\nGST : " + dr["gstamt"] + "   Cess : " + dr["cessamt"] + "   Other : " + dr["othamt"] + "   Invoice Amt : " + dr["invamt"];
            }
            dataGridView1.DataSource = ds.Tables[1];
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.dataGridView1 = new DataGridView();
            this.lblHeader.Dock = DockStyle.Top;
            this.lblHeader.Height = 70;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblHeader);
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.Purchase_KeyDown);
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Purchase";
        }

        private void Purchase_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in InitializeComponent, routes keys here before the grid takes them,
            // so Esc closes the form even with the grid focused.
            if (e.KeyCode == Keys.Escape) this.Close();
        }
    }
}
