/*
 * Reads menu data for the main window by running stored procedures on the application connection
 * and returning each result as a DataSet. Every method creates a new SqlDataProvider, builds
 * parameters from a PropertyCls and passes them with the procedure name to
 * SqlHelper.ExecuteDataset. Nothing is kept between calls, so the methods can be called in any
 * order. GetSubMenu is the only one that also sends USERID, so it is the only one that can take
 * the user into account.
 */
using System.Data;
using System.Data.SqlClient;
using RenlaVelPal;

namespace ZenviLin
{
    /// <summary>
    /// Menus of the main window from MenuMaster and the user's rights in UserRights.
    /// MENUNAME is the menu text as shown, '&amp;' included.
    /// </summary>
    public class MenuAndRight
    {
        public DataSet MENU_POPULATE_MAINMENU_ADMIN()
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            // The connection from CreateConnection goes straight to ExecuteDataset, and this
            // method neither opens nor closes it. No parameters are sent.
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "MENU_POPULATE_MAINMENU_ADMIN");
        }

        public DataSet MENU_POPULATE_SUBMENU_ADMIN(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            // MENUNAME is passed unchanged, so it must be the displayed menu text with its '&'
            // marks.
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_MENUNAME",DbType.String,(Property.MENUNAME))
            };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "MENU_POPULATE_SUBMENU_ADMIN", objSqlParam);
        }

        public DataSet GetSubMenu(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            // The menu name and the user id are both sent, and their order here does not matter
            // because the procedure gets them by name.
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_MENUNAME",DbType.String,(Property.MENUNAME)),
                   objSQlDataProvider.CreateInitializedParameter("@P_USERID",DbType.String,(Property.USERID))
            };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "GetSubMenu", objSqlParam);
        }

        /// <summary>
        /// Looks up by menu name alone, so no user id is among the parameters it sends.
        /// </summary>
        public DataSet OpenForm(PropertyCls Property)
        {
            SqlDataProvider objSQlDataProvider = new SqlDataProvider();
            SqlParameter[] objSqlParam = {
                   objSQlDataProvider.CreateInitializedParameter("@P_MENUNAME",DbType.String,(Property.MENUNAME))
            };
            return SqlHelper.ExecuteDataset(objSQlDataProvider.CreateConnection(Utility.AppConnection), CommandType.StoredProcedure, "OpenForm", objSqlParam);
        }
    }
}
