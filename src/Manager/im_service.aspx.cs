/*
 * Lists online customer-service accounts in a paged repeater showing each display name and
 * account. The list is bound only on the first request. Link-button actions go through the base
 * page handler, which is given BindBatch as the rebind callback. The cached account data is set to
 * null after each action.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Admin.Tools;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using BlueCrystal.Data;
using ManagerUserControl;
using Oran.WebControl;

namespace IXTEZO.Web.manager
{
    public class im_service : AdminPageSet
    {
        protected HtmlHead Head1;
        protected SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton LinkButton1;
        protected IndexNavigator pagerMain;
        protected HtmlForm Form2;

        /// <summary>
        /// The display-name and account fields are passed to BindRepeatAndPager on every bind.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(new Field[] { tbIMService._.DisplayName, tbIMService._.Account });

        protected override string ItemName
        {
            get
            {
                return "在线客服帐号";
            }
        }

        protected override string TableName
        {
            get
            {
                return "tbIMService";
            }
        }

        #region protected void Page_PreLoad(object sender, EventArgs e)...
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        #endregion

        #region protected void Page_Load(object sender, EventArgs e) ...
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks do not rebind here. The link-button handler rebinds through the callback
            // it passes.
            if (IsPostBack) { return; }

            BindBatch();
        }
        #endregion

        #region protected virtual void BindBatch() ...
        protected virtual void BindBatch()
        {
            BindRepeatAndPager(ShowedFields);
        }
        #endregion

        #region protected virtual void LinkButton_Click(object sender, EventArgs e) ...
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
            // This is cleared after the action and rebind, so the cached account list is dropped
            // whenever accounts change.
            OCache.IM = null;
        }
        #endregion

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }
    }
}
