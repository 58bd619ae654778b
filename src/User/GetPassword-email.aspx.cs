/*
 * Starts the email-based password reset. After the page validators, a session limit on failed
 * logins and the captcha check pass in that order, the typed email is looked up. For the matching
 * user, BLL.Mem.SendResetPasswordMailNotify sends the reset mail to the stored address and name.
 * The page then redirects to the "check your mail" page or shows a failure box.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IXTEZO.Utls;
using IXTEZO.OConfig;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.User
{
	public class User_GetPassword_email : UserPage, IRequiresSessionState
	{
        #region Controls
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected TextBox txtEmail;
        protected RequiredFieldValidator RequiredFieldValidator99;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected TextBox txtVerCode;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Button btnNext;
        protected HtmlForm form1;
        #endregion

        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", "/user/GetPassword.aspx");
            // Nothing is loaded on first request besides the breadcrumb.
            if (IsPostBack)
            {
                return;
            }
        }
        #endregion

        #region Event Handles

        /// <summary>
        /// 下一步按钮动作处理
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (!IsValid)
            {
                //表单验证未通过
                ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            //检查失败登录次数
            if (IXTEZO.OSession.Common.FailedLogingInTimes > 14)
            {
                ShowMsgBox("您本次会话失败登录频繁，请稍候再试。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            //检验用户输入的验证码
            if (!OSecurity.CheckVerifyCode(txtVerCode.Text.Trim()))
            {
                ShowMsgBox("验证错误或者已过期，请重新输入。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            //根据发送的邮箱找到邮箱对应的用户
            ResetPassword();
        }

        /// <summary>
        /// 通过邮箱重置密码
        /// </summary>
        private void ResetPassword()
        {
            string Email = txtEmail.Text.Trim();
            // Looks up the user by exact match on the trimmed email; Get returns null when no row
            // matches.
            NWhere = tbUser._.UserEmail == Email;
            tbUser UserEnt = DbSession.Default.Get<tbUser>(NWhere);
            if (UserEnt == null)
            {
                ShowMsgBox("对不起，电子邮箱地址不存在。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }

            // The mail goes to the email and username stored on the row, not to the typed text.
            bool success = IXTEZO.BLL.Mem.SendResetPasswordMailNotify(UserEnt.UserEmail, UserEnt.UserName);
            if (success)
            {
                // Redirect with true ends the request, so the return below is not reached; the
                // typed email is appended as is.
                Response.Redirect("GetPassword-email-validresult.aspx?email=" + Email, true);
                return;
            }
            else
            {
                ShowMsgBox("对不起，密码重设邮件通知发送不成功，请稍候重试或详细网站管理员。", IXTEZO.OEnum.Common.MessageType.Warning);
            }
        }
        #endregion
    }
}
