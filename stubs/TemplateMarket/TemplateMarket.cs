// Stand-in for the vendor's template market web service (WebService.TemplateMarket), which cannot
// be reached here. It serves the templates of a folder on this machine, named by the app setting
// TemplateMarketFolder (a virtual path of the site, default ~/App_Data/TemplateMarket):
//   {folder}/{types}/{category}/{ID}_{title}.html  (the category folders are the market's columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Hosting;

namespace WebService
{
    public class TemplateMarket
    {
        private string Folder(string types)
        {
            string folder = ConfigurationManager.AppSettings["TemplateMarketFolder"];
            if (string.IsNullOrEmpty(folder)) folder = "~/App_Data/TemplateMarket";
            return Path.Combine(folder.StartsWith("~") || folder.StartsWith("/") ? HostingEnvironment.MapPath(folder) : folder, types ?? string.Empty);
        }

        private string[] Categories(string types)
        {
            string folder = Folder(types);
            return Directory.Exists(folder) ? Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.Ordinal).ToArray() : new string[0];
        }

        /// <summary>The market's columns of the type: the root (SID 0001) and its category folders (0001,000N).</summary>
        public DataTable GetTempColumnBySID(string sid, string types)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("ReName", typeof(string));
            dt.Columns.Add("SID", typeof(string));
            dt.Rows.Add(1, "模版根目录", "0001");
            string[] categories = Categories(types);
            for (int i = 0; i < categories.Length; i++)
                dt.Rows.Add(i + 2, "├ " + Path.GetFileName(categories[i]), "0001," + (i + 2).ToString("0000"));
            return dt.Select(string.IsNullOrEmpty(sid) ? "" : "SID LIKE '" + sid.Replace("'", "''") + "%'").CopyToDataTableOrEmpty(dt);
        }

        /// <summary>
        /// A page of the templates that pass the where text (as the pages write it: LIKE on Title/URL,
        /// SID, ColumnID, enable): Error = the number found (0: none), DataTable = the page, PageCount = the number found.
        /// </summary>
        public Hashtable GetTemps(int pageSize, int pageIndex, string types, string where, string order)
        {
            DataTable all = Templates(types);
            string filter = (where ?? string.Empty).Trim();
            if (filter.StartsWith("and ", StringComparison.OrdinalIgnoreCase)) filter = filter.Substring(4);
            DataRow[] rows = all.Select(filter, string.IsNullOrEmpty(order) ? "ID DESC" : order.Replace("[", "").Replace("]", ""));
            DataTable page = all.Clone();
            foreach (DataRow row in rows.Skip(Math.Max(0, pageIndex - 1) * pageSize).Take(pageSize)) page.ImportRow(row);
            return new Hashtable { { "Error", rows.Length }, { "DataTable", page }, { "PageCount", rows.Length } };
        }

        /// <summary>The template with the ID: Error 2 and its content, or Error 0 when there is none.</summary>
        public Hashtable GetTempByID(int id, string types)
        {
            DataRow[] rows = Templates(types).Select("ID = " + id);
            if (rows.Length == 0) return new Hashtable { { "Error", 0 } };
            return new Hashtable
            {
                { "Error", 2 }, { "ID", id }, { "Title", rows[0]["Title"] }, { "Types", types },
                { "content", File.ReadAllText(rows[0]["Path"].ToString(), Encoding.UTF8) }
            };
        }

        private DataTable Templates(string types)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("URL", typeof(string));
            dt.Columns.Add("SID", typeof(string));
            dt.Columns.Add("ColumnID", typeof(int));
            dt.Columns.Add("Enable", typeof(int));
            dt.Columns.Add("PhotoPath", typeof(string));
            dt.Columns.Add("Path", typeof(string));
            string[] categories = Categories(types);
            for (int i = 0; i < categories.Length; i++)
            {
                foreach (string file in Directory.GetFiles(categories[i], "*.html"))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    int cut = name.IndexOf('_');
                    int id;
                    if (cut < 1 || !int.TryParse(name.Substring(0, cut), out id)) continue;
                    dt.Rows.Add(id, name.Substring(cut + 1), Path.GetFileName(file), "0001," + (i + 2).ToString("0000"), i + 2, 1, string.Empty, file);
                }
            }
            return dt;
        }
    }

    internal static class DataRowsExtensions
    {
        public static DataTable CopyToDataTableOrEmpty(this DataRow[] rows, DataTable schema)
        {
            DataTable dt = schema.Clone();
            foreach (DataRow row in rows) dt.ImportRow(row);
            return dt;
        }
    }
}
