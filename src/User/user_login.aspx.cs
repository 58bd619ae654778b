/*
 * Signs members in and out, mirroring both through the user sync API when it is enabled. A submit
 * checks validation, a per-session failure limit and the verification code, then picks and filters
 * the address to return to. It then asks the sync API before performing the local login. Success
 * writes the buffered script tags plus a delayed redirect and ends the response, and every other
 * outcome raises the session failure count. When OAction is "logout", a first load signs out
 * through the API and locally, then writes scripts and a delayed redirect the same way.
 * SbAPILoginScript is the buffer that the API methods fill and the handlers write out.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;

using IXTEZO.BLL;
using IXTEZO.Web.API;
using IXTEZO.OConfig;
using IXTEZO.OCookie;
using IXTEZO.Entities;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.User
{
    public partial class User_Login : UserPage
    {
        #region ----变量命名请以User_Login_开头----
        /// <summary>
        /// _OReturn and _RefUrl cache their query-string reads; null means not yet read.
        /// </summary>
        private bool? _OReturn = null;
        private string _RefUrl = null;
        StringBuilder SbAPILoginScript = new StringBuilder();
        #endregion

        #region 属性定义

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return ((System.Web.Profile.DefaultProfile)(base.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(base.Context.ApplicationInstance)); }
        }
        /// <summary>
        /// 跳转链接
        /// </summary>
        protected string RefUrl
        {
            get
            {
                if (_RefUrl == null)
                {
                    // The refurl value is lowercased once and cached, so every later read sees the
                    // lowercase form.
                    _RefUrl = QS("refurl").ToLower();
                }
                return _RefUrl;
            }
        }
        protected bool OReturn
        {
            get
            {
                if (_OReturn == null)
                {
                    _OReturn = (QS("return").ToLower() == "1");
                }
                return _OReturn.Value;
            }
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 返回本站内的跳转地址，其他地址返回默认地址
        /// </summary>
        private string GetLocalRedirectUrl(string url, string fallback)
        {
            if (string.IsNullOrEmpty(url))
                return fallback;
            foreach (char c in url)
            {
                if (c < ' ')
                    return fallback;
            }
            // A leading "//" is protocol-relative and would name another host; the backslash forms
            // are rejected along with it.
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
                return fallback;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
                return fallback;
            if (!uri.IsAbsoluteUri)
                return url;
            if ((uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                return url;
            return fallback;
        }

        /// <summary>
        /// 通过API检测本地用户
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        protected virtual string APILogin(string username, string password)
        {
            // Follows the update request's pattern with a "login" action. It returns "-1" when
            // disabled, "0" on an error and "1" on success. Only on success does it queue one
            // script tag per address in arrUrlsSP2. Each tag carries the syskey, the username, the
            // ShortMD5 of the password and a savecookie value.
            SyncUser api = new SyncUser();
            if (!api.API_Enable)
            {
                return "-1";
            }
            api.prepareXML(true);
            string syskey = SyncUser.ShortMD5(username + api.API_Key);
            api.setNodeText(api.sPE_Items.GetKey(api.conAction).ToString(), "login");
            api.setNodeText(api.sPE_Items.GetKey(api.conUsername).ToString(), username);
            api.setNodeText(api.sPE_Items.GetKey(api.conPassword).ToString() , password);
            api.setNodeText(api.sPE_Items.GetKey(api.conSavecookie).ToString(), "99");
            api.setNodeText(api.sPE_Items.GetKey(api.conSyskey).ToString(), syskey);
            api.SendPost();
            if (api.FindError)
                return "0";

            for (int i = 0; i < api.arrUrlsSP2.Length; i++)
            {
                SbAPILoginScript.Append("<script type=\"text/javascript\" src=\"" + api.arrUrlsSP2[i].ToString() + "?syskey=" + Server.UrlEncode(syskey) + "&username=" + Server.UrlEncode(username) + "&password=" + Server.UrlEncode(SyncUser.ShortMD5(password)) + "&savecookie=" + Server.UrlEncode("50") + "\"></script>");
            }
            return "1";
        }
        protected virtual string APILogout()
        {
            // Reads the username through BLL.Mem.GetUsername, so it must run while the member is
            // still signed in. Its script tags send an empty password and savecookie.
            SyncUser api = new SyncUser();
            if (!api.API_Enable)
            {
                return "-1";
            }
            api.prepareXML(true);
            string strUsername = BLL.Mem.GetUsername();
            string strSyskey = SyncUser.ShortMD5(strUsername + api.API_Key);
            api.setNodeText(api.sPE_Items.GetKey(api.conAction).ToString() , "logout");
            api.setNodeText(api.sPE_Items.GetKey(api.conUsername).ToString(), strUsername);
            api.setNodeText(api.sPE_Items.GetKey(api.conSyskey).ToString(), strSyskey);
            api.SendPost();
            if (api.FindError)
            {
                return "0";
            }

            for (int i = 0; i < api.arrUrlsSP2.Length; i++)
            {
                SbAPILoginScript.AppendLine("<script type=\"text/javascript\" src=\"" + api.arrUrlsSP2[i].ToString() + "?syskey=" + Server.UrlEncode(strSyskey) + "&username=" + Server.UrlEncode(strUsername) + "&password=&savecookie=\"></script>");
            }
            return "1";
        }

        #endregion

        #region 事件响应

        protected virtual void btnSubmit_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", OEnum.Common.MessageType.Warning);
                return;
            }
            // Further tries are refused once 15 failures are recorded. The counter only grows at
            // the end of this method, so failed validation, verification-code or sync checks are
            // not counted.
            if (OSession.Common.FailedLogingInTimes > 14)
            {
                ShowMsgBox("您本次会话失败登录频繁，请稍候再试。", OEnum.Common.MessageType.Warning);
                return;
            }
            if (!BLL.OSecurity.CheckVerifyCode(txtVerCode.Text.Trim()))//验证码检测
            {
                ShowMsgBox("验证错误或者已过期，请重新输入。", OEnum.Common.MessageType.Warning);
                return;
            }

            string strUsername = txtEmail.Text.Trim();
            string strPassword = txtPin.Text.Trim();

            // The target is the refurl query value first, then the hidden field when return=1,
            // then "/user/". Whichever is chosen still passes through GetLocalRedirectUrl.
            string strRefUri = "";
            if (RefUrl.Length > 0)
            {
                strRefUri = RefUrl;
            }
            else if (OReturn)
            {
                strRefUri = hdnRefUri.Value;
            }
            else
            {
                strRefUri = "/user/";
            }
            strRefUri = GetLocalRedirectUrl(strRefUri, "/user/");

            // A disabled API ("-1") lets the local login go ahead; an API error ("0") stops here.
            string result = APILogin(strUsername, strPassword);//先通过API检查
            if (result != "1" && result != "-1")
            {
                ShowMsgBox("登录失败，表检查您的密码是否正确，如多次登录失败，请联系网站管理员。");
                return;
            }

            OEnum.Mem.LogingInResult logingResult = BLL.Mem.Login(strUsername, strPassword, DateTime.Now, IP);


            switch (logingResult)
            {
                #region Code
                case OEnum.Mem.LogingInResult.NotActived_and_ChangeEmail:
                    ShowMsgBox("该账号修改E-Mail尚未验证。", OEnum.Common.MessageType.Warning);
                    break;
                case OEnum.Mem.LogingInResult.NotActived:
                    ShowMsgBox("该账号新注册尚未激活，请查收您的邮件并激活账号。", OEnum.Common.MessageType.Warning);
                    break;
                case OEnum.Mem.LogingInResult.Max:
                    ShowMsgBox("该用户被停用或未激活，请激活账号或联系管理员。", OEnum.Common.MessageType.Warning);
                    break;
                case OEnum.Mem.LogingInResult.PasswordErrorOrNo:
                    ShowMsgBox("用户名或密码错误，请核对后重试。", OEnum.Common.MessageType.Warning);
                    break;
                case OEnum.Mem.LogingInResult.UserNotFound:
                    ShowMsgBox("用户不存在，请检查用户名。", OEnum.Common.MessageType.Warning);
                    break;
                case OEnum.Mem.LogingInResult.Faild:
                    ShowMsgBox("登录失败，请稍候重试。", OEnum.Common.MessageType.Faild);
                    break;
                case OEnum.Mem.LogingInResult.OK:
                    // JavaScriptStringEncode keeps the address inside the quoted script string.
                    // The sync script tags already in the buffer are written before the redirect
                    // script. Response.End stops the request, so the failure count below is not
                    // reached.
                    SbAPILoginScript.AppendFormat("<script type=\"text/javascript\">setTimeout(function(){{window.location='{0}';}},1000);</script>", HttpUtility.JavaScriptStringEncode(strRefUri));
                    SbAPILoginScript.Append("正在登录，请稍候......<br />");
                    Response.Write(SbAPILoginScript.ToString());
                    Response.End();
                    return;
                #endregion
            }
            // Reached for every login result other than OK, including any value the switch does
            // not list.
            OSession.Common.FailedLogingInTimes = OSession.Common.FailedLogingInTimes + 1;
        }

        protected virtual void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
                return;

            if (OAction == "logout")//退出登录
            {
                //=========================SYNCUSER=========
                string strJump = NVEngine.Tools.NewTools.GetAppWebConfig("LogoutURL");
                string strDefaultJump = "/user/login.aspx";
                if (string.IsNullOrEmpty(strJump))
                {
                    strJump = strDefaultJump;
                }
                else if (strJump.Equals("urlreferrer"))
                {
                    strJump = Request.UrlReferrer == null ? strDefaultJump : Request.UrlReferrer.AbsolutePath;
                }
                // APILogout must come before LogOut because it reads the current username.
                APILogout();
                BLL.Mem.LogOut();
                SbAPILoginScript.AppendLine("<script type=\"text/javascript\">setTimeout(function(){window.location='" + HttpUtility.JavaScriptStringEncode(strJump) + "';},4000);</script>");
                SbAPILoginScript.AppendLine("正在注销中...");
                Response.Write(SbAPILoginScript.ToString());
                // Ending the response keeps the signed-in check and form setup below from running.
                Response.End();
            }


            // A member who is already signed in gets a message page with logout and member-center
            // links instead of the form.
            if (BLL.Mem.CheckPassport())
            {
                ShowMsgPage("会员中心", "/user/index.aspx", "您已登录，您可以：$$<a href='/user/login.aspx?action=logout'>退出</a>||<a href='/user/index.aspx'>前往会员中心</a>", OEnum.Common.MessageType.Info);
                return;
            }

            trVerCode.Visible = GlobalConfig.EnableVerifyCode;
            //页面加载

            txtEmail.Attributes.Add("onkeyup", string.Format("keepUsername(checkRadio('chkKeep'),'{0}')", txtEmail.ClientID));
            txtEmail.Text = OCookie.Mem.SavedUsername;

            // With return=1 and no refurl, the referring page (or "/user/index.aspx") is kept in
            // the hidden field. The submit then returns the member there after GetLocalRedirectUrl
            // has checked the address.
            if (OReturn && RefUrl.Length == 0)
            {
                Uri uri = Request.UrlReferrer;
                string strGo = "/user/index.aspx";
                if (uri != null)
                {
                    strGo = uri.ToString();
                }

                hdnRefUri.Value = strGo;
            }
        }
        #endregion
    }
}
