using System.Data;
using System.Data.SqlClient;
using RenlaVelPal;

namespace ZenviLin
{
    /// <summary>
    /// Runs plain SQL text against the application database, each call on its own connection.
    /// </summary>
    public class SqlHelp
    {
        public int U_ExecuteNonQuery(string sql)
        {
            using (SqlConnection conn = MyGlobals.G_Conn())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public DataTable U_ExecuteQueryDataTable(string sql)
        {
            return SqlHelper.ExecuteDataTable(MyGlobals.G_Conn(), CommandType.Text, sql);
        }
    }
}
