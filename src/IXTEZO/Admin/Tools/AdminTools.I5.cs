using System.Web;

namespace IXTEZO.Admin.Tools
{
    public static partial class AdminTools
    {
        /// <summary>Drops a cached value (of type T) by its key.</summary>
        public static void RemoveCache<T>(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
