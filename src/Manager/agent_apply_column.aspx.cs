/*
 * Lists the agent application reason records (tbAgentApplyColumn) in a repeater with a pager,
 * showing only their Title and ShortDesc columns. Page_Load binds the list on the first request
 * only. The link button runs the base batch action, rebinds through BindBatch, and then clears the
 * cached column list that the application edit page binds its dropdown from.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;
namespace IXTEZO.Web.Manager
{
    public class agent_apply_column : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
       
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
       
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;

        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        protected new DefaultProfile Profile { get { return ((DefaultProfile)Context.Profile); } }
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        /// <summary>
        /// The permission IDs come from the agent_applies.aspx entries, so managing the reasons
        /// needs the same rights as the application list.
        /// </summary>
        protected override string PermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "permission"); } }
        protected override string DelPermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "delpermission"); } }
        protected override string UpdatePermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "updatepermission"); } }
        protected override string InsertPermissionId { get { return base.InItPermissionIDS("agent_applies.aspx", "insertpermission"); } }
        protected override string ItemName { get { return "申请加盟原因"; } }
        protected override string TableName { get { return "tbAgentApplyColumn"; } }
        protected void Page_PreLoad(object sender, EventArgs e)
        {//PreLoad事件发生时的代码
        }
        /// <summary>
        /// The column list is built once per page instance and passed to BindRepeatAndPager on each
        /// bind.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new BlueCrystal.Data.Field[] 
        {
            tbAgentApplyColumn._.Title,
            tbAgentApplyColumn._.ShortDesc
        });
        protected void Page_Load(object sender, EventArgs e)
        {//主要的页面代码写在此处
            if (IsPostBack) return;
            BindBatch();
            // The page title is set to the pager's current index as text.
            Title = pagerMain.PageIndex.ToString();
        }
        protected virtual void BindBatch()
        {//绑定记录
            // A page size of 500 lets most reason lists fit on a single page.
            PageSize = 500;
            BindRepeatAndPager(ShowedFields);
        }
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {//可用于批量删除、审核等
            // BindBatch is passed as a delegate so the base handler can rebind the list after the
            // action. The cache is cleared afterward so the edit page does not show stale reasons.
            ActionLinkButton_Click(sender,e,new DeliBindBatch(BindBatch));
            OCache.AgentApplyColumn = null;
        }
    }
}
