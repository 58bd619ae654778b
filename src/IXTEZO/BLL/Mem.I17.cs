using System.Web;

namespace IXTEZO.BLL
{
    public static partial class Mem
    {
        /// <summary>The body of the mail that tells a new member his login name and password.</summary>
        public static string GetRegisterNotifyBody(string username, string password, string question, string answer, string email, int id, string cusername, object extra)
        {
            string site = HttpUtility.HtmlEncode(OConfig.GlobalConfig.SiteName);
            return string.Format("<p>欢迎您成为{0}的会员！</p><p>登录名：<b>{1}</b></p><p>密码：<b>{2}</b></p><p><a href='{3}/user/login.aspx'>立即登录</a>，登录后请修改密码。</p>",
                site, HttpUtility.HtmlEncode(username), HttpUtility.HtmlEncode(password), GetCurSiteDomain());
        }
    }
}
