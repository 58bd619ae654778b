using NVEngine.Tools;
using System;
using System.Linq;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace IXTEZO.OConfig2
{
    /// <summary>
    /// 私有设置: where the site's templates live.
    /// </summary>
    public static partial class PrivateSet
    {
        /// <summary>The virtual folder of the PC templates (app setting temppath, default /Template).</summary>
        public static string temppath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("temppath"), "/Template").TrimEnd('/'); }
        }

        /// <summary>The back end's folder under the site root (app setting overridemanagerpath, default Manager).</summary>
        public static string OverrideManagerPath
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("overridemanagerpath"), "Manager").Trim('/'); }
            set { NewTools.SetAppWebConfig("overridemanagerpath", value); }
        }

        /// <summary>The back end's folder as an address, "/Manager/" (app setting IsOut).</summary>
        public static string IsOut
        {
            get { return NewTools.GetAppWebConfig("IsOut"); }
            set { NewTools.SetAppWebConfig("IsOut", value); }
        }

        /// <summary>The training portal's sign-on: user, password and address (app settings xtuser, xtpass, xtaddress).</summary>
        public static string xtuser
        {
            get { return NewTools.GetAppWebConfig("xtuser"); }
            set { NewTools.SetAppWebConfig("xtuser", value); }
        }

        public static string xtpass
        {
            get { return NewTools.GetAppWebConfig("xtpass"); }
            set { NewTools.SetAppWebConfig("xtpass", value); }
        }

        public static string xtaddress
        {
            get { return NewTools.GetAppWebConfig("xtaddress"); }
        }

        /// <summary>The friendly-URL row of a saved category: the given row (or a new one) with its name, column and type.</summary>
        public static tbExpandURL FillExpandURL(string sid, string urlType, string title, string expandUrl, int columnId, string parsePage, string mParsePage, tbExpandURL existing)
        {
            tbExpandURL row = existing ?? new tbExpandURL();
            row.ExpandURL = expandUrl.Trim();
            row.ColumnID = columnId;
            row.UrlType = urlType;
            return row;
        }

        /// <summary>Before a category is saved from its edit page's button: removes its friendly-URL row (not when it is copied).</summary>
        public static void DeleteExpandURLButton(object sender, int columnId, ColumnType type)
        {
            if (columnId > 0 && System.Web.HttpContext.Current.Request.QueryString["action"] != "copy")
            {
                DeleteExpandURLs(new[] { columnId }, type);
            }
        }

        /// <summary>After the list's delete link: removes the friendly-URL rows of the ticked categories (ids comma-separated).</summary>
        public static void DeleteExpandURLLinkButton(object sender, string ids, ColumnType type)
        {
            IButtonControl button = sender as IButtonControl;
            string command = button == null ? string.Empty : (button.CommandName ?? string.Empty).ToLower();
            if ((command == "del" || command == "delete") && !string.IsNullOrEmpty(ids))
            {
                DeleteExpandURLs(ids.Split(',').Select(s => ComUtls.ParseInt(s.Trim(), 0)).Where(i => i > 0).ToArray(), type);
            }
        }

        private static void DeleteExpandURLs(int[] columnIds, ColumnType type)
        {
            foreach (tbExpandURL row in DbSession.Default.From<tbExpandURL>().ToList())
            {
                ColumnType rowType;
                if (columnIds.Contains(row.ColumnID) && Enum.TryParse(row.UrlType, true, out rowType) && NVTools.Tools.GetSection(rowType) == NVTools.Tools.GetSection(type))
                {
                    DbSession.Default.Delete(row);
                }
            }
        }

        /// <summary>The extension of the template files (app setting templateSuffix, default html).</summary>
        public static string templateSuffix
        {
            get { return NewTools.GetNotNullOrEmpty(NewTools.GetAppWebConfig("templateSuffix"), "html"); }
        }
    }
}
