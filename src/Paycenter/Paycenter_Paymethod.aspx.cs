/*
 * Runs the delivery and payment choice step of checkout. On the first GET it sends mobile clients
 * to the `/mobile` copy of the page, preselects the IDs saved in the cart cookie, binds the
 * delivery methods and the enabled payment methods, and fills the amount and address placeholders.
 * On postback the Next handler checks both posted IDs against the database and copies the chosen
 * methods into the cart cookie before moving to `OrderConfirm.aspx`. Previous steps back to
 * `Address.aspx`.
 */
namespace IXTEZO.Web.Paycenter {
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using IXTEZO;
	using IXTEZO.Entities;
	using BlueCrystal.Data;
	using IXTEZO.Web.UserControls;
	using IXTEZO.Web.UI;
	using IXTEZO.OEnum.Common;
	using IXTEZO.Mobile;

	public partial class Paycenter_Paymethod : UserPage {
		/// <summary>
		/// Both counts stay 0 when their list has no rows, because they are only set inside the
		/// non-empty branch.
		/// </summary>
		protected int DeliveryItemCount;
		protected int PaymentItemCount;

		protected virtual void BindObjectsDeliveries() {
			DT = OCache.DeliveryMethods;
			if (DT.Rows.Count > 0) {
				DeliveryItemCount = DT.Rows.Count;
				rptDeliveries.DataSource = DT;
				rptDeliveries.DataBind();
			}
			DT.Dispose();
		}

		protected virtual void BindObjectsPayments() {
			// The filter keeps only rows whose `Enable` is true, and `ToTable` copies them into a
			// new table, so the cached table itself is left unfiltered.
			DT = new DataView(OCache.PaymentMethods, "[Enable] = true", "", DataViewRowState.CurrentRows).ToTable();
			if (DT.Rows.Count > 0) {
				PaymentItemCount = DT.Rows.Count;
				rptPaymethods.DataSource = DT;
				rptPaymethods.DataBind();
			}
			DT.Dispose();
		}

		protected virtual void InitObject() {
			string txt = divAddrInfo.InnerHtml;

			decimal orderamount = OCookie.Cart.ProductAomount;
			decimal cardAmount = BLL.Card.GetCartValueByPrefix(OCookie.Cart.CardSn);

			// The amount still to pay is the product amount minus the card value, floored at zero:
			// 120.00 with a 150 card gives 0.00, and 120.00 with a 50 card gives 70.00.
			decimal payAmount = orderamount - cardAmount;
			if (payAmount < 0) {
				payAmount = 0m;
			}

			// The card value is shown without decimals plus a yuan suffix, or as a fixed no-card
			// text when it is zero.
			txt = txt.Replace("{$prod_amount$}", orderamount.ToString("f2"))
				.Replace("{$chnName$}", OCookie.Cart.ShipTo.Consignee)
				.Replace("{$addr$}", OCookie.Cart.ShipTo.Address)
				.Replace("{$card_denomination$}", cardAmount > 0 ? cardAmount.ToString("f0") + "元" : "无")
				.Replace("{$order_amount$}", payAmount.ToString("f2"));

			divAddrInfo.InnerHtml = txt;
		}

		#region btnNext Event
		protected virtual void btnNext_Click(object sender, EventArgs e) {
			// Missing or non-numeric hidden values fall back to -1 before the lookups.
			int payID = ComUtls.ParseInt(hdnPaymentID.Value, -1);
			int delID = ComUtls.ParseInt(hdnDeliveryID.Value, -1);

			NWhere = tbDeliveryMethod._.ID == delID;
			tbDeliveryMethod del = Get<tbDeliveryMethod>(NWhere);
			// `Page_Load` skips binding on postback, so the failing list is rebound here before
			// the error is shown.
			if (del == null) {
				this.BindObjectsDeliveries();
				ShowMsgBox("配送方式无效。", MessageType.Error);
				return;
			}

			// The delivery choice is written to the cookie before the payment is checked, so a
			// rejected payment still leaves the new delivery stored.
			OCookie.Cart.DeliveryMethodIcon = del.PhotoPath;
			OCookie.Cart.DeliveryMethodTitle = del.Title;
			OCookie.Cart.DeliveryFee = del.Price;
			OCookie.Cart.DeliveryMethodID = del.ID;

			// The payment must also be enabled, matching the filter used when the list was bound.
			NWhere = tbPayMethod._.ID == payID & tbPayMethod._.Enable == true;
			tbPayMethod pay = Get<tbPayMethod>(NWhere);
			if (pay == null) {
				this.BindObjectsPayments();
				ShowMsgBox("支付方式无效。", MessageType.Error);
				return;
			}

			OCookie.Cart.PaymentMethodIcon = pay.PhotoPath;
			OCookie.Cart.PaymentMethodTitle = pay.Title;
			OCookie.Cart.PaymentMethodID = pay.ID;

			// The step is recorded before the redirect so the next page sees the payment and
			// transport step as done.
			OCookie.Cart.CurrentStep = IXTEZO.OEnum.CartStep.PaymentTransport;
			Response.Redirect(@"OrderConfirm.aspx");
		}
		#endregion

		#region btnPre event handle

		protected virtual void btnPre_Click(object sender, EventArgs e) {
			OCookie.Cart.CurrentStep = IXTEZO.OEnum.CartStep.ShippingAddress;
			Response.Redirect(@"Address.aspx", true);
		}

		#endregion

		protected void Page_Load(object sender, System.EventArgs e) {
			// The mobile check runs before anything else, and the one-argument `Redirect` ends the
			// response.
			if (MobileConfig.MEnableMobile == "true") {
				if ( true.Equals(Context.Items["IsMSiteDomain"] as bool?) || WapCommon.CheckAgent()) {
					Response.Redirect("/mobile" + Request.Url.AbsolutePath);
				}
			}
			
			BasePage.AddStyle("paycenter", "/Skins/Default/Paycenter.css");

			Loc_1.Add("支付&配送", string.Empty);

			if (IsPostBack) {
				return;
			}

			// Preselects whatever the shopper chose on an earlier visit to this step.
			hdnDeliveryID.Value = OCookie.Cart.DeliveryMethodID.ToString();
			hdnPaymentID.Value = OCookie.Cart.PaymentMethodID.ToString();

			//read data and bind ui
			this.BindObjectsDeliveries();
			this.BindObjectsPayments();

			this.InitObject();
		}
	}
}
