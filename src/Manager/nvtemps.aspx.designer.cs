namespace IXTEZO.Web.manager
{
    public partial class nvtemps
    {
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl getTemp;
    }
}
