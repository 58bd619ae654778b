using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using IXTEZO.Web.API;

/// <summary>
/// 栏目工具: category trees of a section, their list URLs and the attribute filter of a list.
/// </summary>
public static partial class MyTool
{
    /// <summary>A section's enabled categories (VW_{Section}Column) in sid order: ID, sid, title, ParentID, isCommend, ReName and the rest.</summary>
    public static DataTable GetColumnTreeByColumnType(ColumnType type)
    {
        return BlueCrystal.Data.DbSession.Default.FromSql(string.Format("SELECT * FROM [VW_{0}Column] WHERE [Enable] = 1 ORDER BY [sid] ASC", NVTools.Tools.GetSection(type))).ToDataTable();
    }

    /// <summary>The categories right under the parent.</summary>
    public static DataView GetColumnDataView(DataTable table, int parentId)
    {
        return new DataView(table, "ParentID = " + parentId, string.Empty, DataViewRowState.CurrentRows);
    }

    /// <summary>A config of parts: "$$" separates the groups, "||" the parts of a group.</summary>
    public static string[][] GetArrayByString(string config)
    {
        string[] groups = IXTEZO.Utls.StringUtls.Split(config, "$$");
        string[][] result = new string[groups.Length][];
        for (int i = 0; i < groups.Length; i++)
        {
            result[i] = IXTEZO.Utls.StringUtls.Split(groups[i], "||");
        }
        return result;
    }

    /// <summary>The list URL of a category row.</summary>
    public static string GetColumnURL(DataRow row, ColumnType type)
    {
        return SysCommon.GetColumnURL(Cell(row.Table, row, "Directory"), Cell(row.Table, row, "URL"), Cell(row.Table, row, "sid"), Cell(row.Table, row, "ExpandURL"), type);
    }

    public static string GetColumnURL(DataRowView row, ColumnType type)
    {
        return GetColumnURL(row.Row, type);
    }

    private static string Cell(DataTable table, DataRow row, string column)
    {
        return table.Columns.Contains(column) ? row[column].ToString() : string.Empty;
    }

    /// <summary>
    /// Adds the attribute filter of a list to its where: attr holds entries "id||value" separated
    /// by "$$" (the form items keep their Attribute in, "$$id||value$$"); an item must have each.
    /// </summary>
    public static string GetSqlWhere(string sqlwhere, string attr, bool isProduct)
    {
        StringBuilder where = new StringBuilder();
        foreach (string entry in IXTEZO.Utls.StringUtls.Split(attr, "$$"))
        {
            string[] pair = IXTEZO.Utls.StringUtls.Split(entry, "||");
            if (pair.Length != 2 || !Regex.IsMatch(pair[0], @"^\d+$") || pair[1].Length == 0)
            {
                continue;
            }
            string pattern = ("$$" + pair[0] + "||" + pair[1] + "$$").Replace("'", "''");
            where.AppendFormat(" AND [Attribute] LIKE '%{0}%'", pattern);
        }
        if (where.Length == 0)
        {
            return sqlwhere;
        }
        return string.IsNullOrEmpty(sqlwhere) ? where.ToString().Substring(5) : sqlwhere + where;
    }

    /// <summary>Drops the cached category and attribute tables (OCache.*) the trees and filters are built from.</summary>
    public static void Clear()
    {
        NVEngine.Tools.NewTools.ClearCache("OCache.");
    }

    /// <summary>The site's address as this request reached it (scheme, host and port).</summary>
    public static string GetCurSiteDomain()
    {
        return IXTEZO.BLL.Mem.GetCurSiteDomain();
    }
}
