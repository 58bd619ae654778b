/*
 * Lets a visitor email a download item, found by OID, to a friend along with a promotion link. The
 * first load fills preview literals and a default subject and body. Submitting checks the form and
 * the verify code, limits the message length, and records the recipient address. It then appends
 * an encrypted link to DownloadExtendConfirm.aspx, sends the mail, and on success stores the
 * promotion log row that page later activates.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OEnum.Common;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using C = IXTEZO.Entities.VW_Download._;
using T = IXTEZO.Entities.tbUserEmail._;
using IXTEZO.OConfig;
using IXTEZO.Web.Private;

namespace IXTEZO.Web.Private {
	public class SendDownloadToYourFriends : UserPage, IRequiresSessionState {
		protected HtmlHead Head1;
		protected Literal ltlImg;
		protected Literal ltlA;
		protected Literal ltlTitleInfo;
		protected Literal ltlContent;
		protected TextBox txtEmail;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected RegularExpressionValidator RegularExpressionValidator6;
		protected TextBox txtSubject;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected TextBox txtVerCode;
		protected RequiredFieldValidator RequiredFieldValidator4;
		protected HtmlGenericControl cntrVerCode;
		protected TextBox txtBody;
		protected Button btnSubmit;
		protected HtmlForm form1;
		protected VW_Download OBJ;

		private void InitObject() {
			NWhere = C.ID == OID;
			OBJ = Get<VW_Download>(NWhere);
			// A missing download shows an error page and returns before any control or default
			// text is filled.
			if (OBJ == null) {
				ShowMsgPage("对象不存在。", MessageType.Error);
				return;
			}
			if (OBJ.PhotoPath.Length == 0) {
				OBJ.PhotoPath = SkinPath + "img/no_pic_128_128.gif";
			}
			OBJ.Content = StringUtls.Ellipsis(OBJ.Content, 220);
			ltlA.Text = string.Format("<a href='{0}' target='_blank' class='b f14 u'>{1}</a>", OBJ.PageURL, OBJ.Title);
			ltlTitleInfo.Text = string.Format("<span class='pl24 pr24'>[ {0}] ]</span>", ComUtls.FormatDateTime(OBJ.ShowTime));
			ltlImg.Text = string.Format("<img src='{0}' alt='{1}' />", OBJ.PhotoPath, OBJ.Title);
			ltlContent.Text = OBJ.Content;
			InitWord();
		}

		private void InitWord() {
			string username = string.Empty;
			// When the passport check passes, the member's ChnName is added in parentheses to both
			// subject and body; otherwise both texts leave the name out.
			if (Mem.CheckPassport()) {
				username = OSession.Mem.User.ChnName;
			}
			txtSubject.Text = "您的朋友向" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "你推荐一个信息：" + OBJ.Title;
			string c = "您好，您的朋友" + (username.Length > 0 ? string.Format("（{0}）", username) : string.Empty) + "给您推荐了一个不错的信息，希望对您有帮助。\r\n产品名称是：{$title$}\r\n同时，您的朋友给您留了言：\r\n";
			c = c.Replace("{$title$}", OBJ.Title);
			txtBody.Text = c;
		}

		/// <summary>
		/// The encrypted payload holds username, email, product id and a GetNormalKey value over
		/// productId + username + lowercased email. DownloadExtendConfirm recomputes that key and
		/// rejects the link on any mismatch. The username is also appended to the URL unencrypted.
		/// </summary>
		private static string GetActivePromotionUrl(int productId, string email) {
			Mem.CheckPassport();
			string username = OSession.Mem.Username;
			string key = OSecurity.GetNormalKey(productId + username + email.ToLower());
			string code = StringUtls.Encryption.Encrypt(string.Format("username={0}&email={1}&productid={2}&key={3}", username, email, productId, key), true);
			string url = string.Format("{0}/private/DownloadExtendConfirm.aspx?code={1}&username=" + username, OConfig.Common.SiteDomain, code);
			return url;
		}

		protected virtual void btnSubmit_Click(object sender, EventArgs e) {
			string email = txtEmail.Text.Trim();
			// Subject and body are HTML-encoded before the length check and before line breaks
			// become <br />, so the 300 limit applies to the encoded text as GetStringLength
			// measures it.
			string subject = HttpUtility.HtmlEncode(txtSubject.Text.Trim());
			string message = HttpUtility.HtmlEncode(txtBody.Text.Trim());
			if ( !IsValid) {
				ShowMsgBox("表单验证失败，请检查您的表单填写并重新输入。", MessageType.Warning);
				return;
			}

			if ( !OSecurity.CheckVerifyCode(txtVerCode.Text.Trim())) {
				ShowMsgBox("验证错误或者已过期，请刷新验证码并重新输入。", MessageType.Warning);
				return;
			}

			if (StringUtls.GetStringLength(message) > 300) {
				ShowMsgBox("内容过于长。", MessageType.Warning);
				return;
			}

			DateTime dtNow = DateTime.Now;
			NWhere = T.UserEmail == email;
			// An address not yet in tbUserEmail is saved as a new inactive, closed record under
			// ColumnID 2 for the current member; an existing address is left unchanged.
			if ( !DbSession.Default.Exists<tbUserEmail>(NWhere)) {

				tbUserEmail o = new tbUserEmail();

				{
					o.ActiveTime = dtNow;
					o.ColumnID = 2;
					o.DisOrderReason = string.Empty;
					o.DisOrderTime = dtNow;
					o.DomainName = string.Empty;
					o.EKN = string.Empty;
					o.Enable = true;
					o.ESN = string.Empty;
					o.EUN = string.Empty;
					o.InputTime = dtNow;
					o.isActive = false;
					o.isClose = true;
					o.UserEmail = email;
					o.UserIP = IP;
					o.UserName = OSession.Mem.Username;
				}
				DbSession.Default.Save(o);
			}

			message = ComUtls.ShiftEnterToBr(message);
			// The activation link for this OID and recipient is placed between separator lines,
			// both as an anchor and as a plain address to copy.
			message += string.Format("<br /><br />======================================================================<br /><a href=\"{0}\">单击我查看产品</a>，如果链接无效，请复制以下地址到您的浏览器上访问。<br /><br />{0}<br />======================================================================", GetActivePromotionUrl(OID, email));
			bool result = ComUtls.SendMail(email, subject, message, true, 5);
			if (result) {
				//保存下载推广日志
				SaveProductPromotionLog();
				ShowMsgBox("恭喜您，发送成功。", MessageType.Success);
				return;
			}
			ShowMsgBox("对不起，发送失败，请稍候重试。", MessageType.Error);
		}

		private void SaveProductPromotionLog() {
			string email = txtEmail.Text.Trim();
			NWhere = tbDownloadSpreadLog._.Username == Mem.GetUsername()
				&& tbDownloadSpreadLog._.UserEmail == email
				&& tbDownloadSpreadLog._.DownloadID == OID;

			if (DbSession.Default.Exists<tbDownloadSpreadLog>(NWhere)) {
				return;
			}

			DateTime dtNow = DateTime.Now;
			tbDownloadSpreadLog obj = new tbDownloadSpreadLog();
			obj.ActiveTime = dtNow;
			obj.Enable = true;
			obj.InputTime = dtNow;
			obj.isActive = false;
			obj.OrderID = 50;
			obj.DownloadID = OID;
			obj.UserEmail = email;
			obj.Username = OSession.Mem.Username;
			DbSession.Default.Save(obj);
		}

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack) {
				return;
			}
			cntrVerCode.Visible = GlobalConfig.EnableVerifyCode;
			InitObject();
		}
	}
}
