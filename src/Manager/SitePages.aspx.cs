/*
 * Shows a paged list of custom site pages with their SEO fields, read from the VW_SitePage view.
 * Page_PreLoad fills the column dropdown on every request, including postbacks. Page_Load binds
 * the list only on the first request. Batch actions go through the base ActionLinkButton_Click,
 * which is given BindBatch so it can rebind the list afterwards.
 */
using System;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Utls.UserControls;
using IXTEZO.Web.UI;
using Oran.WebControl;
using System.Web.SessionState;
using System.Web;
using System.Web.Caching;
using IXTEZO.OConfig;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// SitePages 的摘要说明
    /// </summary>
    public partial class SitePages : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        /// <summary>
        /// These are the columns read from VW_SitePage for the repeater and pager.
        /// </summary>
        protected string ShowedFields = ComUtls.GetFields
            (
                 false,
                 VW_SitePage._.ID,//自动编号
                 VW_SitePage._.Title,//标题
                 VW_SitePage._.ShortDesc,//话题
                 VW_SitePage._.PageURL,//页面url
                 VW_SitePage._.Enable,//有效
                 VW_SitePage._.InputTime,//更新时间
                 VW_SitePage._.ColumnName,//栏目名称
                 VW_SitePage._.PageTitle,//网页标题
                 VW_SitePage._.PageKeyword,//网页关键词
                 VW_SitePage._.PageDescription//网页描述
            );
        #region "属性"

        protected override string ItemName
        {
            get { return "自定义网页SEO"; }
        }

        protected override string TableName
        {
            get { return tbSitePage._.TableName; }
        }
        #endregion
        #region "页面事件"

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // This runs in PreLoad, before Page_Load's postback check, so the dropdown is rebuilt
            // on every request.
            GetColumnID();
        }

        /// <summary>
        /// 载入
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (IsPostBack)
            {
                return;
            }
            BindBatch();
        }

        #endregion

        #region "方法"


        protected virtual void BindBatch()
        {
            // When the mobile site setting is the string "false", pages whose title starts with
            // 手机网站 are hidden from the list.
            if (IXTEZO.Mobile.MobileConfig.MEnableMobile == "false")
            {
                this.SqlWhere += " and Title Not Like'手机网站%'";
            }
            // This queries the view, not the tbSitePage table, so the column name can be shown
            // with each page.
            this.BindRepeatAndPager(VW_SitePage._.TableName, this.ShowedFields, this.SqlWhere, this.SqlOrder);
        }

        #endregion
        #region "事件"
        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            // The base click handler performs the chosen batch action and then calls BindBatch
            // through the delegate.
            this.ActionLinkButton_Click(sender, e, new DeliBindBatch(BindBatch));
        }
        #endregion
        #region "BindRepeaters"
        protected virtual void GetColumnID()
        {
            // The column tree comes from OCache, not from a fresh query.
            DT = OCache.SitePageColumnTree;
            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "ReName", "SID");
            // The first bound row is reused as a prompt with an empty value. This assumes the tree
            // holds at least one row, because Items[0] is read directly.
            ddlColumnID.Items[0].Text = "请选择栏目名称";
            ddlColumnID.Items[0].Value = "";
        }
        #endregion

    }
}
