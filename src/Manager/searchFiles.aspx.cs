/*
 * On first load only, fills a column dropdown whose values are SID strings and binds up to 100
 * VW_Files rows to the repeater. The rows match the page's SQL filter and are ordered by OrderID,
 * then oldest first. Every permission id is the fixed "ixtezo".
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Manager
{
    public class SearchFiles : AdminPageSet
    {
        protected HtmlHead Head1;
        protected DropDownList ddlColumnID;
        protected Repeater rptMain;
        protected HtmlGenericControl noImg;
        protected HtmlForm searchFiles;

        protected int Count;

        protected override string ItemName
        {
            get { return "文件搜索"; }
        }

        protected override string TableName
        {
            get { return "VW_Files"; }
        }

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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindColumns();
                BindBatch();

            }
        }

        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID("files");
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlColumnID, DT.DefaultView, "ReName", "SID");
            // Assumes at least one item and renames the first one as the root entry.
            this.ddlColumnID.Items[0].Text = "附件根目录";
        }

        protected virtual void BindBatch()
        {
            // The SqlWhere text, after AdjustmentSqlWhere, is used as a raw where clause. With no
            // rows, noImg is shown and Count stays 0.
            DT = DbSession.Default.From<VW_Files>().Where(new WhereClip(AdjustmentSqlWhere(SqlWhere))).OrderBy(VW_Files._.OrderID.Asc & VW_Files._.InputTime.Asc).ToDataTable(100);
            if (DT.Rows.Count > 0)
            {
                Count = DT.Rows.Count;
                this.rptMain.DataSource = DT;
                this.rptMain.DataBind();
            }
            else
            {
                noImg.Visible = true;
            }
        }

    }
}
