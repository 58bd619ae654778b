using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// Lists the system menu. It also lets a system administrator post a new permission string for
    /// the administrator whose id is OID.
    /// </summary>
    public class admin_systemmenu : AdminPageSet
    {

        #region Web 窗体设计器生成的代码
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected new global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return (global::ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion

        /// <summary>
        /// ItemName
        /// </summary>
        protected override string ItemName
        {
            get
            {
                return "系统菜单";
            }
        }

        /// <summary>
        /// TableName
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "tbSystemMenu";
            }
        }

        /// <summary>
        /// 窗体即将装入页面前执行的代码
        /// </summary>
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;


            BindBatch();
        }

        protected string ShowedFields = string.Format("[{0}],[{1}],[{2}],[{3}],[{4}],[{5}],[ReName],[URL]"
            , tbSystemMenu._.ID.Name, tbSystemMenu._.Enable.Name, tbSystemMenu._.InputTime.Name, tbSystemMenu._.ShortDesc.Name, tbSystemMenu._.OrderID.Name, tbSystemMenu._.ParentID.Name);
        protected virtual void BindBatch()
        {
            // Menu ids are sorted as text, so a child whose SID starts with its parent's SID comes
            // right after that parent.
            this.SqlOrder = "[SID] ASC";

            // Other administrators see only enabled items whose ModelType contains their current
            // auth code. Quotes in that code are doubled before it goes into the SQL.
            if (!IXTEZO.Admin.Tools.AdminTools.IsSystem)//如果不是最高管理员、超级管理员
            {
                this.SqlWhere += " and [enable]=1 and [ModelType] like('%" + (ENTAdmin.CurrentAuth + "").Replace("'", "''") + "%')";
                // Also hides any item below a disabled item. The match is on SID prefix, so a
                // disabled "01" hides "0102" and everything under it.
                this.SqlWhere += " and not exists(select 1 from VW_SystemMenu b where Enable=0 and VW_SystemMenu.sid like b.sid + '%')";
            }
            // Set large enough that the whole menu normally fits on one page.
            this.PageSize = 500;
            BindRepeatAndPager("VW_SystemMenu", ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // chkItems holds the ticked menu ids as a comma list and is stored as is as the
            // Authority value.
            string authority = RF("chkItems");
            if (!ComUtls.CheckIDSFormat(authority))
            {

                RedirectErrorPage("未有选中项。");
                return;
            }
            if (!ENTAdmin.isSystem)
            {
                RedirectErrorPage("只有管理员权限才可以修改基权限！");
                return;
            }
            // An administrator cannot change their own permissions. Only the account with id 8 is
            // exempt from this rule.
            if (OID > 0 && OID == ENTAdmin.ID && OID != 8)
            {
                RedirectErrorPage("管理员已拥有最大权限，不可进行再次修改，以防止系统权限错乱！");
                return;
            }

            int count = DbSession.Default.Update<tbAdmin>(tbAdmin._.Authority, authority, tbAdmin._.ID == OID);

            if (count > 0)
            {
                // The user name is read back after the update only for the log entry.
                string username = DbSession.Default.From<tbAdmin>().Select(tbAdmin._.UserName).Where(tbAdmin._.ID == OID).ToScalar().ToString();

                InsertLog("更新持有权限", username, true, count, RequestActions.Edit);
            }
            // A count of 0 covers a missing OID as well as a failed update.
            ShowTopMessage("更新持有系统权限" + (count > 0 ? "成功" : "失败"));


            BindBatch();
        }


        #region Auto-generated web fields
        /// <summary>
        /// Head1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        /// <summary>
        /// rptMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        /// <summary>
        /// noItemYet control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        /// <summary>
        /// pagerMain control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion
    }
}
