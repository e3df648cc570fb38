using System.Data;

namespace RenlaVel
{
    public class dataSetSalesPrinting : TypedDataSet
    {
        public Sales_SalesDetails2DataTable Sales_SalesDetails2 { get; private set; }
        public Sales_BreakupDataTable Sales_Breakup { get; private set; }

        public class Sales_SalesDetails2DataTable : DataTable { }
        public class Sales_BreakupDataTable : DataTable { }
    }
}

namespace RenlaVel.dataSetSalesPrintingTableAdapters
{
    public class Sales_SalesDetails2TableAdapter : TypedTableAdapter
    {
        public int Fill(dataSetSalesPrinting.Sales_SalesDetails2DataTable table, string fy, string billno)
        {
            return Fill(table, "Sales_SalesDetails2", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }

    public class Sales_BreakupTableAdapter : TypedTableAdapter
    {
        public int Fill(dataSetSalesPrinting.Sales_BreakupDataTable table, string fy, string billno, string billno2)
        {
            return Fill(table, "Sales_Breakup", P("@P_FY", fy), P("@P_Billno", billno), P("@P_Billno2", billno2));
        }
    }
}
