/*
 * Supplies two HTML snippets to the user header markup, both chosen by whether BLL.Mem.GetUsername
 * returns a non-empty name. HeaderUsernameHtml shows the name or a styled guest label.
 * HeaderToolsHtml shows the member's points with a logout link, or login and register links for
 * visitors. Each property calls GetUsername again every time it is read.
 */
using System;
using IXTEZO.BLL;
using IXTEZO.OConfig;
using IXTEZO.OSession;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.UserControls.User
{
    public class Header : IXTEZO.Web.UI.BaseUserControl
    {
        #region 属性
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
        protected string HeaderUsernameHtml
        {
            get
            {
                string result = string.Empty;
                string username = BLL.Mem.GetUsername();
                // Calls Length on the returned name, so GetUsername must return a string rather
                // than null; Format with "{0}" yields the name unchanged.
                if (username.Length > 0)
                {
                    result = string.Format("{0}", username);
                }
                else
                {
                    result = "<span class='b corange'>游客</span>";
                }
                return result;
            }
        }
        protected string HeaderToolsHtml
        {
            get
            {
                string result = string.Empty;
                string username = BLL.Mem.GetUsername();
                if (username.Length > 0)
                {
                    // The points value comes from the session member's Wealth, next to a link that
                    // logs out through the login page's action parameter.
                    result = "积分：" + IXTEZO.OSession.Mem.Wealth + "<a href='/user/login.aspx?action=logout'>[退出]</a>";
                }
                else
                {
                    result = "[ <a href='/user/login.aspx'>登录</a> ] [ <a href='/user/register.aspx'>注册</a> ]";
                }
                return result;
            }
        }
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
