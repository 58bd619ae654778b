/*
 * Lists the invitation emails the signed-in member has sent, twenty per page, newest first.
 * Page_Load sets the menu position and breadcrumb, then calls BindObjects on the first request
 * only. BindObjects configures the base class's paged query on tbInviteLog for the member's
 * username and runs it. When rows come back, InitColumn adds a display column for the registration
 * time before the repeater is bound; otherwise the empty-state element is shown.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.SessionState;
using IXTEZO.Web.UI;
using IXTEZO.Web.API;
using IXTEZO.OConfig;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO.OSession;
using IXTEZO.Entities;

namespace IXTEZO.Web.User {
    public class InviteUserList : MembershipPage, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;

        /// <summary>
        /// Name under which InitColumn adds a computed string column to the query result.
        /// </summary>
        protected string REGISTER_COLUMN_TITLE = "REGISTER_COLUMN_TITLE";

        protected void BindObjects() {

            this.PageSize = 20;
            this.TableName = "[tbInviteLog]";
            // ID ascending breaks ties between invitations with the same InputTime.
            this.SqlOrder = ("[InputTime] DESC,[ID] ASC");

            this.SLSQLWhere.Clear();
            this.SLSQLWhere.Add("Username,char,,=", Mem.Username);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.ShowedFields = ComUtls.GetFields(false, tbInviteLog._.InvitedUserEmail, tbInviteLog._.InvitedUsername,tbInviteLog._.isActive, tbInviteLog._.ActiveTime,tbInviteLog._.ID, tbInviteLog._.InputTime);

            this.DT = this.QueryTable();
            // InitColumn must run before DataBind so the extra column exists when the repeater
            // items are built.
            if (DT.Rows.Count > 0) {
                InitColumn();
                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // The pager is configured on both branches, so an empty list still gets a pager.
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            DT.Dispose();
        }

        private void InitColumn() {
            DT.Columns.Add(new DataColumn(REGISTER_COLUMN_TITLE, typeof(string)));
            for (int i = 0; i < DT.Rows.Count; i++) {
                DataRow dr = DT.Rows[i];
                string title = string.Empty;
                // The registration time is shown only when ActiveTime differs from InputTime;
                // equal values leave the cell empty, otherwise it is formatted as two-digit year,
                // month, day, hours and minutes. Both casts throw InvalidCastException if either
                // column holds DBNull.
                DateTime register_time=(DateTime)dr[ tbInviteLog._.ActiveTime.Name];
                DateTime input_time = (DateTime)dr[tbInviteLog._.InputTime.Name];
                if (register_time != input_time) {
                    title = register_time.ToString("yy-MM-dd HH:mm");
                }
                dr[REGISTER_COLUMN_TITLE] = title;
            }
        }
        protected void Page_Load(object sender, EventArgs e) {
            uc_UserActions_1.CurrentPosition = "inv_log";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("邀请函发送日志列表", string.Empty);
            this.Title = "邀请函发送日志列表 - 会员中心";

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
        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
