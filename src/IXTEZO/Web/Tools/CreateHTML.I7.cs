using System.Data;
using System.IO;
using System.Web.Hosting;
using BlueCrystal.Data;
using IXTEZO.Entities;
using NVelocity;
using NVEngine.Tools;

namespace IXTEZO.Web.Tools
{
    public static partial class CreateHTML
    {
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
    }
}
