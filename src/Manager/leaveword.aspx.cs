/*
 * Lists feedback records (tbLeaveword) in a repeater with a pager. It binds on the first request
 * and leaves postbacks to the link-button handler, which performs the base-class action and then
 * rebinds through BindBatch.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class leaveword : AdminPageSet, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected System.Web.UI.WebControls.Repeater rptMain;


        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Selects all columns; BindBatch passes only this to the base binder, with no view, filter
        /// or order arguments.
        /// </summary>
        protected string ShowedFields = "*";

        protected override string ItemName
        {
            get
            {
                return "留言/反馈";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbLeaveword";
            }
        }
        #region 页面事件

        protected void Page_PreLoad(object sender, System.EventArgs e)
        {
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Postbacks skip binding here, so the list is rebuilt only after a link-button action.
            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            BindRepeatAndPager(ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            // BindBatch is the step that runs after the base handler's action.
            ActionLinkButton_Click(sender, e, BindBatch);
        }


        #endregion
    }
}
