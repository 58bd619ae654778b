namespace IXTEZO.Web.Tools
{
    public partial class Comment
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Repeater rpt;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl nodata;
        protected global::Oran.WebControl.OranPager pagerMain;
    }
}
