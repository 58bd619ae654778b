using System;
using System.Reflection;
using BlueCrystal.Data;
using IXTEZO.Web.UI;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>The job category editor asks for its categories by their table name.</summary>
        static AdminTools()
        {
            ColumnViews["tbjobcolumn"] = "VW_JobColumn";
        }

        /// <summary>Drops the cache entry of the key (a T kept in the application cache).</summary>
        public static void RemoveCache<T>(string key)
        {
            ComUtls.RemoveCache(key);
        }

        /// <summary>Logs an action of the signed-in administrator on a record: "删除“name”" (with the row count when showCount), and the record's id.</summary>
        public static void InsertLog(string columnName, string name, bool showCount, int count, BasePage.RequestActions action, int id)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username,
                BasePage.ActionText(action) + "“" + name + "”" + (showCount ? "，影响" + count + "条记录" : string.Empty) + "(ID:" + id + ")");
        }

        /// <summary>Whether the table (an IXTEZO.Entities table) already has a row of this title.</summary>
        public static bool CheckTitle(string tableName, string title)
        {
            Type entity = typeof(IXTEZO.Entities.tbAgent).Assembly.GetType("IXTEZO.Entities." + tableName, true, true);
            MethodInfo count = typeof(DbSession).GetMethod("Count", new[] { typeof(WhereClip) }).MakeGenericMethod(entity);
            return (int)count.Invoke(DbSession.Default, new object[] { new Field("Title", entity.Name) == (title ?? string.Empty).Trim() }) > 0;
        }

        /// <summary>
        /// 判断用户增加的数据是否需要操作员审核: what an administrator who is not a system
        /// administrator adds (a new record or a copy) waits for review, disabled; true when it
        /// decided enable.
        /// </summary>
        public static bool CheckManagerUsersDataInput(int oid, string action, string kind, ref bool enable)
        {
            if (IsSystem || (oid > 0 && action != "copy")) return false;
            enable = false;
            return true;
        }
    }
}
