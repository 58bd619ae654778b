namespace IXTEZO.Web.Manager
{
    public partial class SearchTemplates
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected global::System.Web.UI.WebControls.HiddenField popid;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl noItemYet;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        protected global::System.Web.UI.WebControls.HiddenField hdSelectTemp;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
