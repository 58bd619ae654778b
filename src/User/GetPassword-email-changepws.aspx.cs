/*
 * Serves the password-reset link sent by email. The `code` query value is decrypted into a
 * query-string-shaped text that holds username, email and key. On first load only the username is
 * shown. On submit, after the page validators pass, the key is checked against one rebuilt from
 * the email and username. Only then is the MD5 of the new password written to the row matching
 * that email and username, and the browser is sent to the confirmation page.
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
	public class GetPassword_email_changepws : UserPage, IRequiresSessionState
	{
        #region Controls
        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        protected Literal ltlUsername;
        protected TextBox txtNewPin;
        protected RegularExpressionValidator RegularExpressionValidator2;
        protected TextBox txtConfirmPin;
        protected CompareValidator CompareValidator1;
        protected Button btnNext;
        protected HtmlForm form1;
        #endregion

        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
        {
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", "GetPassword.aspx");
            uc_UserLoc_1.Add("重置密码",string.Empty); 
            // The username label is filled only on the first request; postbacks go on to
            // btnNext_Click.
            if (IsPostBack) 
            {
                return ;
            }

            InitObjects();
        }
        #endregion

        /// <summary>
        /// 标识
        /// </summary>
        private string _Code;

        /// <summary>
        /// 标识
        /// </summary>
        public string Code
        {
            // Reads QS("code") once and caches it in _Code, so the decrypting methods reuse one
            // value within the request.
            get 
            {
                if ( _Code == null )
                {
                    _Code = QS("code");
                }
                return _Code; 
            }
        }

        /// <summary>
        /// 初始化显示对象
        /// </summary>
        private void InitObjects()
        {
            // Username, email and key are pulled out of the decrypted text by name; here only the
            // username is used, for display.
            string queryString = IXTEZO.Utls.StringUtls.Encryption.Decrypt(Code, true);//客户端非md5验证
            string Username = ComUtls.QueryString(queryString, "username");
            string Email = ComUtls.QueryString(queryString, "email");
            string key = ComUtls.QueryString(queryString, "key");

            // HtmlEncode makes the username render as text, not markup.
            ltlUsername.Text = HttpUtility.HtmlEncode(Username);
        }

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
            ResetPasswordByQuestion();
        }

        /// <summary>
        /// 通过邮箱重置密码
        /// </summary>
        private void ResetPasswordByQuestion()
        {
            // The code is decoded again from the request on submit rather than carried over from
            // the first load, so the posted-back URL must still hold it.
            string queryString = IXTEZO.Utls.StringUtls.Encryption.Decrypt(Code, true);//客户端非md5验证
            string Username = ComUtls.QueryString(queryString, "username");
            string Email = ComUtls.QueryString(queryString, "email");
            string key = ComUtls.QueryString(queryString, "key");

            //验证和加密串
            string verifyKey = OSecurity.GetNormalKey(Email.ToLower() + Username.ToLower());
            // The key must equal OSecurity.GetNormalKey of the lowercased email followed by the
            // lowercased username; any mismatch stops here before anything is written.
            if (key != verifyKey)
            {
                ShowMsgBox("校验串错误。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }

            
            string raw = txtNewPin.Text.Trim();			//新密码
            // The stored password is the MD5 of the trimmed input, the same form the
            // question-based reset writes.
            string encrypted = StringUtls.MD5(raw);			//新密MD5

            NField = new Field[] { tbUser._.UserPassword };				//更新字段
            NValues = new object[] { encrypted };						//更新字段值
            // Both email and username must match; the row count Update returns is not read, so the
            // redirect follows either way.
            NWhere = tbUser._.UserEmail == Email && tbUser._.UserName == Username;//用户标识串
            DbSession.Default.Update<tbUser>(NField, NValues, NWhere);

            // Redirect with true ends the response; the email is URL-encoded for the confirmation
            // page.
            System.Web.HttpContext.Current.Response.Redirect("GetPassword-email-ok.aspx?email=" + Server.UrlEncode(Email), true);
        }

        #endregion

	}
}
