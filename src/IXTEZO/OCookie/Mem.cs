using System.Web;

namespace IXTEZO.OCookie
{
    /// <summary>会员 cookies.</summary>
    public static partial class Mem
    {
        /// <summary>The user name the login page remembers (cookie SavedUsername, set by the page's script).</summary>
        public static string SavedUsername
        {
            get
            {
                HttpCookie cookie = HttpContext.Current.Request.Cookies["SavedUsername"];
                return cookie == null ? string.Empty : HttpUtility.UrlDecode(cookie.Value ?? string.Empty);
            }
        }
    }
}
