using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Item lookup for a shop over Lov_Items: the items with stock rows in that shop this year.
    /// </summary>
    public class Help_ItemList : HelpForm
    {
        public String v_ItemCode = String.Empty;
        private readonly string v_Shopno;

        public Help_ItemList(string shopno, string itemCode) : base("Items", "ITEMCODE", itemCode)
        {
            v_Shopno = shopno;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.SHOPNO = v_Shopno;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_Items(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_ItemCode = Cell(row, "ITEMCODE");
        }
    }
}
