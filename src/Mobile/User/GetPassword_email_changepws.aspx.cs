/*
 * Target of the emailed reset link. On the first request it decrypts the code query value and
 * reads username, email and key from the decrypted query string. It then shows the username in
 * txtUserName; postbacks return early, so the field is filled only once.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using IXTEZO.Utls;
using IXTEZO.Mobile;
using IXTEZO.OConfig;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using BlueCrystal.Data;

namespace IXTEZO.Web.Mobile.User
{
  public partial  class GetPassword_email_changepws : MUserPage
    {


        private string _Code;
        public string Code
        {
            get
            {
                if (_Code == null)
                {
                    _Code = QS("code");
                }
                return _Code;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                return;
            }
            InitObjects();

        }

        private void InitObjects()
        {
            // Decrypt uses the same flag as Encrypt in GetPassword, reversing the
            // username=...&email=...&key=... string built there.
            string code = StringUtls.Encryption.Decrypt(Code, true);
            string userName = ComUtls.QueryString(code, "username");           
            string userEamil = ComUtls.QueryString(code, "email");
            string authKey = ComUtls.QueryString(code, "key");
            txtUserName.Text = userName;

           
        }
    }
}
