using System.Web;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>The scheme and host (with a port other than the default) of the current request, e.g. "http://www.a.com".</summary>
        public static string GetCurSiteDomain()
        {
            return HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority);
        }
    }
}
