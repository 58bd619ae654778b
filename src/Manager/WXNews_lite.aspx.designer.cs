namespace IXTEZO.Web.Manager
{
    public partial class WXNews_lite
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.DropDownList checktypeinfo;
        protected global::System.Web.UI.WebControls.HiddenField hdnchecktype;
        protected global::System.Web.UI.WebControls.HiddenField hdnchecktypeinfo;
        protected global::System.Web.UI.WebControls.HiddenField hdnchecktypecolumn;
        protected global::System.Web.UI.WebControls.HiddenField hdnnewsColumns;
        protected global::System.Web.UI.WebControls.HiddenField hdnproductColumns;
        protected global::System.Web.UI.WebControls.HiddenField hdnprojectColumns;
        protected global::System.Web.UI.WebControls.HiddenField hdnagentColumns;
        protected global::System.Web.UI.WebControls.HiddenField hdnhelpColumns;
        protected global::System.Web.UI.WebControls.Button btnColumns;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.WebControls.Repeater rptx;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow noItemYet;
        protected global::Oran.WebControl.IndexNavigator pagerMain;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
