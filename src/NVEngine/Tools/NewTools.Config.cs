/*
 * Reads and writes appSettings entries of the site's Web.config as XML, and keeps the parsed
 * key/value pairs in a process-wide cache guarded by one lock. GetAppWebConfig parses the file
 * again when caching is not asked for, when nothing is cached, or when the file's last-write time
 * differs from the stamp taken at the last parse. SetAppWebConfig edits the file under the same
 * lock and then clears the cache, so the next read parses it again. When no hosted path is
 * available, reads go to ConfigurationManager instead. Base64ToString is a separate helper that
 * turns malformed input into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web.Hosting;
using System.Xml;

namespace NVEngine.Tools
{
    public static partial class NewTools
    {
        /// <summary>
        /// One lock for reading, reloading and writing, so appSettings and appSettingsStamp always
        /// change together.
        /// </summary>
        private static readonly object ConfigLock = new object();
        /// <summary>
        /// Null before the first read and after every write; either case forces a parse.
        /// </summary>
        private static Dictionary<string, string> appSettings;
        private static DateTime appSettingsStamp;

        /// <summary>
        /// The app setting (appSettings of Web.config, an empty string when it is not set). The
        /// settings are read from the file again whenever it has changed since they were read;
        /// with cached false, in any case.
        /// </summary>
        public static string GetAppWebConfig(string key, bool cached)
        {
            string path = WebConfigPath;
            if (path == null) return ConfigurationManager.AppSettings[key] ?? string.Empty;
            lock (ConfigLock)
            {
                // The stamp is taken before parsing, so an edit landing during the parse leaves an
                // older stamp and makes the next call reload.
                DateTime stamp = File.GetLastWriteTimeUtc(path);
                // Example: with cached true, two calls with no edit in between parse the file
                // once; with cached false, every call parses it.
                if (!cached || appSettings == null || stamp != appSettingsStamp)
                {
                    Dictionary<string, string> read = new Dictionary<string, string>();
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    // A repeated key keeps the value of its last add element.
                    foreach (XmlNode node in doc.SelectNodes("/configuration/appSettings/add"))
                    {
                        XmlElement add = node as XmlElement;
                        if (add != null) read[add.GetAttribute("key")] = add.GetAttribute("value");
                    }
                    appSettings = read;
                    appSettingsStamp = stamp;
                }
                string value;
                // A missing key gives an empty string, as the ConfigurationManager branch does, so
                // unset and empty look the same to callers.
                return appSettings.TryGetValue(key, out value) ? value : string.Empty;
            }
        }

        /// <summary>
        /// Writes the app setting into Web.config (adding it when it is missing). The file is
        /// written only when the value changes, and is read again by GetAppWebConfig.
        /// </summary>
        public static void SetAppWebConfig(string key, string value)
        {
            value = value ?? string.Empty;
            lock (ConfigLock)
            {
                XmlDocument doc = new XmlDocument();
                // Keeps the existing indentation and line breaks when the document is saved back.
                doc.PreserveWhitespace = true;
                doc.Load(WebConfigPath);
                XmlElement add = FindSetting(doc, key);
                // An unchanged value returns before saving, so the file and the cache stay as they
                // are.
                if (add != null && add.GetAttribute("value") == value) return;
                if (add == null)
                {
                    XmlNode settings = doc.SelectSingleNode("/configuration/appSettings");
                    if (settings == null)
                    {
                        settings = doc.CreateElement("appSettings");
                        // A newly created appSettings section is placed first under the root
                        // element.
                        doc.DocumentElement.PrependChild(settings);
                    }
                    add = doc.CreateElement("add");
                    add.SetAttribute("key", key);
                    XmlNode last = settings.LastChild;
                    // With trailing whitespace before the closing tag, the new element goes ahead
                    // of it, after a copy of that whitespace plus two spaces; for example "\n  "
                    // becomes "\n    ", one level deeper than the closing tag.
                    if (last != null && last.NodeType == XmlNodeType.Whitespace)
                    {
                        settings.InsertBefore(doc.CreateWhitespace(last.Value + "  "), last);
                        settings.InsertBefore(add, last);
                    }
                    else
                    {
                        settings.AppendChild(add);
                    }
                }
                add.SetAttribute("value", value);
                // The save runs inside the delegate handed to WebConfigReload.Written.
                IXTEZO.Web.WebConfigReload.Written(() =>
                {
                    // UTF8Encoding(false) writes the file without a byte order mark.
                    using (XmlWriter writer = XmlWriter.Create(WebConfigPath, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                    {
                        doc.Save(writer);
                    }
                });
                // Clearing the cache forces a parse on the next read, even if the file's write
                // time reads the same.
                appSettings = null;
            }
        }

        /// <summary>The UTF-8 text of Base64; an empty string when it is not Base64.</summary>
        public static string Base64ToString(string base64)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? string.Empty));
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        private static string WebConfigPath
        {
            // Maps to the Web.config at the application root; this is null when no hosting
            // environment is present.
            get { return HostingEnvironment.MapPath("~/Web.config"); }
        }

        private static XmlElement FindSetting(XmlDocument doc, string key)
        {
            // Returns the first add element whose key matches, or null.
            foreach (XmlNode node in doc.SelectNodes("/configuration/appSettings/add"))
            {
                XmlElement add = node as XmlElement;
                if (add != null && add.GetAttribute("key") == key) return add;
            }
            return null;
        }
    }
}
