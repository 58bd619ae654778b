/*
 * Collects the shipping address, invoice choice, order reference and an optional coupon password
 * during checkout, and stores them in the cart kept in OCookie before redirecting to the next
 * step. On a first GET, Page_Load refills the form from a ship-to already in the cart, or calls
 * FillAddress to prefill it from the address book or the member profile. A request with t=check
 * answers only "true" or "false" for whether a mobile number belongs to a user. btnNext_Click
 * reads the form back and hands off to Success, which may auto-register a guest through Register
 * and Login before redirecting.
 */
using System;
using IXTEZO.BLL;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.Utls;
using IXTEZO.Web.UI;

namespace IXTEZO.Web.Paycenter
{
	/// <summary>
	/// Implements IRequiresSessionState so Session is writable, which Login needs when it stores
	/// the generated pin.
	/// </summary>
	public class Address : UserPage, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Set during btnNext_Click from the validated coupon's SN through
		/// Card.GetCartValueByPrefix; it stays zero when no coupon password is entered.
		/// </summary>
		protected decimal CardValue;
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected IXTEZO.Web.UserControls.Cart.Loc Loc_1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl pAddrTools;
		protected System.Web.UI.WebControls.TextBox txtAddrName;
		protected Oran.WebControl.ChinaRegion regionAddr;
		protected System.Web.UI.WebControls.TextBox txtAddrAddr;
		protected System.Web.UI.WebControls.TextBox txtAddrMobile;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RadioButton rdoNeedInvoiceYes;
		protected System.Web.UI.WebControls.RadioButton rdoNeedInvoiceNo;
		protected System.Web.UI.WebControls.TextBox txtInvoiceTitle;
		protected System.Web.UI.WebControls.TextBox txtRef;
		protected System.Web.UI.WebControls.CheckBox chkAddNewAddr;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.Button btnPre;
		protected System.Web.UI.HtmlControls.HtmlForm aspnetForm;

		/// <summary>
		/// Picks one source in priority order: the member's address with Flag true, then the
		/// member's address row with the lowest ID, then the profile fields of OSession.Mem.User.
		/// It then copies that source into whichever form controls FindControl finds.
		/// </summary>
		protected override void FillAddress()
		{
			#region 取地址簿中的默认地址

			NWhere = tbUserAddress._.UserID == OSession.Mem.ID & tbUserAddress._.Flag == true;
			var ua = Get<tbUserAddress>(NWhere);

			#endregion

			#region 如果没有默认地址，那么取最后一次用户（包含默认的及未默认的地址）

			if (ua == null)
			{
				NWhere = tbUserAddress._.UserID == OSession.Mem.ID;
				NField = new Field[] { tbUserAddress._.All };
				NOrder = tbUserAddress._.ID.Asc;
				// Reads the shared NWhere, NField and NOrder set just above, so they must be
				// assigned before this call. Ascending ID with a limit of one returns the
				// earliest-saved row.
				DT = GetDataTableByFull<tbUserAddress>(1);

				if (DT.Rows.Count == 0)
				{
					ua = new tbUserAddress();
					var u = OSession.Mem.User;
					ua.MPhone = u.MPhone;
					ua.Phone = u.Phone;
					ua.Province = u.Province;
					ua.ZipCode = u.ZipCode;
					ua.Address = u.Address;
					ua.ChnName = u.ChnName;
					ua.City = u.City;
					ua.Email = u.UserEmail;
				}
				else
				{
					// Every column goes through ToString, so a DBNull value becomes an empty
					// string instead of null.
					ua = new tbUserAddress();
					var dritem = DT.Rows[0];
					ua.MPhone = dritem[tbUserAddress._.MPhone.Name].ToString();
					ua.Phone = dritem[tbUserAddress._.Phone.Name].ToString();
					ua.Province = dritem[tbUserAddress._.Province.Name].ToString();
					ua.ZipCode = dritem[tbUserAddress._.ZipCode.Name].ToString();
					ua.Address = dritem[tbUserAddress._.Address.Name].ToString();
					ua.ChnName = dritem[tbUserAddress._.ChnName.Name].ToString();
					ua.City = dritem[tbUserAddress._.City.Name].ToString();
					ua.Email = dritem[tbUserAddress._.Email.Name].ToString();
                }
			}

			#endregion

			#region 如果用户无收货人地址

			var txt = FindControl("txtAddrAddr") as System.Web.UI.WebControls.TextBox;
			// btnNext_Click saves address, name, province and city HTML-encoded, so they are
			// decoded here for display. Phone, mobile, zip and email are saved raw and shown as
			// they are.
			if (txt != null) txt.Text = System.Web.HttpUtility.HtmlDecode(ua.Address);
			txt = FindControl("txtEmail") as System.Web.UI.WebControls.TextBox;
			if (txt != null) txt.Text = ua.Email;
			txt = FindControl("txtAddrMobile") as System.Web.UI.WebControls.TextBox;
			if (txt != null) txt.Text = ua.MPhone;
			txt = FindControl("txtAddrName") as System.Web.UI.WebControls.TextBox;
			if (txt != null) txt.Text = System.Web.HttpUtility.HtmlDecode(ua.ChnName);
			txt = FindControl("txtAddrTel") as System.Web.UI.WebControls.TextBox;
			// Trim('-') strips only leading and trailing hyphens, so "-0123-456-" becomes
			// "0123-456".
			if (txt != null) txt.Text = ua.Phone.Trim('-');
			txt = FindControl("txtAddrZip") as System.Web.UI.WebControls.TextBox;
			if (txt != null) txt.Text = ua.ZipCode;
			regionAddr.ParentRegion = System.Web.HttpUtility.HtmlDecode(ua.Province);
			regionAddr.ChildRegion = System.Web.HttpUtility.HtmlDecode(ua.City);
			//发票
			txt = FindControl("txtInvoiceTitle") as System.Web.UI.WebControls.TextBox;
			// The invoice title defaults to the consignee name.
			if (txt != null) txt.Text = ua.ChnName;

			#endregion
		}

		/// <summary>
		/// Order matters here. The address-book save and the cookie ship-to update both happen
		/// before the coupon is checked, so a rejected coupon still leaves them written. Every
		/// rejection shows a warning and returns without redirecting.
		/// </summary>
		protected void btnNext_Click(object sender, EventArgs e)
		{
			Mem.CheckPassport();
			var ua = new tbUserAddress();
			ua.InputTime = DateTime.Now;
			#region

			// Starting from empty strings means a control missing from the markup leaves an empty
			// value, not null, in both the saved record and the cookie.
			ua.Phone = "";
			ua.Address = "";
			ua.ChnName = "";
			ua.MPhone = "";
			ua.ZipCode = "";
			ua.Email = "";

			#endregion
			// Encoded the same way as address and name, so FillAddress and the cookie hold one
			// consistent form.
			ua.City = System.Web.HttpUtility.HtmlEncode(regionAddr.ChildRegion);
			ua.Province = System.Web.HttpUtility.HtmlEncode(regionAddr.ParentRegion);
			var txt = (FindControl("txtAddrTel") as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.Phone = txt.Text.Trim();
			txt = (FindControl("txtAddrAddr") as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.Address = System.Web.HttpUtility.HtmlEncode(txt.Text.Trim());
			txt = ((FindControl("txtAddrName")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.ChnName = System.Web.HttpUtility.HtmlEncode(txt.Text.Trim());
			txt = ((FindControl("txtAddrMobile")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.MPhone = txt.Text.Trim();

			ua.UserID = OSession.Mem.ID;
			txt = ((FindControl("txtAddrZip")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.ZipCode = txt.Text.Trim();
			txt = ((FindControl("txtEmail")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				ua.Email = txt.Text.Trim();
			ua.OrderID = 50;

			#region 添加到新的收货人地址

			if (chkAddNewAddr.Checked)
			{
				// Counts this member's saved addresses against the configured capacity. For
				// example, with a capacity of 10 and 10 rows, the 11th is refused before anything
				// is written.
				int cap = OConfig.GlobalConfig.MyAddressCapacity;
				NWhere = tbUserAddress._.UserID == OSession.Mem.ID;
				int c = DbSession.Default.Count<tbUserAddress>(NWhere);
				if (c >= cap)
				{
					ShowMsgBox(string.Format("对不起，您的收货人地址容量已满（{0}条），请删除至少一条现有收货人地址才能添加新的收货人地址。", cap), IXTEZO.OEnum.Common.MessageType.Warning);
					return;
				}

				// A result below 1 is treated as a failed save. Unchecking the box lets the next
				// submit go through without saving.
				int r = DbSession.Default.Save(ua);
				if (r < 1)
				{
					ShowMsgBox("对不起，新收货地址保存不成功，建议您取消保存，下次重新保存。", IXTEZO.OEnum.Common.MessageType.Warning);
					chkAddNewAddr.Checked = false;
					return;
				}
			}

			#endregion

			// The cart receives the HTML-encoded address, city, consignee and province. Page_Load
			// later writes these back into the controls unchanged.
			OCookie.Cart.ShipTo.Address = ua.Address;
			OCookie.Cart.ShipTo.City = ua.City;
			OCookie.Cart.ShipTo.Consignee = ua.ChnName;
			OCookie.Cart.ShipTo.Email = ua.Email;
			OCookie.Cart.ShipTo.Mobile = ua.MPhone;
			OCookie.Cart.ShipTo.Province = ua.Province;
			OCookie.Cart.ShipTo.Tel = ua.Phone;
			OCookie.Cart.ShipTo.ZipCode = ua.ZipCode;

			txt = ((FindControl("txtInvoiceTitle")) as System.Web.UI.WebControls.TextBox);
			if (txt != null) OCookie.Cart.ShipTo.InvoiceTitle = txt.Text.Trim();

			var r1 = ((FindControl("rdoNeedInvoiceYes")) as System.Web.UI.WebControls.RadioButton);
			// Only the Yes radio is read, so NeedInvoice is false whenever Yes is unchecked.
			if (r1 != null) OCookie.Cart.ShipTo.NeedInvoice = r1.Checked;

			txt = ((FindControl("txtRef")) as System.Web.UI.WebControls.TextBox);
			if (txt != null) OCookie.Cart.ShipTo.OrderRef = txt.Text.Trim();
			#region 如果有输入卡的优惠密码        密码存入Cookie

			// txtCardPassword is not a declared field. It is looked up by FindControl, and this
			// whole block is skipped when the control is absent.
			txt = ((FindControl("txtCardPassword")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
			{
				string pwd = txt.Text.Trim();
				if (pwd.Length > 0)
				{
					NWhere = VW_Card._.Password == pwd;
					var card = Get<VW_Card>(NWhere);
					if (card == null)
					{
						ShowMsgBox("优惠券不存在，请检查您输入的密码是否正确。", IXTEZO.OEnum.Common.MessageType.Warning);
						return;
					}
					// A card passes only if CEnable has a value, CEnable and Enable are both true,
					// Lock is false, and now lies within FromDate to ToDate inclusive.
					if (card.CEnable == null || !card.Enable || !card.CEnable.Value)
					{
						ShowMsgBox("优惠券不可用，请联系网站管理员。", IXTEZO.OEnum.Common.MessageType.Warning);
						return;
					}
					if (card.Lock)
					{
						ShowMsgBox("优惠券已被使用，不可重复使用。", IXTEZO.OEnum.Common.MessageType.Warning);
						return;
					}
					if (card.FromDate.Value > DateTime.Now || card.ToDate.Value < DateTime.Now)
					{
						ShowMsgBox("优惠券无效。", IXTEZO.OEnum.Common.MessageType.Warning);
						return;
					}

					CardValue = Card.GetCartValueByPrefix(card.SN);

					// Password and serial reach the cookie only after every check above has
					// passed.
					OCookie.Cart.CardPassword = card.Password;
					OCookie.Cart.CardSn = card.SN;
				}
			}
			#endregion

			// The next step comes from the ToPaymethod app setting. When that setting is empty, it
			// becomes "true" if GetPayMethod finds any one of the three listed flags.
			var topaymethod = NVEngine.Tools.NewTools.GetAppWebConfig("ToPaymethod");
			if (string.IsNullOrEmpty(topaymethod))
            {
                if (Cart.GetPayMethod("[Flag]='onlinebank'") != null || Cart.GetPayMethod("[Flag]='weixinpay'") != null|| Cart.GetPayMethod("[Flag]='jdpay'") != null)
                {
                    topaymethod = "true";
                }
            }

			if (!topaymethod.Equals("true"))
			{
				// When the setting is not "true" and both this pay method and the delivery method
				// from an empty filter exist, the cart is filled with them and set to SubmitOrder.
				// Success(false) then redirects to OrderConfirm.aspx. Response.Redirect(string)
				// ends the response, so the lines after this block run only when either method is
				// missing.
				var paymethod = Cart.GetPayMethod("[Flag]='alipay'");
				var deliverymethod = Cart.GetDeliveryMethod("");
				if (paymethod != null && deliverymethod != null)
				{
					OCookie.Cart.DeliveryMethodIcon = deliverymethod.PhotoPath;
					OCookie.Cart.DeliveryMethodTitle = deliverymethod.Title;
					OCookie.Cart.DeliveryFee = deliverymethod.Price;
					OCookie.Cart.DeliveryMethodID = deliverymethod.ID;
					OCookie.Cart.PaymentMethodIcon = paymethod.PhotoPath;
					OCookie.Cart.PaymentMethodTitle = paymethod.Title;
					OCookie.Cart.PaymentMethodID = paymethod.ID;
					OCookie.Cart.CurrentStep = IXTEZO.OEnum.CartStep.SubmitOrder;
					Success(topaymethod.Equals("true"));
				}
			}

			// Reached when the shortcut above was not taken. Success goes to Paymethod.aspx when
			// the flag is "true", otherwise to OrderConfirm.aspx.
			OCookie.Cart.CurrentStep = IXTEZO.OEnum.CartStep.PaymentMethod;
			Success(topaymethod.Equals("true"));
		}

		/// <summary>
		/// Builds a new active user whose UserName and MPhone are the mobile number, in group ID 3,
		/// with region, address, name, zip and phone taken from the form. The plain pin is handed
		/// to Login.
		/// </summary>
		protected void Register(string mobile)
		{
			var u = new tbUser();
			u.Active = true;
			u.ActiveDate = DateTime.Now;
			u.Address = "";
			u.Answer = "";
			u.ChnName = "";
			u.City = regionAddr.ChildRegion;
			u.CompName = "";
			u.CumulativePoint = 0;
			u.CUserName = "";
			u.CustomeFields = "";
			u.DomainName = "";
			u.EduID = -1;
			u.EKN = "";
			u.Enable = true;
			u.ESN = "";
			u.EUN = "";
			u.Fax = "";
			u.Hobby = "";
			u.HomeName = "";
			u.IMMsn = "";
			u.IMQQ = "";
			u.IndustryID = -1;
			u.InputTime = DateTime.Now;
			u.JobID = -1;
			u.LastIP = IP;
			u.LastLogin = DateTime.Now;
			u.Lock = false;
			u.MPhone = mobile;
			u.OrderID = 50;
			u.Phone = "";
			u.PointLoginIncreasingTime = DateTime.Now;
			u.Province = regionAddr.ParentRegion;
			u.Question = "";
			u.shortDesc = "自动注册";
			u.UserBirthday = "";
			u.UserCP = 0;
			u.UserEmail = "";
			u.UserEP = 0;
			u.UserFace = "";
			u.UserGroup = "";
			u.UserGroupID = 3;
			u.UserLogins = 0;
			u.UserMsg = "";
			u.UserName = mobile;
			// Six mixed characters. Only the MD5 digest goes into UserPassword; the plain pin is
			// kept for Mem.Register, the Session entry and the notification mail.
			var pin = IXTEZO.Utls.StringUtls.Random(6, StringUtls.RandomStringMode.Mix);
			u.UserPassword = IXTEZO.Utls.StringUtls.MD5(pin);
			u.UserPower = 0;
			u.UserSex = -1;
			u.UserWealth = 0;
			u.ZipCode = "";

			var txt = (FindControl("txtAddrAddr") as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.Address = txt.Text.Trim();
			txt = ((FindControl("txtAddrName")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.ChnName = txt.Text.Trim();
			txt = ((FindControl("txtAddrName")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.ChnName = txt.Text.Trim();
			txt = ((FindControl("txtAddrName")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.ChnName = txt.Text.Trim();
			txt = ((FindControl("txtAddrZip")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.ZipCode = txt.Text.Trim();
			txt = ((FindControl("txtAddrTel")) as System.Web.UI.WebControls.TextBox);
			if (txt != null)
				u.Phone = txt.Text.Trim();

			// At this point txt is the telephone box, but Login replaces its box argument with the
			// email control on entry.
			Login(u, pin, txt);
		}

		/// <summary>
		/// Calls Mem.Register. When the result is anything other than REGISTERED, it keeps the pin
		/// in Session["automaticregister"], logs in with the mobile username and pin, and mails a
		/// registration notice if the form email passes CheckBatchEmail.
		/// </summary>
		protected void Login(tbUser user, string pin, System.Web.UI.WebControls.TextBox box)
		{
			string email = "";
			box = this.FindControl("txtEmail") as System.Web.UI.WebControls.TextBox;
			if (box != null)
			{
				email = box.Text.Trim();
			}

			IXTEZO.OEnum.RegisterResult r = Mem.Register(user, pin, "",null);
			if (r != IXTEZO.OEnum.RegisterResult.REGISTERED)
			{
				Session["automaticregister"] = pin;
                Mem.Login(user.UserName, pin, DateTime.Now, IP);
				if (IXTEZO.ComUtls.CheckBatchEmail(email))
				{
					#region 发送提醒邮件

					Mem.GetCurSiteDomain();

					string body = Mem.GetRegisterNotifyBody(user.UserName, pin, user.Question, "", user.UserEmail, user.ID, user.CUserName, null);

					ComUtls.SendMail(email, OConfig.GlobalConfig.MailNotify.RegisterNotifySubject, body, true, 5);

					#endregion
				}
			}
		}

		protected void Success(bool toPaymethod)
		{

			#region 如果使用免登录购物车功能

			// ParseInt falls back to 0 for a missing or non-numeric setting, so auto-registration
			// runs only when the setting is exactly 2 and nobody is logged in.
			int cartloginType = ComUtls.ParseInt(NVEngine.Tools.NewTools.GetAppWebConfig("CartNoLogin"), 0);
			if (cartloginType == 2 && !Mem.CheckPassport())
			{
				var txtmobile = (FindControl("txtAddrMobile") as System.Web.UI.WebControls.TextBox);
				if (txtmobile != null)
				{
					string tel = txtmobile.Text.Trim();
					// Allows only digits and hyphens. "0123-456" passes, while "+0123" or an empty
					// string fail, and a failed match skips registration.
					System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^(\d|-)+$");
					if (regex.Match(tel).Success)
					{
						// Registers only when no user has this number as UserName or MPhone, so a
						// number that is already used never creates a second account.
						var u5 = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == tel | tbUser._.MPhone == tel).ToFirst();
						if (u5 == null)
						{
							Register(tel);
						}
					}
				}
			}

			#endregion

			if (toPaymethod)
			{
				Response.Redirect("Paymethod.aspx");
				return;
			}

			Response.Redirect("OrderConfirm.aspx");
		}

		/// <summary>
		/// Resets the cart step to Default before returning, so the step check does not push the
		/// visitor back here.
		/// </summary>
		protected void btnPre_Click(object sender, EventArgs e)
		{
			OCookie.Cart.CurrentStep = IXTEZO.OEnum.CartStep.Default;
			Response.Redirect("cart.aspx", true);
		}

		protected void Page_Load(object sender, EventArgs e)
		{

			#region 检查手机号是否已注册

			// This mode returns a bare text answer and stops the page with Response.End. Input
			// that fails the pattern, for example "abc", gets "false" without a database query.
			if (QS("t").Equals("check"))
			{
				string result = "";
				string tel = QS("mobile").Trim();
				System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^(\d|-)+$");
				if (regex.Match(tel).Success)
				{
					var u4 = DbSession.Default.From<tbUser>().Where(tbUser._.UserName == tel | tbUser._.MPhone == tel).ToFirst();
					if (u4 != null)
					{
						result = "true";
					}
				}

				if (string.IsNullOrEmpty(result)) result = "false";
				Response.Clear();
				Response.Write(result);
				Response.End();
				return;
			}

            #endregion

            // MEnableMobile is compared as the string "true". The redirect keeps the current path
            // under the /mobile prefix.
            if(IXTEZO.Mobile.MobileConfig.MEnableMobile=="true") {
                if(true.Equals(Context.Items["IsMSiteDomain"] as bool?)
                || global::WapCommon.CheckAgent()) {
                    Response.Redirect("/mobile"+Request.Url.AbsolutePath);
                }
            }
            AddStyle("paycenter", "/Skins/Default/Paycenter.css");
			// The stylesheet and breadcrumb are added on every request, including postbacks,
			// because they come before the IsPostBack return.
			Loc_1.Add("填写收货人信息", "");
			
			if (IsPostBack) return;
			
			BLL.Order.RedirectToCurrentStep(true);

			#region Cookie 检查自动登陆

            bool isLogin = Mem.CheckPassport();
			if (isLogin)
			{
				// These address-book controls are made visible here only when the member is logged
				// in.
				pAddrTools.Visible = true;
				chkAddNewAddr.Visible = true;
			}
			#endregion
			
			#region 如果在Cookie里没有已确定的配送地址,放出省市区地址进行选择

			// A non-empty cookie address means btnNext_Click has already run, so the form is
			// refilled from the cookie values as stored. Otherwise FillAddress prefills it.
			if (OCookie.Cart.ShipTo.Address.Length > 0)
			{
				regionAddr.ParentRegion = OCookie.Cart.ShipTo.Province;
				regionAddr.ChildRegion = OCookie.Cart.ShipTo.City;

				#region 加载的Cookie地址自动加载上去

				var txt = (FindControl("txtAddrZip") as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.ZipCode;
				txt = (FindControl("txtAddrAddr") as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.Address;
				txt = ((FindControl("txtAddrMobile")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.Mobile;
				txt = ((FindControl("txtAddrName")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.Consignee;
				txt = ((FindControl("txtAddrTel")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.Tel;
				txt = ((FindControl("txtEmail")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.Email;
				txt = ((FindControl("txtInvoiceTitle")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.InvoiceTitle;
				txt = ((FindControl("txtRef")) as System.Web.UI.WebControls.TextBox);
				if (txt != null)
					txt.Text = OCookie.Cart.ShipTo.OrderRef;
				var r = ((FindControl("rdoNeedInvoiceYes")) as System.Web.UI.WebControls.RadioButton);
				if (r != null)
					r.Checked = OCookie.Cart.ShipTo.NeedInvoice;

				var r1 = ((FindControl("rdoNeedInvoiceNo")) as System.Web.UI.WebControls.RadioButton);
				if (r1 != null)
				{
					r1.Checked = !OCookie.Cart.ShipTo.NeedInvoice;

					// With No selected, the disabled attribute greys out the invoice title box in
					// the browser.
					if (r1.Checked)
					{
						txt = ((FindControl("txtInvoiceTitle")) as System.Web.UI.WebControls.TextBox);
						if (txt != null)
							txt.Attributes.Add("disabled", "disabled");
                    }
				}
                #endregion
			}
			else 
            {
                FillAddress();

                var txt = ((FindControl("txtInvoiceTitle")) as System.Web.UI.WebControls.TextBox);
                // After FillAddress the invoice title is disabled as well, because no invoice
                // choice has been stored yet.
                if (txt != null)
                    txt.Attributes.Add("disabled", "disabled");
            }
			#endregion
			
			#region 如果Cookie里含有已经输入优惠码

			// Restores a coupon password that was accepted earlier, so returning to this page
			// keeps it.
			if (OCookie.Cart.CardPassword.Length > 0)
			{
				var txt = ((FindControl("txtCardPassword")) as System.Web.UI.WebControls.TextBox);
				if (txt != null) txt.Text = OCookie.Cart.CardPassword;
			}
			#endregion
		}

		/// <summary>
		/// Typed accessors that cast Context.Profile and Context.ApplicationInstance to the site's
		/// concrete types.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return ((System.Web.Profile.DefaultProfile)(Context.Profile)); }
		}
		protected ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
		}
	}
}
