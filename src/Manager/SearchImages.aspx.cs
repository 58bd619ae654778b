/*
 * Provides an image search page that lists rows of the VW_Picture view in a repeater, twelve per
 * page, above a dropdown of picture columns. Both are bound only on the first request. BindBatch
 * takes the inherited SqlWhere, SqlOrder, PageIndex and record counter and asks MQuery.GetBatch
 * for one page. Count tells the markup how many rows the current page holds.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.Admin.Tools;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// SearchImages 的摘要说明。
    /// </summary>
    public class SearchImages : AdminPageSet
    {
        /// <summary>
        /// Set only by BindBatch. It stays 0 when the current page has no rows.
        /// </summary>
        protected int Count = 0;

        protected System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected System.Web.UI.WebControls.Repeater rptMain;
        protected System.Web.UI.HtmlControls.HtmlGenericControl noImg;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binding only on the first request stops a postback from rebinding the dropdown and
            // resetting its selection.
            if (Page.IsPostBack == false)
            {
                this.BindColumns();
                //construct the sql and page the infomation
                this.BindBatch();
            }
        }

        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID("picture");
            ComUtls.BindDataToDropDownList(ddlColumnID, DT.DefaultView, "ReName", "SID");
            // This guard prevents an exception on Items[0] when no picture columns exist.
            // Otherwise the first entry, whatever column it is, gets the gallery root caption.
            if (ddlColumnID.Items.Count > 0)
            {
                ddlColumnID.Items[0].Text = "图库根目录";
            }
        }

        protected virtual void BindBatch()
        {
            // The page size is fixed at 12 before the query, so GetBatch always pages by twelve
            // rows.
            this.PageSize = 12;
            // SqlWhere is prefixed with "##### " and run through AndRegex, keeping capture group 1
            // of each match. Leftover '#' characters and spaces are then trimmed. If AndRegex
            // changes nothing, an empty SqlWhere becomes "##### " and trims down to an empty
            // string.
            SqlWhere = AndRegex.Replace("##### " + SqlWhere, "$1").Trim(new char[] { '#' }).Trim();
            // RecordCountVariable is passed by ref so the paging call can update the total record
            // count.
            DT = MQuery.GetBatch(TableName, PK, "*"
                , SqlOrder, SqlWhere, PageSize, PageIndex, ref RecordCountVariable);
            if (DT.Rows.Count > 0)
            {
                Count = DT.Rows.Count;
                rptMain.DataSource = DT;
                rptMain.DataBind();
            }
            else
            {
                // The no-images marker appears only on page 1. An empty later page, for example
                // one past the last, shows nothing at all.
                if (this.PageIndex == 1)
                {
                    noImg.Visible = true;
                }
            }
        }

        protected override string ItemName
        {
            get
            {
                return "图片搜索";
            }
        }

        protected override string TableName
        {
            get
            {
                return "VW_Picture";
            }
        }

        protected override string PermissionId
        { get { return "ixtezo"; } }

        protected override string DelPermissionId
        { get { return "ixtezo"; } }

        protected override string UpdatePermissionId
        { get { return "ixtezo"; } }

        protected override string InsertPermissionId
        { get { return "ixtezo"; } }

        #region 属性

        protected new System.Web.Profile.DefaultProfile Profile
        { get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }

        protected new ASP.global_asax ApplicationInstance
        { get { return (ASP.global_asax)(Context.ApplicationInstance); } }
        #endregion
    }
}
