using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Sales receipt lookup over Lov_SalesReceipts: this year's receipts whose number or customer
    /// holds the search text.
    /// </summary>
    public class Help_SalesReceipts : HelpForm
    {
        public String v_Receiptno = String.Empty;

        public Help_SalesReceipts(string receiptno) : base("Sales Receipts", "RECEIPTNO", receiptno)
        {
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_SalesReceipts(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Receiptno = Cell(row, "RECEIPTNO");
        }
    }
}
