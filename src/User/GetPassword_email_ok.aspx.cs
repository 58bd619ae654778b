/*
 * Confirmation page shown after a password is reset by email. It sets the breadcrumb trail and
 * exposes the email address taken from the query string.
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
    public partial class User_GetPassword_email_ok : UserPage
    {
        private string _Email;
        public string Email
        {
            get
            {
                // The "email" query value is read once per page instance. It is trimmed,
                // URL-decoded and cached in _Email for later reads.
                if (_Email == null)
                {
                    _Email = Server.UrlDecode(QS("email").Trim());
                }
                return _Email;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            this.uc_UserLoc_1.Add("会员中心", "/user/");
            this.uc_UserLoc_1.Add("找回密码", "GetPassword.aspx");
            this.uc_UserLoc_1.Add("重置密码成功", string.Empty);          
        }
    }
}
