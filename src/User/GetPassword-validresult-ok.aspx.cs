/*
 * Confirmation page after a password reset; it sets the breadcrumb and exposes the email from the
 * query string.
 */
using System;
using System.Web.UI;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.Utls;
using IXTEZO.BLL;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.User
{
	public class User_GetPassword_validresult_ok : UserPage, System.Web.SessionState.IRequiresSessionState
	{
        #region Controls
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected IXTEZO.Web.UserControls.User.Loc uc_UserLoc_1;
        #endregion

        #region WebForm
        protected void Page_Load(object sender, EventArgs e)
		{
            uc_UserLoc_1.Add("会员中心", "/user/");
            uc_UserLoc_1.Add("找回密码", "GetPassword.aspx");
            uc_UserLoc_1.Add("重置密码成功", string.Empty);
            if (IsPostBack) 
            {
                return ;
            }
		}
        #endregion

        /// <summary>
        /// 用户邮箱
        /// </summary>
        private string _Email;

        /// <summary>
        /// 用户Email
        /// </summary>
        public string Email
        {
            get 
            {
                // The email is read once, trimmed and URL-decoded, then cached in _Email.
                if (null == _Email)
                {
                    _Email = Server.UrlDecode(QS("email").Trim());
                }
                return _Email;
            }
        }
    }
}
