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

        /// <summary>Logs an action of the signed-in administrator on a record: "删除“name”" (with the row count when showCount), and the record's id.</summary>
        public static void InsertLog(string columnName, string name, bool showCount, int count, BasePage.RequestActions action, int id)
        {
            BLL.Admin.InsertLog(columnName, OSession.Admin.Username,
                BasePage.ActionText(action) + "“" + name + "”" + (showCount ? "，影响" + count + "条记录" : string.Empty) + "(ID:" + id + ")");
        }

    }
}
