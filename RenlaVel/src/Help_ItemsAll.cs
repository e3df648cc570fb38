using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Item lookup over Lov_ItemsAll (every item, with or without stock); showAll also lists
    /// items that have no rate row in the year.
    /// </summary>
    public class Help_ItemsAll : HelpForm
    {
        public String v_ItemCode = String.Empty;
        private readonly bool v_ShowAll;
        private readonly string v_Shopno;

        public Help_ItemsAll(bool showAll, string shopno, string itemCode) : base("Items", "ITEMCODE", itemCode)
        {
            v_ShowAll = showAll;
            v_Shopno = shopno;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.SHOPNO = v_Shopno;
            Property.SEARCHKEY = search;
            Property.SELECTALLYN = v_ShowAll ? "Y" : "N";
            return ObjSml.Lov_ItemsAll(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_ItemCode = Cell(row, "ITEMCODE");
        }
    }
}
