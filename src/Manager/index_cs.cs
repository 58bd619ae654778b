/*
 * Administrator login page. The first request checks for an existing admin session and, if one
 * exists, asks whether to log out or return to home.aspx. A login postback passes the post-source
 * check, page validation and the verification code before Admin.Login runs. The LoginResult it
 * returns chooses the message shown or, on success, a log entry and a redirect to home.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IXTEZO.BLL;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Admin;
using IXTEZO.OConfig;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    /// 管理员登陆界面
    /// </summary>
    public class index_cs : IXTEZO.Web.UI.AdminBasePage
    {
        protected TextBox txtUserName;
        protected TextBox txtUserPassword;
        protected TextBox txtValidCode;
        protected HtmlGenericControl message;
        protected Button btnLogin;
        protected HtmlForm form1;

        protected void Alert(string msg)
        {
            AddScript(string.Format("alert('{0}')", msg));
        }

       
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Header is null when the page has no server-side head, and in that case no meta tags
            // are added.
            if (this.Header != null)
            {
                HtmlMeta meta = new HtmlMeta();
                meta.Attributes.Add("http-equiv", "X-UA-Compatible");
                meta.Content = "IE=edge,chrome=1";
                this.Header.Controls.AddAt(0, meta);
                HtmlMeta meta2 = new HtmlMeta();
                meta2.Name = "renderer";
                meta2.Content = "webkit";
                // Both tags are inserted at index 0, so the later one ends up first: the head
                // starts with the renderer tag, followed by the X-UA-Compatible tag.
                this.Header.Controls.AddAt(0, meta2);
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {


            URL = Server.HtmlDecode(QS("URL"));
            //登陆判断
            if (!IsPostBack)
            {
                if (IXTEZO.BLL.Admin.CheckPassport() == true)
                {
                    ConfirmAndRedirect("当前会话已登录，是否注销当前登录并切换用户。\\n\\n确定 - 注销当前登录\\n取消 - 返回欢迎页", "admin_logout.aspx", "home.aspx");
                    return;
                }

            }
            else
            {
                // Clears earlier error text so each postback shows only the message from the
                // current attempt.
                message.InnerHtml = "";
            }
        }

        private string URL;

        protected void btnLogin_Click(object sender, System.EventArgs e)
        {
            CheckPostSourceAndRedirect();
            if (Page.IsValid == false)
            {
                message.InnerHtml = "表单验证失败，请检查您的表单填写并重新输入。";
                return;
            }

            //检测验证码合法性
            if (CheckVerifyCode(txtValidCode.Text.Trim()) == false || string.IsNullOrEmpty(txtValidCode.Text.Trim()))
            {
                message.InnerHtml = "验证码错误或已过期，请重新输入。";
                return;
            }

            DateTime dtNow = DateTime.Now;
            // User name and password are both trimmed before the check, so spaces around the
            // password are ignored.
            LoginResult lr = IXTEZO.BLL.Admin.Login(txtUserName.Text.Trim(), txtUserPassword.Text.Trim(), dtNow, IP);
            switch (lr)
            {
                // A wrong user name, a wrong password and the useless result all show the same
                // text, apart from a trailing period, so the page does not reveal which part
                // failed. A result not listed here leaves the message empty.
                case IXTEZO.OEnum.Admin.LoginResult.UserNameWrong:
                    {
                        message.InnerHtml = "用户名或密码错误";
                        return;
                    }
                case IXTEZO.OEnum.Admin.LoginResult.pswdWrong:
                    {
                        message.InnerHtml = "用户名或密码错误。";
                        return;
                    }
                case IXTEZO.OEnum.Admin.LoginResult.useless:
                    {
                        message.InnerHtml = "用户名或密码错误";
                        return;
                    }
                case IXTEZO.OEnum.Admin.LoginResult.UnknowWrong:
                    {
                        message.InnerHtml = "未知错误，登录失败。";
                        return;
                    }
                case IXTEZO.OEnum.Admin.LoginResult.success:
                    {
                        // The log entry is written before the redirect, because Response.Redirect
                        // ends the request.
                        IXTEZO.BLL.Admin.InsertLog("管理员控制面板", IXTEZO.OSession.Admin.Username, "登录");
                        Response.Redirect("home.aspx");
                        return;
                    }

            }

        }



    }//Class_end
}
