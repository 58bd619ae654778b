namespace IXTEZO.Web.Manager
{
    public partial class BatchReplacement
    {
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.DropDownList ddlTabName;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnName;
    }
}
