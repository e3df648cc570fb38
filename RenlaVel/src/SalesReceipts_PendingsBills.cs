using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Picks one of a customer's pending bills from the rows of SalesReceipts_PendingBills; the
    /// search text narrows them by bill number.
    /// </summary>
    public class SalesReceipts_PendingsBills : HelpForm
    {
        public String v_billno = String.Empty;

        public SalesReceipts_PendingsBills(DataTable bills, string billno) : base("Pending Bills", "BILLNO", billno, bills)
        {
        }

        protected override DataTable Query(string search)
        {
            DataTable dt = v_Rows.Clone();
            foreach (DataRow row in v_Rows.Rows)
                if (row["billno"].ToString().StartsWith(search, StringComparison.OrdinalIgnoreCase)) dt.ImportRow(row);
            return dt;
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_billno = Cell(row, "BILLNO");
        }
    }
}
