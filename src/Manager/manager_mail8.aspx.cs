/*
 * Lists stored email subscriptions from tbUserEmail in rptMain with pagerMain. Binding happens on
 * the first request, and link-button actions go through the base class's ActionLinkButton_Click
 * with BindBatch as the rebind callback. Unlike the category pages, no cached value is cleared
 * after an action.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using IXTEZO;
using IXTEZO.Entities;
using NVEngine;
using NVTools;
using Oran.WebControl;
using System.Reflection;
using NVEngine.Tools;
using Oran.WebControl;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 邮件列表
    /// </summary>
    public class useremail : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        protected override string PermissionId { get { return "ixtezo"; } }
        protected override string DelPermissionId { get { return "ixtezo"; } }
        protected override string UpdatePermissionId { get { return "ixtezo"; } }
        protected override string InsertPermissionId { get { return "ixtezo"; } }
        protected override string ItemName { get { return "邮件列表"; } }
        protected override string TableName { get { return IXTEZO.Entities.tbUserEmail.Table; } }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
          
          
        }   

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return early so that the action handler decides when the list is rebound.
            if (IsPostBack) return;

            BindBatch();
        }

        protected virtual void BindBatch()
        {
            // The base class's current SqlWhere and SqlOrder are passed through unchanged; this
            // page adds no filters of its own.
            this.BindRepeatAndPager(IXTEZO.Entities.tbUserEmail.Table, ShowedFields, this.SqlWhere, this.SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // BindBatch is handed over as a callback, so the list is rebound only through the base
            // handler.
            this.ActionLinkButton_Click(sender, e, BindBatch);
        }

        /// <summary>
        /// Builds the column list once per page instance, with a leading false argument followed by
        /// the thirteen tbUserEmail columns. The list is given to BindRepeatAndPager on every bind.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields(false,
            IXTEZO.Entities.tbUserEmail._.ID,
            IXTEZO.Entities.tbUserEmail._.UserName,
            IXTEZO.Entities.tbUserEmail._.UserEmail,
            IXTEZO.Entities.tbUserEmail._.ActiveTime,
            IXTEZO.Entities.tbUserEmail._.DisOrderReason,
            IXTEZO.Entities.tbUserEmail._.DisOrderTime,
            IXTEZO.Entities.tbUserEmail._.DomainName,
            IXTEZO.Entities.tbUserEmail._.Enable,
            IXTEZO.Entities.tbUserEmail._.InputTime,
            IXTEZO.Entities.tbUserEmail._.isActive,
            IXTEZO.Entities.tbUserEmail._.isClose,
            IXTEZO.Entities.tbUserEmail._.UserIP,
            IXTEZO.Entities.tbUserEmail._.UserID);
    }
}
