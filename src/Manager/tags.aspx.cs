/*
 * Lists tags from the VW_Tag view in a paged repeater using a fixed set of columns. The filter and
 * sort order come from the base page. A column dropdown is bound before Page_Load on the first
 * request, and link-button actions rebind the list.
 */
namespace IXTEZO.Web.Manager {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;





    public partial class tags : IXTEZO.Web.UI.AdminPageSet {
        protected override string ItemName { get { return "标签";} }
        protected override string TableName { get { return "tbTag"; } }

        /// <summary>
        /// Limits the listing to the title, top flag, URL and column name.
        /// </summary>
        protected string ShowedFields = IXTEZO.ComUtls.GetFields(IXTEZO.Entities.VW_Tag._.Title, IXTEZO.Entities.VW_Tag._.isTop, IXTEZO.Entities.VW_Tag._.URL, IXTEZO.Entities.VW_Tag._.ColumnName);

        /// <summary>
        /// The column drop-down is bound in PreLoad on the first request; postbacks restore it from
        /// view state so the posted selection is kept for Page_Load and the postback handlers.
        /// </summary>
        protected void Page_PreLoad(object sender, System.EventArgs e) {
            if (!this.IsPostBack) this.GetColumnID();
        }
        protected void Page_Load(object sender, System.EventArgs e) {
            if (this.IsPostBack) return;
            this.BindBatch();
        }

        protected virtual void BindBatch() {
            // Reads from the VW_Tag view, while TableName stays tbTag.
            this.BindRepeatAndPager("VW_Tag", this.ShowedFields, this.SqlWhere, this.SqlOrder);
        }
        protected virtual void LinkButton_Click(object sender, System.EventArgs e) {
            this.ActionLinkButton_Click(sender, e, this.BindBatch);
        }

        protected virtual void GetColumnID() {
            DT = IXTEZO.OCache.TagColumn;
            // Items show ReName as text and use SID as the value. The first item is then turned
            // into a prompt with an empty value, meaning no column is selected.
            IXTEZO.ComUtls.BindDataToDropDownList(this.ddlColumnID, this.DT.DefaultView, "ReName", "SID");
            this.ddlColumnID.Items[0].Text = "请选择栏目名称";
            this.ddlColumnID.Items[0].Value = "";
        }
    }
}
