using System.Data;

namespace IXTEZO.Admin.Tools
{
    /// <summary>后台工具 (keyword and tag pickers): typed application-cache entries and filtered views.</summary>
    public static partial class AdminTools
    {
        public static T GetCache<T>(string key) where T : class
        {
            return ComUtls.GetCache(key) as T;
        }

        public static void AddCache(string key, object value)
        {
            ComUtls.AddCache(key, value);
        }

        /// <summary>The rows of the table that pass the row filter, in the table's order.</summary>
        public static DataView GetColumnDataView(DataTable dt, string rowFilter)
        {
            return new DataView(dt, rowFilter, string.Empty, DataViewRowState.CurrentRows);
        }
    }
}
