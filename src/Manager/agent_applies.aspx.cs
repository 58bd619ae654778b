/*
 * Lists agent franchise applications from tbAgentApply in a paged repeater. On first load all
 * columns are bound. List actions go through ActionLinkButton_Click, which is given BindBatch to
 * rebind afterward.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using NVEngine.Tools;


namespace IXTEZO.Web.Manager
{
    public partial class agent_applies : AdminPageSet
    {
        protected override string ItemName
        {
            get { return "招商加盟意向申请"; }
        }

        protected override string TableName
        {
            get { return "tbAgentApply"; }
        }
        protected string ShowedFields = "*";
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) { return; }
            BindBatch();
            // Sets the page title to the pager's current page index.
            Title = pagerMain.PageIndex.ToString();
        }

        protected virtual void BindBatch()
        {
            BindRepeatAndPager(ShowedFields);
        }

        #region Event Handles

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
        }

        #endregion Event Handles
    }
}
