using System.Data;
using System.IO;
using System.Web.Hosting;
using System.Xml;
using IXTEZO.Web.API;
using NVelocity;
using NVEngine.Tools;

namespace NVTools
{
    /// <summary>
    /// 模板路径与SEO: which template file a page renders, the options kept beside it, and the
    /// title and meta tags put into its context.
    /// </summary>
    public static partial class NTools
    {
        /// <summary>
        /// The template of a template folder: index.html in it, or {preview}.html when a preview
        /// template of that name is there.
        /// </summary>
        public static string GetTempPath(string folder, string preview = "")
        {
            folder = folder.TrimEnd('/') + "/";
            if (!string.IsNullOrEmpty(preview) && File.Exists(HostingEnvironment.MapPath(folder + preview + ".html")))
            {
                return folder + preview + ".html";
            }
            return folder + "index.html";
        }

        /// <summary>
        /// A template option: the value of key in the options file beside the template
        /// ({template}.config, entries &lt;add key="" value="" sid=""/&gt;). An entry for the
        /// category sid wins over one without sid; a missing option is an empty string.
        /// </summary>
        public static string GetOther(string key, string tempPath, string sid)
        {
            string file = HostingEnvironment.MapPath(Path.ChangeExtension(tempPath, ".config"));
            if (!File.Exists(file))
            {
                return string.Empty;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            string value = string.Empty;
            foreach (XmlElement add in doc.GetElementsByTagName("add"))
            {
                if (add.GetAttribute("key") != key)
                {
                    continue;
                }
                string entrySid = add.GetAttribute("sid");
                if (entrySid.Length > 0 && entrySid == sid)
                {
                    return add.GetAttribute("value");
                }
                if (entrySid.Length == 0)
                {
                    value = add.GetAttribute("value");
                }
            }
            return value;
        }

        /// <summary>
        /// Puts the page title and meta tags into the context: those the page has not put itself
        /// come from the site's global settings (SiteName, MetaKeyword, MetaDescription).
        /// Returns the category's row (none for the site as a whole).
        /// </summary>
        public static DataRow SetColumnSeo(ColumnType? type, string sid, VelocityContext context, bool isMobile = false)
        {
            PutDefault(context, "pagetitle", IXTEZO.OConfig.GlobalConfig.SiteName);
            PutDefault(context, "meta_keywords", NewTools.GetGlobal("MetaKeyword"));
            PutDefault(context, "metaDesc", NewTools.GetGlobal("MetaDescription"));
            return null;
        }

        private static void PutDefault(VelocityContext context, string key, string value)
        {
            if (context.Get(key) == null)
            {
                context.Put(key, value);
            }
        }
    }
}
