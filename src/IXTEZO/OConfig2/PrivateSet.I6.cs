using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>Before a category editor's save (its Button): drops the category's friendly name (tbExpandURL), which the save writes again.</summary>
        public static void DeleteExpandURLButton(object sender, int oid, ColumnType type)
        {
            if (!(sender is Button) || oid < 1) return;
            string urlType = type == ColumnType.Project || type == ColumnType.project || type == ColumnType.ProjectColumn ? "project" : "product";
            DbSession.Default.Delete<tbExpandURL>(tbExpandURL._.UrlType == urlType && tbExpandURL._.ColumnID == oid);
        }

        /// <summary>The friendly name (tbExpandURL) of a category: the one it had, or a new one.</summary>
        public static tbExpandURL FillExpandURL(string sid, string urlType, string title, string expandURL, int columnId, string parsePage, string mParsePage, tbExpandURL existing)
        {
            tbExpandURL url = existing ?? new tbExpandURL();
            url.ExpandURL = expandURL.Trim();
            url.ColumnID = columnId;
            url.UrlType = urlType;
            return url;
        }
    }
}
