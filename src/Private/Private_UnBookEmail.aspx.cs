/*
 * Starts cancellation of an email subscription. The first load binds a repeater to the configured
 * cancellation reasons and prefills the email box from the query string. Submitting passes the
 * trimmed email and reason to the business layer, and on success the message says a confirmation
 * link was mailed. The page title is set on every load.
 */
using System;
using System.Data;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO.OConfig;
using IXTEZO.BLL;
using IXTEZO.Utls;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.UI;
using IXTEZO.Web.Private;

namespace IXTEZO.Web.Private {
	public class UnBookEmail : UserPage, IRequiresSessionState {
		protected const string REASON_COLUMN_NAME = "Reason";
		protected HtmlHead Head1;
		protected Repeater rpt;
		protected HtmlTextArea txtReason;
		protected HtmlInputText txtEmail;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected RegularExpressionValidator RegularExpressionValidator1;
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

		private void InitCancelSubscription() {
			// The configured text is split on "$$", and each returned piece becomes one row in a
			// one-column table that the repeater reads through REASON_COLUMN_NAME.
			string[] tmp = StringUtls.Split(GlobalConfig.CancelSubscriptionReason, "$$");
			DT = new DataTable();
			DT.Columns.Add(new DataColumn(REASON_COLUMN_NAME, typeof(string)));
			foreach (string str in tmp) {
				DataRow row = DT.NewRow();
				row[REASON_COLUMN_NAME] = str;
				DT.Rows.Add(row);
			}
			rpt.DataSource = DT;
			rpt.DataBind();

			txtEmail.Value = Email;
		}

		protected virtual void btnSubmit_Click(object sender, EventArgs e) {
			if (!Page.IsValid)
			{
			    ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。");
			    return;
			}
			string email = txtEmail.Value.Trim();
			string reason = txtReason.Value.Trim();
			CancelMailSubscriptionResult cancelMailSubscriptionResult = BLL.Site.CancelMailSubscription(email, reason);

			// NotVerified and NotExtant show the same no-subscription warning; unlisted results
			// show nothing.
			switch (cancelMailSubscriptionResult) {
				case CancelMailSubscriptionResult.Error:
					ShowMsgPage("退订失败，请稍候重试。", MessageType.Error);
					break;
				case CancelMailSubscriptionResult.Success:
					ShowMsgPage(string.Format("退订通知已发送到您的电子邮箱 {0}，请查收并点击确认链接完成退订操作。", email), MessageType.Success);
					break;
				case CancelMailSubscriptionResult.NotVerified:
					ShowMsgPage("不存在订阅记录。", MessageType.Warning);
					break;
				case CancelMailSubscriptionResult.NotExtant:
					ShowMsgPage("不存在订阅记录。", MessageType.Warning);
					break;
			}
		}

		protected void Page_Load(object sender, EventArgs e) {
			SetTitle(new[] {Title});
			// The title is set before the postback check so that it also applies on postbacks.
			if (IsPostBack) {
				return;
			}
			InitCancelSubscription();
		}
	}
}
