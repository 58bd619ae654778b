/*
 * Shows product attribute columns, optionally narrowed to those linked to one product category,
 * and passes the ticked ones on through Callback. On the first request the category list is filled
 * from cached product columns and Bind(1) lists every enabled attribute with a positive ParentID.
 * Changing the category rebinds from the hidden field's value. Submitting parses the posted
 * comma-separated ids and loads the enabled matching rows, either in posted order or in
 * OrderID/InputTime order depending on the ProductAttributeOrderByCharIndex setting. It hands them
 * to Callback with the state of isTongbu.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using ASP;

using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.Admin.Tools;
using IXTEZO.Web.API;

using System.Web.UI.HtmlControls;

using BlueCrystal.Data;
using NVEngine.Tools;

namespace IXTEZO.Web.Manager
{
    public partial class ImportedProductColumnAttribute : AdminPageSet, IRequiresSessionState
    {
        protected tbProductAttributeColumn OBJ;

        /// <summary>
        /// Returns the part after the first "$$" wrapped in parentheses, e.g. "Size$$cm" gives
        /// "(cm)". Null or empty input comes back unchanged, and input with no "$$" or an empty
        /// second part gives an empty string. Any parts after the second are ignored.
        /// </summary>
        public string GetTips(string ShortDesc)
        {
            if (string.IsNullOrEmpty(ShortDesc)) return ShortDesc;
            string[] param = Utls.StringUtls.Split(ShortDesc, "$$");
            if (param != null && param.Length > 1 && !string.IsNullOrEmpty(param[1]))
            {
                return "(" + param[1] + ")";
            }
            return string.Empty;
        }
        /// <summary>
        /// All four permission ids are looked up under products_edit.aspx, so access to this page
        /// follows the product-edit entries rather than entries of its own.
        /// </summary>
        protected override string PermissionId
        {
            get
            {
                return InItPermissionIDS("products_edit.aspx", "permission");
            }
        }

        protected override string DelPermissionId
        {
            get
            {
                return InItPermissionIDS("products_edit.aspx", "delpermission");
            }
        }
        protected override string UpdatePermissionId
        {
            get
            {
                return InItPermissionIDS("products_edit.aspx", "updatepermission");
            }
        }
        protected override string InsertPermissionId
        {
            get
            {
                return InItPermissionIDS("products_edit.aspx", "insertpermission");
            }
        }
        public override bool? IsEdit
        {
            get
            {
                return true;
            }
        }
        public override bool IsIFrame
        {
            get
            {
                return true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {


            // Binding runs only on the first request, where Bind(1) starts the page on the full
            // attribute list; later category changes rebind through
            // ddlColumns_SelectedIndexChanged.
            if (!IsPostBack)
            {
                BindColumns();
                Bind(1);
                // A tongbu query-string value of exactly "1" pre-ticks isTongbu, whose state
                // btnSubmit_Click passes to Callback.
                if (QS("tongbu").Equals("1"))
                {
                    isTongbu.Checked = true;
                }
            }
        }
        protected virtual void BindColumns()
        {
            // DT, a base-page field, receives the product columns in cached order; the drop-down
            // shows ReName and posts ID. The first item's text is then replaced with the root
            // label, which needs the list to hold at least one item.
            DT = AdminTools.GetColumsByCacheByOrderBySID(ColumnType.Products.ToString());
            ComUtls.BindDataToDropDownList(ddlColumns, DT.DefaultView, "ReName", "ID");
            ddlColumns.Items[0].Text = "产品根目录";

        }
        protected override string ItemName
        {
            get
            {
                return "产品属性导入";
            }
        }
        protected override string TableName
        {
            get
            {
                return "tbProductAttributeColumn";
            }
        }
        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            // Trailing commas are stripped first, e.g. "3,7,5," becomes "3,7,5", so the format
            // check and Split see no empty last id.
            string ids = RF("ids").Trim().TrimEnd(',');

            if (!ComUtls.CheckIDsFormat(ids))
            {
                _Alert("请选择属性！");
                return;
            }
            List<tbProductAttributeColumn> entityList = null;
            // Only the exact value "false" turns the posted-order sort off; a missing or any other
            // value keeps it on.
            bool bl = !NewTools.GetAppWebConfig("ProductAttributeOrderByCharIndex").Equals("false");
            if (bl)
            {
                var predicate = tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ID.In(ids.Split(','));

                // CHARINDEX finds each row's ",id," inside ",ids,", so rows come back in posted
                // order: for "3,7,5" the id 3 sits at position 1, 7 at 3 and 5 at 5, giving 3, 7,
                // 5.
                entityList = DbSession.Default.From<tbProductAttributeColumn>().Where(predicate).OrderBy(new OrderByClip("CHARINDEX(','+cast(ID AS varchar)+',',',"+ids+",',0) asc")).ToList() as List<tbProductAttributeColumn>;
               
            }
            else
            {
                var predicate = tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ID.In(ids.Split(','));
                var query = DbSession.Default.From<tbProductAttributeColumn>().Where(predicate);
                var order = tbProductAttributeColumn._.OrderID.Asc && tbProductAttributeColumn._.InputTime.Asc;
                entityList = query.OrderBy(order).ToList() as List<tbProductAttributeColumn>;
            }
            // Reached when none of the well-formed ids matches an enabled attribute.
            if (entityList.Count == 0)
            {
                _Alert("请选择产品属性！");
                return;
            }
            Callback("正在添加...", entityList,isTongbu.Checked);

        }

        protected void ddlColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The category comes from hdnSelectedColumn, not from ddlColumns; a blank or
            // non-numeric value becomes -1, which leaves the repeater empty and the notice label
            // shown.
            Bind(ComUtls.ParseInt(hdnSelectedColumn.Value.Trim(), -1));
        }
        protected void Bind(int ColumnID)
        {
            // The notice label starts visible and is hidden only when rows get bound; old repeater
            // items are cleared first so a category without attributes shows none.
            lab.Visible = true;
            RptProductColumnAttribute.Controls.Clear();
            if (ColumnID > 0)
            {

                // ID 1 is treated as the root and lists every enabled attribute whose ParentID is
                // above zero, not only those linked to a category.
                if (ColumnID == 1)
                {
                    var predicate = tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ParentID > 0;
                    var query = DbSession.Default.From<tbProductAttributeColumn>().Where(predicate);
                    var order = tbProductAttributeColumn._.OrderID.Asc && tbProductAttributeColumn._.InputTime.Asc;
                    DataTable _dtL = query.OrderBy(order).ToDataTable();
                    if (_dtL.Rows.Count > 0)
                    {
                        RptProductColumnAttribute.DataSource = _dtL;
                        RptProductColumnAttribute.DataBind();
                        lab.Visible = false;

                    }
                }
                else
                {

                    var pcol = DbSession.Default.Get<tbProductColumn>(ColumnID);
                    String attrIds = string.Empty;

                    if (pcol != null)
                    {
                        // Attribute holds a comma-separated id list; surrounding spaces and commas
                        // are trimmed, e.g. ",4,2," becomes "4,2".
                        String  attr = pcol.Attribute.Trim().Trim(',');
                        attrIds = attr;
                        if (!string.IsNullOrEmpty(attr))
                        {
                            bool bl = !NewTools.GetAppWebConfig("ProductAttributeOrderByCharIndex").Equals("false");
                            // The raw SQL branch needs both the setting on and a well-formed id
                            // list, because the ids are spliced into the statement text; otherwise
                            // the query-builder branch below runs.
                            if (bl && ComUtls.CheckIDsFormat(attrIds))
                            {

                                // Orders rows by their position in the category's list, as in
                                // btnSubmit_Click; unlike the other branches this query has no
                                // Enable filter, so disabled attributes are listed too.
                                DataTable dtL = DbSession.Default.FromSql(string.Format("select * from tbProductAttributeColumn where ID in({0}) order by CHARINDEX(',' + cast(ID AS varchar)+',',',{0},',0) asc", attrIds)).ToDataTable();
                                if (dtL.Rows.Count > 0)
                                {

                                    RptProductColumnAttribute.DataSource = dtL;
                                    RptProductColumnAttribute.DataBind();
                                    lab.Visible = false;
                                }

                            }
                            else
                            {

                                var predicate = tbProductAttributeColumn._.Enable == true && tbProductAttributeColumn._.ID.In(attrIds.Split(','));
                                var query = DbSession.Default.From<tbProductAttributeColumn>().Where(predicate);
                                var order = tbProductAttributeColumn._.OrderID.Asc && tbProductAttributeColumn._.InputTime.Asc;
                                DataTable _dtL = query.OrderBy(order).ToDataTable();
                                if (_dtL.Rows.Count > 0)
                                {
                                    RptProductColumnAttribute.DataSource = _dtL;
                                    RptProductColumnAttribute.DataBind();
                                    lab.Visible = false;
                                }

                            }
                        }
                    }

                }

            }
        }


        /// <summary>
        /// 获取当前的Profile对象
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                // A direct cast, so it throws InvalidCastException if the context profile isn't a
                // DefaultProfile; the application-instance property below behaves the same way.
                return (DefaultProfile)Context.Profile;
            }
        }
        /// <summary>
        /// 获取当前的应用程序对象
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)Context.ApplicationInstance;
            }
        }

    }
}
