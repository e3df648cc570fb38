using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Sales bill line picker for a returned item (SalesReturn): lists the SalesReturn_ItemPurchased
    /// rows the caller passes (one per bill and purchase rate the item was sold to the party on, with
    /// the quantity billed and already returned) and hands back the chosen line's bill, date, rates,
    /// discount, taxes and payment type. The line of purchRate is current when it opens.
    /// </summary>
    public class StockSalesReturn : HelpForm
    {
        public decimal d_RtnQty, d_PurchRate, d_SaleRate, d_BasicRate, d_BilledQty, d_discperc, d_discamt, d_GST, d_cess;
        public string d_billno, d_pymttype;
        public DateTime d_Transdate;
        private readonly DataTable v_Sales;

        public StockSalesReturn(DataTable sales, string billno, decimal purchRate)
            : base("Sales bills of the item", "PURCHRATE", purchRate.ToString())
        {
            v_Sales = sales;
        }

        protected override DataTable Query(string search)
        {
            return v_Sales;
        }

        protected override void Picked(DataGridViewRow row)
        {
            d_billno = Cell(row, "BILLNO");
            d_Transdate = Convert.ToDateTime(Cell(row, "TRANSDATE"));
            d_PurchRate = Amount(row, "PURCHRATE");
            d_SaleRate = Amount(row, "SALERATE");
            d_BasicRate = Amount(row, "BASICRATE");
            d_BilledQty = Amount(row, "BILLEDQTY");
            d_RtnQty = Amount(row, "RTNQTY");
            d_discperc = Amount(row, "DISCPERC");
            d_discamt = Amount(row, "DISCAMT");
            d_GST = Amount(row, "GST");
            d_cess = Amount(row, "CESS");
            d_pymttype = Cell(row, "PYMTTYPE");
        }

        private static decimal Amount(DataGridViewRow row, string column)
        {
            string v = Cell(row, column);
            return v.Trim().Length == 0 ? 0 : Convert.ToDecimal(v);
        }
    }
}
