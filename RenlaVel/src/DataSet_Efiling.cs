/*
 * Typed dataset and adapter for the GSTR-1 B2B summary. Fill runs Efile2_GSTR1B2BSummary for an FY
 * and date range, passes the caller's own state code and a decimal limit, and returns the base
 * Fill's result.
 */
using System;
using System.Data;

namespace RenlaVel
{
    public class DataSet_Efiling : TypedDataSet
    {
        public Efile2_GSTR1B2BSummaryDataTable Efile2_GSTR1B2BSummary { get; private set; }

        public class Efile2_GSTR1B2BSummaryDataTable : DataTable { }
    }
}

namespace RenlaVel.DataSet_EfilingTableAdapters
{
    public class Efile2_GSTR1B2BSummaryTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSet_Efiling.Efile2_GSTR1B2BSummaryDataTable table, string fy, DateTime dt1, DateTime dt2, string mystatecode, decimal maxlimit)
        {
            return Fill(table, "Efile2_GSTR1B2BSummary", P("@P_FY", fy), P("@P_DT1", dt1), P("@P_DT2", dt2), P("@p_mystatecode", mystatecode), P("@p_maxlimit", maxlimit));
        }
    }
}
