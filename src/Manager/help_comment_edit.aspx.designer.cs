namespace IXTEZO.Web.Manager
{
    public partial class help_comment_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtSubjectID;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserID;
        protected global::System.Web.UI.WebControls.TextBox txtIntegral;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.TextBox txtFeedBack;
        protected global::System.Web.UI.WebControls.TextBox txtLastIP;
        protected global::System.Web.UI.WebControls.CheckBox chkIsCommend;
        protected global::System.Web.UI.WebControls.CheckBox chkPointPosted;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.TextBox txtInputTime;
        protected global::System.Web.UI.WebControls.CheckBox chkEnable;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
