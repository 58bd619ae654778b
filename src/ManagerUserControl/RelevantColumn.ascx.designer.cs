namespace ManagerUserControl
{
    public partial class RelevantColumn
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlSelectColumn;

        protected global::System.Web.UI.WebControls.HiddenField hdSelectColumnValue;
    }
}
