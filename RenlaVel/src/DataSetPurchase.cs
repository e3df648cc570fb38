/*
 * Typed dataset and adapters for purchase orders, the purchase register and purchase returns. Each
 * Fill runs the stored procedure named after its table and returns the base Fill's result. The two
 * order tables are keyed by order number alone, with no financial year. The return tables take FY
 * and bill number, and the register takes FY, account, shop and a date range.
 */
using System;
using System.Data;

namespace RenlaVel
{
    public class DataSetPurchase : TypedDataSet
    {
        public Order_DetailsDataTable Order_Details { get; private set; }
        public Order_Details2DataTable Order_Details2 { get; private set; }
        public Report_PurchRegisterDataTable Report_PurchRegister { get; private set; }
        public PurchaseReturn_DetailsDataTable PurchaseReturn_Details { get; private set; }
        public PurchaseReturn_Details2DataTable PurchaseReturn_Details2 { get; private set; }

        public class Order_DetailsDataTable : DataTable { }
        public class Order_Details2DataTable : DataTable { }
        public class Report_PurchRegisterDataTable : DataTable { }
        public class PurchaseReturn_DetailsDataTable : DataTable { }
        public class PurchaseReturn_Details2DataTable : DataTable { }
    }
}

namespace RenlaVel.DataSetPurchaseTableAdapters
{
    public class Order_DetailsTableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetPurchase.Order_DetailsDataTable table, string orderno)
        {
            return Fill(table, "Order_Details", P("@p_Orderno", orderno));
        }
    }

    public class Order_Details2TableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetPurchase.Order_Details2DataTable table, string orderno)
        {
            return Fill(table, "Order_Details2", P("@p_Orderno", orderno));
        }
    }

    public class Report_PurchRegisterTableAdapter : TypedTableAdapter
    {
        /// <summary>
        /// Here the account comes before the shop, the reverse of the GST adapters, so callers must
        /// follow this signature.
        /// </summary>
        public int Fill(DataSetPurchase.Report_PurchRegisterDataTable table, string fy, string accountcode, string shopno, DateTime dt1, DateTime dt2)
        {
            return Fill(table, "Report_PurchRegister", P("@P_FY", fy), P("@P_ACCOUNTCODE", accountcode), P("@P_Shopno", shopno), P("@P_DT1", dt1), P("@P_DT2", dt2));
        }
    }

    public class PurchaseReturn_DetailsTableAdapter : TypedTableAdapter
    {
        /// <summary>
        /// Both return adapters take the same FY and bill number, so one pair of values fills both
        /// tables of a return.
        /// </summary>
        public int Fill(DataSetPurchase.PurchaseReturn_DetailsDataTable table, string fy, string billno)
        {
            return Fill(table, "PurchaseReturn_Details", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }

    public class PurchaseReturn_Details2TableAdapter : TypedTableAdapter
    {
        public int Fill(DataSetPurchase.PurchaseReturn_Details2DataTable table, string fy, string billno)
        {
            return Fill(table, "PurchaseReturn_Details2", P("@P_FY", fy), P("@P_Billno", billno));
        }
    }
}
