/*
 * Defines a report dataset with four sales and sales-return tables, plus one adapter per table
 * that loads it. Each adapter's Fill hands its table, a table name string and financial-year and
 * bill-number values under @P_ names to the inherited Fill, and returns that call's result. No
 * state is shared between the adapters.
 */
using System.Data;

namespace RenlaVel
{
    public class dataSet_DailySalesReport : TypedDataSet
    {
        /// <summary>
        /// Private setters keep callers from replacing these table references.
        /// </summary>
        public Sales_SalesDetails2DataTable Sales_SalesDetails2 { get; private set; }
        public Sales_BreakupDataTable Sales_Breakup { get; private set; }
        public SalesReturn_SalesDetailsDataTable SalesReturn_SalesDetails { get; private set; }
        public SalesReturn_SalesDetails2DataTable SalesReturn_SalesDetails2 { get; private set; }

        /// <summary>
        /// These classes add nothing to DataTable. They exist as separate types so that each
        /// adapter's Fill accepts only its own table.
        /// </summary>
        public class Sales_SalesDetails2DataTable : DataTable { }
        public class Sales_BreakupDataTable : DataTable { }
        public class SalesReturn_SalesDetailsDataTable : DataTable { }
        public class SalesReturn_SalesDetails2DataTable : DataTable { }
    }
}

namespace RenlaVel.dataSet_DailySalesReportTableAdapters
{
    public class Sales_SalesDetails2TableAdapter : TypedTableAdapter
    {
        public int Fill(dataSet_DailySalesReport.Sales_SalesDetails2DataTable table, string fy, string billno)
        {
            return Fill(table, "Sales_SalesDetails2", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }

    public class Sales_BreakupTableAdapter : TypedTableAdapter
    {
        public int Fill(dataSet_DailySalesReport.Sales_BreakupDataTable table, string fy, string billno, string billno2)
        {
            return Fill(table, "Sales_Breakup", P("@P_FY", fy), P("@P_Billno", billno), P("@P_Billno2", billno2));
        }
    }

    public class SalesReturn_SalesDetailsTableAdapter : TypedTableAdapter
    {
        public int Fill(dataSet_DailySalesReport.SalesReturn_SalesDetailsDataTable table, string fy, string billno)
        {
            return Fill(table, "SalesReturn_SalesDetails", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }

    public class SalesReturn_SalesDetails2TableAdapter : TypedTableAdapter
    {
        public int Fill(dataSet_DailySalesReport.SalesReturn_SalesDetails2DataTable table, string fy, string billno)
        {
            return Fill(table, "SalesReturn_SalesDetails2", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }
}
