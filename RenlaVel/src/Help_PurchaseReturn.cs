using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Purchase return lookup over Lov_PurchaseReturn (the returns of the year); the return
    /// number given is the one current when the list opens.
    /// </summary>
    public class Help_PurchaseReturn : HelpForm
    {
        public String v_Billno = String.Empty;

        public Help_PurchaseReturn(string billno) : base("Purchase Returns", "BILLNO", billno)
        {
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_PurchaseReturn(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Billno = Cell(row, "BILLNO");
        }
    }
}
