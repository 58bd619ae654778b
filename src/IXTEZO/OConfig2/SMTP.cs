using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace IXTEZO.OConfig2
{
    /// <summary>
    /// 邮件与站点设置: the mail settings and the header and footer put around mails, kept in the
    /// application cache under keys starting CachePrefix.
    /// </summary>
    public static partial class SMTP
    {
        public const string CachePrefix = "OConfig2.SMTP.";

        /// <summary>Drops the cached mail header and footer, so the next mail reads them again.</summary>
        public static void ResetHeaderFooter()
        {
            List<string> keys = new List<string>();
            foreach (DictionaryEntry entry in HttpRuntime.Cache)
            {
                string key = entry.Key.ToString();
                if (key.StartsWith(CachePrefix)) keys.Add(key);
            }
            foreach (string key in keys) HttpRuntime.Cache.Remove(key);
        }
    }
}
