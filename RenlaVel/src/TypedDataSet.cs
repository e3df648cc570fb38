using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using ZenviLin;

namespace RenlaVel
{
    /// <summary>
    /// Base of the typed DataSets the report forms bind to: every DataTable property of the derived
    /// class is created and added to Tables under the property's name, so a BindingSource can name it
    /// in DataMember. The columns come from the procedure that fills the table.
    /// </summary>
    public class TypedDataSet : DataSet
    {
        protected TypedDataSet()
        {
            DataSetName = GetType().Name;
            foreach (PropertyInfo p in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!typeof(DataTable).IsAssignableFrom(p.PropertyType)) continue;
                DataTable table = (DataTable)Activator.CreateInstance(p.PropertyType);
                table.TableName = p.Name;
                p.SetValue(this, table);
                Tables.Add(table);
            }
        }
    }

    /// <summary>
    /// Base of the table adapters: fills a typed table from a stored procedure.
    /// </summary>
    public class TypedTableAdapter : Component
    {
        public bool ClearBeforeFill { get; set; }

        protected static SqlParameter P(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        protected int Fill(DataTable table, string procedure, params SqlParameter[] parameters)
        {
            if (ClearBeforeFill) table.Clear();
            using (SqlConnection conn = MyGlobals.G_Conn())
            using (SqlDataAdapter adp = new SqlDataAdapter(procedure, conn))
            {
                adp.SelectCommand.CommandType = CommandType.StoredProcedure;
                adp.SelectCommand.Parameters.AddRange(parameters);
                return adp.Fill(table);
            }
        }
    }
}
