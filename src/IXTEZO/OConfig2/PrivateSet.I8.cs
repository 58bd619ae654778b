using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Web.API;

namespace IXTEZO.OConfig2
{
    public static partial class PrivateSet
    {
        /// <summary>
        /// After a list's batch delete (a LinkButton with CommandName "del"): drops the static
        /// addresses (tbExpandURL) of the deleted categories.
        /// </summary>
        public static void DeleteExpandURLLinkButton(object sender, string ids, ColumnType type)
        {
            LinkButton button = sender as LinkButton;
            if (button == null || button.CommandName != "del" || !ComUtls.CheckIDSFormat(ids)) return;
            string urlType;
            switch (type)
            {
                case ColumnType.招商加盟: case ColumnType.Agent: case ColumnType.agent: urlType = "agent"; break;
                case ColumnType.Help: case ColumnType.help: case ColumnType.HelpColumn: urlType = "help"; break;
                case ColumnType.News: case ColumnType.news: urlType = "news"; break;
                case ColumnType.Project: case ColumnType.project: case ColumnType.ProjectColumn: urlType = "project"; break;
                case ColumnType.Download: case ColumnType.download: urlType = "DownLoad"; break;
                default: urlType = "product"; break;
            }
            DbSession.Default.Delete<tbExpandURL>(tbExpandURL._.UrlType == urlType && tbExpandURL._.ColumnID.In(ids.Split(',')));
        }
    }
}
