using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// 手机访问判断: whether the current request comes from a phone's browser.
/// </summary>
public static class WapCommon
{
    private static readonly Regex MobileAgent = new Regex(@"android|iphone|ipod|ipad|windows (ce|phone)|mobile|symbian|blackberry|opera mini|ucweb|midp|wap", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    public static bool CheckAgent()
    {
        HttpContext context = HttpContext.Current;
        string agent = context == null ? null : context.Request.UserAgent;
        return !string.IsNullOrEmpty(agent) && MobileAgent.IsMatch(agent);
    }
}
