using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>The category ID at the end of a SID ("0001,0002" gives 2; a plain ID gives itself; else -1).</summary>
        public static int GetColumnIDBySID(string sid)
        {
            string[] parts = (sid ?? string.Empty).Split(',');
            return ComUtls.ParseInt(parts[parts.Length - 1].Trim(), -1);
        }

        /// <summary>Writes the operation log entry of an action on a record of the signed-in administrator.</summary>
        public static void InsertLog(string columnName, string name, bool showCount, int count, BasePage.RequestActions action, int id)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username,
                BasePage.ActionText(action) + "“" + name + "”(" + id + ")" + (showCount ? "，影响" + count + "条记录" : string.Empty));
        }

        /// <summary>Whether the table already holds a record of that title.</summary>
        public static bool CheckTitle(string table, string title)
        {
            object id = DbSession.Default.Max(new Field("ID", table), new Field("Title", table) == (title ?? string.Empty).Trim());
            return id != null && !(id is System.DBNull);
        }

        /// <summary>
        /// Whether the record's Enable is decided by the administrator's rights rather than the page:
        /// an administrator who is not a system administrator and lacks the right "{columnType}审核"
        /// has new records (and copies) saved disabled.
        /// </summary>
        public static bool CheckManagerUsersDataInput(int oid, string action, string columnType, ref bool enable)
        {
            if (IsSystem || (oid > 0 && action != "copy") || OSession.Admin.PermissionIDS.Contains(columnType + "审核")) return false;
            enable = false;
            return true;
        }
    }
}
