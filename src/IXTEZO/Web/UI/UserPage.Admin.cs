namespace IXTEZO.Web.UI
{
    // The public pages' base, as the message page (Tools/Tools_Message.aspx) derives from it.
    public partial class UserPage : UserPages
    {
    }
}
