/*
 * Lists video categories from the VW_VideoColumn view, showing ReName, ShortDesc and ParentID,
 * while TableName names tbVideoColumn. Each bind sets the order to SID ascending and the page size
 * to 500 before calling BindRepeatAndPager. Only the first request binds directly. Link-button
 * actions rebind through the BindBatch callback and then clear the cached VideoColumn value.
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
using NVEngine.Tools;
using NVTools;
using IXTEZO.Utls;
using Tb = IXTEZO.Entities.VW_VideoColumn;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 网站视频栏目
    /// </summary>
    public class video_column : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;

        protected override string TableName { get { return IXTEZO.Entities.tbVideoColumn.Table; } }
        protected override string ItemName { get { return "网站视频分类"; } }

        protected void Page_PreLoad(object sender, EventArgs e)
        {


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return early; rebinding after an action goes through the callback given to
            // ActionLinkButton_Click.
            if (IsPostBack) return;

            BindBatch();
        }
        protected string ShowedFields = ComUtls.GetFields(Tb._.ReName, Tb._.ShortDesc, Tb._.ParentID);

        protected virtual void BindBatch()
        {
            // These are set on every bind, so the order and the 500-row page size are in place for
            // the first load and for each rebind after an action.
            this.SqlOrder = "[SID] ASC";
            this.PageSize = 500;

            // Uses the overload that takes only the source and the columns, so the SqlOrder and
            // PageSize set above are in effect for it.
            this.BindRepeatAndPager(Tb.Table, ShowedFields);
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // BindBatch is handed to the base handler, and the cache is cleared after this call
            // returns.
            this.ActionLinkButton_Click(sender, e, BindBatch);

            // The video category cache is cleared after every action so pages pick up the changed
            // categories on their next read.
            IXTEZO.OCache.VideoColumn = null;

        }
    }


}
