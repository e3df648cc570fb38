/*
 * Shows the purchase return invoice for one bill number. The constructor stores the bill number
 * before InitializeComponent binds the viewer's DataSet1 and DataSet2 to two tables of
 * DataSetPurchase. On Load, a header title is read from configuration, both tables are filled for
 * the current financial year and that bill, and the second table is padded with empty rows. The
 * invoice amount is then turned into words, and the report receives twelve parameters before it
 * renders.
 */
using System;
using System.Data;
using System.Windows.Forms;

using RenlaVel;
using RenlaVel.DataSetPurchaseTableAdapters;
using Microsoft.Reporting.WinForms;

using ZenviLin;
using RenlaVelPal;

namespace RenlaVel.Reports
{
    public partial class Report_PurchaseReturnInvoice : Form
    {
        String xBillno; 
        String xHeaderTitle_1;
        PropertyCls Property = new PropertyCls();
        SelectFromMasterList ObjSml = new SelectFromMasterList();
        public Report_PurchaseReturnInvoice(String p_billno)
        {
            xBillno = p_billno;
            InitializeComponent();
        }

        private void Report_PurchaseReturnInvoice_Load(object sender, EventArgs e)
        {
            // This default stays when the configuration query returns no row for the variable.
            xHeaderTitle_1 = "PURCHASE RETURN INVOICE/DEBIT NOTE/DELEVERY CHALLAN";
            Property.CFGVARNAME = "A_HTITLE_1_PURCHASE";
            DataTable dt = ObjSml.DrarobexConfig_VariableDetails(Property);
            if (dt.Rows.Count > 0)
            {
                xHeaderTitle_1 = dt.Rows[0]["cfgvarvalue"].ToString();
            }
            // Constraint checks are switched off before filling, so the filled rows and the empty
            // rows added below are not checked against the dataset's constraints.
            dataSetPurchase.EnforceConstraints = false;
            this.purchaseReturn_DetailsTableAdapter.Fill(dataSetPurchase.PurchaseReturn_Details, MyGlobals.G_FY, xBillno);
            this.purchaseReturn_Details2TableAdapter.Fill(dataSetPurchase.PurchaseReturn_Details2, MyGlobals.G_FY, xBillno);
            {
                // Pads the table to 51 rows: with 12 fetched rows, 39 empty rows are added; with
                // 51 or more, none are added.
                for (int i = dataSetPurchase.PurchaseReturn_Details2.Rows.Count; i < 51; i++)
                {
                    dataSetPurchase.PurchaseReturn_Details2.Rows.Add();
                }
            }

            // Rows[0] assumes the header fill found the bill; with no row, the indexer throws.
            decimal InvAmt = Convert.ToDecimal(dataSetPurchase.PurchaseReturn_Details.Rows[0]["invamt"].ToString());
            // A negative amount keeps its sign in words: -1500 becomes "Rs.(Minus) " followed by
            // the words for 1500.
            string xInWords = "Rs." + (InvAmt < 0 ? "(Minus) " : "") + Utility.Number2WordsConverter(Math.Abs(InvAmt));

            // Each name must match a parameter defined in the embedded report, or SetParameters
            // fails.
            ReportParameter p1 = new ReportParameter("companyname", MyGlobals.G_FIRMNAME);
            ReportParameter p2 = new ReportParameter("address1", MyGlobals.G_ADDRESS1);
            ReportParameter p3 = new ReportParameter("address2", MyGlobals.G_ADDRESS2);
            ReportParameter p4 = new ReportParameter("address3", MyGlobals.G_ADDRESS3);
            ReportParameter p5 = new ReportParameter("city", MyGlobals.G_CITY);
            ReportParameter p6 = new ReportParameter("statename", MyGlobals.G_STATECODE);
            ReportParameter p7 = new ReportParameter("gstin", MyGlobals.G_GSTIN);
            ReportParameter p8 = new ReportParameter("fl1", MyGlobals.G_FLNO);
            ReportParameter p9 = new ReportParameter("phoneno", MyGlobals.G_PHONENO);
            ReportParameter p10 = new ReportParameter("emailid", MyGlobals.G_EMAILID);
            ReportParameter p11 = new ReportParameter("username", MyGlobals.G_USERNAME);
            ReportParameter p12 = new ReportParameter("inwords", xInWords);
            
            
            
            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11, p12 });
            
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;
            // Runs after SetParameters so the rendered report uses the data and parameters set
            // above.
            this.reportViewer1.RefreshReport();
        }
    }
}
