using System;
using System.Data.SqlClient;

namespace ZenviLin
{
    /// <summary>
    /// Values of the logged-in session: firm, user, shop, financial year, the configured ledger
    /// accounts and the licence state. The start fills them once after login; every form reads them.
    /// </summary>
    public static class MyGlobals
    {
        public static string G_ConnectionString = GlobalClass.g_ConnectionString;
        public static string G_USERID = string.Empty;
        public static string G_USERNAME = string.Empty;
        public static string G_SHOPNO = string.Empty;
        public static string G_SHOPNAME = string.Empty;
        public static string G_FY = string.Empty;
        public static string G_FINANCIALYEARFROM = string.Empty;
        public static string G_FINANCIALYEARTO = string.Empty;
        public static string G_FIRMNAME = string.Empty;
        public static string G_ADDRESS1 = string.Empty;
        public static string G_ADDRESS2 = string.Empty;
        public static string G_ADDRESS3 = string.Empty;
        public static string G_CITY = string.Empty;
        public static string G_STATECODE = string.Empty;
        public static string G_STATENAME = string.Empty;
        public static string G_GSTIN = string.Empty;
        public static string G_PHONENO = string.Empty;
        public static string G_EMAILID = string.Empty;
        public static string G_FLNO = string.Empty;
        public static string G_DEFAULTPRN = string.Empty;
        public static string G_DAMAGEDEBIT = string.Empty;
        public static string G_DAMAGECREDIT = string.Empty;
        public static string G_SHORTAGEDEBIT = string.Empty;
        public static string G_SHORTAGECREDIT = string.Empty;
        public static string G_EXCESSDEBIT = string.Empty;
        public static string G_EXCESSCREDIT = string.Empty;
        public static decimal G_MAXCRDAMTGLOBAL;
        public static decimal G_MAXCRDAMTUSER;
        public static DateTime G_LASTRUNDATE;
        public static DateTime G_MAXRUNDATE;
        public static bool G_READONLY;

        /// <summary>
        /// A new, closed connection to the application database; the caller opens and closes it.
        /// </summary>
        public static SqlConnection G_Conn()
        {
            return new SqlConnection(G_ConnectionString);
        }
    }
}
