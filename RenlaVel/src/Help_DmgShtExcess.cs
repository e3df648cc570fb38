using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Damage / shortage / excess entry lookup over Lov_Dmg: the latest topN entries of the year whose
    /// number holds the search text (Lov_Dmg takes no shop).
    /// </summary>
    public class Help_DmgShtExcess : HelpForm
    {
        public String v_Billno = String.Empty;
        private readonly int v_Topn;

        public Help_DmgShtExcess(string shopno, int topn, string billno) : base("Damage / Shortage / Excess", "BILLNO", billno)
        {
            v_Topn = topn;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.TOPN = v_Topn;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_Dmg(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Billno = Cell(row, "BILLNO");
        }
    }
}
