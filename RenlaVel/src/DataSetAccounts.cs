/*
 * Typed dataset and adapters used by the voucher print. Each adapter's Fill runs the stored
 * procedure named like its table with the FY, the voucher number and the source tag, loads the
 * rows into the matching table, and returns the base Fill's count.
 */
using System.Data;

namespace RenlaVel
{
    public class DataSetAccounts : TypedDataSet
    {
        /// <summary>
        /// The table properties have private setters, so only the dataset class assigns them.
        /// </summary>
        public Accounts_VoucherDetails2DataTable Accounts_VoucherDetails2 { get; private set; }
        public Accounts_VoucherDetails3DataTable Accounts_VoucherDetails3 { get; private set; }

        public class Accounts_VoucherDetails2DataTable : DataTable { }
        public class Accounts_VoucherDetails3DataTable : DataTable { }
    }
}

namespace RenlaVel.DataSetAccountsTableAdapters
{
    public class Accounts_VoucherDetails2TableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetAccounts.Accounts_VoucherDetails2DataTable table, string fy, string voucherno, string passedfrom)
        {
            return Fill(table, "Accounts_VoucherDetails2", P("@P_FY", fy), P("@P_VOUCHERNO", voucherno), P("@P_PASSEDFROM", passedfrom));
        }
    }

    public class Accounts_VoucherDetails3TableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetAccounts.Accounts_VoucherDetails3DataTable table, string fy, string voucherno, string passedfrom)
        {
            return Fill(table, "Accounts_VoucherDetails3", P("@P_FY", fy), P("@P_VOUCHERNO", voucherno), P("@P_PASSEDFROM", passedfrom));
        }
    }
}
