using System;
using System.Data;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// Account lookup over Lov_AccountList; groupCodes is a comma list of account groups
    /// (e.g. "100201,100202" cash and bank) or null for every account.
    /// </summary>
    public class Help_Accounts : HelpForm
    {
        public String v_AccountCode = String.Empty;
        private readonly string v_GroupCodes;

        public Help_Accounts(string accountCode, string groupCodes) : base("Accounts", "ACCOUNTCODE", accountCode)
        {
            v_GroupCodes = groupCodes;
        }

        protected override DataTable Query(string search)
        {
            Property.ACTGROUPCODE = v_GroupCodes;
            Property.SEARCHKEY = search;
            return ObjSml.Lov_AccountList(Property);
        }

        protected override void Picked(DataGridViewRow row)
        {
            v_AccountCode = Cell(row, "ACCOUNTCODE");
        }
    }
}
