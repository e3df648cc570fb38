using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Purchase order lookup over Lov_Orders: the orders of this year whose number or supplier
    /// holds the search text.
    /// </summary>
    public class Help_PurchaseOrder : HelpForm
    {
        public String v_Orderno = String.Empty;

        public Help_PurchaseOrder() : base("Purchase Orders", "ORDERNO", null)
        {
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_Orders(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Orderno = Cell(row, "ORDERNO");
        }
    }
}
