/*
 * Typed dataset and four adapters for the GST sales and sales-return reports. Each Fill passes its
 * arguments in order (FY, shop, account, then the date range) to the stored procedure named like
 * its table, and returns the base Fill's result. The sales adapters also send an integer bill
 * type; the return adapters do not.
 */
using System;
using System.Data;

namespace RenlaVel
{
    public class DataSetGSTReports : TypedDataSet
    {
        public Report_GSTSalesBillWiseDataTable Report_GSTSalesBillWise { get; private set; }
        public Report_GSTSalesSummaryDataTable Report_GSTSalesSummary { get; private set; }
        public Report_GSTSalesReturnBillWiseDataTable Report_GSTSalesReturnBillWise { get; private set; }
        public Report_GSTSalesReturnSummaryDataTable Report_GSTSalesReturnSummary { get; private set; }

        public class Report_GSTSalesBillWiseDataTable : DataTable { }
        public class Report_GSTSalesSummaryDataTable : DataTable { }
        public class Report_GSTSalesReturnBillWiseDataTable : DataTable { }
        public class Report_GSTSalesReturnSummaryDataTable : DataTable { }
    }
}

namespace RenlaVel.DataSetGSTReportsTableAdapters
{
    /// <summary>
    /// Both sales adapters take the same six arguments in the same order, so one set of values can
    /// fill both the bill-wise and the summary table.
    /// </summary>
    public class Report_GSTSalesBillWiseTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetGSTReports.Report_GSTSalesBillWiseDataTable table, string fy, string shopno, string accountcode, DateTime dt1, DateTime dt2, int billtype)
        {
            return Fill(table, "Report_GSTSalesBillWise", P("@P_FY", fy), P("@P_Shopno", shopno), P("@P_AccountCode", accountcode), P("@P_DT1", dt1), P("@P_DT2", dt2), P("@P_BillType", billtype));
        }
    }

    public class Report_GSTSalesSummaryTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetGSTReports.Report_GSTSalesSummaryDataTable table, string fy, string shopno, string accountcode, DateTime dt1, DateTime dt2, int billtype)
        {
            return Fill(table, "Report_GSTSalesSummary", P("@P_FY", fy), P("@P_Shopno", shopno), P("@P_AccountCode", accountcode), P("@P_DT1", dt1), P("@P_DT2", dt2), P("@P_BillType", billtype));
        }
    }

    /// <summary>
    /// The return adapters use the sales signature minus the bill type.
    /// </summary>
    public class Report_GSTSalesReturnBillWiseTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetGSTReports.Report_GSTSalesReturnBillWiseDataTable table, string fy, string shopno, string accountcode, DateTime dt1, DateTime dt2)
        {
            return Fill(table, "Report_GSTSalesReturnBillWise", P("@P_FY", fy), P("@P_Shopno", shopno), P("@P_AccountCode", accountcode), P("@P_DT1", dt1), P("@P_DT2", dt2));
        }
    }

    public class Report_GSTSalesReturnSummaryTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetGSTReports.Report_GSTSalesReturnSummaryDataTable table, string fy, string shopno, string accountcode, DateTime dt1, DateTime dt2)
        {
            return Fill(table, "Report_GSTSalesReturnSummary", P("@P_FY", fy), P("@P_Shopno", shopno), P("@P_AccountCode", accountcode), P("@P_DT1", dt1), P("@P_DT2", dt2));
        }
    }
}
