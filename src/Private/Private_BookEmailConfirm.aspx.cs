/*
 * Confirms an email subscription from a link carrying email and key query values. On a first load
 * with a non-empty key, it checks the email format, asks the business layer to confirm the pair,
 * and shows a message page for each result kind.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using IXTEZO.OConfig;
using IXTEZO.OEnum.Common;
using IXTEZO.BLL;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Private {
	public class Private_BookEmailConfirm : UserPage, IRequiresSessionState {
		protected HtmlHead Head1;
		protected HtmlForm form1;
		private string _email;
		private string _key;

		public string Email {
			get {
				if (_email == null) {
					_email = QS("email");
				}
				return _email;
			}
		}

		public string Key {
			get {
				if (_key == null) {
					_key = QS("key");
				}
				return _key;
			}
		}

		private void ConfirmSubscription() {
			// A malformed email stops here, before the business layer is called.
			if ( !ComUtls.CheckEmail(Email)) {
				ShowMsgPage("电子邮件格式错误。", MessageType.Error);
				return;
			}
			// NotExtant and NotVerified show the same text but with different message types,
			// warning and error.
			ConfirmMailSubscriptionResult confirmMailSubscriptionResult = BLL.Site.ConfirmMailSubscription(Email, Key);

			switch (confirmMailSubscriptionResult) {
				case ConfirmMailSubscriptionResult.Error:
					ShowMsgPage("确认订阅失败，请稍候重试。", MessageType.Error);
					break;
				case ConfirmMailSubscriptionResult.Success:
					ShowMsgPage(string.Format("您好！您的电子邮件已经订阅成功，感谢您对{0}网站的支持", GlobalConfig.SiteName), MessageType.Success);
					break;
				case ConfirmMailSubscriptionResult.InvalidData:
					ShowMsgPage("校验密钥不正确。", MessageType.Error);
					break;
				case ConfirmMailSubscriptionResult.NotExtant:
					ShowMsgPage("订阅记录不存在。", MessageType.Warning);
					break;
				case ConfirmMailSubscriptionResult.NotVerified:
					ShowMsgPage("订阅记录不存在。", MessageType.Error);
					break;
				case ConfirmMailSubscriptionResult.AlreadyConfirm:
					ShowMsgPage("您的订阅已确认过。", MessageType.Warning);
					break;
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack) {
				return;
			}
			// With an empty key the page renders without doing anything.
			if (Key.Length > 0) {
				ConfirmSubscription();
			}
		}
	}
}
