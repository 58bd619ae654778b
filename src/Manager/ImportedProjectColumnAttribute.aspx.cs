/*
 * Shows project attribute columns in a repeater and hands the ones the user ticks to Callback,
 * together with the sync checkbox state. On first load the column dropdown is filled and Bind(1)
 * lists every enabled attribute whose ParentID is above 0. A column change posts its ID through
 * the hidden field, and Bind then reloads the repeater with that column's stored attribute list.
 * The web.config key ProjectAttributeOrderByCharIndex sets the row order in both Bind and
 * btnSubmit_Click: any value other than "false" keeps the order the IDs were listed in, while
 * "false" sorts by OrderID and then InputTime.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Admin.Tools;
using IXTEZO.Entities;
using IXTEZO.Web.API;
using IXTEZO.Web.UI;
using NVEngine.Tools;
using IXTEZO.Utls;
namespace IXTEZO.Web.Manager
{
    public class ImportedProjectColumnAttribute : IXTEZO.Web.UI.AdminPageSet
    {
        protected tbProjectAttributeColumn OBJ;
        protected DropDownList ddlColumns;
        protected HiddenField hdnSelectedColumn;
        protected Button btnColumn;
        protected Repeater RptProjectColumnAttribute;
        protected Label lab;

        /// <summary>
        /// Returns the second "$$"-separated part wrapped in parentheses, so "Width$$mm" gives
        /// "(mm)". Null or empty input comes back unchanged, and text with no second part, or an
        /// empty one, gives an empty string.
        /// </summary>
        public string GetTips(string ShortDesc)
        {
            if (string.IsNullOrEmpty(ShortDesc))
            {
                return ShortDesc;
            }
            string[] arr = StringUtls.Split(ShortDesc, "$$");
            if (arr != null && arr.Length > 1)
            {
                if (!string.IsNullOrEmpty(arr[1]))
                {
                    return "(" + arr[1] + ")";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// All four permission IDs come from projects_edit.aspx, so access to this page follows
        /// that page's rights.
        /// </summary>
        protected override string PermissionId => InItPermissionIDS("projects_edit.aspx", "permission");

        protected override string DelPermissionId => InItPermissionIDS("projects_edit.aspx", "delpermission");

        protected override string UpdatePermissionId => InItPermissionIDS("projects_edit.aspx", "updatepermission");

        protected override string InsertPermissionId => InItPermissionIDS("projects_edit.aspx", "insertpermission");

        public override bool? IsEdit => true;

        public override bool IsIFrame => true;

        protected CheckBox isTongbu;
        protected Button btnSave;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the list; on later postbacks the dropdown handler does
            // the rebinding.
            if (!IsPostBack)
            {
                BindColumns();
                // Bind treats 1 as a special case: it lists all enabled attributes with a ParentID
                // above 0 instead of looking up a column.
                Bind(1);
                // A tongbu query value of "1" pre-ticks the sync checkbox, whose state
                // btnSubmit_Click passes to Callback.
                if (QS("tongbu").Equals("1"))
                {
                    isTongbu.Checked = true;
                }
            }
        }

        protected virtual void BindColumns()
        {
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.cp.ToString());
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlColumns, DT.DefaultView, "ReName", "ID");
            // The first dropdown item is relabelled as the project root entry.
            this.ddlColumns.Items[0].Text = "方案根目录";
        }

      



        protected override string ItemName => "方案属性导入";

        protected override string TableName => "tbProjectAttributeColumn";

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // The posted "ids" value is a comma list; a trailing comma is cut, so "4,9,2," becomes
            // "4,9,2" before the format check.
            string ids = RF("ids").Trim().TrimEnd(',');
            bool isCheck = IXTEZO.ComUtls.CheckIDsFormat(ids);
            if (!isCheck)
            {
                _Alert("请选择属性！");
                return;
            }
            // True only when the config value is exactly "false", and then the second query sorts
            // by OrderID and InputTime; otherwise the first query keeps the posted ID order.
            bool _IS_CousorAttribute = (NewTools.GetAppWebConfig("ProjectAttributeOrderByCharIndex").Equals("false"));
            List<tbProjectAttributeColumn> list=null;
            if (!_IS_CousorAttribute)
            {
                // CHARINDEX finds ",ID," inside ",4,9,2,", giving positions 1, 3 and 5 for IDs 4,
                // 9 and 2, so rows come back in the order the IDs were posted.
                list = db.From<tbProjectAttributeColumn>()
                    .Where(tbProjectAttributeColumn._.Enable == true &&
                           tbProjectAttributeColumn._.ID.In(ids.Split(','))).OrderBy(new OrderByClip("CHARINDEX(','+cast(ID AS varchar)+',',',"+ids+",',0) asc")).ToList() as List<tbProjectAttributeColumn>;
               
            }
            else
            {
                list = db.From<tbProjectAttributeColumn>()
                    .Where(tbProjectAttributeColumn._.Enable == true &&
                           tbProjectAttributeColumn._.ID.In(ids.Split(',')))
                    .OrderBy(tbProjectAttributeColumn._.OrderID.Asc & tbProjectAttributeColumn._.InputTime.Asc).ToList() as List<tbProjectAttributeColumn>;

            }
            
            // The list is empty when none of the posted IDs belongs to an enabled attribute.
            if (list.Count==0)
            {
                _Alert("请选择属性！");
                return;
            }
            Callback("正在添加...", list, isTongbu.Checked);
        }

        /// <summary>
        /// lab shows the empty message by default and is hidden only when rows are bound. Clearing
        /// the repeater first stops a previous column's rows from staying on screen when the new
        /// column has none. A ColumnID of 0 or less binds nothing.
        /// </summary>
        protected void Bind(int ColumnID)
        {
            lab.Visible = true;
            RptProjectColumnAttribute.Controls.Clear();
            if (ColumnID > 0)
            {
                if (ColumnID == 1)
                {
                    DataTable Adt = db.From<tbProjectAttributeColumn>().Where(
                        tbProjectAttributeColumn._.Enable == true &&
                        tbProjectAttributeColumn._.ParentID > 0)
                        .OrderBy(
                            tbProjectAttributeColumn._.OrderID
                                .Asc &
                            tbProjectAttributeColumn._.InputTime
                                .Asc)
                        .ToDataTable();
                    if (Adt.Rows.Count > 0)
                    {
                        RptProjectColumnAttribute.DataSource = Adt;
                        RptProjectColumnAttribute.DataBind();
                        lab.Visible = false;
                    }

                }
                else
                {
                    tbProjectColumn ot = db.Get<tbProjectColumn>(ColumnID);
                    string attr = string.Empty;
                    if (ot != null)
                    {
                        // The column's Attribute field holds a comma list of attribute IDs;
                        // stripping the outer commas turns ",3,7,5," into "3,7,5".
                        string cat = ot.Attribute.Trim().Trim(new char[] { ',' });
                        attr = cat;
                        if (!string.IsNullOrEmpty(cat))
                        {
                            // Here the flag is true when the config value is anything but "false",
                            // which is the same ordering choice btnSubmit_Click makes.
                            bool _IS_CousorAttribute = (!NewTools.GetAppWebConfig("ProjectAttributeOrderByCharIndex").Equals("false"));
                            if (_IS_CousorAttribute)
                            {
                                // Each entry is parsed as an integer with 0 as the fallback, so
                                // "3, x,5" becomes "3,0,5" before it goes into the SQL text. The
                                // same list forms the CHARINDEX pattern, so rows follow the stored
                                // order.
                                string safeIds = string.Join(",", Array.ConvertAll(attr.Split(','), s => IXTEZO.ComUtls.ParseInt((object)s.Trim(), 0).ToString()));
                                DataTable CUdt=db.FromSql(string.Format("select * from tbProjectAttributeColumn where ID in({0}) order by CHARINDEX(',' + cast(ID AS varchar)+',',',{0},',0) asc",safeIds)).ToDataTable();
                                if (CUdt.Rows.Count > 0)
                                {
                                    RptProjectColumnAttribute.DataSource = CUdt;
                                    RptProjectColumnAttribute.DataBind();
                                    lab.Visible = false;
                                }
                            }
                            else
                            {
                                DataTable dt2 = db.From<tbProjectAttributeColumn>().Where(
                                    tbProjectAttributeColumn._.Enable == true &&
                                    tbProjectAttributeColumn._.ID.In(cat.Split(',')))
                                    .OrderBy(
                                        tbProjectAttributeColumn._.OrderID
                                            .Asc &
                                        tbProjectAttributeColumn._.InputTime
                                            .Asc).ToDataTable();
                                if (dt2.Rows.Count > 0)
                                {
                                    RptProjectColumnAttribute.DataSource = dt2;
                                    RptProjectColumnAttribute.DataBind();
                                    lab.Visible = false;
                                }
                            }
                        }
                    }

                }
            }

        }

        protected void ddlColumns_SelectedIndexChanged(object sender,EventArgs e)
        {
            // The selected column ID comes from the hidden field, not the dropdown. An unreadable
            // value becomes -1, which leaves the repeater empty with the label shown.
            Bind(IXTEZO.ComUtls.ParseInt(this.hdnSelectedColumn.Value.Trim(),-1));
        }
    }
}
