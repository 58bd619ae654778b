/*
 * Lets a user pick WeChat rich-media entries, either from their own saved tbWeiXinNews records or
 * from site content of one column type. GetColumnID builds the type dropdown from enabled system
 * menu rows. For each type it also writes that type's column tree as option HTML into a hidden
 * field. On postback, the hidden fields hdnchecktype, hdnchecktypeinfo and hdnchecktypecolumn tell
 * ddlColumns_SelectedIndexChanged which source to page through. Listing and deleting the user's
 * own entries are both limited to the UID returned by WeiXinTools.GetUserSessionid.
 */
using System;
using System.Linq;
using System.Text;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Utls.UserControls;
using IXTEZO.Web.API;
using Oran.WebControl;
using System.Data;
using IXTEZO.Web.UI;
using System.Web.SessionState;
using System.Web;
using System.Web.Caching;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using ManagerUserControl;


namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// WXNews_lite 的摘要说明
    /// </summary>
    public partial class WXNews_lite : IXTEZO.Web.UI.AdminPageSet, IRequiresSessionState
    {
        public const string COLUMN_SPLTER = "||";
        public const string COLUMN_VALUE_SPLTER = "$$";
        /// <summary>
        /// This is the option template: {0} is the column's sid and {1} is its display name.
        /// </summary>
        public const string Temp = @"<option value=""{0}"">{1}</option>";
        protected string ShowedFields = ComUtls.GetFields();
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


        protected override string ItemName
        {
            get { return "微信图文选择"; }
        }

        protected override string TableName
        {
            get { return tbWeiXinNews._.TableName; }
        }

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
            GetColumnID();
            this.PageSize = 10;
            BindBatchWeiXin();


        }

        protected virtual void GetColumnID()
        {
            // Only menu rows 4, 5, 12, 253 and 277 that are enabled produce a type entry, so a
            // disabled section drops out of the dropdown.
            DT = DbSession.Default.FromSql("select * from [tbSystemMenu] where [id] in(4,5,12,253,277) and [enable]=1").ToDataTable();
            // The current selection is saved before Clear and restored at the end, so a postback
            // keeps the chosen type.
            string selected = checktypeinfo.SelectedValue;
            checktypeinfo.Items.Clear();
            checktypeinfo.Items.Add(new ListItem("请选择栏目", ""));
            foreach (DataRow dr in DT.Rows)
            {
                int id = ComUtls.ParseInt(dr["ID"]);
                switch (id)
                {
                    case 4:
                        // Each option value, such as "news", is a ColumnType name in lower case,
                        // which Enum.Parse later reads back case-insensitively.
                        checktypeinfo.Items.Add(new ListItem("资讯中心", "news"));
                        FillColumnsToHidden(ColumnType.News);
                        break;
                    case 5:
                        checktypeinfo.Items.Add(new ListItem("产品中心", "product"));
                        FillColumnsToHidden(ColumnType.Product);
                        break;
                    case 12:
                        checktypeinfo.Items.Add(new ListItem("方案中心", "project"));
                        FillColumnsToHidden(ColumnType.Project);
                        break;
                    case 277:
                        checktypeinfo.Items.Add(new ListItem("招商中心", "agent"));
                        FillColumnsToHidden(ColumnType.Agent);
                        break;
                    case 253:
                        checktypeinfo.Items.Add(new ListItem("帮助中心", "help"));
                        FillColumnsToHidden(ColumnType.Help);
                        break;
                }
            }
            ComUtls.SetSelectedItemByValue(checktypeinfo, selected);
        }

        private void FillColumnsToHidden(ColumnType type)
        {
            // The hidden field id is built from the enum name; for example, ColumnType.Product
            // looks for "hdnproductColumns". A type with no such field is skipped.
            HiddenField f_ctl = this.FindControl("hdn" + type.ToString().ToLower() + "Columns") as HiddenField;
            if (f_ctl == null) return;
            DataTable dtColumns = MyTool.GetColumnTreeByColumnType(type);
            StringBuilder optns = new StringBuilder();
            for (int i = 0; i < dtColumns.Rows.Count; i++)
            {
                String title = dtColumns.Rows[i]["ReName"].ToString();
                int id = (int)dtColumns.Rows[i]["ID"];
                String path = dtColumns.Rows[i]["sid"].ToString();
                // The option value is the column's sid path, not its numeric ID.
                optns.AppendFormat(Temp, path, title);
            }
            f_ctl.Value = optns.ToString();
        }


        /// <summary>
        /// 绑定对象明细至Batch
        /// </summary>
        protected void BindBatchWeiXin()
        {
            int UserSessionid = WeiXin.WeiXinTools.GetUserSessionid();
            SLSQLWhere.Clear();

            // A single condition limits rows to UID equal to the current WeChat session user, and
            // GetSQLWhere turns the list into SqlWhere.
            SLSQLWhere.Add("UID,int,0,=", UserSessionid);
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
            // This replaces the page size of 10 set in Page_Load with the configured default.
            this.PageSize = GlobalConfig.ProductPageSizeDefault;
            this.BindRepeatAndPager(TableName, ShowedFields, this.SqlWhere, this.SqlOrder);

        }
        protected void BindBatchSite()
        {
            int UserSessionid = WeiXin.WeiXinTools.GetUserSessionid();
            SLSQLWhere.Clear();
            this.SqlWhere = ComUtls.GetSQLWhere(SLSQLWhere);
        }
        protected void ddlColumns_SelectedIndexChanged(object sender, EventArgs e)
        {

            string type = hdnchecktype.Value;
            // A value of "1" means the user's own saved entries are listed. Any other value loads
            // site content.
            if (type == "1")
            {
                BindBatchWeiXin();
                GetColumnID();
                return;
            }

            // This throws if the hidden value is not a ColumnType name. "product" becomes
            // ColumnType.Product and the view "vw_Product".
            ColumnType datatype = (ColumnType)Enum.Parse(typeof(ColumnType), hdnchecktypeinfo.Value, true);

            string columntype = hdnchecktypecolumn.Value;
            // This matches enabled rows whose sid contains the chosen column's sid. Single quotes
            // are doubled so the value stays inside the SQL literal.
            string datarows = string.Format(" enable=1 and sid like('%{0}%') ", columntype.Replace("'", "''"));
            string orderby = " inputtime desc";
            this.PageSize = GlobalConfig.ProductPageSizeDefault;

            GetColumnID();
            // This fetches one page keyed on [id], newest first, and the total is written back
            // into RecordCountVariable for the pager.
            DT = MQuery.GetBatch("vw_" + datatype.ToString(), "[id]", "[id],[title],[width],[pageurl],[mobilepage],[photopath],[MobilePath],[height],[shortdesc],[inputtime]", orderby, datarows, this.PageSize, base.PageIndex, ref RecordCountVariable);

            if (DT.Rows.Count > 0)
            {
                rptx.DataSource = DT;
                rptx.DataBind();
            }
            else
                noItemYet.Visible = true;
            DT.Dispose();

        }

        /// <summary>
        /// 彻底删除
        /// </summary>
        protected virtual void LinkButton_Click2(object sender, EventArgs e)
        {
            if (Request.Form["chkItem"] == null)
            {
                return;
            }
            // Checkboxes that share the name chkItem post their values as one comma-separated
            // string.
            string[] _ItemChk = Request.Form["chkItem"].ToString().Split(',');

            int UserSessionid = WeiXin.WeiXinTools.GetUserSessionid();
            // The UID condition means only ids belonging to the current user are deleted,
            // whichever ids were posted.
            DbSession.Default.Delete<tbWeiXinNews>(tbWeiXinNews._.ID.In(_ItemChk) && tbWeiXinNews._.UID == UserSessionid);
            this._Alert("彻底删除成功！");
            BindBatchWeiXin();
            // GetColumnID runs again so the type dropdown and the hidden option lists are rebuilt
            // after the postback.
            GetColumnID();
        }
    }
}
