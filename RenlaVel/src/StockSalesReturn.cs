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

        public StockSalesReturn(DataTable sales, string billno, decimal purchRate)
            : base("Sales bills of the item", "PURCHRATE", purchRate.ToString(), sales)
        {
        }

        protected override void Picked(DataGridViewRow row)
        {
            d_billno = Cell(row, "BILLNO");
            d_Transdate = Convert.ToDateTime(Cell(row, "TRANSDATE"));
            d_PurchRate = Number(row, "PURCHRATE");
            d_SaleRate = Number(row, "SALERATE");
            d_BasicRate = Number(row, "BASICRATE");
            d_BilledQty = Number(row, "BILLEDQTY");
            d_RtnQty = Number(row, "RTNQTY");
            d_discperc = Number(row, "DISCPERC");
            d_discamt = Number(row, "DISCAMT");
            d_GST = Number(row, "GST");
            d_cess = Number(row, "CESS");
            d_pymttype = Cell(row, "PYMTTYPE");
        }
    }
}
