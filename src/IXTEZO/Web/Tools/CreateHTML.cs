using System.IO;
using System.Web;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;
using NVEngine.Tools;
using System.Data;
using System.Text;
using IXTEZO.Utls;
using System.Reflection;

namespace IXTEZO.Web.Tools
{
    /// <summary>
    /// 生成静态页 (the members the template preview uses): Write*Html renders an item with the
    /// detail template named by its DetaiPageURL ({temppath}/DetailedTemp/{name}/index.html), saves
    /// the page as {htmlPath}{fileName}.html and writes it as the answer.
    /// </summary>
    public static partial class CreateHTML
    {
        public static void WriteAgentHtml(VW_Agent model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteNewsHtml(VW_News model, string htmlPath, string resourcePath, string fileName, out string jsCss)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
            jsCss = NVTools.Tools.GetStyles(false) + NVTools.Tools.GetScripts(false);
        }

        public static void WriteProductHtml(VW_Product model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteProjectHtml(VW_Project model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        public static void WriteHelpHtml(VW_Help model, string htmlPath, string resourcePath, string fileName)
        {
            WritePreviewHtml(model, model.Title, model.DetaiPageURL, IXTEZO.OConfig2.PrivateSet.temppath, htmlPath, fileName);
        }

        /// <summary>Renders the item (thisobj) with the detail template named first in detailName, under tempRoot.</summary>
        internal static void WritePreviewHtml(Entity model, string title, string detailName, string tempRoot, string htmlPath, string fileName)
        {
            string name = IXTEZO.Utls.StringUtls.Split(detailName ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate)[0];
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", model);
            context.Put("pagetitle", title);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(tempRoot + "/DetailedTemp/" + name + "/index.html", context);
            string folder = HostingEnvironment.MapPath(htmlPath);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, fileName + ".html"), html);
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write(html);
        }

        public static void CreateNewsHtml(int id, string fileName)
        {
            SaveHtml<tbNews>(DbSession.Default.From<VW_News>().Where(VW_News._.ID == id).ToDataTable(), false, IXTEZO.OConfig.Common.NewsHtmlTargetPath, fileName);
        }

        public static void CreateHelpHtml(int id, string fileName)
        {
            SaveHtml<tbHelp>(DbSession.Default.From<VW_Help>().Where(VW_Help._.ID == id).ToDataTable(), false, IXTEZO.OConfig.Common.HelpHtmlTargetPath, fileName);
        }

        /// <summary>
        /// Renders the article (its row of VW_News or VW_Help in dt, thisobj) with the detail template
        /// named first in its DetaiPageURL (PC, then mobile, joined by AdminTools.Separate), saves it
        /// under its category's folder (else defaultDirectory) as {fileName}.html (the ID without a
        /// name) and keeps the address in FirstPage of table T; the mobile page with the second
        /// template, from the mobile templates, under /Mobile, kept in MobilePage. Nothing is written
        /// when the article names no template or its template does not exist.
        /// </summary>
        internal static void SaveHtml<T>(DataTable dt, bool mobile, string defaultDirectory, string fileName) where T : Entity
        {
            if (dt.Rows.Count == 0) return;
            DataRow item = dt.Rows[0];
            fileName = PageName(fileName);
            string[] names = IXTEZO.Utls.StringUtls.Split(item["DetaiPageURL"] as string ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate);
            string name = names.Length > (mobile ? 1 : 0) ? names[mobile ? 1 : 0].Trim() : string.Empty;
            string template = (mobile ? NVEngine.NVTempHelp.MobileTempPath : IXTEZO.OConfig2.PrivateSet.temppath) + "/DetailedTemp/" + name + "/index.html";
            if (name.Length == 0 || !File.Exists(HostingEnvironment.MapPath(template))) return;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", item);
            context.Put("pagetitle", item["Title"]);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(template, context);
            string folder = (mobile ? "/Mobile/" : "/") + NewTools.GetNotNullOrEmpty(item["Directory"] as string, defaultDirectory).Trim('/', ' ') + "/";
            string page = folder.Replace("//", "/") + (string.IsNullOrEmpty(fileName) ? item["ID"].ToString() : fileName.Trim()) + ".html";
            Directory.CreateDirectory(HostingEnvironment.MapPath(folder.Replace("//", "/")));
            File.WriteAllText(HostingEnvironment.MapPath(page), html);
            DbSession.Default.Update<T>(new Field(mobile ? "MobilePage" : "FirstPage", typeof(T).Name), page, new Field("ID", typeof(T).Name) == item["ID"]);
        }

        /// <summary>
        /// Writes the product's static page {category Directory}{fileName}.html with its detail
        /// template and keeps the address in FirstPage; without a file name no page is written.
        /// </summary>
        public static void CreateProductHtml(int id, string fileName)
        {
            CreateItemHtml<tbProduct>(DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == id).ToDataTable(), fileName, null, false, "Product01");
        }

        /// <summary>As CreateProductHtml, for a project (its category in tbProjectColumn).</summary>
        public static void CreateProjectHtml(int id, string fileName)
        {
            CreateItemHtml<tbProject>(DbSession.Default.From<VW_Project>().Where(VW_Project._.ID == id).ToDataTable(), fileName, null, false, "Project01");
        }

        /// <summary>
        /// Renders the product or project (its row of VW_Product or VW_Project in dt, thisobj) with
        /// the detail template named first in its DetaiPageURL (defaultName when none; the template
        /// modelName where there is one), saves it as {category Directory}{fileName}.html and keeps
        /// the address in FirstPage of table T; the mobile page with the mobile templates under
        /// /Mobile, kept in MobilePage. Without a category, a file name or the template nothing is written.
        /// </summary>
        internal static void CreateItemHtml<T>(DataTable dt, string fileName, string modelName, bool mobile, string defaultName) where T : Entity
        {
            if (dt.Rows.Count == 0 || dt.Rows[0]["sid"] is System.DBNull || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            DataRow item = dt.Rows[0];
            fileName = PageName(fileName);
            string root = (mobile ? NVEngine.NVTempHelp.MobileTempPath : IXTEZO.OConfig2.PrivateSet.temppath) + "/DetailedTemp/";
            string[] names = IXTEZO.Utls.StringUtls.Split(item["DetaiPageURL"] as string ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate);
            string template = root + (names.Length > 0 && names[0].Length > 0 ? names[0] : defaultName) + "/index.html";
            if (!string.IsNullOrEmpty(modelName) && File.Exists(HostingEnvironment.MapPath(root + modelName + "/index.html"))) template = root + modelName + "/index.html";
            if (!File.Exists(HostingEnvironment.MapPath(template))) return;
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", item);
            context.Put("pagetitle", item["Title"]);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(template, context);
            string url = "/" + ((mobile ? "Mobile/" : string.Empty) + item["Directory"].ToString().Trim('/')).Trim('/') + "/";
            url = url == "//" ? "/" : url;
            string path = HostingEnvironment.MapPath(url);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, fileName + ".html"), html);
            DbSession.Default.Update<T>(new Field(mobile ? "MobilePage" : "FirstPage", typeof(T).Name), url + fileName + ".html", new Field("ID", typeof(T).Name) == item["ID"]);
        }

        /// <summary>生成下载静态页: writes the download's page and keeps its path in tbDownload.FirstPage.</summary>
        public static void CreateDownloadHtml(int id, string fileName)
        {
            DataTable dt = DbSession.Default.From<VW_Download>().Where(VW_Download._.ID == id).ToDataTable();
            if (dt.Rows.Count == 0) return;
            string page = WriteStaticHtml(dt.Rows[0], 0, "Download01", IXTEZO.OConfig2.PrivateSet.temppath, string.Empty, "DownloadHtmlTargetPath", fileName);
            DbSession.Default.Update<tbDownload>(tbDownload._.FirstPage, page, tbDownload._.ID == id);
        }

        /// <summary>生成招商加盟静态页: writes the article's page and keeps its path in tbAgent.FirstPage.</summary>
        public static void CreateAgentHtml(int id, string fileName)
        {
            DataTable dt = DbSession.Default.From<VW_Agent>().Where(VW_Agent._.ID == id).ToDataTable();
            if (dt.Rows.Count == 0) return;
            string page = WriteStaticHtml(dt.Rows[0], 0, "Agent01", IXTEZO.OConfig2.PrivateSet.temppath, string.Empty, "AgentHtmlTargetPath", fileName);
            DbSession.Default.Update<tbAgent>(tbAgent._.FirstPage, page, tbAgent._.ID == id);
        }

        /// <summary>
        /// Renders the item (thisobj) with its detail template (part <paramref name="part"/> of
        /// DetaiPageURL, desktop|mobile; defaultTemp when empty) into {Directory}{fileName}.html
        /// (the category's folder, else the app setting dirSetting, else /html/, after prefix; the
        /// item's ID when no file name is given) and returns that page's path.
        /// </summary>
        internal static string WriteStaticHtml(DataRow item, int part, string defaultTemp, string tempRoot, string prefix, string dirSetting, string fileName)
        {
            fileName = PageName(fileName);
            string[] names = IXTEZO.Utls.StringUtls.Split(item["DetaiPageURL"] as string ?? string.Empty, IXTEZO.Admin.Tools.AdminTools.Separate);
            string temp = NewTools.GetNotNullOrEmpty(names.Length > part ? names[part] : string.Empty, defaultTemp);
            string folder = NewTools.GetNotNullOrEmpty(item["Directory"] as string, NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig(dirSetting), "/html/"));
            folder = prefix + "/" + folder.Trim('/', '\\') + "/";
            string page = folder + NewTools.GetNotNullOrEmpty((fileName ?? string.Empty).Trim(), item["ID"].ToString()) + ".html";
            VelocityContext context = new VelocityContext();
            context.Put("thisobj", item);
            context.Put("pagetitle", item["Title"]);
            string html = NVEngine.NVTempHelp.GetHtmlByTemp(tempRoot + "/DetailedTemp/" + temp + "/index.html", context);
            Directory.CreateDirectory(HostingEnvironment.MapPath(folder));
            File.WriteAllText(HostingEnvironment.MapPath(page), html);
            return page;
        }

        /// <summary>生成在线文档: writes the back end's online document (app setting "document") to {IsOut}document.html.</summary>
        public static void CreateDocument()
        {
            string folder = NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("IsOut"), "/Manager/");
            VirtualPathProvider files = HostingEnvironment.VirtualPathProvider;
            if (files != null && files.DirectoryExists(folder)) folder = files.GetDirectory(folder).VirtualPath;
            File.WriteAllText(IOUtls.GetMapPath(VirtualPathUtility.AppendTrailingSlash(folder) + "document.html"), NewTools.GetAppWebConfig("document"), Encoding.UTF8);
            ComUtls.RemoveCache("ShowDocument");
        }

        /// <summary>生成网站地图: writes the site map page (template Common.SiteMapTemplatePath) to Common.SiteMapHtmlTargetPath.</summary>
        public static void CreateSiteMapHtml()
        {
            WriteSiteMap(OConfig.Common.SiteMapTemplatePath, OConfig.Common.SiteMapHtmlTargetPath, false);
        }

        /// <summary>生成网站地图XML: writes the sitemaps.org file (template Common.SiteMapTemplateXMLPath) beside the page, as .xml.</summary>
        public static void CreateSiteMapXML()
        {
            WriteSiteMap(OConfig.Common.SiteMapTemplateXMLPath, System.IO.Path.ChangeExtension(OConfig.Common.SiteMapHtmlTargetPath, ".xml"), false);
        }

        /// <summary>
        /// Renders the site map template with the enabled site-map categories ($columns, by SID), their
        /// enabled entries ($maps, by OrderID; mobile pages link MURL), the site's address ($domain) and
        /// $mobile, and writes it to the virtual path.
        /// </summary>
        internal static void WriteSiteMap(string template, string target, bool mobile)
        {
            VelocityContext context = new VelocityContext();
            context.Put("columns", DbSession.Default.FromSql("SELECT * FROM VW_SiteMapColumn WHERE Enable = 1 ORDER BY sid").ToDataTable());
            context.Put("maps", DbSession.Default.FromSql("SELECT * FROM VW_SiteMap WHERE Enable = 1 ORDER BY OrderID, ID").ToDataTable());
            context.Put("domain", OConfig.Common.SiteDomain);
            context.Put("mobile", mobile);
            IOUtls.WriteFile(target, NVEngine.NVTempHelp.GetHtmlByTemp(template, context));
        }

        /// <summary>
        /// The page's file name as the editors give it, without folder and ".html": the mobile
        /// editors pass FirstPage ("/html/news/12.html") or its last part ("12.html").
        /// </summary>
        internal static string PageName(string fileName)
        {
            if (fileName == null) return null;
            string name = fileName.Trim().Substring(fileName.Trim().LastIndexOf('/') + 1);
            return name.EndsWith(".html") ? name.Substring(0, name.Length - 5) : name;
        }

        /// <summary>The entity as a row of a one-row table, a column per public property.</summary>
        public static DataRow FillDataRow(BlueCrystal.Data.Entity entity)
        {
            DataTable dt = new DataTable();
            foreach (PropertyInfo p in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                System.Type t = System.Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                dt.Columns.Add(p.Name, t);
            }
            DataRow row = dt.NewRow();
            foreach (DataColumn c in dt.Columns)
            {
                object v = entity.GetType().GetProperty(c.ColumnName).GetValue(entity, null);
                row[c] = v ?? System.DBNull.Value;
            }
            dt.Rows.Add(row);
            return row;
        }
    }
}
