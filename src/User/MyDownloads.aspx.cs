/*
 * Lists the signed-in member's download records from the VW_DownloadLog view, twenty per page,
 * ordered by ID descending. Page_Load sets the menu position and breadcrumb, then calls
 * BindObjects on the first request. BindObjects fills the base class's query fields, filters on
 * the member's ID and binds the repeater or shows the empty-state element. After binding, an extra
 * breadcrumb is appended when CurrentColumnTitle holds text.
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
    public class MyDownloads : MembershipPage, IRequiresSessionState {
        /// <summary>
        /// Starts empty; Page_Load adds a breadcrumb linking to MyDownloads.aspx with the current
        /// OID only when this has text.
        /// </summary>
        private string CurrentColumnTitle = string.Empty;
        protected int FOLDER_COLUMN_CAPACITY = 10;
        protected int FolderColumnItemCount;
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
            this.TableName = "[VW_DownloadLog]";
            // Sorted by ID alone, unlike the other list pages here, which sort on InputTime.
            this.SqlOrder = ("[ID] DESC");

            this.SLSQLWhere.Clear();
            // Rows are matched on the current member's ID.
            this.SLSQLWhere.Add("UserID,char,,=", Mem.ID);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            this.ShowedFields = ComUtls.GetFields(false, VW_DownloadLog._.Title, VW_DownloadLog._.ReturnPoint, VW_DownloadLog._.PageURL, VW_DownloadLog._.Point, VW_DownloadLog._.InputTime, VW_DownloadLog._.ID);

            this.DT = this.QueryTable();
            if (DT.Rows.Count > 0) {

                rpt.DataSource = DT;
                rpt.DataBind();
            }
            else {
                nodata.Visible = true;
            }

            // The pager is set after binding on both branches, using this page's size and index.
            MyTools.SetPager(pagerMain, this.RecordCountVariable, this.PageSize, this.PageIndex, this.SkinPath);

            DT.Dispose();
        }

        protected void Page_Load(object sender, EventArgs e) {
            uc_UserActions_1.CurrentPosition = "fav";
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("下载中心", string.Empty);
            this.Title = "我的下载中心 - 会员中心";

            if (IsPostBack) {
                return;
            }
            BindObjects();
            // Checked after BindObjects, so it sees whatever value the binding step leaves in the
            // field.
            if (CurrentColumnTitle.Length > 0)
                uc_UserLoc_1.Add(CurrentColumnTitle, "MyDownloads.aspx?oid=" + OID);
        }

        protected override int PermissionID {
            get {
                return -1;
            }
        }
    }
}
