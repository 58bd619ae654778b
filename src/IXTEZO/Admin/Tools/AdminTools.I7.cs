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
    }
}
