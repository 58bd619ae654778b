using System;
using System.Linq;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace IXTEZO.OConfig2
{
    /// <summary>栏目的伪静态名 (tbExpandURL rows of the category pages).</summary>
    public static partial class PrivateSet
    {
        /// <summary>The friendly-URL row of a saved category: the given row (or a new one) with its name, column and type.</summary>
        public static tbExpandURL FillExpandURL(string sid, string urlType, string title, string expandUrl, int columnId, string parsePage, string mParsePage, tbExpandURL existing)
        {
            tbExpandURL row = existing ?? new tbExpandURL();
            row.ExpandURL = expandUrl.Trim();
            row.ColumnID = columnId;
            row.UrlType = urlType;
            return row;
        }

        /// <summary>Before a category is saved from its edit page's button: removes its friendly-URL row.</summary>
        public static void DeleteExpandURLButton(object sender, int columnId, ColumnType type)
        {
            if (columnId > 0)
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
    }
}
