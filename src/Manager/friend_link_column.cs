/*
 * Admin list page for friend-link categories. On the first request it binds the
 * VW_FriendLinkColumn view to the repeater and pager. A link-button action is handed to
 * ActionLinkButton_Click with BindBatch as the rebind step, and the cached category table is then
 * dropped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace IXTEZO.Web.Manager
{
    public class friend_link_column : IXTEZO.Web.UI.AdminPageSet
    {
        protected HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected Repeater rptMain;
        protected HtmlTableRow noItemYet;
        protected LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected HtmlForm Form1;

        /// <summary>
        /// Only these three view columns are requested for the list.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(
           IXTEZO.Entities.VW_FriendLinkColumn._.ReName,
            IXTEZO.Entities.VW_FriendLinkColumn._.ShortDesc,
            IXTEZO.Entities.VW_FriendLinkColumn._.ParentID);
        protected override string TableName
        {
            get
            {
                return "tbFriendLinkColumn";
            }
        }
        protected override string ItemName
        {
            get
            {
                return "友情链接分类";
            }
        }
        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;
            BindBatch();
        }
        protected virtual void BindBatch()
        {
            // Categories are sorted by SID ascending, with up to 500 rows on a page.
            SqlOrder = "[SID] ASC";
            PageSize = 500;
            this.BindRepeatAndPager("VW_FriendLinkColumn", ShowedFields);
        }
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // Setting OCache.FriendLinkColumn to null after the action matters because the
            // friend-link editor fills its category drop-down from that same property.
            ActionLinkButton_Click(sender, e, BindBatch);
            //清除缓存
            OCache.FriendLinkColumn = null;
        }
    }
}
