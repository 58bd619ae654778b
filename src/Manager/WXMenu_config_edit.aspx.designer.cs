namespace IXTEZO.Web.Manager
{
    public partial class WXMenu_config_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.WebControls.DropDownList ddltype;
        protected global::System.Web.UI.WebControls.TextBox txtKey;
        protected global::System.Web.UI.WebControls.DropDownList ddlclick;
        protected global::System.Web.UI.WebControls.TextBox txtURL;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
    }
}
