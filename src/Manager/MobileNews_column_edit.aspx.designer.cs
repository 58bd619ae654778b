namespace IXTEZO.Web.Manager
{
    public partial class MobileNews_column_edit
    {
        protected global::ManagerUserControl.CurrentPosition currentPosition;
        protected global::System.Web.UI.WebControls.DropDownList ddlMShowDetail;
        protected global::System.Web.UI.WebControls.TextBox txtWidth;
        protected global::System.Web.UI.WebControls.TextBox txtHeight;
        protected global::System.Web.UI.WebControls.HiddenField txtWidth1;
        protected global::System.Web.UI.WebControls.HiddenField txtHeight1;
        protected global::System.Web.UI.WebControls.HiddenField hdPcDiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdDiretorie;
        protected global::System.Web.UI.WebControls.HiddenField hdDefaultTemplate;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
