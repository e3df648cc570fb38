using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Batch picker of the purchase return: lists the supplier's purchases of the item (the rows of
    /// PurchaseReturn_ItemPurchased) and gives back the purchase picked, its batch (shop, rate), the
    /// quantity bought, the quantity that can still be returned (d_BQty) and its GST, cess and
    /// discount. The rate given is the row's current one, whose purchase is current when it opens.
    /// </summary>
    public class StockPurchaseReturn : HelpForm
    {
        public String d_shopno = String.Empty;
        public String d_billno = String.Empty;
        public DateTime d_Transdate;
        public decimal d_PurchRate, d_PurchQty, d_BQty, d_GST, d_cess, d_discperc, d_discamt;

        public StockPurchaseReturn(DataTable dt, string billno, decimal rate)
            : base("Purchases of the item - return no " + billno, "PURCHRATE", rate == 0 ? null : rate.ToString("0.0000"), dt)
        {
        }

        protected override void Picked(DataGridViewRow row)
        {
            d_shopno = Cell(row, "SHOPNO");
            d_billno = Cell(row, "BILLNO");
            d_Transdate = Convert.ToDateTime(Cell(row, "TRANSDATE"));
            d_PurchRate = Number(row, "PURCHRATE");
            d_PurchQty = Number(row, "PURCHQTY");
            d_BQty = Number(row, "BQTY");
            d_GST = Number(row, "GST");
            d_cess = Number(row, "CESS");
            d_discperc = Number(row, "DISCPERC");
            d_discamt = Number(row, "DISCAMT");
        }
    }
}
