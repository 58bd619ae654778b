/*
 * Prepares the online order page. Breadcrumb and title are set on every request. On the first
 * request, the product category list gets a client-side change handler and its items are loaded
 * from the cached product column tree. The search box and package list boxes are declared for the
 * markup and are not used in this class.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.OConfig;
using IXTEZO.Web.UI;
namespace IXTEZO.Web.User {
    public class UserOrder : MembershipPage, IRequiresSessionState {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.DropDownList ddlProductsColumns;
        protected System.Web.UI.WebControls.TextBox txtSearch;
        protected System.Web.UI.WebControls.ListBox PackageSelectList;
        protected System.Web.UI.WebControls.ListBox PackagePickList;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected System.Web.Profile.DefaultProfile Profile {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e) {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("在线下单", string.Empty);
            this.Title = "在线下单 - 会员中心";

            if (IsPostBack) {
                return;
            }

            // The onchange attribute calls the client-side function sendGetProductsNotify whenever
            // the category selection changes.
            ddlProductsColumns.Attributes.Add("onchange", "sendGetProductsNotify()");
            BindMenus();
        }

        private void BindMenus() {
            // The tree comes from OCache, so binding this list does not run its own query.
            DT = OCache.ProductColumnTree;
            IXTEZO.ComUtls.BindDataToDropDownList(ddlProductsColumns, DT.DefaultView, "ReName", "SID");
            // Indexing Items[0] needs the bound list to hold at least one item; an empty tree
            // throws ArgumentOutOfRangeException.
            ddlProductsColumns.Items[0].Text = "请选择产品分类";
            foreach (System.Web.UI.WebControls.ListItem li in ddlProductsColumns.Items) {
                // Every item has runs of five full-width spaces cut to one. Items whose value
                // splits into more than three comma-separated parts, for example a,b,c,d giving
                // four, also lose their dashes and have pairs of full-width spaces halved.
                li.Text = li.Text.Replace("　　　　　", "　");
                if (li.Value.Split(',').Length > 3) {
                    li.Text = li.Text.Replace("----", string.Empty);
                    li.Text = li.Text.Replace("　　", "　");
                }
            }
        }
        protected override int PermissionID {
            get {
                return -1;
            }
        }
    }
}
