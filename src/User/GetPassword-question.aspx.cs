/*
 * Resets a password through the security question. On first load the user named in the query
 * string is looked up, and their question is shown and copied into a hidden field. On submit the
 * checks run in order: validators, failed-login limit, captcha, then non-empty matching passwords.
 * Only then does ResetPasswordByQuestion write the new MD5 password where username, hashed answer
 * and question all match. The plain new password is then mailed to the user. If the mail fails,
 * the old password hash is written back, so the change only stands once the mail is sent.
 */
using System;
using System.Web.UI;
using IXTEZO.Utls;
using IXTEZO.OConfig;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OSession;
using BlueCrystal.Data;

namespace IXTEZO.Web.User
{
    public class User_GetPassword_question : UserPage, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected System.Web.UI.WebControls.HiddenField hdnQues;
        protected System.Web.UI.HtmlControls.HtmlTableCell tdQuestion;
        protected System.Web.UI.WebControls.TextBox txtAnswer;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator99;
        protected System.Web.UI.WebControls.TextBox txtNewPin;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtConfirmPin;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.TextBox txtVerCode;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.Button btnNext;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion

        /// <summary>
        /// 目标用户名
        /// </summary>
        private string _OUsername;

        /// <summary>
        /// 目标用户名
        /// </summary>
        public string OUsername
        {
            get
            {
                if (_OUsername == null)
                {
                    // The username is trimmed, URL-decoded and cached, so InitObjects and
                    // ResetPasswordByQuestion use the same value.
                    _OUsername = Server.UrlDecode(QS("username").Trim());
                }
                return _OUsername;
            }
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <returns></returns>
        private void InitObjects()
        {
            // Exact match on user name; Get gives null when none exists.
            NWhere = tbUser._.UserName == OUsername;
            tbUser UserEnt = DbSession.Default.Get<tbUser>(NWhere);
            if (UserEnt == null)
            {
                this.ShowMsgBox("对不起，用户名不存在。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            // Either stored part being empty means no question reset is possible; ShowMsgPage
            // shows a full message page instead of the form.
            if (UserEnt.Question.Length == 0 || UserEnt.Answer.Length == 0)
            {
                this.ShowMsgPage("对不起，您未设置密码提示问答，不同通过问答提示重置密码，请联系网站管理员。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }

            tdQuestion.InnerText = UserEnt.Question;
            // The question is kept in hdnQues so the postback can send it back;
            // ResetPasswordByQuestion reads it from there and uses it in the update condition.
            hdnQues.Value = UserEnt.Question;
        }
        #region Event Handles
        /// <summary>
        /// 下一步事件处理
        /// </summary>
        protected void btnNext_Click(object sender, EventArgs e)
        {
            // Each check returns on the first failure, so a bad captcha is never followed by a
            // database write.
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
            // These server-side checks use trimmed text, so a password of only spaces counts as
            // empty.
            if (txtNewPin.Text.Trim() == "")
            {
                ShowMsgBox("新密码不能为空", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            if (txtConfirmPin.Text.Trim() == "")
            {
                ShowMsgBox("确认密码不能为空", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            if (txtNewPin.Text.Trim() != txtConfirmPin.Text.Trim())
            {
                ShowMsgBox("前后两次输入的密码不一致", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
            }
            ResetPasswordByQuestion();
        }

        /// <summary>
        /// 通过密码提示问答重置密码
        /// </summary>
        private void ResetPasswordByQuestion()
        {
            //密码提示答案MD5
            string rawAnswer = txtAnswer.Text.Trim();//原始答案
            // The answer is compared as the MD5 of the trimmed input, so it matches answers stored
            // as MD5 of trimmed text, as PwsProtected writes them.
            string encryptedAnswer = IXTEZO.Utls.StringUtls.MD5(rawAnswer);//加密后答案
            //密码提示问题
            string Question = hdnQues.Value;

            NWhere = tbUser._.UserName == OUsername;
            // The user is read first so the current password hash can be kept in oldPin for the
            // rollback below.
            tbUser UserEnt = DbSession.Default.Get<tbUser>(NWhere);
	        if ( UserEnt == null )
	        {
                this.ShowMsgBox("对不起，用户名不存在。", IXTEZO.OEnum.Common.MessageType.Warning);
                return;
	        }
            string oldPin = UserEnt.UserPassword; //旧密码

            string raw = txtNewPin.Text.Trim();			                            //新密码
            string encrypted = IXTEZO.Utls.StringUtls.MD5(raw);			            //新密MD5
            // The condition joins username, hashed answer and question, so a wrong answer matches
            // no row and Update returns 0.
            NWhere = tbUser._.UserName == OUsername && tbUser._.Answer == encryptedAnswer && tbUser._.Question == Question;//用户标识串
            NField = new Field[] { tbUser._.UserPassword};				            //更新字段
            NValues = new object[] { encrypted };						            //更新字段值
            int result = DbSession.Default.Update<tbUser>(NField, NValues, NWhere);

            // Fewer than one updated row is treated as failure, which covers a wrong answer.
            if (result < 1)
            {
                ShowMsgBox("设置新密码失败，请稍候重试。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }
            //发送邮件
            string NotifySubject = GlobalConfig.MailNotify.FindingPinNotifySubject;
            // Placeholders in the template are filled by plain text replacement; {new_pin}
            // receives the new password before hashing.
            string NotifyContent = OTemplates.FindingPinNotify
                                    .Replace("{site_domain}", IXTEZO.OConfig.Common.SiteDomain)
                                    .Replace("{site_name}", GlobalConfig.SiteName)
                                    .Replace("{time}", ComUtls.FormatDateTime(System.DateTime.Now))
                                    .Replace("{new_pin}", raw)
                                    .Replace("{ip}", IP)
                                    .Replace("{username}", UserEnt.UserName)
                                    .Replace("{email}", UserEnt.UserEmail);

            // The mail result decides whether the new password is kept.
            bool success = ComUtls.SendMail(UserEnt.UserEmail, NotifySubject, NotifyContent, true, 5);
            if (success)
            {
                // The session's failed-login counter is reset only after a reset that stuck.
                IXTEZO.OSession.Common.FailedLogingInTimes = 0;
                System.Web.HttpContext.Current.Response.Redirect(string.Format("GetPassword-question-ok.aspx?username={0}&email={1}", UserEnt.UserName, Server.UrlEncode(UserEnt.UserEmail)), true);
                return;
            }
            else //邮件发送不成功，回滚数据
            {
                // The rollback uses the same condition; only the password column changed, so it
                // still matches the same row and restores oldPin.
                NWhere = tbUser._.UserName == OUsername && tbUser._.Answer == encryptedAnswer && tbUser._.Question == Question;//用户标识串 
                NField = new Field[] { tbUser._.UserPassword };				            //更新字段
                NValues = new object[] { oldPin };						            //更新字段值
                result = DbSession.Default.Update<tbUser>(NField, NValues, NWhere);//数据回滚
                ShowMsgBox("邮件通知发送失败，重置密码中止，请稍候重试。", IXTEZO.OEnum.Common.MessageType.Error);
            }
        } 
        #endregion

        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", "/user/GetPassword.aspx");
            uc_UserLoc_1.Add("重置密码",string.Empty); 
            if (IsPostBack)
            {
                return;
            }
            InitObjects();
        }
        #endregion
    }
}
