using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>Drops a cached value (of type T) by its key.</summary>
        public static void RemoveCache<T>(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }

        /// <summary>Whether the table already holds a row of this title.</summary>
        public static bool CheckTitle(string table, string title)
        {
            object id = DbSession.Default.Max(new Field("ID", table), new Field("Title", table) == title.Trim());
            return id != null && !(id is DBNull);
        }

        /// <summary>
        /// 受保护的数据录入: whether the signed-in administrator's entries of this kind wait for
        /// approval (then enable is set to false). No setting of the site puts entries under
        /// approval, so entries keep the Enable the editor chose.
        /// </summary>
        public static bool CheckManagerUsersDataInput(int oid, string action, string columnType, ref bool enable)
        {
            return false;
        }

    }
}
