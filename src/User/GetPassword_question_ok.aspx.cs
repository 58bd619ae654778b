/*
 * Confirmation page shown after a password is reset through the security question. It sets the
 * breadcrumb trail and exposes the email and username passed in the query string. Each value is
 * read lazily and cached for the rest of the request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using IXTEZO.Web.UI;
using IXTEZO.Web.UserControls.User;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using Oran.WebControl;
using BlueCrystal.Data;
using IXTEZO;
using IXTEZO.Entities;
using IXTEZO.Mobile;

namespace IXTEZO.Web.User
{
    public partial class User_GetPassword_question_ok : UserPage
    {
        private string _Email;
        public string Email
        {
            get
            {
                if (_Email == null)
                {
                    // The raw value is trimmed before it is decoded, so spaces around the encoded
                    // text are dropped.
                    _Email = Server.UrlDecode(QS("email").Trim());
                }
                return _Email;
            }
        }

        private string _OUsername;
        public string OUsername
        {
            get
            {
                if (_OUsername == null)
                {
                    // This follows the same read-once pattern as Email, using the "username" query
                    // value.
                    _OUsername = Server.UrlDecode(QS("username").Trim());
                }
                return _OUsername;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("找回密码", "/user/GetPassword.aspx");
            this.uc_UserLoc_1.Add("重置密码成功", string.Empty);          
        }
    }
}
