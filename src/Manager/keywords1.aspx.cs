/*
 * Admin list page for keywords, paging rows from VW_Keyword with title, mode, URL and column name.
 * Page_PreLoad fills the column dropdown from the cached keyword column tree on every request,
 * postbacks included. Page_Load binds the list only on the first request. Batch actions go through
 * the inherited ActionLinkButton_Click with BindBatch as the rebind step, and then clear the
 * cached header keywords.
 */
using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;
namespace IXTEZO.Web.Manager
{
    public class keywords : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected ManagerUserControl.SpanCurrentPosition cur;
        protected System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected Oran.WebControl.IndexNavigator pagerMain;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        /// <summary>
        /// Field list built once per page instance from four VW_Keyword columns and passed to
        /// BindRepeatAndPager as the selected fields.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(new Field[] { VW_Keyword._.Title, VW_Keyword._.Mode, VW_Keyword._.URL, VW_Keyword._.ColumnName });

        #region IDs
        /// <summary>
        /// Every action on this page is checked against the single id "ixtezo".
        /// </summary>
        protected override string PermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string DelPermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string UpdatePermissionId
        {
            get { return "ixtezo"; }
        }
        protected override string InsertPermissionId
        {
            get { return "ixtezo"; }
        }
        #endregion

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #region 基本属性
        protected override string ItemName
        {
            get { return "关键字"; }
        }
        protected override string TableName
        {
            get { return "tbKeyword"; }
        }
        #endregion

        protected void Page_PreLoad(object sender, EventArgs e)
        {
            // Runs in PreLoad, so the dropdown is rebuilt before Load and before postback event
            // handlers run.
            GetColumnID();
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;
            BindBatch();
        }

        /// <summary>
        /// 批量数据绑定
        /// </summary>
        protected virtual void BindBatch()
        {
            // SqlWhere and SqlOrder are inherited, and this page does not set them itself.
            BindRepeatAndPager("VW_Keyword", ShowedFields, SqlWhere, SqlOrder);
        }

        protected virtual void LinkButton_Click(object sender, System.EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
            // Cleared after the batch action so that header keywords are rebuilt from current
            // data.
            IXTEZO.OCache.HeaderKeywords = null;
        }
        protected virtual void GetColumnID()
        {
            DT = IXTEZO.OCache.KeywordColumnTree;
            IXTEZO.ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "ReName", "SID");
            // The first bound entry is relabelled as the prompt and given an empty value.
            ddlColumnID.Items[0].Text = "请选择栏目名称";
            ddlColumnID.Items[0].Value = "";
        }
    }
}
