/*
 * Typed dataset and adapters for the trial balance. The consolidated fill takes FY and a date
 * range, and the group fill adds an account group code. Each runs the stored procedure named like
 * its table and returns the base Fill's result.
 */
using System;
using System.Data;

namespace RenlaVel
{
    public class DataSetTrialBalance : TypedDataSet
    {
        public Report_TrialBalanceConsolidatedDataTable Report_TrialBalanceConsolidated { get; private set; }
        public Report_AccountGroupBalancesDataTable Report_AccountGroupBalances { get; private set; }

        public class Report_TrialBalanceConsolidatedDataTable : DataTable { }
        public class Report_AccountGroupBalancesDataTable : DataTable { }
    }
}

namespace RenlaVel.DataSetTrialBalanceTableAdapters
{
    public class Report_TrialBalanceConsolidatedTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetTrialBalance.Report_TrialBalanceConsolidatedDataTable table, string fy, DateTime dt1, DateTime dt2)
        {
            return Fill(table, "Report_TrialBalanceConsolidated", P("@P_FY", fy), P("@P_DT1", dt1), P("@P_DT2", dt2));
        }
    }

    public class Report_AccountGroupBalancesTableAdapter : TypedTableAdapter
    {
        /// <summary>
        /// Uses the same FY and dates as the consolidated fill, narrowed to one account group code.
        /// </summary>
        public int Fill(DataSetTrialBalance.Report_AccountGroupBalancesDataTable table, string fy, string actgroupcode, DateTime dt1, DateTime dt2)
        {
            return Fill(table, "Report_AccountGroupBalances", P("@P_FY", fy), P("@P_ActGroupCode", actgroupcode), P("@P_DT1", dt1), P("@P_DT2", dt2));
        }
    }
}
