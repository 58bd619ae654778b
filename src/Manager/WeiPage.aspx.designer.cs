namespace IXTEZO.Web.Manager
{
    public partial class WeiPage
    {
        protected global::ManagerUserControl.SpanCurrentPosition cur;
    }
}
