using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI;

namespace IXTEZO.Web.Components
{
    /// <summary>
    /// HTTP工具: sends the browser on to another site with a POST, by answering with a form of the
    /// values that submits itself.
    /// </summary>
    public static partial class HttpHelper
    {
        public static void RedirectAndPOST(Page page, string url, NameValueCollection data)
        {
            StringBuilder html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\" /></head><body onload=\"document.forms[0].submit();\">");
            html.AppendFormat("<form method=\"post\" action=\"{0}\">", HttpUtility.HtmlAttributeEncode(url));
            foreach (string key in data.AllKeys)
            {
                html.AppendFormat("<input type=\"hidden\" name=\"{0}\" value=\"{1}\" />", HttpUtility.HtmlAttributeEncode(key), HttpUtility.HtmlAttributeEncode(data[key]));
            }
            html.Append("</form></body></html>");
            page.Response.Clear();
            page.Response.ContentType = "text/html";
            page.Response.Write(html.ToString());
            page.Response.End();
        }
    }
}
