namespace IXTEZO.Web.Manager
{
    public partial class MobileHelp_column_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.TextBox txtWidth;
        protected global::System.Web.UI.WebControls.TextBox txtHeight;
        protected global::System.Web.UI.WebControls.HiddenField txtWidth1;
        protected global::System.Web.UI.WebControls.HiddenField txtHeight1;
        protected global::System.Web.UI.WebControls.DropDownList ddlMShowDetail;
        protected global::System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdDefaultTemplate;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl btnDel;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
    }
}
