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
        private readonly DataTable v_Stock;

        public StockSales(DataTable stock, string billno, DateTime transdate, string itemcode, decimal purchRate)
            : base("Stock of " + itemcode, "PURCHRATE", purchRate.ToString())
        {
            v_Stock = stock;
        }

        protected override DataTable Query(string search)
        {
            return v_Stock;
        }

        protected override void Picked(DataGridViewRow row)
        {
            d_BQty = Amount(row, "BQTY");
            d_PurchRate = Amount(row, "PURCHRATE");
            d_SaleRate = Amount(row, "SALERATE");
            d_BasicRate = Amount(row, "BASICRATE");
            d_GST = Amount(row, "GST");
            d_CESS = Amount(row, "CESS");
        }

        private static decimal Amount(DataGridViewRow row, string column)
        {
            string v = Cell(row, column);
            return v.Trim().Length == 0 ? 0 : Convert.ToDecimal(v);
        }
    }
}
