using System;
using System.Data;
using System.Data.SqlClient;

namespace RenlaVelPal
{
    /// <summary>
    /// Makes the connection and the parameters of one SelectFromMasterList call.
    /// </summary>
    public class SqlDataProvider
    {
        public SqlConnection CreateConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }

        /// <summary>
        /// A parameter of the given type holding the value; a value not set (null, or an empty
        /// string for a number or date) goes to the procedure as NULL.
        /// </summary>
        public SqlParameter CreateInitializedParameter(string name, DbType type, object value)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = name;
            param.DbType = type;
            if (value == null || (type != DbType.String && value is string && ((string)value).Trim().Length == 0))
                param.Value = DBNull.Value;
            else if (type != DbType.String && value is string)
                param.Value = Convert.ToDecimal(value);
            else
                param.Value = value;
            return param;
        }
    }
}
