namespace IXTEZO.Web.User
{
    public partial class Chit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::IXTEZO.Web.UserControls.User.Actions uc_UserActions_1;
        protected global::IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected global::Oran.WebControl.OranPager pagerMain;
    }
}
