/*
 * Handles the email-subscription form. When subscription is disabled, every load shows a warning
 * page and stops. Otherwise the first load fills the box from the email query value. Submitting
 * validates the form, subscribes the trimmed address for the signed-in member, and shows a message
 * box for each result kind.
 */
using System;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;
using IXTEZO.BLL;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Private {
	public class Private_BookEmail : UserPage, IRequiresSessionState {
		protected HtmlHead Head1;
		protected HtmlInputText txtEmail;
		protected Button btnSubmit;
		protected HtmlForm form1;
		private string _email;

		public string Email {
			get {
				if (_email == null) {
					_email = QS("email");
				}
				return _email;
			}
		}

		protected virtual void btnSubmit_Click(object sender, EventArgs e) {
			if ( !IsValid) {
				ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。");
				return;
			}
			string email = txtEmail.Value.Trim();
			string username = Mem.GetUsername();
			// Success and NotVerified show the same confirmation-mail message; a result not listed
			// in the switch shows nothing.
			MailSubscriptionResult mailSubscriptionResult = BLL.Site.MailSubscription(email, username, OSession.Mem.ID);

			switch (mailSubscriptionResult) {
				case MailSubscriptionResult.Error:
					ShowMsgBox("对不起，订阅失败，请稍候重试。");
					return;
				case MailSubscriptionResult.Success:
					ShowMsgBox(string.Format("恭喜您，您的电子邮件已经递交成功，为了确保您能够准确收到我们的电子杂志，我们网站已经发送了一封确认邮件到您的邮箱 {0}，请您及时查收,感谢您的支持！", email), MessageType.Success);
					return;
				case MailSubscriptionResult.Extant:
					ShowMsgBox("您已订阅。");
					return;
				case MailSubscriptionResult.NotVerified:
					ShowMsgBox(string.Format("恭喜您，您的电子邮件已经递交成功，为了确保您能够准确收到我们的电子杂志，我们网站已经发送了一封确认邮件到您的邮箱 {0}，请您及时查收,感谢您的支持！", email), MessageType.Success);
					return;
				case MailSubscriptionResult.NotConfirm:
					ShowMsgBox("您的 E-Mail 已订阅，但尚未确认订阅，请查收邮件并确认。");
					return;
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			if ( !GlobalConfig.EnableEmailSubscription) {
				ShowMsgPage("对不起，系统已关闭邮件订阅，感谢您的关注。", MessageType.Warning);
				return;
			}
			if (IsPostBack) {
				return;
			}
			// This runs only on the first load, so an address typed before a postback is not
			// overwritten.
			txtEmail.Value = Email;
		}
	}
}
