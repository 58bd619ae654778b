/*
 * Handles the mobile forgotten-password form: btnPost_Click checks the entered email and
 * verification code, looks the account up by email, and on success calls ToEmailUserPwd to mail an
 * encrypted reset link. Every outcome, success or failure, is reported through ErrorInfo, which
 * Page_Load resets on each request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using IXTEZO.Mobile;
using IXTEZO.Utls;
using IXTEZO.OConfig;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Mobile.User
{
  public partial  class GetPassword : MUserPage
    {
        private string _ErrorInfo = "";
        /// <summary>
        /// Holds the message shown to the user; the values contain HTML such as &lt;br /&gt; and a
        /// link, so they are markup rather than plain text.
        /// </summary>
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set { _ErrorInfo = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorInfo = "";
        }

        private bool ToEmailUserPwd(string useremail, string username)
        {
            bool isSend = false;

            string authKey = OSecurity.GetNormalKey(useremail.ToLower() + username.ToLower());





            string code = StringUtls.Encryption.Encrypt(string.Format("username={0}&email={1}&key={2}", username,useremail,authKey), true);

            string signURL = string.Format("{0}/Mobile/User/GetPassword-email-changepws.aspx?code={1}", MobileConfig.MSiteDomain,code);
            string subject = GlobalConfig.MailNotify.ResetPasswordByMailSubject;

            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("site_domain", MobileConfig.MSiteDomain);
            dic.Add("site_name", GlobalConfig.SiteName);
            dic.Add("time", ComUtls.FormatDateTime(DateTime.Now));
            dic.Add("link", signURL);

            // The template's site_domain, site_name, time and link tags are filled from dic, so a
            // new tag in the template also needs an entry here.
            string body = ComUtls.ReplaceTag(OTemplates.ResetPasswordByMailNotify, dic);


            isSend = ComUtls.SendMail(useremail, subject, body, true, 5);
            return isSend;
        }

        protected static bool CheckVerifyCode(string verCode)//验证验证码
        {
            return BLL.OSecurity.CheckVerifyCode(verCode);
        }

        protected void btnPost_Click(object sender, EventArgs e)
        {
            string useremail = txtEmail.Text;
            string VerCode = txtCode.Text;

             //验证邮箱
            System.Text.RegularExpressions.Regex regemail = new System.Text.RegularExpressions.Regex(@"^([a-zA-Z0-9_-])+@([a-zA-Z0-9_-])+((\.[a-zA-Z0-9_-]{2,3}){1,2})$");

            
            // Queried with the raw entered text, so the lowercasing done in ToEmailUserPwd does
            // not apply to this match.
            var user = DbSession.Default.Get<tbUser>(tbUser._.UserEmail == useremail);

            if (string.IsNullOrEmpty(useremail) || useremail == "请输入邮箱")
            {
                ErrorInfo = "";

                ErrorInfo += "请输入邮箱<br />";
                return;
            }

            else if (!regemail.IsMatch(useremail))
            {
                ErrorInfo = "";

                ErrorInfo += "您输入的邮箱格式不正确<br />";
                return;

            }

            else if (string.IsNullOrEmpty(VerCode) || VerCode == "请输入验证码")
            {
                ErrorInfo = "";

                ErrorInfo += "请输入验证码<br />";
                return;
            }

            else if (!CheckVerifyCode(VerCode))
            {
                ErrorInfo = "";

                ErrorInfo += "验证码输入不正确<br />";
                return;
            }

            else if (user == null)
            {
                ErrorInfo = "";

                ErrorInfo += "抱歉，您的邮箱尚未在我们网站注册过，请先     <a href='/mobile/user/register.aspx' style='color:red;'>注册>></a><br />";
                return;

            }
            else
            {
                // The stored UserName, not anything typed, goes into the key, which ties the link
                // to this account.
                bool SendState = ToEmailUserPwd(useremail, user.UserName); //发送邮件
                if (SendState)
                {
                    ErrorInfo = "";

                    ErrorInfo += "系统已经发送一封密码修改确认函到您的电子邮箱！";
                    return;
                }

                else
                {
                    ErrorInfo = "";

                    ErrorInfo += "抱歉，由于未知原因导致邮件发送失败，请重试<br />";
                    return;

                }

            }

        }


    }



}
