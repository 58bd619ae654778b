/*
 * Mobile member-centre home: logged-in members get the page title, and others are redirected to
 * the login page. When OAction is "logout", it instead logs the member out, writes a script that
 * redirects after three seconds and ends the response.
 */
using System;
using System.Text;
using System.Web;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Mobile.User
{
    public partial class Index : MUserPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (BLL.Mem.CheckPassport()) //如果会员已经登录
            {
                DataBind();
            }
            else
            {
                Response.Redirect("/mobile/user/login.aspx");
            }
        }

        private void DataBind()
        {
            if (OAction == "logout")
            {
                // The LogoutURL setting chooses the destination. Empty means the login page,
                // "urlreferrer" means the referrer's path (or the login page if there is none),
                // and any other value is used as given.
                string logoutUrl = NVEngine.Tools.NewTools.GetAppWebConfig("LogoutURL");
                string loginUrl = "/mobile/user/login.aspx";
                if (string.IsNullOrEmpty(logoutUrl))
                {
                    logoutUrl = loginUrl;
                }
                else if (logoutUrl.Equals("urlreferrer"))
                {
                    logoutUrl = Request.UrlReferrer == null ? loginUrl : Request.UrlReferrer.AbsolutePath;
                }
                BLL.Mem.LogOut();
                StringBuilder sbHtml = new StringBuilder();
                // JavaScriptStringEncode with quotes on wraps and escapes the URL as a script
                // string literal; the redirect fires after 3000 ms.
                sbHtml.AppendLine("<script type=\"text/javascript\">setTimeout(function(){window.location=" + HttpUtility.JavaScriptStringEncode(logoutUrl, true) + ";},3000);</script>");
                sbHtml.AppendLine("正在注销中...");
                Response.Write(sbHtml.ToString());
                // Ending here skips setting the title.
                Response.End();
            }
            string s1 = "会员中心";
            SetTitle(s1);
        }

        protected virtual void LinkButton1_Click(object sender, EventArgs e)
        {
            BLL.Mem.LogOut();
            Response.Redirect("/Mobile/User/Login.aspx");
        }
    }
}
