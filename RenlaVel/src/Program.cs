/*
 * Starts the application in a fixed order: the schema and seed data are brought up to date before
 * anyone logs in, and the login dialog must return OK. Only then are the licence dates read and
 * the main menu run. LogIn is the one place that fills the session-wide MyGlobals fields (user,
 * firm setup, state and shop names, configuration values) that later forms and reports read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RenlaVelPal;
using ZenviLin;

namespace RenlaVel
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Runs before the login because LogIn reads tables that this creates or seeds. An
            // error from a CREATE or ALTER is not caught here and ends Main.
            UpgradeDatabase();
            using (Login login = new Login())
            {
                if (login.ShowDialog() != DialogResult.OK) return;
            }
            LoadLicence();
            Application.Run(new MainMenu());
        }

        /// <summary>
        /// Brings the database up to GlobalClass.g_ArrayTableList (missing tables created, missing
        /// columns added), runs every seed statement of G_InsertUpdateMasterTable on its own, going
        /// on past those that fail, and on an empty UserMaster the first-run data.
        /// </summary>
        public static void UpgradeDatabase()
        {
            SqlHelp sql = new SqlHelp();
            string[,] list = GlobalClass.g_ArrayTableList;
            // Rows of one table must be adjacent. Each pass handles one run of rows sharing column
            // 0, and the inner loop leaves i on the first row of the next table.
            for (int i = 0; i < list.GetLength(0); )
            {
                string table = list[i, 0];
                DataTable existing = null;
                // The zero-row query only reads the column set. A SqlException is taken as a
                // missing table, which leaves existing null.
                try { existing = sql.U_ExecuteQueryDataTable("SELECT * FROM " + table + " WHERE 1 = 0"); }
                catch (SqlException) { }
                string columns = string.Empty;
                for (; i < list.GetLength(0) && list[i, 0] == table; i++)
                {
                    // Joins name, type, optional size and trailing clause: a row {T, QTY, decimal,
                    // 18,2, NULL} gives "QTY decimal(18,2) NULL", and an empty size drops the
                    // parentheses.
                    string column = list[i, 1] + " " + list[i, 2] + (list[i, 3].Length > 0 ? "(" + list[i, 3] + ")" : "") + " " + list[i, 4];
                    if (existing == null)
                        columns += (columns.Length > 0 ? ", " : "") + column;
                    else if (!existing.Columns.Contains(list[i, 1]))
                        sql.U_ExecuteNonQuery("ALTER TABLE " + table + " ADD " + column);
                }
                if (existing == null)
                    sql.U_ExecuteNonQuery("CREATE TABLE " + table + " (" + columns + ")");
            }
            for (int i = 0; i < GlobalClass.G_InsertUpdateMasterTable.GetLength(0); i++)
            {
                try { sql.U_ExecuteNonQuery(GlobalClass.G_InsertUpdateMasterTable[i, 0]); }
                catch (SqlException) { }
            }
            if (sql.U_ExecuteQueryDataTable("SELECT USERID FROM UserMaster").Rows.Count == 0)
            {
                // The financial year starts on 1 April. In March of year N, yearFrom is 1 April of
                // N-1; from April onward it is 1 April of N.
                DateTime yearFrom = new DateTime(DateTime.Today.Month >= 4 ? DateTime.Today.Year : DateTime.Today.Year - 1, 4, 1);
                string script;
                using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("first-run.sql")))
                    script = reader.ReadToEnd();
                using (SqlConnection conn = MyGlobals.G_Conn())
                using (SqlCommand cmd = new SqlCommand(script, conn))
                {
                    // @FY is the two-digit start year, so a year ending in 24 gives "24". @YEARTO
                    // is the day before the next 1 April, which is 31 March.
                    cmd.Parameters.AddWithValue("@FY", yearFrom.ToString("yy"));
                    cmd.Parameters.AddWithValue("@YEARFROM", yearFrom);
                    cmd.Parameters.AddWithValue("@YEARTO", yearFrom.AddYears(1).AddDays(-1));
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Checks the user id and password against UserMaster (an inactive user is refused) and, when
        /// they match, fills MyGlobals for the session.
        /// </summary>
        public static bool LogIn(string userId, string password)
        {
            PropertyCls property = new PropertyCls();
            property.USERID = userId.Trim();
            DataTable user = new DataTable();
            using (SqlDataReader reader = new SelectFromMasterList().AuthenticateUserId(property))
                user.Load(reader);
            // A user is refused when no row comes back, when the stored password differs in an
            // exact case-sensitive compare, or when ACTIVEYN is anything but Y in either case.
            if (user.Rows.Count == 0 || user.Rows[0]["PASSWORD"].ToString() != password || user.Rows[0]["ACTIVEYN"].ToString().ToUpper() != "Y")
                return false;

            DataRow u = user.Rows[0];
            MyGlobals.G_USERID = u["USERID"].ToString();
            MyGlobals.G_USERNAME = u["UserName"].ToString();
            MyGlobals.G_SHOPNO = u["Shopno"].ToString();
            SqlHelp sql = new SqlHelp();
            DataRow setup = null;
            // Setup rows come in yearfrom order, and the last one starting on or before today
            // wins. If every row starts after today, the earliest is kept, so any Setup row yields
            // a financial year.
            foreach (DataRow r in sql.U_ExecuteQueryDataTable("SELECT * FROM Setup ORDER BY yearfrom").Rows)
                if (setup == null || Convert.ToDateTime(r["yearfrom"]) <= DateTime.Today) setup = r;
            if (setup != null)
            {
                MyGlobals.G_FY = setup["fy"].ToString();
                MyGlobals.G_FIRMNAME = setup["firmname"].ToString();
                MyGlobals.G_ADDRESS1 = setup["address1"].ToString();
                MyGlobals.G_ADDRESS2 = setup["address2"].ToString();
                MyGlobals.G_ADDRESS3 = setup["address3"].ToString();
                MyGlobals.G_STATECODE = setup["statecode"].ToString();
                MyGlobals.G_PHONENO = setup["Phoneno"].ToString();
                MyGlobals.G_GSTIN = setup["GSTIN"].ToString();
                MyGlobals.G_FLNO = setup["flno"].ToString();
                MyGlobals.G_FINANCIALYEARFROM = Convert.ToDateTime(setup["yearfrom"]).ToString("dd-MMM-yyyy");
                MyGlobals.G_FINANCIALYEARTO = Convert.ToDateTime(setup["yearto"]).ToString("dd-MMM-yyyy");
            }
            // Every row is scanned and the last match wins; with no match, G_STATENAME keeps
            // whatever it held.
            foreach (DataRow r in sql.U_ExecuteQueryDataTable("SELECT * FROM StateMaster").Rows)
                if (r["STATECODE"].ToString() == MyGlobals.G_STATECODE) MyGlobals.G_STATENAME = r["STATENAME"].ToString();
            foreach (DataRow r in sql.U_ExecuteQueryDataTable("SELECT * FROM ShopMaster").Rows)
                if (r["Shopno"].ToString() == MyGlobals.G_SHOPNO) MyGlobals.G_SHOPNAME = r["ShopName"].ToString();

            // A config variable named like a MyGlobals field without "G_" (DEFAULTPRN, DAMAGEDEBIT,
            // MAXCRDAMTGLOBAL, EMAILID, CITY, ...) sets that field.
            foreach (DataRow r in new SelectFromMasterList().DrarobexConfig_Details().Rows)
            {
                FieldInfo field = typeof(MyGlobals).GetField("G_" + r["cfgvarname"].ToString().ToUpper());
                // Only string and decimal fields are set. For a decimal field, Convert.ChangeType
                // throws FormatException on a non-numeric value, and that exception reaches the
                // login dialog's catch.
                if (field != null && (field.FieldType == typeof(string) || field.FieldType == typeof(decimal)))
                    field.SetValue(null, Convert.ChangeType(r["cfgvarvalue"].ToString(), field.FieldType));
            }
            return true;
        }

        /// <summary>
        /// The licence state: LastRunDate and MaxRunDate from HKCU\SOFTWARE\MICROSOFT\PathFinders
        /// (DateTime.MinValue where absent); the session is read-only when today or the last run
        /// date is past MaxRunDate.
        /// </summary>
        public static void LoadLicence()
        {
            MyGlobals.G_LASTRUNDATE = DateTime.MinValue;
            MyGlobals.G_MAXRUNDATE = DateTime.MinValue;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\MICROSOFT\\PathFinders"))
            {
                DateTime d;
                if (key != null && DateTime.TryParse(Convert.ToString(key.GetValue("LastRunDate")), out d)) MyGlobals.G_LASTRUNDATE = d;
                if (key != null && DateTime.TryParse(Convert.ToString(key.GetValue("MaxRunDate")), out d)) MyGlobals.G_MAXRUNDATE = d;
            }
            // With the key or either value missing, MaxRunDate stays MinValue, so today is past it
            // and the session is read-only.
            MyGlobals.G_READONLY = DateTime.Today > MyGlobals.G_MAXRUNDATE || MyGlobals.G_LASTRUNDATE > MyGlobals.G_MAXRUNDATE;
        }
    }
}
