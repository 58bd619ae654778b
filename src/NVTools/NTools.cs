using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Xml;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OConfig2;
using IXTEZO.Web.API;
using NVelocity;
using NVEngine.Tools;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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
            string file = NVEngine.NVTempHelp.MapPath(Path.ChangeExtension(tempPath, ".config"));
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
        /// Puts the page title and meta tags into the context: a category's (its PageTitle or
        /// Title, MetaKeyword, MetaDescription) when type and sid name one, a site page's
        /// (tbSitePage, by the request's path) for a page of no section; what is still missing comes
        /// from the site's global settings (SiteName, MetaKeyword, MetaDescription). Returns the
        /// category's row (null when there is none).
        /// </summary>
        public static DataRow SetColumnSeo(ColumnType? type, string sid, VelocityContext context, bool isMobile = false)
        {
            DataRow row = null;
            if (type != null && !string.IsNullOrEmpty(sid))
            {
                row = Tools.GetColumn(type.Value, sid);
                if (row != null)
                {
                    PutDefault(context, "pagetitle", Tools.GetNotNullOrEmpty(row["PageTitle"] as string, row["Title"] as string));
                    PutDefault(context, "meta_keywords", row["MetaKeyword"] as string);
                    PutDefault(context, "metaDesc", row["MetaDescription"] as string);
                }
                else if (isMobile)
                {
                    context.Put("error", "分类不存在");
                }
            }
            else if (type == null && HttpContext.Current != null)
            {
                string path = HttpContext.Current.Request.Url.AbsolutePath.ToLower();
                foreach (DataRow page in SitePage.Select("PageURL = '" + path.Replace("'", "''") + "'"))
                {
                    PutDefault(context, "pagetitle", page["PageTitle"] as string);
                    PutDefault(context, "meta_keywords", page["PageKeyword"] as string);
                    PutDefault(context, "metaDesc", page["PageDescription"] as string);
                }
            }
            PutDefault(context, "pagetitle", IXTEZO.OConfig.GlobalConfig.SiteName);
            PutDefault(context, "meta_keywords", NewTools.GetGlobal("MetaKeyword"));
            PutDefault(context, "metaDesc", NewTools.GetGlobal("MetaDescription"));
            return row;
        }

        /// <summary>单页: the enabled site pages (tbSitePage: PageURL, PageTitle, PageKeyword, PageDescription), kept until set to null.</summary>
        public static DataTable SitePage
        {
            get
            {
                DataTable table = HttpRuntime.Cache["NTools.SitePage"] as DataTable;
                if (table == null)
                {
                    table = DbSession.Default.From<tbSitePage>().Where(tbSitePage._.Enable == true).ToDataTable();
                    HttpRuntime.Cache.Insert("NTools.SitePage", table);
                }
                return table;
            }
            set
            {
                if (value == null) HttpRuntime.Cache.Remove("NTools.SitePage");
                else HttpRuntime.Cache.Insert("NTools.SitePage", value);
            }
        }

        /// <summary>A template's folder name: the section and a two-digit number, e.g. News01.</summary>
        private static string TempName(string type, string number)
        {
            int n;
            return type + (int.TryParse(number, out n) && n > 0 ? n.ToString().PadLeft(2, '0') : "01");
        }

        private static string TempFile(string folder, string name)
        {
            return PrivateSet.temppath + "/" + folder + "/" + name + "/index.html";
        }

        private static bool Exists(string path)
        {
            return File.Exists(NVEngine.NVTempHelp.MapPath(path));
        }

        /// <summary>
        /// A section's landing template: {temppath}/Index/{name}/index.html, name {Section}{NN} for a
        /// preview number when that template exists, else the section's app setting
        /// ({section}index, e.g. newsindex) when that template exists, else {Section}01.
        /// </summary>
        public static string GetIndexTempPath(ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string chosen = Tools.GetNotNullOrEmpty(NVEngine.Tools.NewTools.GetAppWebConfig(section.ToLower() + "index").Trim('/'), section + "01");
            string path = TempFile("Index", string.IsNullOrEmpty(preview) ? chosen : TempName(section, preview));
            return Exists(path) ? path : TempFile("Index", section + "01");
        }

        public static string GetColumnTempPath(string sid, ColumnType type)
        {
            return GetColumnTempPath(sid, type, string.Empty);
        }

        /// <summary>
        /// A category list's template: {temppath}/List/{name}/index.html, name {Section}{NN} for a
        /// preview number, else the desktop part of the category's TempPath (before
        /// AdminTools.Separate), else {Section}01.
        /// </summary>
        public static string GetColumnTempPath(string sid, ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string path = TempFile("List", TempName(section, preview));
            if (!string.IsNullOrEmpty(preview) && Exists(path))
            {
                return path;
            }
            DataRow row = string.IsNullOrEmpty(sid) ? null : Tools.GetColumn(type, sid);
            string own = row != null && row.Table.Columns.Contains("TempPath") ? row["TempPath"] as string : null;
            own = own == null ? null : IXTEZO.Utls.StringUtls.Split(own, IXTEZO.Admin.Tools.AdminTools.Separate)[0];
            if (!string.IsNullOrEmpty(own) && Exists(TempFile("List", own.Trim('/'))))
            {
                return TempFile("List", own.Trim('/'));
            }
            return TempFile("List", section + "01");
        }

        public static string GetOtherTempPath(string type, string name)
        {
            return GetOtherTempPath(type, "Other", name);
        }

        /// <summary>A template of another kind: {temppath}/{folder}/{name}/index.html, or {type}01's when that one is missing.</summary>
        public static string GetOtherTempPath(string type, string folder, string name)
        {
            string path = TempFile(folder, name);
            return Exists(path) ? path : TempFile(folder, type + "01");
        }

        /// <summary>The mobile site's template of another kind: {temppath}/Mobile/Other/{name}/index.html.</summary>
        public static string GetMobileOtherTempPath(string type, string name)
        {
            string path = NVEngine.NVTempHelp.MobileTempPath + "/Other/" + name + "/index.html";
            return Exists(path) ? path : NVEngine.NVTempHelp.MobileTempPath + "/Other/" + type + "01/index.html";
        }

        public static string GetOtherTempPathByIxtezoPreview(string preview, string type)
        {
            return GetOtherTempPathByIxtezoPreview(preview, type, false);
        }

        /// <summary>
        /// The template name of a page of another kind: {type}{NN} for a preview number, else the app
        /// setting {type}Temp (mobile: M{type}Temp), else {type}01.
        /// </summary>
        public static string GetOtherTempPathByIxtezoPreview(string preview, string type, bool isMobile)
        {
            int n;
            if (int.TryParse(preview, out n) && n > 0)
            {
                return TempName(type, preview);
            }
            return Tools.GetNotNullOrEmpty(NewTools.GetAppWebConfig((isMobile ? "M" : string.Empty) + type + "Temp"), type + "01");
        }

        /// <summary>A template named by its path: under the template folder unless the path already is.</summary>
        public static string GetTempPathByPath(string path)
        {
            path = "/" + path.Replace('\\', '/').TrimStart('~', '/');
            return path.StartsWith(PrivateSet.temppath + "/", StringComparison.OrdinalIgnoreCase) ? path : PrivateSet.temppath + path;
        }

        /// <summary>The fields a list selects: its template's option "fields", else all.</summary>
        public static string GetShowedFields(ColumnType type, string tempPath, string sid)
        {
            return Tools.GetNotNullOrEmpty(GetOther("fields", tempPath, sid), "*");
        }

        private static void PutDefault(VelocityContext context, string key, string value)
        {
            if (context.Get(key) == null && !string.IsNullOrEmpty(value))
            {
                context.Put(key, value);
            }
        }

        /// <summary>The field lists the list templates show, by column type (null: read again).</summary>
        public static Hashtable ShowedFields;

        private static string detailedPageTemp;

        /// <summary>The folder of the detail-page templates ({temppath}/DetailedTemp unless set; emptying it reads it again).</summary>
        public static string DetailedPageTemp
        {
            get { return string.IsNullOrEmpty(detailedPageTemp) ? PrivateSet.temppath + "/DetailedTemp" : detailedPageTemp; }
            set { detailedPageTemp = value; }
        }

        /// <summary>Empties what NTools keeps between requests.</summary>
        public static void Clear()
        {
            ShowedFields = null;
        }

        /// <summary>
        /// The templates of a type in a folder (each subfolder named {Type}{NN} holding an index page), for the
        /// template chooser: its name with a table of Name, Path (its index page) and Src (a picture in it whose
        /// name holds "small").
        /// The list is cached for a minute under the key.
        /// </summary>
        public static List<KeyValuePair<string, Hashtable>> GetTemps(string key, string folder, string type)
        {
            List<KeyValuePair<string, Hashtable>> list = IXTEZO.ComUtls.GetCache(key) as List<KeyValuePair<string, Hashtable>>;
            if (list != null) return list;
            list = new List<KeyValuePair<string, Hashtable>>();
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files.DirectoryExists(folder)) folder = files.GetDirectory(folder).VirtualPath.TrimEnd('/');
            string path = HostingEnvironment.MapPath(folder);
            if (Directory.Exists(path))
            {
                foreach (string dir in Directory.GetDirectories(path).OrderBy(d => d))
                {
                    string name = Path.GetFileName(dir);
                    if (!name.StartsWith(type, StringComparison.OrdinalIgnoreCase)) continue;
                    string index = Directory.GetFiles(dir, "index.*").FirstOrDefault();
                    if (index == null) continue;
                    string small = Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileName(f).ToLower().Contains("small"));
                    list.Add(new KeyValuePair<string, Hashtable>(name, new Hashtable
                    {
                        { "Name", name }, { "Type", type }, { "Path", folder + "/" + name + "/" + Path.GetFileName(index) },
                        { "Src", small == null ? string.Empty : folder + "/" + name + "/" + Path.GetFileName(small) }
                    }));
                }
            }
            IXTEZO.ComUtls.AddCache(key, list, System.DateTime.Now.AddMinutes(1));
            return list;
        }

        /// <summary>
        /// The template market's type for a template page of a column type: the type's name (news, product, ...),
        /// with "mobile" before it for the mobile pages and "index" or "detail" after it for centre and detail pages.
        /// </summary>
        public static void GetTemplateByPage(string page, IXTEZO.Web.API.ColumnType type, int level, ref string types)
        {
            page = (page ?? string.Empty).ToLower();
            string name = type.ToString().ToLower();
            if (page.EndsWith("indextemps")) name += "index";
            else if (page.EndsWith("detailedpagetemps")) name += "detail";
            types = (page.StartsWith("mobile") ? "mobile" : string.Empty) + name;
        }

        /// <summary>
        /// 手机版中心页模板: {temppath}/Mobile/Index/{Section}{NN}/index.html, NN the preview number
        /// when that template exists, else 01.
        /// </summary>
        public static string GetMobileIndexTempPath(ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string path = TempFile("Mobile/Index", TempName(section, preview));
            return Exists(path) ? path : TempFile("Mobile/Index", section + "01");
        }

        /// <summary>
        /// 手机版列表页模板: {temppath}/Mobile/List/{name}/index.html, name {Section}{NN} for a
        /// preview number, else the mobile part of the category's TempPath (after
        /// AdminTools.Separate), else {Section}01.
        /// </summary>
        public static string GetMobileColumnTempPath(string sid, ColumnType type, string preview)
        {
            string section = Tools.GetSection(type).ToString();
            string path = TempFile("Mobile/List", TempName(section, preview));
            if (!string.IsNullOrEmpty(preview) && Exists(path))
            {
                return path;
            }
            DataRow row = string.IsNullOrEmpty(sid) ? null : Tools.GetColumn(type, sid);
            string own = row != null && row.Table.Columns.Contains("TempPath") ? row["TempPath"] as string : null;
            int at = own == null ? -1 : own.IndexOf(IXTEZO.Admin.Tools.AdminTools.Separate);
            string mobile = at < 0 ? null : TempFile("Mobile/List", own.Substring(at + IXTEZO.Admin.Tools.AdminTools.Separate.Length).Trim('/'));
            return mobile != null && Exists(mobile) ? mobile : TempFile("Mobile/List", section + "01");
        }
    }
}
