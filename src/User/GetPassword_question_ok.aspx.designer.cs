namespace IXTEZO.Web.User
{
    public partial class User_GetPassword_question_ok
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
    }
}
