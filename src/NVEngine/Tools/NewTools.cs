using System.Configuration;
using BlueCrystal.Data;
using IXTEZO.Entities;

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
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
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
    }
}
