using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Sales bill lookup over Lov_SalesList: the latest topN bills of a shop this year whose number
    /// or customer holds the search text.
    /// </summary>
    public class Help_Sales : HelpForm
    {
        public String v_Billno = String.Empty;
        private readonly string v_Shopno;
        private readonly int v_Topn;

        public Help_Sales(string shopno, int topn, string billno) : base("Sales Bills", "BILLNO", billno)
        {
            v_Shopno = shopno;
            v_Topn = topn;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.TOPN = v_Topn;
            Property.SHOPNO = v_Shopno;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_SalesList(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Billno = Cell(row, "BILLNO");
        }
    }
}
