/*
 * Runs one stored procedure per public method and returns what that procedure produces, covering
 * master data, lookup lists, next numbers, transaction details and reports. Each method that takes
 * a PropertyCls copies the fields it needs into a SqlParameter array built with a new
 * SqlDataProvider's CreateInitializedParameter. It then passes the procedure name and that array
 * to SqlHelper with CommandType.StoredProcedure and returns the DataTable, DataSet or
 * SqlDataReader unchanged. The class has no fields, so calls share no state and can come in any
 * order. The one common input is Utility.AppConnection: most methods route it through
 * CreateConnection, and some give it to SqlHelper as it is.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RenlaVelPal;

namespace ZenviLin
{
    /// <summary>
    /// Stateless gateway with no constructor logic and no fields, so an instance can be created per
    /// call or reused freely. To add a query, copy an existing method, change the procedure name
    /// and parameter list, and pick ExecuteDataTable, ExecuteDataset or ExecuteReader for the
    /// result shape callers need. Parameter names must match the procedure's declared names,
    /// because the values are bound by name rather than by their place in the array.
    /// </summary>
    public class SelectFromMasterList
    {
        /// <summary>
        /// Sends BACKUPTYPE, PATH and DAYNO to the DataBaseBackup procedure. DAYNO goes as
        /// DbType.Int16, so it must fit the smallint range of -32768 to 32767; a day count such as
        /// 40000 cannot be carried. The other methods that send DAYNO use a wider type, so the two
        /// places are not interchangeable.
        /// </summary>
        public string DatabaseBackup(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@p_Bkuptype",DbType.String,(Property.BACKUPTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@Path",DbType.String,(Property.PATH)),
                   objSQlDataProvider.CreateInitializedParameter("@dayno",DbType.Int16,(Property.DAYNO))
            };
            // The DataSet from ExecuteDataset is not stored, so any rows the procedure returns are
            // dropped; only the work the procedure does on the server matters to this call.
            SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "DataBaseBackup", objSqlParam);
            // Every call that gets this far returns an empty string, so the return value tells a
            // caller nothing about what the backup did.
            return "";
        }
        /// <summary>
        /// Looks up a user by USERID through Common_UserDetails, the same procedure
        /// Common_UserDetails further down calls. Here the result comes back as a SqlDataReader
        /// rather than a loaded table, so the caller reads rows forward only and must close the
        /// reader when done.
        /// </summary>
        public SqlDataReader AuthenticateUserId(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID",DbType.String,(Property.USERID))
            };


            // ExecuteReader hands back the reader itself instead of a filled table; nothing in
            // this method reads it, and any rows are consumed by the caller.
            return SqlHelper.ExecuteReader(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_UserDetails", objSqlParam);
        }

        /// <summary>
        /// Fetches one account group's record by ACTGROUPCODE from Common_AccountGroupDetails. An
        /// empty or unknown code simply reaches the procedure as that value; nothing in this method
        /// checks it first.
        /// </summary>
        public DataTable Common_AccountGroupDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ActGroupCode",DbType.String,(Property.ACTGROUPCODE))
            };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_AccountGroupDetails", objSqlParam);
        }

        public DataTable Lov_AccountGroupsSub(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ActGroupID",DbType.String, (Property.ACTGROUPCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHSTRING))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountGroupsSub", objSqlParam);
        }

        public DataTable AccountGroupsSub_NextID(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ActGroupID",DbType.String, (Property.ACTGROUPCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "AccountGroupsSub_NextID", objSqlParam);
        }

        /// <summary>
        /// Reads one sub group by SUBACTGROUPID, the only input the procedure receives.
        /// </summary>
        public DataTable Common_AccountGroupSubDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_SubActGroupID",DbType.String,(Property.SUBACTGROUPID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_AccountGroupSubDetails", objSqlParam);
        }

        /// <summary>
        /// Reads one account's details for a given FY and ACCOUNTCODE pair; both are sent as
        /// strings. The same account code with a different FY value is a separate lookup as far as
        /// this call is concerned.
        /// </summary>
        public DataTable Common_AccountDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_AccountDetails", objSqlParam);
        }

        /// <summary>
        /// Returns the credit card rows stored against one ACCOUNTCODE; no FY is passed, so the
        /// result is not split by that value.
        /// </summary>
        public DataTable Common_AccountCreditCards(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String,(Property.ACCOUNTCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_AccountCreditCards", objSqlParam);
        }

        /// <summary>
        /// Reads a department record by DEPTCODE.
        /// </summary>
        public DataTable Common_DepartmentDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_DEPTCODE",DbType.String, (Property.DEPTCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_DepartmentDetails", objSqlParam);
        }

        /// <summary>
        /// Takes no input, so every call sends the same parameterless request to
        /// Lov_AccountGroupPrimary. The SqlDataProvider is created only to build the connection.
        /// </summary>
        public DataTable Lov_AccountGroupPrimary()
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountGroupPrimary");
        }

        /// <summary>
        /// Reads the whole configuration set from DrarobexConfig_Details without parameters;
        /// DrarobexConfig_VariableDetails below narrows it to one variable.
        /// </summary>
        public DataTable DrarobexConfig_Details()
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "DrarobexConfig_Details");
        }

        /// <summary>
        /// Reads a single configuration entry named by CFGVARNAME.
        /// </summary>
        public DataTable DrarobexConfig_VariableDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_CFGVARNAME",DbType.String,(Property.CFGVARNAME))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "DrarobexConfig_VariableDetails", objSqlParam);
        }

        public DataTable Lov_AccountGroups(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                  objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountGroups", objSqlParam);
        }

        public DataTable Lov_StateList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                  objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_StateList", objSqlParam);
        }

        public DataTable Lov_AccountList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ACTGROUPCODE",DbType.String,(Property.ACTGROUPCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String,(Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountList", objSqlParam);
        }

        /// <summary>
        /// Department lookup filtered by SEARCHKEY.
        /// </summary>
        public DataTable Lov_Departments(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Departments", objSqlParam);
        }

        public DataTable Lov_HSNCODEs(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String,(Property.SEARCHSTRING))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_HSNCODEs", objSqlParam);
        }

        /// <summary>
        /// Lookup keyed by FY plus SEARCHKEY, following the same two-parameter pattern as
        /// Lov_scores and Lov_SalesReceipts.
        /// </summary>
        public DataTable Lov_deductions(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_deductions", objSqlParam);
        }

        /// <summary>
        /// Same FY and SEARCHKEY inputs as Lov_deductions, sent to Lov_scores.
        /// </summary>
        public DataTable Lov_scores(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_scores", objSqlParam);
        }

        /// <summary>
        /// Purchase lookup that adds ACCOUNTCODE to FY and SEARCHKEY, so the procedure can narrow
        /// results to one account as well as by text.
        /// </summary>
        public DataTable Lov_PurchaseList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_PurchaseList", objSqlParam);
        }

        public DataTable Lov_AccountLedgerPurchaseList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_BILLNO", DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VOUCHERNO", DbType.String, (Property.VOUCHERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountLedgerPurchaseList", objSqlParam);
        }

        /// <summary>
        /// Sales lookup with a row count (TOPN) and a shop number (SHOPNO), both as 32-bit
        /// integers, plus FY and SEARCHKEY. Int32 allows values up to 2147483647, so a TOPN such as
        /// 50 passes through as given.
        /// </summary>
        public DataTable Lov_SalesList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TOPN", DbType.Int32, (Property.TOPN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SHOPNO", DbType.Int32, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String ,(Property.SEARCHKEY))
               };

            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_SalesList", objSqlParam);
        }

        /// <summary>
        /// Receipt lookup keyed by FY and SEARCHKEY.
        /// </summary>
        public DataTable Lov_SalesReceipts(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_SalesReceipts", objSqlParam);
        }

        public DataTable Lov_ItemsAll(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_Shopno", DbType.Int32, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SHOWALLITEMS", DbType.String, (Property.SELECTALLYN))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_ItemsAll", objSqlParam);
        }

        /// <summary>
        /// Item lookup by FY, shop (Int32) and SEARCHKEY. Unlike Lov_ItemsAll it sends no
        /// SELECTALLYN, so the procedure gets no show-all choice from here.
        /// </summary>
        public DataTable Lov_Items(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_Shopno", DbType.Int32, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Items", objSqlParam);
        }

        /// <summary>
        /// Fetches the description row for one HSNCODE.
        /// </summary>
        public DataTable Common_HSNDESC(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_HSNCODE",DbType.String, (Property.HSNCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_HSNDESC", objSqlParam);
        }

        /// <summary>
        /// Reads one item's master data by ITEMCODE; FY is not passed.
        /// </summary>
        public DataTable Common_ItemDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String,(Property.ITEMCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_ItemDetails", objSqlParam);
        }

        /// <summary>
        /// Stock figure for one item within a given FY, so the same ITEMCODE can yield different
        /// rows for different FY values.
        /// </summary>
        public DataTable Common_ItemStock(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_ItemStock", objSqlParam);
        }

        /// <summary>
        /// Returns a DataSet rather than a single table, so a caller can take more than one result
        /// set from Purchase_PurchDetails for one FY and BILLNO pair.
        /// </summary>
        public DataSet Purchase_PurchDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_PurchDetails", objSqlParam);
        }

        public DataTable Purchase_StockinHand(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String,(Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_shopno",DbType.Int32,(Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_StockinHand", objSqlParam);
        }

        /// <summary>
        /// Takes exactly the same five inputs as Purchase_StockinHand but calls
        /// StockTransfer_StockinHand, so the two screens can get different stock answers for
        /// identical fields.
        /// </summary>
        public DataTable StockTransfer_StockinHand(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String,(Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_shopno",DbType.Int32,(Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime,(Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "StockTransfer_StockinHand", objSqlParam);
        }



        /// <summary>
        /// Sends FY, ITEMCODE, SHOPNO and PURCHRATE to ItemMaster_CheckRateExists. PURCHRATE goes
        /// as DbType.Decimal, so a rate like 12.50 keeps its fraction instead of being rounded to
        /// an integer.
        /// </summary>
        public DataTable ItemMaster_CheckRateExists(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ItemCode",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_shopno",DbType.Int32,(Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PurchRate", DbType.Decimal, (Property.PURCHRATE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "ItemMaster_CheckRateExists", objSqlParam);
        }

        /// <summary>
        /// Reads what was bought on a bill for one item up to the DateTime XDT1, with FY and BILLNO
        /// identifying the bill.
        /// </summary>
        public DataTable Purchase_StockPurchased(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ItemCode",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime , (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_StockPurchased", objSqlParam);
        }

        /// <summary>
        /// Takes no input and asks ItemMaster_NextItemCode for a new code. The returned table is
        /// passed straight to the caller, which has to read the value from it.
        /// </summary>
        public DataTable ItemMaster_NextItemCode()
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "ItemMaster_NextItemCode");
        }

        /// <summary>
        /// Next purchase bill number request; FY is the only parameter.
        /// </summary>
        public DataTable Purchase_NextBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_NextBillno", objSqlParam);
        }

        /// <summary>
        /// Next receipt number request for one FY value.
        /// </summary>
        public DataTable SalesReceipts_NextReceiptno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_NextReceiptno", objSqlParam);
        }

        /// <summary>
        /// DataSet version of the receipt details for FY and RECEIPTNO, for callers that need
        /// several result sets.
        /// </summary>
        public DataSet SalesReceipts_ReceiptDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_Receiptno",DbType.String,(Property.RECEIPTNO))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_ReceiptDetails", objSqlParam);
        }

        /// <summary>
        /// Same FY and RECEIPTNO inputs as SalesReceipts_ReceiptDetails but a separate procedure
        /// that comes back as a single DataTable.
        /// </summary>
        public DataTable SalesReceipts_ReceiptDetails2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_Receiptno",DbType.String,(Property.RECEIPTNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_ReceiptDetails2", objSqlParam);
        }

        /// <summary>
        /// Last purchase details for one ITEMCODE as of XDT1, within the given FY.
        /// </summary>
        public DataTable Purchase_LastPurchDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String,(Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate",DbType.DateTime ,(Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_LastPurchDetails", objSqlParam);
        }

        /// <summary>
        /// Next sales bill number for one FY.
        /// </summary>
        public DataTable Sales_NextBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_NextBillno", objSqlParam);
        }

        /// <summary>
        /// Returns the sales bill for FY and BILLNO as a DataSet, allowing the procedure to return
        /// several tables in one call.
        /// </summary>
        public DataSet Sales_SalesDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_SalesDetails", objSqlParam);
        }

        /// <summary>
        /// Sends two bill numbers, BILLNO and BILLNO2, with FY. The second value comes from its own
        /// field, so a caller asking about a single bill still decides what BILLNO2 holds.
        /// </summary>
        public DataTable Sales_Breakup(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno2",DbType.String, (Property.BILLNO2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_Breakup", objSqlParam);
        }

        /// <summary>
        /// Bill-level breakup keyed by FY and BILLNO.
        /// </summary>
        public DataTable Sales_VatBreakup(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_VatBreakup", objSqlParam);
        }

        public DataSet Sales_SalesStock(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TOPN", DbType.Int32, (Property.QTY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String,(Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_SalesStock", objSqlParam);
        }

        public DataSet Sales_GenerateAutoBill(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_AccountCode",DbType.String,(Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_GenerateAutoBill", objSqlParam);
        }

        /// <summary>
        /// Accounts with bill numbers, filtered by account group, the two DateTime values XDT1 and
        /// XDT2, and SEARCHKEY.
        /// </summary>
        public DataTable Sales_AccountListwithBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACTGROUPCODE",DbType.String, (Property.ACTGROUPCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_AccountListwithBillno", objSqlParam);
        }

        /// <summary>
        /// Takes the same five inputs as Sales_AccountListwithBillno under the same names, but
        /// calls Sales_OfflineBills.
        /// </summary>
        public DataTable Sales_OfflineBills(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACTGROUPCODE",DbType.String,(Property.ACTGROUPCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_OfflineBills", objSqlParam);
        }

        /// <summary>
        /// Sales return lookup by FY and SEARCHKEY.
        /// </summary>
        public DataTable Lov_SalesReturn(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_SalesReturn", objSqlParam);
        }

        /// <summary>
        /// Next sales return number for one FY.
        /// </summary>
        public DataTable SalesReturn_NextBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReturn_NextBillno", objSqlParam);
        }

        public DataTable Sales_Last3Rates(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_AccountCode", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE", DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Top10",DbType.Int32, (Property.BILLCOUNT))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_Last3Rates", objSqlParam);
        }

        public DataTable Sales_StockinHand(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SHOPNO",DbType.Int32, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SelectallYN",DbType.String, (Property.SELECTALLYN))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_StockinHand", objSqlParam);
        }

        /// <summary>
        /// Reads what an account bought of one item, keyed by FY, shop (Int32), BILLNO,
        /// ACCOUNTCODE, ITEMCODE and XDT1.
        /// </summary>
        public DataTable SalesReturn_ItemPurchased(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SHOPNO",DbType.Int32, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReturn_ItemPurchased", objSqlParam);
        }

        /// <summary>
        /// Purchase return lookup by FY and SEARCHKEY.
        /// </summary>
        public DataTable Lov_PurchaseReturn(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_PurchaseReturn", objSqlParam);
        }

        /// <summary>
        /// Purchase return record for FY and BILLNO as one table; PurchaseReturn_Details2 takes the
        /// same pair for its own procedure.
        /// </summary>
        public DataTable PurchaseReturn_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "PurchaseReturn_Details", objSqlParam);
        }

        /// <summary>
        /// Companion to PurchaseReturn_Details with identical inputs, sent to
        /// PurchaseReturn_Details2.
        /// </summary>
        public DataTable PurchaseReturn_Details2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "PurchaseReturn_Details2", objSqlParam);
        }

        /// <summary>
        /// Returns a DataSet for purchase-return stock. It sends FY, BILLNO, ACCOUNTCODE, ITEMCODE
        /// and XDT1 but, unlike the purchase and sales stock methods, no shop number.
        /// </summary>
        public DataSet PurchaseRtn_StockinHand(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Transdate", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "PurchaseRtn_StockinHand", objSqlParam);
        }

        /// <summary>
        /// Voucher number request scoped by FY and PASSEDFROM, so each PASSEDFROM value gets its
        /// own answer within one FY.
        /// </summary>
        public DataTable Accounts_MaxVoucherNo(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_MaxVoucherNo", objSqlParam);
        }

        /// <summary>
        /// Voucher details as a DataSet for FY, VOUCHERNO, PASSEDFROM and TTYPE. TTYPE is the extra
        /// input that Accounts_VoucherDetails2 and 3 do not send.
        /// </summary>
        public DataSet Accounts_VoucherDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VOUCHERNO", DbType.String, (Property.VOUCHERNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TTYPE", DbType.String, (Property.TTYPE))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_VoucherDetails", objSqlParam);
        }


        /// <summary>
        /// Voucher details as one table keyed by FY, VOUCHERNO and PASSEDFROM, without TTYPE.
        /// </summary>
        public DataTable Accounts_VoucherDetails2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VOUCHERNO",DbType.String, (Property.VOUCHERNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM",DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_VoucherDetails2", objSqlParam);
        }


        /// <summary>
        /// Same three inputs as Accounts_VoucherDetails2, sent to Accounts_VoucherDetails3.
        /// </summary>
        public DataTable Accounts_VoucherDetails3(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VOUCHERNO", DbType.String ,(Property.VOUCHERNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM",DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_VoucherDetails3", objSqlParam);
        }

        /// <summary>
        /// Ledger rows for one account between the DateTime values XDT1 and XDT2 within FY. The
        /// SqlDataProvider here only builds parameters.
        /// </summary>
        public DataTable Accounts_AccountLedger(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            // Utility.AppConnection goes straight to SqlHelper instead of through
            // CreateConnection, so a different SqlHelper overload opens the connection for this
            // call.
            return SqlHelper.ExecuteDataTable(Utility.AppConnection,CommandType.StoredProcedure, "Accounts_AccountLedger", objSqlParam); 
        }

        /// <summary>
        /// Balance for an account at XDT1 within FY; like Accounts_AccountLedger it gives
        /// Utility.AppConnection to SqlHelper as it is.
        /// </summary>
        public DataTable Accounts_OpeningBalance(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_OpeningBalance", objSqlParam);
        }

        /// <summary>
        /// Sends six values: FY, ACCOUNTCODE, BILLNO, XDT1, XDT2 and USERID. It passes
        /// Utility.AppConnection straight to SqlHelper.
        /// </summary>
        public DataTable Accounts_OpeningBalance1Time2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String,(Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_BILLNO", DbType.String ,(Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID", DbType.String, (Property.USERID))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_OpeningBalance1Time2", objSqlParam);
        }

        /// <summary>
        /// Balance query that also takes VOUCHERNO with FY, ACCOUNTCODE and XDT1; the connection is
        /// given to SqlHelper as it is.
        /// </summary>
        public DataTable Accounts_OpeningBalance1TimeandInst(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VOUCHERNO",DbType.String, (Property.VOUCHERNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_OpeningBalance1TimeandInst", objSqlParam);
        }

        /// <summary>
        /// Voucher list as a DataSet filtered by PASSEDFROM, a column choice (SEARCHCOLUMN) and
        /// search text. The text comes from SEARCHSTRING here, whereas Accounts_VOUCHERLIST reads
        /// SEARCHKEY for the same parameter name.
        /// </summary>
        public DataSet Accounts_VoucherList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM",DbType.String, (Property.PASSEDFROM)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SEARCHCOLUMN",DbType.String, (Property.SEARCHCOLUMN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHSTRING))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_VoucherList", objSqlParam);
        }

        /// <summary>
        /// Shop lookup whose search text comes from SEARCHSTRING and whose select-all flag comes
        /// from SELECTALLYN.
        /// </summary>
        public DataTable Lov_Shops(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                  
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHSTRING)),
                 objSQlDataProvider.CreateInitializedParameter("@P_SelectallYN",DbType.String, (Property.SELECTALLYN))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Shops", objSqlParam);
        }

        /// <summary>
        /// Main item group lookup using SEARCHSTRING and SELECTALLYN, the same pair sent by
        /// Lov_Shops.
        /// </summary>
        public DataTable Lov_MainItemGroups(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {

                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHSTRING)),
                 objSQlDataProvider.CreateInitializedParameter("@P_SelectallYN",DbType.String, (Property.SELECTALLYN))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_MainItemGroups", objSqlParam);
        }

        /// <summary>
        /// Item group lookup that adds MAINITEMGROUPID, sent as a string, to the SEARCHSTRING and
        /// SELECTALLYN pair, so groups can be narrowed to one main group.
        /// </summary>
        public DataTable Lov_ItemGroups(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {

                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHSTRING)),
                 objSQlDataProvider.CreateInitializedParameter("@P_SelectallYN",DbType.String, (Property.SELECTALLYN)),
                     objSQlDataProvider.CreateInitializedParameter("@P_MainItemGroupID",DbType.String, (Property.MAINITEMGROUPID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_ItemGroups", objSqlParam);
        }

        /// <summary>
        /// Reads one main item group by MAINITEMGROUPID, sent as a string.
        /// </summary>
        public DataTable Common_MainItemGroupDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {

                  objSQlDataProvider.CreateInitializedParameter("@P_MainItemGroupID",DbType.String, (Property.MAINITEMGROUPID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_MainItemGroupDetails", objSqlParam);
        }

        /// <summary>
        /// Reads one item group by ITEMGROUP.
        /// </summary>
        public DataTable Common_ItemGroupDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {

                  objSQlDataProvider.CreateInitializedParameter("@P_ItemGroup",DbType.String, (Property.ITEMGROUP))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_ItemGroupDetails", objSqlParam);
        }

        /// <summary>
        /// Item-wise purchase report for an item, an account and the span between XDT1 and XDT2.
        /// SHOPNO is sent as DbType.String here, while the stock and lookup methods send it as
        /// Int32.
        /// </summary>
        public DataTable Report_ItemWisePurchase(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ItemWisePurchase", objSqlParam);
        }

        /// <summary>
        /// Same six inputs and types as Report_ItemWisePurchase, sent to Report_ItemWiseSales.
        /// </summary>
        public DataTable Report_ItemWiseSales(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ItemWiseSales", objSqlParam);
        }

        /// <summary>
        /// Daily sales report with ten inputs. PYMTTYPE, CREDITTYPE and REPORTTYPE are sent as
        /// Int32 and ACCOUNTTYPE as a string, so switching report variants means changing those
        /// numbers rather than calling another method.
        /// </summary>
        public DataTable Report_DailySalesReport(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@p_pymttype", DbType.Int32, (Property.PYMTTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@p_credittype", DbType.Int32, (Property.CREDITTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_reporttype", DbType.Int32, (Property.REPORTTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_accounttype", DbType.String, (Property.ACCOUNTTYPE)),
                 objSQlDataProvider.CreateInitializedParameter("@P_userid", DbType.String, (Property.USERID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_DailySalesReport", objSqlParam);
        }

        /// <summary>
        /// Rate list for FY, a shop (as string), an item group and an account.
        /// </summary>
        public DataTable Report_RateList(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@p_itemgroup", DbType.String, (Property.ITEMGROUP)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_RateList", objSqlParam);
        }

        /// <summary>
        /// Item lines of one bill, keyed by FY and BILLNO.
        /// </summary>
        public DataTable Report_BillItemDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_BILLNO",DbType.String,(Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_BillItemDetails", objSqlParam);
        }

        /// <summary>
        /// Breakup report for an account and shop between XDT1 and XDT2, also passing USERID.
        /// </summary>
        public DataTable Report_VatBreakupSales(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String,(Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID", DbType.String,(Property.USERID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_VatBreakupSales", objSqlParam);
        }

        /// <summary>
        /// Item movement report for one item and shop between XDT1 and XDT2 within FY.
        /// </summary>
        public DataTable Report_ItemTransaction(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ItemTransaction", objSqlParam);
        }

        public DataTable Report_ItemWiseProfit(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_MAINITEMGROUP", DbType.String, (Property.MAINITEMGROUPID)),
                     objSQlDataProvider.CreateInitializedParameter("@P_ITEMGROUP", DbType.String, (Property.ITEMGROUP))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ItemWiseProfit", objSqlParam);
        }

        public DataTable Report_StockPosition(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_mainitemgroupid", DbType.Int32, (Property.MAINITEMGROUPID)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMGROUP", DbType.String, (Property.ITEMGROUP)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_CalculateOn", DbType.Decimal, (Property.BILLCOUNT))
                ,objSQlDataProvider.CreateInitializedParameter("@P_AccountCode", DbType.String, (Property.ACCOUNTCODE))
               };
            // The parameter list ends with @P_AccountCode, so the procedure receives ACCOUNTCODE
            // as its eighth value.
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_StockPosition", objSqlParam);
        }


        public DataSet REPORT_TRIALBALGROUPSMONTHWISE(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACTGROUPCODE", DbType.String, (Property.ACTGROUPCODE))
               };
            // The connection setting goes to SqlHelper directly rather than through
            // CreateConnection.
            return SqlHelper.ExecuteDataset(Utility.AppConnection, CommandType.StoredProcedure, "REPORT_TRIALBALGROUPSMONTHWISE", objSqlParam); 
        }


        /// <summary>
        /// Ledger report for an account between XDT1 and XDT2. It uses the same inputs as
        /// Accounts_AccountLedger but calls Report_AccountLedger, again passing
        /// Utility.AppConnection as it is.
        /// </summary>
        public DataTable Report_AccountLedger(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_AccountCode", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection,CommandType.StoredProcedure, "Report_AccountLedger", objSqlParam);
        }

        public DataSet Report_AccountOutStanding(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODEFROM", DbType.String, (Property.SEARCHSTRING1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODETO", DbType.String, (Property.SEARCHSTRING2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_AccountOutStanding", objSqlParam);
        }

        public DataTable Report_AccountOutStanding2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTTYPE", DbType.String, (Property.SEARCHSTRING)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SHOWALLBILLSYN", DbType.String, (Property.SEARCHSTRING1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ELDDays", DbType.String, (Property.ELDDAYS)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_AccountOutStanding2", objSqlParam);
        }


        /// <summary>
        /// Third outstanding report, keyed by FY, ACCOUNTCODE and XDT1 only.
        /// </summary>
        public DataTable Report_AccountOutStanding3(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_AccountOutStanding3", objSqlParam);
        }

        /// <summary>
        /// Supplier lookup returned as a DataSet, filtered by the span between XDT1 and XDT2 and by
        /// SELECTALLYN, with no search text.
        /// </summary>
        public DataSet Lov_Suppliers(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SELECTALLYN",DbType.String, (Property.SELECTALLYN))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Suppliers", objSqlParam);
        }

        /// <summary>
        /// Sale details used by sales returns, keyed by FY and BILLNO.
        /// </summary>
        public DataTable SalesReturn_SalesDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReturn_SalesDetails", objSqlParam);
        }

        /// <summary>
        /// Companion to SalesReturn_SalesDetails with the same FY and BILLNO inputs, sent to its
        /// own procedure.
        /// </summary>
        public DataTable SalesReturn_SalesDetails2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReturn_SalesDetails2", objSqlParam);
        }

        /// <summary>
        /// Next number for Dmg entries, depending only on FY.
        /// </summary>
        public DataTable Dmg_NextBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Dmg_NextBillno", objSqlParam);
        }

        /// <summary>
        /// Dmg entry details for FY and BILLNO as a DataSet.
        /// </summary>
        public DataSet Dmg_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Dmg_Details", objSqlParam);
        }

        /// <summary>
        /// Dmg lookup taking a row count from TOPN (Int32) with FY and SEARCHKEY, the same inputs
        /// Lov_Orders sends.
        /// </summary>
        public DataTable Lov_Dmg(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TOPN", DbType.Int32, (Property.TOPN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY", DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Dmg", objSqlParam);
        }

        /// <summary>
        /// Stock transfer lookup by FY and SEARCHKEY.
        /// </summary>
        public DataTable Lov_StockTransfer(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_StockTransfer", objSqlParam);
        }

        public DataSet Accounts_VOUCHERLIST(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SEARCHCOLUMN",DbType.String, (Property.SEARCHCOLUMN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_VOUCHERLIST", objSqlParam);
        }

        /// <summary>
        /// Journal book for FY, PASSEDFROM and the span between XDT1 and XDT2, returned as a
        /// DataSet. The four AccountBooks methods that follow send the identical inputs to their
        /// own procedures.
        /// </summary>
        public DataSet Accounts_AccountBooksJournal(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_AccountBooksJournal", objSqlParam);
        }

        /// <summary>
        /// Payments book with the same four inputs as the journal book.
        /// </summary>
        public DataSet Accounts_AccountBooksPayments(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_AccountBooksPayments", objSqlParam);
        }

        /// <summary>
        /// Receipts book with the same four inputs.
        /// </summary>
        public DataSet Accounts_AccountBooksReceipts(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_AccountBooksReceipts", objSqlParam);
        }

        /// <summary>
        /// Sales book with the same four inputs.
        /// </summary>
        public DataSet Accounts_AccountBooksSales(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_AccountBooksSales", objSqlParam);
        }

        /// <summary>
        /// Purchases book with the same four inputs. The procedure it runs is named
        /// Accounts_AccountBooksPurchase, without the trailing s in the method name.
        /// </summary>
        public DataSet Accounts_AccountBooksPurchases(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_PASSEDFROM", DbType.String, (Property.PASSEDFROM))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_AccountBooksPurchase", objSqlParam);
        }

        /// <summary>
        /// Daily balances for one account between XDT1 and XDT2. The procedure run is
        /// REPORT_ACCOUNTLEDGER_DAILYBALANCES, not a name matching the method, and the connection
        /// setting goes to SqlHelper directly.
        /// </summary>
        public DataSet Accounts_DailyBalances(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataset(Utility.AppConnection, CommandType.StoredProcedure, "REPORT_ACCOUNTLEDGER_DAILYBALANCES", objSqlParam); 
        }

        /// <summary>
        /// Purchase register for an account and shop (sent as string) between XDT1 and XDT2.
        /// </summary>
        public DataTable Report_PurchRegister(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_PurchRegister", objSqlParam);
        }


        /// <summary>
        /// Next purchase return number for one FY.
        /// </summary>
        public DataTable PurchaseReturn_NextBillno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "PurchaseReturn_NextBillno", objSqlParam);
        }

        /// <summary>
        /// What an account bought of one item, for purchase returns; compared with
        /// SalesReturn_ItemPurchased it sends no shop number.
        /// </summary>
        public DataTable PurchaseReturn_ItemPurchased(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ITEMCODE",DbType.String, (Property.ITEMCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "PurchaseReturn_ItemPurchased", objSqlParam);
        }

        /// <summary>
        /// Totals for the span between XDT1 and XDT2 within FY, returned as a DataSet so the
        /// procedure can supply several summaries at once.
        /// </summary>
        public DataSet Report_TotalTransactions(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_TotalTransactions", objSqlParam);
        }

        /// <summary>
        /// Sales return report for a shop and date span; Utility.AppConnection is passed directly.
        /// </summary>
        public DataTable Report_SalesReturn(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Report_SalesReturn", objSqlParam);
        }

        /// <summary>
        /// Same four inputs as Report_SalesReturn, sent to Report_SalesReturn2 on the same direct
        /// connection path.
        /// </summary>
        public DataTable Report_SalesReturn2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno", DbType.String, (Property.SHOPNO))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Report_SalesReturn2", objSqlParam);
        }

        /// <summary>
        /// User lookup taking SELECTALLYN before SEARCHKEY; because binding is by name, that order
        /// does not change what the procedure receives.
        /// </summary>
        public DataTable Lov_Users(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_SelectallYN",DbType.String, (Property.SELECTALLYN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Users", objSqlParam);
        }

        /// <summary>
        /// Same procedure as AuthenticateUserId, but the rows are loaded into a DataTable, so no
        /// reader is left for the caller to close.
        /// </summary>
        public DataTable Common_UserDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID",DbType.String, (Property.USERID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Common_UserDetails", objSqlParam);
        }

        /// <summary>
        /// Unit lookup with no parameters; the PropertyCls argument is accepted but none of its
        /// fields are read.
        /// </summary>
        public DataTable Lov_Uom(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Uom");
        }

        /// <summary>
        /// Menu rights for one USERID.
        /// </summary>
        public DataTable UserRights_MenuIDs(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID",DbType.String, (Property.USERID))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "UserRights_MenuIDs", objSqlParam);
        }


        /// <summary>
        /// Consolidated trial balance for FY between XDT1 and XDT2, on the direct connection path.
        /// </summary>
        public DataTable Report_TrialBalanceConsolidated(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Report_TrialBalanceConsolidated", objSqlParam);
        }
        
        /// <summary>
        /// Group balances for one ACTGROUPCODE between XDT1 and XDT2; the connection setting goes
        /// to SqlHelper directly.
        /// </summary>
        public DataTable Report_AccountGroupBalances(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ActGroupCode",DbType.String, (Property.ACTGROUPCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Report_AccountGroupBalances", objSqlParam);
        }

        /// <summary>
        /// First of three shop-wise purchase reports; it takes an account and date span but no shop
        /// number, unlike the two that follow.
        /// </summary>
        public DataTable Report_ShopWisePurchase1Summary(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ShopWisePurchase1Summary", objSqlParam);
        }

        /// <summary>
        /// Date-wise shop purchase report that adds SHOPNO, as a string, to the summary's inputs.
        /// </summary>
        public DataTable Report_ShopWisePurchase2DateWise(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno",DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ShopWisePurchase2DateWise", objSqlParam);
        }

        /// <summary>
        /// Supplier-wise shop purchase report with the same five inputs as the date-wise version.
        /// </summary>
        public DataTable Report_ShopWisePurchase3SupplierWise(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Shopno",DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_ShopWisePurchase3SupplierWise", objSqlParam);
        }

        /// <summary>
        /// Pending bills for an account as of XDT1, with BILLNO and FY also sent.
        /// </summary>
        public DataTable SalesReceipts_PendingBills(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_PendingBills", objSqlParam);
        }

        /// <summary>
        /// Short bill details for one BILLNO only; no FY is sent, so the bill number alone selects
        /// the row.
        /// </summary>
        public DataTable SalesReceipts_ShortBillDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_ShortBillDetails", objSqlParam);
        }

        /// <summary>
        /// Bill details for receipts, keyed by BILLNO, RECEIPTNO and XDT1, again without FY.
        /// </summary>
        public DataTable SalesReceipts_BillDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_Billno",DbType.String, (Property.BILLNO)),
                   objSQlDataProvider.CreateInitializedParameter("@p_Receiptno", DbType.String, (Property.RECEIPTNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "SalesReceipts_BillDetails", objSqlParam);
        }

        /// <summary>
        /// Opening balance for the print at XDT1 within FY, using the direct connection path.
        /// </summary>
        public DataTable Accounts_CBPrintOPBal(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_CBPrintOPBal", objSqlParam); 
        }

        /// <summary>
        /// Print rows for the span between XDT1 and XDT2; Accounts_CBPrint2 and 3 send the same
        /// three inputs to their own procedures.
        /// </summary>
        public DataTable Accounts_CBPrint(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_CBPrint", objSqlParam);
        }

        /// <summary>
        /// Second print query with the same FY, XDT1 and XDT2 inputs.
        /// </summary>
        public DataTable Accounts_CBPrint2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_CBPrint2", objSqlParam); 
        }

        /// <summary>
        /// Third print query with the same inputs, also on the direct connection path.
        /// </summary>
        public DataTable Accounts_CBPrint3(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "Accounts_CBPrint3", objSqlParam);
        }

        /// <summary>
        /// Report keyed by account, TTYPE and XDT1, with no FY, so the date and type alone bound
        /// the result.
        /// </summary>
        public DataTable Report_SharesnSecutries(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_AccountCode",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TType",DbType.String, (Property.TTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Report_SharesnSecutries", objSqlParam);
        }

        public DataTable Accounts_PaymentPosting(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String,(Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_PaymentPosting", objSqlParam);
        }

        public DataTable Sales_ProcessFee(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_AMOUNT",DbType.Decimal, (Property.SALE_AGAINST_FORM_C))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Sales_ProcessFee", objSqlParam);
        }

        /// <summary>
        /// Users who transacted in a shop between XDT1 and XDT2. The shop goes as a string and the
        /// connection setting goes to SqlHelper directly.
        /// </summary>
        public DataTable lov_UserIDTransacted(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_shopno", DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1",DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(Utility.AppConnection, CommandType.StoredProcedure, "lov_UserIDTransacted", objSqlParam);
        }

        /// <summary>
        /// Next transfer number for one FY.
        /// </summary>
        public DataTable StockTransfer_NextTransferno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "StockTransfer_NextTransferno", objSqlParam);
        }

        /// <summary>
        /// Transfer details keyed by TRANSFERNO alone, with no FY.
        /// </summary>
        public DataTable StockTransfer_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_TRANSFERNO",DbType.String, (Property.TRANSFERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "StockTransfer_Details", objSqlParam);
        }

        /// <summary>
        /// Companion query with the same TRANSFERNO input, sent to StockTransfer_Details2.
        /// </summary>
        public DataTable StockTransfer_Details2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_TRANSFERNO",DbType.String, (Property.TRANSFERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "StockTransfer_Details2", objSqlParam);
        }

        /// <summary>
        /// Debits for an account. ACCOUNTCODES is sent alongside ACCOUNTCODE and ACCOUNTTYPE, with
        /// XDT2 as the only date.
        /// </summary>
        public DataTable Accounts_DeductionsDebits(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTTYPE",DbType.String, (Property.ACCOUNTTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODES",DbType.String, (Property.ACCOUNTCODES)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_DeductionsDebits", objSqlParam);
        }

        /// <summary>
        /// Same four inputs as Accounts_DeductionsDebits, sent to Accounts_DeductionsCredits.
        /// </summary>
        public DataTable Accounts_DeductionsCredits(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTTYPE",DbType.String, (Property.ACCOUNTTYPE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODES",DbType.String, (Property.ACCOUNTCODES)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_DeductionsCredits", objSqlParam);
        }

        /// <summary>
        /// Installment dues as of XDT2 for an account and ACCOUNTTYPE, with XDT2 listed first.
        /// </summary>
        public DataTable Accounts_InstallmentDue(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_accounttype",DbType.String, (Property.ACCOUNTTYPE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_InstallmentDue", objSqlParam);
        }

        /// <summary>
        /// Same three inputs as Accounts_InstallmentDue, sent to Accounts_InstallmentDue_wip.
        /// </summary>
        public DataTable Accounts_InstallmentDue_wip(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_accounttype",DbType.String, (Property.ACCOUNTTYPE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_InstallmentDue_wip", objSqlParam);
        }

        /// <summary>
        /// Same three inputs again, sent to Accounts_InstallmentDue2_wip.
        /// </summary>
        public DataTable Accounts_InstallmentDue2_wip(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_accounttype",DbType.String, (Property.ACCOUNTTYPE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_InstallmentDue2_wip", objSqlParam);
        }

        /// <summary>
        /// Same three inputs, sent to Accounts_InstallmentDue3_wip.
        /// </summary>
        public DataTable Accounts_InstallmentDue3_wip(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2",DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE",DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_accounttype",DbType.String, (Property.ACCOUNTTYPE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_InstallmentDue3_wip", objSqlParam);
        }

        /// <summary>
        /// Deduction record for FY and VOUCHERNO.
        /// </summary>
        public DataTable DeductionMaster_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Voucherno",DbType.String, (Property.VOUCHERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "DeductionMaster_Details", objSqlParam);
        }

        public DataTable Efile_HSNBreakup(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                    objSQlDataProvider.CreateInitializedParameter("@p_gstyn",DbType.String, (Property.ACTIVEYN))
                    
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Efile_HSNBreakup", objSqlParam);
        }

        public DataSet Efile2_GSTR1(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                    objSQlDataProvider.CreateInitializedParameter("@p_mystatecode",DbType.String, (Property.STATECODE)),
                    objSQlDataProvider.CreateInitializedParameter("@p_maxlimit",DbType.Int32, (Property.MAXLIMIT))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Efile2_GSTR1", objSqlParam);
        }

        /// <summary>
        /// Returns a DataSet for GSTR2 from FY and the two dates only; no state code or limit is
        /// sent.
        /// </summary>
        public DataSet Efile2_GSTR2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
               };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Efile2_GSTR2", objSqlParam);
        }

        /// <summary>
        /// Single-table Gstr3B result for FY, XDT1, XDT2 and STATECODE.
        /// </summary>
        public DataTable Efile2_Gstr3B(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                    objSQlDataProvider.CreateInitializedParameter("@p_mystatecode",DbType.String, (Property.STATECODE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Efile2_Gstr3B", objSqlParam);
        }

        /// <summary>
        /// Next order number for one FY.
        /// </summary>
        public DataTable Order_NextOrderno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Order_NextOrderno", objSqlParam);
        }

        public DataTable Order_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@p_Orderno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Order_Details", objSqlParam);
        }

        /// <summary>
        /// Companion to Order_Details, also reading the order number from BILLNO.
        /// </summary>
        public DataTable Order_Details2(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@p_Orderno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Order_Details2", objSqlParam);
        }

        public DataTable Order_ReOrderPoint(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_shopno",DbType.String, (Property.SHOPNO)),
                   objSQlDataProvider.CreateInitializedParameter("@P_ACCOUNTCODE", DbType.String, (Property.ACCOUNTCODE)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),
                   objSQlDataProvider.CreateInitializedParameter("@P_AvgSaledays",DbType.Int32, (Property.DAYNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Order_ReOrderPoint", objSqlParam);
        }

        /// <summary>
        /// Order lookup with FY, a row count from TOPN and SEARCHKEY.
        /// </summary>
        public DataTable Lov_Orders(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_TOPN", DbType.Int32, (Property.TOPN)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_Orders", objSqlParam);
        }

        /// <summary>
        /// Order lines for purchase entry, again with the order number taken from BILLNO.
        /// </summary>
        public DataTable Purchase_OrderDetails(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@p_Orderno",DbType.String, (Property.BILLNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Purchase_OrderDetails", objSqlParam);
        }

        /// <summary>
        /// Next Score voucher number for one FY.
        /// </summary>
        public DataTable Score_NextVoucherno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Score_NextVoucherno", objSqlParam);
        }

        /// <summary>
        /// Score entry details for FY and VOUCHERNO.
        /// </summary>
        public DataTable Score_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_Voucherno",DbType.String, (Property.VOUCHERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Score_Details", objSqlParam);
        }

        /// <summary>
        /// Interest account lookup by FY and SEARCHKEY.
        /// </summary>
        public DataTable Lov_AccountInterest(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_SKEY",DbType.String, (Property.SEARCHKEY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Lov_AccountInterest", objSqlParam);
        }

        /// <summary>
        /// Voucher number request for interest entries, keyed by FY only.
        /// </summary>
        public DataTable Accounts_Interest_Voucherno(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_Interest_Voucherno", objSqlParam);
        }

        /// <summary>
        /// Interest calculation input set: FY, CREDITTYPE as Int32, the span between XDT1 and XDT2,
        /// and ACCOUNTTYPE. The result table goes straight back to the caller.
        /// </summary>
        public DataTable Accounts_Interest_Calculate(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_credittype",DbType.Int32, (Property.CREDITTYPE)),

                    objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2)),

                  objSQlDataProvider.CreateInitializedParameter("@P_accounttype",DbType.String, (Property.ACCOUNTTYPE))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_Interest_Calculate", objSqlParam);
        }

        /// <summary>
        /// Stored interest entry for FY and VOUCHERNO.
        /// </summary>
        public DataTable Accounts_Interest_Details(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@P_VoucherNo",DbType.String, (Property.VOUCHERNO))
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "Accounts_Interest_Details", objSqlParam);
        }

        /// <summary>
        /// Bills for an account between XDT1 and XDT2; no FY is sent, so the dates alone bound the
        /// period.
        /// </summary>
        public DataTable EInvoiceBills(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@p_accountcode",DbType.String, (Property.ACCOUNTCODE)),

                    objSQlDataProvider.CreateInitializedParameter("@P_DT1", DbType.DateTime, (Property.XDT1)),
                   objSQlDataProvider.CreateInitializedParameter("@P_DT2", DbType.DateTime, (Property.XDT2))
                   
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "EInvoiceBills", objSqlParam);
        }

        /// <summary>
        /// Per-bill data from EinvoiceJson for FY and BILLNO, returned as a table for the caller to
        /// read.
        /// </summary>
        public DataTable EinvoiceJson(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_FY",DbType.String, (Property.FY)),
                   objSQlDataProvider.CreateInitializedParameter("@p_billno",DbType.String, (Property.BILLNO))

                   
               };
            return SqlHelper.ExecuteDataTable(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "EinvoiceJson", objSqlParam);
        }


    }
}
