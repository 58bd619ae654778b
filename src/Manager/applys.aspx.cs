/*
 * Lists tbApply rows in a paged repeater for administrators, guarded by the ixtezo delete
 * permission. Page_Load binds only on the first request. LinkButton_Click hands BindBatch to
 * ActionLinkButton_Click, so the base class can rebind the list after acting on the clicked row.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.Manager
{
    public class applys : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected override string DelPermissionId
        {
            get
            {
                return "ixtezo";
            }
        }

        protected override string ItemName
        {
            get
            {
                return "申请友情连接管理";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbApply";
            }
        }

        #region web event
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            BindBatch();
        }
        /// <summary>
        /// Column list passed to the paging query; * returns every column of the table.
        /// </summary>
        protected string ShowedFields = "*";
        protected virtual void BindBatch()
        {
            // Combines the table above with the base class's filter and order, and binds both the
            // repeater and the pager in one call.
            BindRepeatAndPager(TableName, this.ShowedFields, SqlWhere, SqlOrder);
        }

        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;

        /// <summary>
        /// Passes BindBatch as a delegate rather than calling it, leaving the base handler to
        /// decide when to rebind.
        /// </summary>
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        protected System.Web.UI.HtmlControls.HtmlForm Form2;


        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
    }
}
