using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>Drops every entry of the application cache whose key holds the name.</summary>
        public static void ClearCache(string name)
        {
            List<string> keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                if (entry.Key.ToString().Contains(name)) keys.Add(entry.Key.ToString());
            }
            foreach (string key in keys)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }
    
    }
}
