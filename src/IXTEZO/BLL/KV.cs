using System;
using System.Collections.Generic;

namespace IXTEZO.BLL
{
    /// <summary>
    /// 键值对: reads a text of items joined by one separator, each a key and value joined by the other
    /// (e.g. a product's CustomerFields "EnablePackage||true$$PackagePrice||99").
    /// </summary>
    public class KV
    {
        private readonly Dictionary<string, string> items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public KV(string itemSeparator, string valueSeparator, string text)
        {
            foreach (string item in (text ?? string.Empty).Split(new[] { itemSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = item.Split(new[] { valueSeparator }, 2, StringSplitOptions.None);
                items[kv[0]] = kv.Length > 1 ? kv[1] : string.Empty;
            }
        }

        /// <summary>The value of the key; empty when it is missing.</summary>
        public string GetValue(string key)
        {
            string v;
            return items.TryGetValue(key, out v) ? v : string.Empty;
        }
    }
}
