/*
 * Shows the signed-in member's orders from tbAgentOrder, twenty per page, newest first. On the
 * first request, Page_Load calls BindObjects, which fills the base class's paging fields and
 * filters on the member's ID. It then runs QueryTable and either binds the repeater or reveals the
 * empty-state element.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using IXTEZO.Web.UI;
using IXTEZO.OSession;
using IXTEZO.Entities;
namespace IXTEZO.Web.User {
    public class ListOrder : MembershipPage, IRequiresSessionState {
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
            this.PageSize = 20;
            this.TableName = "[tbAgentOrder]";
            // ID ascending is the tiebreak for orders sharing an InputTime.
            this.SqlOrder = ("[InputTime] DESC,[ID] ASC");

            this.SLSQLWhere.Clear();
            // Rows are matched on the current member's ID, so the list holds only that member's
            // orders.
            this.SLSQLWhere.Add("UserID,char,,=", Mem.ID);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.ShowedFields = ComUtls.GetFields(false, tbAgentOrder._.UserID, tbAgentOrder._.ProductList, tbAgentOrder._.ID, tbAgentOrder._.Title, tbAgentOrder._.PostState, tbAgentOrder._.ReceiveState, tbAgentOrder._.FeedBack, tbAgentOrder._.InputTime, tbAgentOrder._.EndDate);

            this.DT = this.QueryTable();
            if (DT.Rows.Count > 0) {

                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // Set after binding on both branches, so an empty result still gets a configured
            // pager.
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e) {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("我的定单", string.Empty);
            this.Title = "我的定单 - 会员中心";

            // Postbacks return before the query, so the list is fetched only on the initial GET.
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
