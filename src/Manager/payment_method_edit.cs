/*
 * Edits the single payment method row whose Flag matches OAction. On first load, SetupObject reads
 * the row and fills the form, then InitControl relabels and shows or hides input rows for that
 * method. On submit, ActionEditorButton_Click is given SaveObject, which rebuilds the entity from
 * the form through FillObject and saves it, and the cached payment method list is then cleared.
 * When the second key box exists, both keys share the PayKey column, joined by "$$".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXTEZO.Web.UI;
using IXTEZO.Entities;
using System.Text;
using NVEngine;
using NVEngine.Tools;
using BlueCrystal.Data;
using IXTEZO.Utls;

namespace IXTEZO.Web.Manager
{
	/// <summary>
	/// 支付方式编辑。
	/// </summary>
	public class payment_method_edit : IXTEZO.Web.UI.AdminPageSet, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Holds the row loaded by ReadObject on first load; FillObject replaces it with a new
		/// instance built from the form on save.
		/// </summary>
		protected tbPayMethod OBJ;
		private string _StrPaymentMethods;
		private DataTable _PaymentMethods;
		protected HtmlHead Head1;
		protected ManagerUserControl.CurrentPosition currentPosition;
		protected TextBox txtTitle;
		protected HiddenField hdnOID;
		protected TextBox txtPhotoName;
		protected HiddenField hdThumbnail;
		protected TextBox txtFlag;
		protected Literal ltlAccount;
		protected TextBox txtAccount;
		protected Literal ltlAlipayInfo;
		protected HtmlGenericControl trAccount;
		protected Literal ltlSign;
		protected TextBox txtPayKey;
		protected HtmlGenericControl trSign;
		protected Literal Literal1;
		protected TextBox txtPayKey01;
		protected HtmlGenericControl payKey01_warp;
		protected Literal ltlPayID;
		protected TextBox txtPayID;
		protected HtmlGenericControl trPayID;
		protected TextBox txtShortDesc;
		protected CheckBox chkEnable;

		public string StrPaymentMethods
		{
			get
			{
				if (_StrPaymentMethods == null)
				{
					// Builds a lowercased, pipe-delimited list of every Flag, with pipes on both
					// ends so a lookup like "|cod|" cannot hit part of another flag. For example,
					// flags Alipay and cod give "|alipay|cod|", and an empty table gives "|". The
					// result is kept for the life of the page instance.
					StringBuilder sb = new StringBuilder("|");
					foreach (DataRow dr in PaymentMethods.Rows)
					{
						sb.Append(dr[tbPayMethod._.Flag.Name].ToString()).Append("|");
					}
					_StrPaymentMethods = sb.ToString().ToLower();
				}
				return _StrPaymentMethods;
			}
		}

		public DataTable PaymentMethods
		{
			get
			{
				if (_PaymentMethods == null)
				{
					// The config key is "PayMethod_" plus the Enable column name. When it equals
					// "true", only enabled methods are loaded; otherwise all methods are. Both
					// cases are ordered by OrderID and then ID.
					if (NewTools.GetAppWebConfig("PayMethod_" + tbPayMethod._.Enable.Name).Equals("true"))
					{
						_PaymentMethods = DbSession.Default.From<tbPayMethod>().Where(tbPayMethod._.Enable == true)
						   .OrderBy(tbPayMethod._.OrderID.Asc & tbPayMethod._.ID.Asc).ToDataTable();
					}
					else
					{
						_PaymentMethods = DbSession.Default.From<tbPayMethod>().OrderBy(tbPayMethod._.OrderID.Asc & tbPayMethod._.ID.Asc).ToDataTable();
					}
				}
				return _PaymentMethods;
			}
		}


		protected override string PermissionId
		{
			// Permissions come from the orders.aspx entries, so whoever may manage orders may edit
			// payment methods.
			get { return this.InItPermissionIDS("orders.aspx", "permission"); }
		}

		protected override string DelPermissionId
		{
			get { return this.InItPermissionIDS("orders.aspx", "delpermission"); }
		}

		protected override string UpdatePermissionId
		{
			get { return this.InItPermissionIDS("orders.aspx", "updatepermission"); }
		}

		protected override string InsertPermissionId
		{
			get { return this.InItPermissionIDS("orders.aspx", "insertpermission"); }
		}

		protected override string ItemName
		{
			get { return "支付方式"; }
		}

		protected override string TableName
		{
			get { return "tbPayMethod"; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The form is filled only on the first request; on postback the controls keep the
			// values the user posted.
			if (!IsPostBack)
			{
				SetupObject();
				InitControl();
				this.currentPosition.Add("支付方式", "");
			}
		}

		/// <summary>
		/// 依据加载对象来设置控件。
		/// </summary>
		protected virtual void InitControl()
		{
			HtmlGenericControl ctrl = null;
			// Cases not listed, such as "alipay", keep the labels and visibility from the markup.
			// Both weixinpay and jdpay end with trPayID visible and the second key row
			// payKey01_warp shown. jdpay also turns the key box into a 100-pixel multiline area
			// for a long key.
			switch (this.OAction)
			{
				case "99bill":
					this.ltlAccount.Text = "人民币网关账户号";
					this.ltlSign.Text = "人民币网关密钥";
					trPayID.Visible = false;
					ltlAlipayInfo.Visible = false;
					break;
				case "cod":
					trPayID.Visible = false;
					trSign.Visible = false;
					trAccount.Visible = false;
					break;
				case "transfer":
					trPayID.Visible = false;
					trSign.Visible = false;
					trAccount.Visible = false;
					break;
				case "onlinebank":
					trPayID.Visible = false;
					this.ltlAccount.Text = "商户号";
					ltlAlipayInfo.Visible = false;
					break;
				case "weixinpay":
					trPayID.Visible = false;
					this.ltlSign.Text = "商户支付密钥";
					this.ltlAccount.Text = "商户号";
					trPayID.Visible = true;
					Literal lt = this.FindControl("ltlPayID") as Literal;
					if (lt != null) lt.Text = "微信原始ID";
					ltlAlipayInfo.Visible = false;
					ctrl = this.FindControl("payKey01_warp") as HtmlGenericControl;
					if (ctrl != null) ctrl.Visible = true;
					lt = this.FindControl("Literal1") as Literal;
					if (lt != null) lt.Text = "微信应用密码";
					break;
				case "jdpay":
					trPayID.Visible = false;
					this.ltlSign.Text = "商户私有密钥";
					this.ltlAccount.Text = "商户号";
					trPayID.Visible = true;
					this.txtPayKey.TextMode = TextBoxMode.MultiLine;
					this.txtPayKey.CssClass = "text_area tx1 tx001";
					this.txtPayKey.Height = Unit.Pixel(100);
					lt = this.FindControl("ltlPayID") as Literal;
					if (lt != null) lt.Text = "Des密钥";
					ctrl = this.FindControl("payKey01_warp") as HtmlGenericControl;
					if (ctrl != null) ctrl.Visible = true;
					ltlAlipayInfo.Visible = false;
					break;
			}
		}

		protected string OActionTitle
		{
			get
			{
				// Any action not listed, such as "transfer", gets the default title. The title is
				// used in the error message and passed to the save handler.
				if (_OActionTitle != null) return _OActionTitle;
				switch (this.OAction)
				{
					case "alipay":
						return "支付宝";
					case "99bill":
						return "快钱";
					case "cod":
						return "货到付款";
					case "onlinebank":
						return "网银";
					default:
						return "转账汇款";
				}
			}
		}
		private string _OActionTitle;

		protected virtual void SetupObject()
		{
			// An empty OAction is sent to the error page before any lookup runs.
			if (OAction.Length == 0 && OAction != "alipay" && OAction != "99bill" && OAction != "cod" && OAction != "transfer")
			{
				RedirectErrorPage("未定义操作。");
				return;
			}
			// ReadObject redirects when no row matches, and the field copying below expects OBJ to
			// be set.
			ReadObject();
			Enable = OBJ.Enable;
			hdnOID.Value = OBJ.ID.ToString();
			txtPhotoName.Text = OBJ.PhotoName;
			txtShortDesc.Text = OBJ.ShortDesc;
			txtTitle.Text = OBJ.Title;
			txtAccount.Text = OBJ.Account;
			txtFlag.Text = OBJ.Flag;
			txtPayID.Text = OBJ.PayID;
			txtPayKey.Text = OBJ.PayKey;
			TextBox txtPayKey01 = this.FindControl("txtPayKey01") as TextBox;
			if (txtPayKey01 != null)
			{
				// Only when the second key box exists, PayKey is split on "$$": "abc$$def" puts
				// "abc" in txtPayKey and "def" in txtPayKey01. Without that box, the whole stored
				// value stays in txtPayKey.
				string[] payKeys = IXTEZO.Utls.StringUtls.Split(OBJ.PayKey, "$$");
				if (payKeys != null && payKeys.Length > 0)
				{
					txtPayKey.Text = payKeys[0];
					if (payKeys.Length > 1) txtPayKey01.Text = payKeys[1];
				}
			}
			/////图片
			hdThumbnail.Value = OBJ.PhotoPath;
		}

		/// <summary>
		/// Extension point applied to each key part before saving; here it returns the value
		/// unchanged.
		/// </summary>
		protected virtual string GetPayKey(string value)
		{
			return value;
		}

		protected virtual void FillObject()
		{
			// The ID comes from the hidden field filled in SetupObject, or -1 when it does not
			// parse. Attach is called before any property is assigned.
			OBJ = new tbPayMethod();
			OBJ.ID = ComUtls.ParseInt(hdnOID.Value, -1);
			OBJ.Attach();
			OBJ.Enable = Enable;
			OBJ.PhotoName = txtPhotoName.Text.Trim();
			OBJ.PhotoPath = hdThumbnail.Value;
			OBJ.Account = txtAccount.Text.Trim();
			OBJ.Flag = txtFlag.Text.Trim();
			OBJ.PayID = txtPayID.Text.Trim();
			OBJ.PayKey = GetPayKey(txtPayKey.Text.Trim());
			OBJ.ShortDesc = txtShortDesc.Text;
			OBJ.Title = txtTitle.Text.Trim();
			// The Flag typed in the form is overwritten by OAction, so a save keeps the row tied
			// to the action that loaded it.
			OBJ.Flag = this.OAction;
			TextBox txtPayKey01 = this.FindControl("txtPayKey01") as TextBox;
			// The second key is appended after "$$", and trailing "$" characters are then trimmed,
			// so an empty second key turns "abc$$" back into "abc".
			if (txtPayKey01 != null) OBJ.PayKey += "$$" + GetPayKey(txtPayKey01.Text.Trim());
			OBJ.PayKey = OBJ.PayKey.TrimEnd('$');
		}

		protected virtual void ReadObject()
		{
			NWhere = tbPayMethod._.Flag == this.OAction;
			// The row is found by Flag equal to OAction; a missing row goes to the error page with
			// the action's title.
			OBJ = DbSession.Default.Get<tbPayMethod>(NWhere);
			if (OBJ == null)
			{
				RedirectErrorPage(String.Format("对象({0})不存在。", OActionTitle));
			}
		}

		protected virtual void btnSubmit_Click(object sender, System.EventArgs e)
		{
            // The payment method list in OCache is reset after the save so later reads rebuild it
            // from the table.
            this.ActionEditorButton_Click(sender, e, OActionTitle, SaveObject);
            OCache.PaymentMethods = null;
		}


		protected virtual void SaveObject()
		{
			FillObject();
			DbSession.Default.Save<tbPayMethod>(OBJ);
			ShowTopMessage("更新支付方式成功。");
		}
	}
}
