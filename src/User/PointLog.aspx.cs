/*
 * Shows the signed-in member's point history from tbUserWealthLog, fifteen entries per page,
 * newest first. Page_Load sets the menu position and breadcrumb, then calls BindObjects on the
 * first request only. BindObjects configures the base class's query filtered by username and
 * either binds the repeater or shows the empty-state element. It then sets the pager.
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
    public class PointLog : MembershipPage, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void BindObjects() {
            // Fifteen per page here; the same PageSize is handed to the pager below so both agree
            // on page boundaries.
            this.PageSize = 15;
            this.TableName = "[tbUserWealthLog]";

            this.SLSQLWhere.Clear();
            // Rows are matched on the member's login name, not on the numeric ID used by the order
            // and download pages.
            this.SLSQLWhere.Add("Username,char,,=", Mem.Username);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.SqlOrder = ("[InputTime] DESC");
            this.ShowedFields = ComUtls.GetFields(false, tbUserWealthLog._.ColumnID, tbUserWealthLog._.InputTime,
                tbUserWealthLog._.Point, tbUserWealthLog._.Remark, tbUserWealthLog._.UserWealthForm, tbUserWealthLog._.UserWealthTo);

            this.DT = this.QueryTable();
            if (DT.Rows.Count > 0) {

                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // Runs on both branches, so the pager is configured even when the member has no
            // entries.
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e) {
            uc_UserActions_1.CurrentPosition = "point";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("查询查询", "pointlog.aspx");
            this.Title = "查询查询 - 会员中心";

            // Breadcrumb and title above are rebuilt on every request; only the query is skipped
            // on postback.
            if (IsPostBack) {
                return;
            }

            BindObjects();
        }
        protected override int PermissionID {
            get {
                return -1;
            }
        }
    }
}
