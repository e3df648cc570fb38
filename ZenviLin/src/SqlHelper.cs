/*
 * Every public call builds its command through CreateCommand, so command type and parameters are
 * applied the same way for tables, data sets and readers. The string overloads only create a
 * SqlConnection and hand it to the connection overloads, which then own it. A connection passed in
 * is disposed by the table and data set calls, and must arrive closed for ExecuteReader.
 */
using System.Data;
using System.Data.SqlClient;

namespace RenlaVelPal
{
    /// <summary>
    /// Runs a command on the connection it is given, or on a new one made from a connection
    /// string, and hands back the result. Table and DataSet calls close the connection when done;
    /// ExecuteReader leaves it to the reader, which closes it when it is closed.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Parameters are added only when the array is not null; a params call with no arguments
        /// gives an empty array, so the check matters only for an explicit null.
        /// </summary>
        private static SqlCommand CreateCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, connection);
            cmd.CommandType = commandType;
            if (commandParameters != null)
                cmd.Parameters.AddRange(commandParameters);
            return cmd;
        }

        public static DataTable ExecuteDataTable(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            DataTable dt = new DataTable();
            // Disposing the caller's connection here means it cannot be used again after the call.
            // Fill opens a closed connection itself and closes it afterwards, so no Open call is
            // needed.
            using (connection)
            using (SqlDataAdapter adp = new SqlDataAdapter(CreateCommand(connection, commandType, commandText, commandParameters)))
            {
                adp.Fill(dt);
            }
            return dt;
        }

        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataTable(new SqlConnection(connectionString), commandType, commandText, commandParameters);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            DataSet ds = new DataSet();
            using (connection)
            using (SqlDataAdapter adp = new SqlDataAdapter(CreateCommand(connection, commandType, commandText, commandParameters)))
            {
                // Fill adds one table per result set, so a batch of several SELECTs comes back as
                // several tables.
                adp.Fill(ds);
            }
            return ds;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataset(new SqlConnection(connectionString), commandType, commandText, commandParameters);
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = CreateCommand(connection, commandType, commandText, commandParameters);
            // SqlConnection.Open throws when the connection is already open.
            connection.Open();
            // With CloseConnection, closing or disposing the returned reader also closes the
            // connection, so the caller must dispose the reader.
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
