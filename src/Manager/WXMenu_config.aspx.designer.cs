namespace IXTEZO.Web.Manager
{
    public partial class WXMenu_config
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.SpanCurrentPosition cur;
        protected global::System.Web.UI.WebControls.DropDownList ddlColumnID;
        protected global::System.Web.UI.WebControls.LinkButton update;
        protected global::System.Web.UI.WebControls.LinkButton del;
        protected global::System.Web.UI.WebControls.Repeater rptMain;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnEnable;
        protected global::System.Web.UI.WebControls.LinkButton lnkBtnDisable;
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
    }
}
