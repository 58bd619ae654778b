/*
 * Mobile login page. The button handler passes the typed name and password, with the client IP, to
 * BLL.Mem.Login. Each failure maps to a message in ErrorInfo. On success the user is redirected to
 * refurl only when it is a local relative URL, and to the member index otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using IXTEZO.Utls;
using BlueCrystal.Data;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.BLL;
using System.Web.SessionState;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Mobile.User
{
    public partial class Login : MUserPage, IRequiresSessionState
    {
        /// <summary>
        /// Caches the refurl value; it stays null until RefUrl is first read.
        /// </summary>
        private string _RefUrl;
          
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set { _ErrorInfo = value; }
        }

        private string _ErrorInfo = "";

        protected string RefUrl
        {
            get
            {
                if (_RefUrl == null)
                {
                    // Read once per request and lowercased, so the redirect target loses the
                    // original letter case of its path and query.
                    _RefUrl = QS("refurl").ToLower();
                }
                return _RefUrl;
            }
        }

        /// <summary>
        /// Accepts only well-formed relative URIs and then rejects any that start with "//", "/\"
        /// or "\". For example, "/Mobile/a.aspx" passes while "//host/a" fails.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            return Uri.IsWellFormedUriString(url, UriKind.Relative)
                && !url.StartsWith("//") && !url.StartsWith("/\\") && !url.StartsWith("\\");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
            }

        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string username = txtUserName.Text;
            string password = txtPassword.Text;
            // A result not listed below leaves ErrorInfo empty and causes no redirect.
            var result = BLL.Mem.Login(username, password, DateTime.Now, IP);

            switch (result)
            {
                case IXTEZO.OEnum.Mem.LogingInResult.EmialUnvaild:         //该账号修改E-Mail，尚未验证
                    this.ErrorInfo = "该账号修改E-Mail尚未验证。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.InitializationIncomplete:         //该账号新注册，尚未激活
                    this.ErrorInfo = "该账号新注册尚未激活，请查收您的邮件并激活账号。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.Locked:       //成员被锁定
                    this.ErrorInfo = "该用户被停用或未激活，请激活账号或联系管理员。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.PasswordError:    //用户名或密码错误
                    this.ErrorInfo = "用户名或密码错误，请核对后重试。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.UserNotExsists:   //用户不存在
                    this.ErrorInfo = "用户不存在，请检查用户名。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.Failed:   //用户登陆失败
                    this.ErrorInfo = "登录失败，请稍候重试。";
                    break;
                case IXTEZO.OEnum.Mem.LogingInResult.Successful:   //登陆成功 


                    // An empty or non-local refurl falls back to the member index page.
                    // Response.Redirect(url) ends the response, so the break that follows is not
                    // reached.
                    if (string.IsNullOrEmpty(RefUrl) || !IsLocalUrl(RefUrl))
                    {
                        Response.Redirect("/Mobile/User/Index.aspx");
                    }
                    else
                    {
                        Response.Redirect(RefUrl);
                    }
                    break;
            }
        }
    }
}
