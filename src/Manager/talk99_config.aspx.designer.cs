namespace IXTEZO.Web.Manager
{
    public partial class site_talk99_config
    {
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::ManagerUserControl.radio_controls rdoTalk99Yes;
        protected global::ManagerUserControl.radio_controls rdoTalk99No;
        protected global::System.Web.UI.WebControls.TextBox txtTalk99ID;
        protected global::System.Web.UI.WebControls.TextBox txtTalk99TanTouID;
        protected global::System.Web.UI.WebControls.TextBox txtCallPhone;
        protected global::System.Web.UI.WebControls.TextBox txtTalk99GroupID;
        protected global::System.Web.UI.WebControls.TextBox txtTalk99KefuID;
        protected global::System.Web.UI.WebControls.TextBox txtOtherlinks;
        protected global::System.Web.UI.WebControls.TextBox txtImagePath;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
