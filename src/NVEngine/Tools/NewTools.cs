using System.Configuration;
using BlueCrystal.Data;
using IXTEZO.Entities;
using System.Collections;
using System.Collections.Generic;
using System.Web;

namespace NVEngine.Tools
{
    /// <summary>
    /// 站点工具: the site's app settings (appSettings of Web.config) and global settings (table tbGlobal).
    /// </summary>
    public static partial class NewTools
    {
        /// <summary>The app setting, or an empty string when it is not set.</summary>
        public static string GetAppWebConfig(string key)
        {
            return GetAppWebConfig(key, true);
        }

        /// <summary>The global setting, or an empty string when it is not set.</summary>
        public static string GetGlobal(string key)
        {
            tbGlobal setting = DbSession.Default.From<tbGlobal>().Where(tbGlobal._.Name == key).ToFirst();
            return setting == null || setting.Value == null ? string.Empty : setting.Value;
        }

        public static string GetNotNullOrEmpty(string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>A file's name without its folder and extension: the name a script or style is added under.</summary>
        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileNameWithoutExtension((path ?? string.Empty).Split('?')[0]);
        }

        /// <summary>The same as NVTools.Tools.GetScripts.</summary>
        public static string GetScripts(bool clear)
        {
            return NVTools.Tools.GetScripts(clear);
        }

        /// <summary>The same as NVTools.Tools.GetStyles.</summary>
        public static string GetStyles(bool clear)
        {
            return NVTools.Tools.GetStyles(clear);
        }

        /// <summary>手机版设置: a setting of the mobile site (as IXTEZO.Mobile.MobileConfig reads them).</summary>
        public static string GetMobileGlobal(string key)
        {
            return IXTEZO.Mobile.MobileConfig.GetConfig(key);
        }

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

        /// <summary>Writes a global setting (table tbGlobal), adding its row when it is missing.</summary>
        public static void SaveGlobal(string key, object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            if (DbSession.Default.Update<tbGlobal>(tbGlobal._.Value, text, tbGlobal._.Name == key) == 0)
            {
                DbSession.Default.Save(new tbGlobal { Name = key, Value = text });
            }
        }
    }
}
