using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Stock batch picker for an item (Sales, DmgShtExcess): lists the Sales_StockinHand rows the
    /// caller passes (one per purchase rate, with the balance still free) and hands back the chosen
    /// batch's balance, rates and taxes. The batch of purchRate is current when it opens.
    /// </summary>
    public class StockSales : HelpForm
    {
        public decimal d_BQty, d_PurchRate, d_SaleRate, d_BasicRate, d_GST, d_CESS;

        public StockSales(DataTable stock, string billno, DateTime transdate, string itemcode, decimal purchRate)
            : base("Stock of " + itemcode, "PURCHRATE", purchRate.ToString(), stock)
        {
        }

        protected override void Picked(DataGridViewRow row)
        {
            d_BQty = Number(row, "BQTY");
            d_PurchRate = Number(row, "PURCHRATE");
            d_SaleRate = Number(row, "SALERATE");
            d_BasicRate = Number(row, "BASICRATE");
            d_GST = Number(row, "GST");
            d_CESS = Number(row, "CESS");
        }
    }
}
