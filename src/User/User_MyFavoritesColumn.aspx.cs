/*
 * Shows the member's own favorites folders together with the system folders in one list. On the
 * first request, Page_Load calls BindObjects. BindObjects sizes the page from the folder capacity
 * plus a count of system folders and builds an expression-based where, order and field list. It
 * then fetches the rows through GetDataTableByFull and binds them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.OConfig;
using Oran.WebControl;
using IXTEZO.Web.API;
using IXTEZO.OEnum;
using IXTEZO.OSession;
using IXTEZO.Entities;

namespace IXTEZO.Web.User
{
    public class User_MyFavoritesColumn : MembershipPage, IRequiresSessionState
    {
        /// <summary>
        /// Number of the member's own folders the single page leaves room for next to the system
        /// folders.
        /// </summary>
        protected int FOLDER_COLUMN_CAPACITY = 10;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.Repeater rpt;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        private void BindObjects()
        {
            // Page size is the folder capacity plus the system folders, so all of the member's
            // own folders are shown beside them, with no pager.
            this.PageSize = this.FOLDER_COLUMN_CAPACITY + DbSession.Default.Count<tbMyFavoritesColumn>(tbMyFavoritesColumn._.isSystem == true);
            // A row matches if it belongs to the member's username or is a system folder, so
            // system folders appear for every member.
            this.NWhere = tbMyFavoritesColumn._.UserName == Mem.Username || tbMyFavoritesColumn._.isSystem == true;
            // System folders come first, then OrderID ascending, with newer InputTime first among
            // equal OrderID values.
            this.NOrder = tbMyFavoritesColumn._.isSystem.Desc & tbMyFavoritesColumn._.OrderID.Asc & tbMyFavoritesColumn._.InputTime.Desc;
            this.NField = new Field[] { tbMyFavoritesColumn._.FolderName, tbMyFavoritesColumn._.ID, tbMyFavoritesColumn._.isSystem, tbMyFavoritesColumn._.InputTime };

            this.DT = this.GetDataTableByFull<tbMyFavoritesColumn>(this.PageSize);
            // The repeater is bound even when no rows come back; this page has no empty-state
            // element or pager.
            rpt.DataSource = DT;
            rpt.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserActions_1.CurrentPosition = "fav_cat";
            uc_UserLoc_1.Add("会员中心", "/user/");

            uc_UserLoc_1.Add("收藏夹分类管理", string.Empty);
            this.Title = "收藏夹分类管理 - 会员中心";

            if (IsPostBack)
            {
                return;
            }
            BindObjects();
        }

        protected override int PermissionID
        {
            get
            {
                return -1;
            }
        }
    }
}
