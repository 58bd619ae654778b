namespace IXTEZO.Web.manager
{
    public partial class tbForms
    {
        protected global::System.Web.UI.WebControls.Repeater rptMain;
    }
}
