namespace IXTEZO.Web.Manager
{
    public partial class ImportedProductColumnAttribute
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlColumns;
        protected global::System.Web.UI.WebControls.HiddenField hdnSelectedColumn;
        protected global::System.Web.UI.WebControls.Button btnColumn;
        protected global::System.Web.UI.WebControls.Repeater RptProductColumnAttribute;
        protected global::System.Web.UI.WebControls.Label lab;
        protected global::System.Web.UI.WebControls.CheckBox isTongbu;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
