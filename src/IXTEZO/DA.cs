using System.Data;
using BlueCrystal.Data;

namespace IXTEZO
{
    /// <summary>数据访问: the rows of given SQL.</summary>
    public static class DA
    {
        public static DataTable GetDataSetBySql(string sql)
        {
            return DbSession.Default.FromSql(sql).ToDataTable();
        }
    }
}
