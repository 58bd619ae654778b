/*
 * Activates a member account from the code query value and reports the outcome on a message page
 * that links to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.BLL;
using IXTEZO.Web.UI;
using IXTEZO.OEnum.Common;

namespace IXTEZO.Web.Private
{
    public class Private_ActiveMyPassport : UserPage
    {
        protected HtmlHead Head1;

        private string _Code = null;

        /// <summary>
        /// 加密信息   {username}对应的值，即用户名
        /// </summary>
        public string Code
        {
            get
            {
                if (_Code == null)
                    _Code = QS("code");
                return _Code;
            }
        }
        /// <summary>
        /// 激活用户账号
        /// </summary>
        private void ActivePassport()
        {
            // The code is decrypted only to read the username for the success message; the
            // activation call itself receives the code still encrypted.
            string decstr = IXTEZO.Utls.StringUtls.Encryption.Decrypt(Code, true);
            string username = ComUtls.QueryString(decstr, "username");
            bool ok = IXTEZO.BLL.Mem.ActivePassport(Code);
            if (ok)
            {
                this.ShowMsgPage("登录", "/user/login.aspx", "您已成功激活账号 " + username, MessageType.成功);
            }
            else
            {
                this.ShowMsgPage("登录", "/user/login.aspx", "激活失败", MessageType.错误);
            }
            
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack) return;

            // With no code in the query the page renders without doing anything; postbacks are
            // ignored too.
            if (Code.Length > 0)
            {
                ActivePassport();
            }

        }
    }
}
