/*
 * Lists project categories from the VW_ProjectColumn view, sorted by sid, while TableName names
 * tbProjectColumn for the base class's operations. A first request adds three GetWhere fragments
 * to SqlWhere and binds. After a link-button action, DeleteExpandURLLinkButton is called with the
 * posted chkItem value and the Project column type. The cached ProjectColumnTree is then set to
 * null. The column list matches the news page except that ShowType is absent.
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
using Tb = IXTEZO.Entities.VW_ProjectColumn;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 方案分类
    /// </summary>
    public class project_column : IXTEZO.Web.UI.AdminPageSet
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton lnkBtnDel;
        protected Oran.WebControl.IndexNavigator pagerMain;

        protected override string ItemName { get { return "方案服务分类"; } }
        protected override string TableName { get { return IXTEZO.Entities.tbProjectColumn.Table; } }

        protected void Page_PreLoad(object sender, EventArgs e)
        {


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks return early so binding after an action happens only through the BindBatch
            // callback.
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
            Tb._.isBest,
            Tb._.PostSum,
            Tb._.isCommend
            ); 

        protected virtual void BindBatch()
        {
          
            // The three fragments are appended with += to whatever SqlWhere already holds, each
            // built by GetWhere from its key and format.
            SqlWhere += GetWhere<int>("istop", " and isTop={0}");
            SqlWhere += GetWhere<int>("iscommend", " and isCommend={0}");
            SqlWhere += GetWhere<int>("isbest", " and isBest={0}");
            // Sorting is fixed to "sid asc", ignoring the base SqlOrder.
            this.BindRepeatAndPager(Tb.Table, ShowedFields, SqlWhere, "sid asc");
        }

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            this.ActionLinkButton_Click(sender, e, BindBatch);
            // This is called only after ActionLinkButton_Click returns, with the Project column
            // type.
            IXTEZO.OConfig2.PrivateSet.DeleteExpandURLLinkButton(sender, RF("chkItem"), IXTEZO.Web.API.ColumnType.Project);
            //更新缓存
            IXTEZO.OCache.ProjectColumnTree = null;
        }
        
    }
}
