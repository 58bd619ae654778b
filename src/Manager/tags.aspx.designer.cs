namespace IXTEZO.Web.Manager
{
    public partial class tags
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
    }
}
