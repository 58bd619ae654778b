/*
 * Completes an email unsubscription from a confirmation link. Email, key and reason are read from
 * the query and passed to Site.ConfirmCancelMailSubscription, and each result it returns is shown
 * on a message page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using IXTEZO.Data;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UI;
using IXTEZO.BLL;
using BlueCrystal.Data;

namespace IXTEZO.Web.Private
{
    public class UnBookEmailConfirm : UserPage
    {
        protected HtmlHead Head1;

        private string _email = null;
        public string Email
        {
            get
            {
                if(_email==null)
                    _email = QS("email");
                return _email;
            }
        }

        private string _key = null;
        public string Key
        {
            get
            {
                if (_key == null)
                    _key = QS("key");
                return _key;
            }
        }

        private string _reason = null;
        public string Reason 
        {
            get {
                // The reason is URL-decoded again here, on top of whatever decoding the query read
                // applies; like the other properties, it caches its first read.
                if (_reason == null)
                    _reason = Server.UrlDecode(QS("reason"));
                return _reason;
            }
        }

        /// <summary>
        ///  读取并验证操作链接
        /// </summary>
        private void ConfirmCancelSubscription()
        {
            // A wrong key comes back as 验证串不正确 and ends with an error message instead of a
            // cancellation.
            var result = BLL.Site.ConfirmCancelMailSubscription(Email, Reason, Key, true);
            switch (result)
            {
                case ConfirmCancelMailSubscriptionResult.未知: ShowMsgPage("对不起，退订操作失败，请稍候重试。", MessageType.错误); break;
                case ConfirmCancelMailSubscriptionResult.成功:
                    ShowMsgPage(string.Format("您好！您的电子邮件已经退订成功，系统将不会继续给你发送最新的行业第一手资讯，感谢您对{0}网站的支持！。",
                        OConfig.GlobalConfig.SiteName), MessageType.成功);
                    break;

                case ConfirmCancelMailSubscriptionResult.验证串不正确: ShowMsgPage("对不起，检验串不正确，退订操作中止。", MessageType.错误); break;
                // 未被订阅 and 已被退订 both show the same no-record warning; a result not listed here
                // shows no message.
                case ConfirmCancelMailSubscriptionResult.未被订阅: ShowMsgPage("对不起，不存在订阅记录。", MessageType.警告); break;
                case ConfirmCancelMailSubscriptionResult.已被退订: ShowMsgPage("对不起，不存在订阅记录。", MessageType.警告); break;
            }

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, never on postback.
            if (IsPostBack) return;

            ConfirmCancelSubscription();
        }
    }
}
