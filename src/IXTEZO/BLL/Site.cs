using System.Data;

namespace IXTEZO.BLL
{
    /// <summary>站点 (the members the public site uses): looking up rows of category tables.</summary>
    public static partial class Site
    {
        /// <summary>The row with the ID, or null.</summary>
        public static DataRow GetColumnByID(DataTable table, int id)
        {
            DataRow[] rows = table.Select("ID = " + id);
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>The Title of the row with the ID, or an empty string.</summary>
        public static string GetColumnNameByID(DataTable table, int id)
        {
            return GetCellContentByID(table, id);
        }

        /// <summary>The Title of the row with the ID, or an empty string.</summary>
        public static string GetCellContentByID(DataTable table, int id)
        {
            DataRow row = GetColumnByID(table, id);
            return row == null ? string.Empty : row["Title"].ToString();
        }

        /// <summary>The row with the sid, or null.</summary>
        public static DataRow GetColumnBySID(DataTable table, string sid)
        {
            DataRow[] rows = table.Select("sid = '" + (sid ?? string.Empty).Replace("'", "''") + "'");
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>The top categories: those right under the root (ParentID 1).</summary>
        public static DataRow[] GetTopColumns(DataTable table)
        {
            return GetColumns(table, 1);
        }

        /// <summary>The categories right under the parent, in the table's order.</summary>
        public static DataRow[] GetColumns(DataTable table, int parentId)
        {
            return table.Select("ParentID = " + parentId);
        }

        /// <summary>男, 女 or 保密 for a UserSex of 1, 0 or anything else.</summary>
        public static string GetSexTitle(int sex)
        {
            return sex == 1 ? "男" : sex == 0 ? "女" : "保密";
        }
    }
}
