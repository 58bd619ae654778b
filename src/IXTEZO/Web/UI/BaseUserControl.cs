namespace IXTEZO.Web.UI
{
    /// <summary>用户控件基类: a user control of the site's pages.</summary>
    public partial class BaseUserControl : System.Web.UI.UserControl
    {
    }
}
