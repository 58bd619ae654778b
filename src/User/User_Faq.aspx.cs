/*
 * Lists the signed-in member's enabled feedback entries with their answers, ten per page, newest
 * first. On the first request, Page_Load calls BindObjects, which builds the where clause from two
 * conditions and runs the base class's paged query on tbFeedback. It then binds the repeater or
 * shows the empty-state element, and sets up the pager through SetPager.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Xml.XPath;
using IXTEZO.Web.UI;
using IXTEZO.OConfig;
using IXTEZO.OSession;
using IXTEZO.Entities;
using BlueCrystal.Data;
using Oran.WebControl ;

namespace IXTEZO.Web.User {
    public class User_Faq : MembershipPage, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.Repeater rpt;
        protected System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected Oran.WebControl.OranPager pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }


        protected void Page_Load(object sender, EventArgs e) {
            uc_UserActions_1.CurrentPosition = "feedback";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("意见/建议", string.Empty);
            this.Title = "意见/建议 - 会员中心";

            if (IsPostBack) {
                return;
            }
            BindObjects();
        }

        protected void BindObjects() {
            this.PageSize = 10;
            this.TableName = "[tbFeedback]";

            this.SLSQLWhere.Clear();
            // Rows are filtered on Enable equal to 1 and on the member's ID, both passed as
            // strings with the fixed type.
            this.SLSQLWhere.Add("Enable,fixed,,=", "1");
            this.SLSQLWhere.Add("UserID,fixed,,=", Mem.ID.ToString());
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.SqlOrder = ("[InputTime] DESC");
            this.ShowedFields = ComUtls.GetFields(false, tbFeedback._.ID, tbFeedback._.Answer, tbFeedback._.AnswerTime, tbFeedback._.InputTime,tbFeedback._.Title, tbFeedback._.ShortDesc);

            // QueryTable uses the table, where, order and field settings assigned just above.
            this.DT = this.QueryTable();
            if (DT.Rows.Count > 0) {

                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // Called after binding on both branches, so an empty list still gets a configured
            // pager.
            SetPager();
            DT.Dispose();

        }
        
        /// <summary>
        /// Wraps the shared pager helper with this page's record count, page size, index and skin
        /// path.
        /// </summary>
        protected void SetPager() {
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);
        }

        protected override int PermissionID {
            get {
                return -1;
            }
        }
    }
}
