namespace IXTEZO.Web.User
{
    public partial class User_MyFavoritesColumnEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected global::IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected global::System.Web.UI.WebControls.TextBox txtFolderName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlRanking;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
