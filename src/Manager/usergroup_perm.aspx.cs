/*
 * Shows the full permission list from VW_UserPermission for the user group given by OID and saves
 * the checked permissions as that group's Authority. Page_PreLoad reads the group's current
 * Authority into HoldedPermissions, wrapped in commas, and redirects if OID is below 1 or the
 * group is missing. Page_Load binds the list only on the first GET. btnSave_Click writes the
 * checked id list, logs the change, refreshes HoldedPermissions and rebinds.
 */
using System;
using System.Data;
using IXTEZO;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using BlueCrystal.Data;
using Newtonsoft.Json.Linq;
using IXTEZO.Web.UI;
using System.Collections;

namespace IXTEZO.Web.Manager
{
    public class usergroup_perm : IXTEZO.Web.UI.AdminPageSet
    {
        protected ArrayList UserGroupPermission;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// All four permission ids are looked up with "usergroup.aspx" as the page key, so this
        /// page is governed by the same permissions as the user group page.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return InItPermissionIDS("usergroup.aspx", "permission");
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return InItPermissionIDS("usergroup.aspx", "delpermission");
            }
        }

        protected override string UpdatePermissionId
        {
            get
            {
                return InItPermissionIDS("usergroup.aspx", "updatepermission");
            }
        }

        protected override string InsertPermissionId
        {
            get
            {
                return InItPermissionIDS("usergroup.aspx", "insertpermission");
            }
        }

        protected override string ItemName
        {
            get { return "会员权限"; }
        }

        protected override string TableName
        {
            get
            {
                return "tbUserPermission";
            }
        }

        /// <summary>
        /// The first four columns are built from entity field names and wrapped in brackets. ReName
        /// is added as a literal column of the view.
        /// </summary>
        protected string ShowedFields =
            string.Format("[{0}],[{1}],[{2}],[{3}],[ReName]", tbUserPermission._.ID.Name,
                          tbUserPermission._.Enable.Name, tbUserPermission._.InputTime.Name, tbUserPermission._.ShortDesc.Name);

        protected void Page_PreLoad(object sender, EventArgs e)
        {
            InitNotifyBar();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
            cur.Add("会员管理", "users.aspx");
            cur.Add("会员组管理", "usergroup.aspx");
            cur.Add("会员组权限管理", "###");
            BindBatch();
        }

        /// <summary>
        /// This holds the comma-wrapped Authority list. Searching it for ",3," matches only the
        /// whole id 3: for example ",12,3," contains ",3," but not ",1,".
        /// </summary>
        protected string HoldedPermissions = string.Empty;

        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (!ComUtls.CheckIDsFormat(CheckedItemIDs))
            {
                RedirectErrorPage("未有选中项。");
                return;
            }

            // Authority is overwritten with the whole CheckedItemIDs string, such as "3,12", for
            // the group whose ID equals OID. The result is the number of rows updated.
            int result = DbSession.Default.Update<tbUserGroup>(tbUserGroup._.Authority, CheckedItemIDs, tbUserGroup._.ID == OID);
            if (result > 0)
            {
                string gTitle = DbSession.Default.From<tbUserGroup>().Select(tbUserGroup._.Title).Where(tbUserGroup._.ID == OID).ToScalar().ToString();
                InsertLog("更新用户组持有权限", gTitle, true, result, RequestActions.Edit);
                // Page_PreLoad read the old Authority before this handler ran, so the value is
                // refreshed here before rebinding.
                HoldedPermissions = "," + CheckedItemIDs + ",";
                BindBatch();
            }
            // The message shows success only when at least one row was updated.
            ShowTopMessage("更新持有系统权限" + (result > 0 ? "成功" : "失败"));
        }

        protected virtual void BindBatch()
        {
            SqlOrder = "[SID] ASC";
            // Paging is set to 400 rows per page, sorted by SID.
            PageSize = 400;
            BindRepeatAndPager("VW_UserPermission", ShowedFields);
        }

        protected void InitNotifyBar()
        {
            if (OID < 1)
            {
                RedirectErrorPage("无效对象。");
                return;
            }
            DataTable t = DbSession.Default.From<tbUserGroup>().Select(tbUserGroup._.Title, tbUserGroup._.Authority).Where(tbUserGroup._.ID == OID).ToDataTable();
            if (t.Rows.Count == 0)
            {
                RedirectErrorPage("对象不存在。");
                return;
            }
            // Column index 1 is Authority, the second field in the Select above.
            HoldedPermissions = "," + t.Rows[0][1].ToString() + ",";
        }
    }
}
