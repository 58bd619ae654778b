/*
 * Lists the signed-in member's wish entries from tbMyWish, twenty per page, newest first.
 * Page_Load sets the menu position and breadcrumb, then calls BindObjects on the first request.
 * BindObjects configures the base class's query on the member's ID and binds the repeater or shows
 * the empty-state element, then sets the pager. Afterward an extra breadcrumb is added when
 * CurrentColumnTitle holds text.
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

namespace IXTEZO.Web.User {
    public class User_MyWishs : MembershipPage, IRequiresSessionState {
        /// <summary>
        /// Starts empty; Page_Load adds a breadcrumb linking to MyWishs.aspx with the current OID
        /// only when this has text.
        /// </summary>
        private string CurrentColumnTitle=string.Empty ;
        protected int FOLDER_COLUMN_CAPACITY = 10;
        protected int FolderColumnItemCount;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;


        protected void BindObjects() {
            this.PageSize = 20;
            this.TableName = "[tbMyWish]";
            // ID ascending is the tiebreak for wishes with the same InputTime.
            this.SqlOrder = ("[InputTime] DESC,[ID] ASC");

            this.SLSQLWhere.Clear();
            // Rows are matched on the current member's ID, so only that member's wishes are
            // listed.
            this.SLSQLWhere.Add("UserID,char,,=", Mem.ID);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.ShowedFields = ComUtls.GetFields(false, tbMyWish._.Title, tbMyWish._.ProductID, tbMyWish._.Url, tbMyWish._.Attr,tbMyWish._.InputTime,tbMyWish._.ID);

            this.DT = this.QueryTable();
            if (DT.Rows.Count > 0) {

                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // The pager is set after binding on both branches, so it is configured even for an
            // empty list.
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e) {
            //页面正文
            uc_UserActions_1.CurrentPosition = "fav";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("我的愿望夹", string.Empty);
            this.Title = "我的愿望夹 - 会员中心";

            // Postbacks keep the breadcrumb and title set above but skip the query and the extra
            // breadcrumb.
            if (IsPostBack) {
                return;
            }

            BindObjects();
            // Checked after BindObjects, so it sees whatever value binding leaves in the field.
            if(CurrentColumnTitle.Length>0)
                uc_UserLoc_1.Add(CurrentColumnTitle, "MyWishs.aspx?oid=" + OID);
        }

        protected override int PermissionID {
            get {
                return -1;
            }
        }
        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
