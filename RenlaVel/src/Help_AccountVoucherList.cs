using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Voucher lookup over Accounts_VoucherList for one series of the year (JOURNAL, RECEIPTS,
    /// PAYMENTS, CONTRA): the picked voucher's number and date.
    /// </summary>
    public class Help_AccountVoucherList : HelpForm
    {
        public String v_VoucherNo = String.Empty;
        public DateTime _voucharDate { get; private set; }
        private readonly string v_VoucherType;

        public Help_AccountVoucherList(string voucherType) : base("Vouchers", "VOUCHERNO", null)
        {
            v_VoucherType = voucherType;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.PASSEDFROM = v_VoucherType;
            Property.SEARCHSTRING = search;
            return ObjSml.Accounts_VoucherList(Property).Tables[0];
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_VoucherNo = Cell(row, "VOUCHERNO");
            _voucharDate = Convert.ToDateTime(row.Cells["TRANSDATE"].Value);
        }
    }
}
