namespace IXTEZO.Web.Manager
{
    public partial class system_update
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errmsg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl temp;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl select;
        protected global::System.Web.UI.WebControls.Button btn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Reduction;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl reductionTemp;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
