/*
 * Lists news categories from the VW_NewsColumn view, sorted by sid, while TableName names
 * tbNewsColumn for the base class's operations. The first request builds a filter from three
 * GetWhere calls and binds the repeater and pager. After a link-button action,
 * DeleteExpandURLLinkButton runs for the posted chkItem values with the News column type. The
 * cached news category tree is then set to null.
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
using Tb = IXTEZO.Entities.VW_NewsColumn;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 资讯分类管理
    /// </summary>
    public class news_columns : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected Oran.WebControl.IndexNavigator pagerMain;

        protected override string ItemName { get { return "资讯分类"; } }
        protected override string TableName { get { return IXTEZO.Entities.tbNewsColumn.Table; } }

        protected void Page_PreLoad(object sender, EventArgs e)
        {


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip this bind; the action handler receives BindBatch to rebind after an
            // action.
            if (IsPostBack) return;

            BindBatch();
        }
        protected string ShowedFields = ComUtls.GetFields(
            Tb._.ReName,
            Tb._.ShortDesc,
            Tb._.Directory,
            Tb._.URL,
            Tb._.sid,
            Tb._.Title,
            Tb._.ExpandURL,
            Tb._.ParentID,
            Tb._.isTop,
            Tb._.ShowType,
            Tb._.isBest,
            Tb._.PostSum,
            Tb._.isCommend); 

        protected virtual void BindBatch()
        {
            
            // Each GetWhere call builds a fragment from the given key and format string, and +=
            // appends it to the existing SqlWhere rather than replacing it.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
            // The view is bound with a fixed "sid asc" order instead of the base SqlOrder.
            this.BindRepeatAndPager(Tb.Table, ShowedFields, SqlWhere, "sid asc");
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.ActionLinkButton_Click(sender, e, BindBatch);
            // This runs after the generic action, receiving the clicked control, the posted
            // chkItem value and the News column type.
            IXTEZO.OConfig2.PrivateSet.DeleteExpandURLLinkButton(sender, RF("chkItem"), IXTEZO.Web.API.ColumnType.News);
            //更新缓存
            IXTEZO.OCache.NewsColumnTree = null;
        }
        
    }


}
