using System.Data;
using BlueCrystal.Data;

namespace FormDB
{
    /// <summary>自定义表单的数据访问: runs the custom-form pages' SQL on the site's database.</summary>
    public static class SQLHelp
    {
        public static DataTable GetDataTable(string sql)
        {
            return DbSession.Default.FromSql(sql).ToDataTable();
        }
    }
}
