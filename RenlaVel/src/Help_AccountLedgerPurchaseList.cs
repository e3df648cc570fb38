using System;
using System.Data;
using System.Windows.Forms;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// A supplier's purchase bills up to the voucher date not yet settled by another payment, over
    /// Lov_AccountLedgerPurchaseList; excludeBillnos ("A','B") are the bills taken in the voucher's other
    /// rows. The picked bill's number and year.
    /// </summary>
    public class Help_AccountLedgerPurchaseList : HelpForm
    {
        public String v_Billno = String.Empty;
        public String v_fy = String.Empty;
        private readonly string v_VoucherNo;
        private readonly string v_ExcludeBillnos;
        private readonly string v_AccountCode;
        private readonly DateTime v_Date;

        public Help_AccountLedgerPurchaseList(string voucherNo, string excludeBillnos, string accountCode, string transId, DateTime date) : base("Purchase Bills", "BILLNO", transId)
        {
            v_VoucherNo = voucherNo;
            v_ExcludeBillnos = excludeBillnos;
            v_AccountCode = accountCode;
            v_Date = date;
        }

        protected override DataTable Query(string search)
        {
            Property.FY = MyGlobals.G_FY;
            Property.ACCOUNTCODE = v_AccountCode;
            Property.XDT1 = v_Date;
            Property.BILLNO = v_ExcludeBillnos;
            Property.VOUCHERNO = v_VoucherNo;
            return ObjSml.Lov_AccountLedgerPurchaseList(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_Billno = Cell(row, "BILLNO");
            v_fy = Cell(row, "FY");
        }
    }
}
