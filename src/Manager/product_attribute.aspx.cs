/*
 * Lists product attribute columns in a paged repeater. Rows come from the
 * VW_ProductAttributeColumn view, filtered by SqlWhere and ordered by sid ascending, on first load
 * only.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.Web.UI;
using NVEngine.Tools;


namespace IXTEZO.Web.Manager
{
    public partial class product_attribute : AdminPageSet
    {
        protected string ShowedFields = "*";
        #region Attrubutes
        protected override string ItemName
        {
            get { return "产品属性分类"; }
        }

        protected override string TableName
        {
            get { return "tbProductAttributeColumn"; }
        }
        #endregion

        protected void Page_PreLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) { return; }
            BindBatch();
        }

        protected virtual void BindBatch()
        {
            this.BindRepeatAndPager("VW_ProductAttributeColumn", ShowedFields, SqlWhere, "sid asc");
        }

        #region Event Handles

        protected virtual void LinkButton_Click(object sender, EventArgs e)
        {
            ActionLinkButton_Click(sender, e, BindBatch);
            // Clears the "ProductAttributeColumn" cache after any list action, so the next read
            // picks up the changed rows.
            NVEngine.Tools.NewTools.ClearCache("ProductAttributeColumn");
        }

        #endregion Event Handles
    }
}
