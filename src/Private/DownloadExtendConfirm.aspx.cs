/*
 * Activates a download-promotion link and then redirects to the download's page.
 * ActiveProductPromotion decrypts the code, checks its key, and marks the matching promotion log
 * active, awarding points to the promoter. An invalid code or a missing download shows an error
 * page instead.
 */
using System;
using System.Web.SessionState;
using BlueCrystal.Data;
using IXTEZO.BLL;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;
using IXTEZO.Utls;
using IXTEZO.Web.UI;
using D = IXTEZO.Entities.tbDownloadSpreadLog._;
using C = IXTEZO.Entities.VW_Download._;

namespace IXTEZO.Web.Private {
	public class DownloadExtendConfirm : UserPage, IRequiresSessionState {
		private string _Code;

		public string Code {
			get {
				if (_Code == null) {
					_Code = QS("code");
				}
				return _Code;
			}
		}

		/// <summary>
		/// 激活产品推广链接
		/// </summary>
		/// <param name="code"></param>
		/// <returns>成功返回产品Id，否则返回"-1"。</returns>
		public static int ActiveProductPromotion(string code) {
			int result = -1;
			//解码
			string strData = StringUtls.Encryption.Decrypt(code, true);

			string username = ComUtls.QueryString(strData, "username");
			string email = ComUtls.QueryString(strData, "email");
			int productId = ComUtls.ParseInt(ComUtls.QueryString(strData, "productid"), -1);
			string key = ComUtls.QueryString(strData, "key");
			// The key must equal GetNormalKey over productId + username + lowercased email, which
			// is the recipe SendDownloadToYourFriends uses to build the link; any mismatch returns
			// -1.
			string okey = OSecurity.GetNormalKey(productId + username + email.ToLower());

			if (key != okey) {
				return -1;
			}
			result = productId;

			WhereClip where = D.Username == username
				&& D.UserEmail == email
				&& D.DownloadID == productId;

			//获取下载推广日志
			tbDownloadSpreadLog o = DbSession.Default.Get<tbDownloadSpreadLog>(where);
			// A valid code with no log row still returns the product id, so the visitor is
			// redirected but no points are awarded.
			if (o == null) {
				return result;
			}

			// Only the first activation stamps the time and awards points; later visits with the
			// same code skip this block.
			if ( !o.isActive) {
				o.isActive = true;
				o.ActiveTime = DateTime.Now;
				o.Attach();
				DbSession.Default.Save(o);

				//推广激活奖励积分
				int award = GlobalConfig.PointDownloadPromotion;
				Mem.AwardPoint(username, award, PointChangingColumn.下载推广, "受下载推广人成功激活链接");
			}
			return result;
		}

		private void ActiveLink() {
			int productId = ActiveProductPromotion(Code);
			if (productId < 1) {
				ShowMsgPage("下载中心", "/download", "无效的下载推广链接", MessageType.Error);
				return;
			}
			//产品不存在
			NWhere = C.ID == productId;
			VW_Download o = Get<VW_Download>(NWhere);
			if (o == null) {
				ShowMsgPage("下载中心", "/download", "下载资料不存在。", MessageType.Error);
				return;
			}
			Response.Redirect(o.PageURL, true);
		}

		protected void Page_Load(object sender, EventArgs e) {
			if (IsPostBack) {
				return;
			}
			ActiveLink();
		}
	}
}
