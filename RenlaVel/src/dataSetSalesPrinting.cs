/*
 * Two sales tables typed from dataSet_DailySalesReport; the TypedDataSet constructor creates each
 * one and adds it to Tables under its property name, and the adapters below are unchanged
 * subclasses.
 */
namespace RenlaVel
{
    /// <summary>
    /// The sales tables of dataSet_DailySalesReport under the name Report_SalesInvoiceQR's designer gives.
    /// </summary>
    public class dataSetSalesPrinting : TypedDataSet
    {
        /// <summary>
        /// The base constructor assigns this through reflection, so a private setter is enough;
        /// renaming the property also renames the table that a DataMember must match.
        /// </summary>
        public dataSet_DailySalesReport.Sales_SalesDetails2DataTable Sales_SalesDetails2 { get; private set; }
        public dataSet_DailySalesReport.Sales_BreakupDataTable Sales_Breakup { get; private set; }
    }
}

namespace RenlaVel.dataSetSalesPrintingTableAdapters
{
    public class Sales_SalesDetails2TableAdapter : dataSet_DailySalesReportTableAdapters.Sales_SalesDetails2TableAdapter { }

    public class Sales_BreakupTableAdapter : dataSet_DailySalesReportTableAdapters.Sales_BreakupTableAdapter { }
}
