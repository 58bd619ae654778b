using System;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>
        /// The friendly-name row (tbExpandURL) of a category: the one read for it, or a new one,
        /// holding the name, the category and its kind.
        /// </summary>
        public static tbExpandURL FillExpandURL(string sid, string urlType, string title, string expandURL, int columnId, object parsePage, object mParsePage, tbExpandURL existing)
        {
            tbExpandURL url = existing ?? new tbExpandURL();
            url.ExpandURL = expandURL;
            url.ColumnID = columnId;
            url.UrlType = urlType;
            return url;
        }

        /// <summary>Before a category editor saves: drops the friendly names of the category (written again on save).</summary>
        public static void DeleteExpandURLButton(object sender, int columnId, ColumnType type)
        {
            if (columnId > 0) DeleteExpandURLs(new[] { columnId }, type);
        }

        /// <summary>After a category list's batch delete: drops the friendly names of the ticked categories.</summary>
        public static void DeleteExpandURLLinkButton(object sender, string ids, ColumnType type)
        {
            System.Web.UI.WebControls.IButtonControl button = sender as System.Web.UI.WebControls.IButtonControl;
            if (button == null || button.CommandName != "del") return;
            DeleteExpandURLs(Array.ConvertAll(IXTEZO.Utls.StringUtls.Split(ids ?? string.Empty, ","), s => ComUtls.ParseInt(s, 0)), type);
        }

        private static void DeleteExpandURLs(int[] columnIds, ColumnType type)
        {
            ColumnType section = NVTools.Tools.GetSection(type), urlType;
            foreach (int id in columnIds)
            {
                if (id < 1) continue;
                foreach (tbExpandURL url in DbSession.Default.From<tbExpandURL>().Where(tbExpandURL._.ColumnID == id).ToList())
                    if (Enum.TryParse(url.UrlType, true, out urlType) && NVTools.Tools.GetSection(urlType) == section)
                        DbSession.Default.Delete<tbExpandURL>(tbExpandURL._.ID == url.ID);
            }
        }
    }
}
