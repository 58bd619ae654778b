using System;
using System.Web;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.FriendLink
{
    /// <summary>
    /// 友情链接申请 (/FriendLink/Apply.ashx): where the form of /FriendLink/FriendLink.aspx posts
    /// (through /js/apply.js). Stores the application in tbApply, not yet approved (State 0), for
    /// the back end's applys.aspx to review; answers the message to show as text.
    /// </summary>
    public class ApplyHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpRequest req = context.Request;
            context.Response.ContentType = "text/plain";
            if (req.HttpMethod != "POST")
            {
                context.Response.StatusCode = 405;
                return;
            }
            DbSession.Default.Save(new tbApply
            {
                Name = Field(req, "Name"), Url = Field(req, "Url"), Email = Field(req, "Email"), QQ = Field(req, "QQ"), Phone = Field(req, "Phone"),
                Type = Field(req, "Type") == "1" ? 1 : 0, PhotoPath = Field(req, "PhotoPath"), Content = Field(req, "Content"),
                UserName = Field(req, "UserName"), State = 0, InputTime = DateTime.Now
            });
            context.Response.Write("您的申请已提交，审核通过后即在友情链接中列出。");
        }

        private static string Field(HttpRequest req, string name)
        {
            return (req.Form[name] ?? string.Empty).Trim();
        }
    }
}
