/*
 * Confirms and then records a member's direct payment, using the amount, payer details and payment
 * method kept in the cart cookie. InitNotify, an override of the PaymentNotify hook, shows the
 * details without an order number. btnConfirm_Click checks the same cookie state again, saves a
 * tbOrderDirect with a "D" order number, fills in that number and hands over to the inherited
 * InitPayment.
 */
using System;
using System.Web.UI.WebControls;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.OEnum;

namespace IXTEZO.Web.Paycenter
{
    /// <summary>
    /// 直接付款确认: the member confirms the amount and method he gave on /User/User_PayDirect.aspx
    /// (kept in the CartInfo cookie); the confirmation makes the tbOrderDirect order ("D" + number)
    /// and shows the chosen gateway's payment button, as the payment page does for a product order.
    /// </summary>
    public class PayDirectConfirm : PaymentNotify
    {
        private const string ORDER_REMARK = "会员直接付款产生的订单。";

        protected Button btnConfirm;

        /// <summary>Shows what the member is about to pay; without it, back to the direct payment form.</summary>
        protected override void InitNotify()
        {
            // The page only shows at the direct-payment step with a positive amount; otherwise
            // Redirect with true ends the response.
            if (OCookie.Cart.CurrentStep != CartStep.User_Paydirect || OCookie.Cart.DirectPayInfo.DMoney <= 0)
            {
                Response.Redirect("/User/User_PayDirect.aspx", true);
                return;
            }
            hPayInfo.InnerHtml = "请确认您的付款信息";
            // There is no order yet, so the order-number placeholder is filled with an empty
            // string.
            Fill(string.Empty, OCookie.Cart.DirectPayInfo.PaymentMethodTitle, OCookie.Cart.DirectPayInfo.PaymentMethodIcon);
            divBtn.Visible = false;
        }

        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            // The method is looked up before the check, so an id that no longer resolves also
            // sends the member back.
            tbPayMethod pay = IXTEZO.BLL.Order.GetPaymentMethodByID(OCookie.Cart.DirectPayInfo.PaymentMethodID);
            // The click checks the cookie state again instead of relying on the state checked when
            // the page was shown.
            if (OCookie.Cart.CurrentStep != CartStep.User_Paydirect || OCookie.Cart.DirectPayInfo.DMoney <= 0 || pay == null)
            {
                Response.Redirect("/User/User_PayDirect.aspx", true);
                return;
            }
            // Both the order amount and the actual amount are the requested amount, and PayState
            // and OrderState are set as fixed codes.
            var order = new tbOrderDirect
            {
                OrderNo = IXTEZO.BLL.Order.GetOrderSn("D"), UserName = OSession.Mem.Username, ChnName = OCookie.Cart.DirectPayInfo.Payer,
                Email = OCookie.Cart.DirectPayInfo.Email, MPhone = OCookie.Cart.DirectPayInfo.Mobile, Phone = OCookie.Cart.DirectPayInfo.Tel,
                OrderAccount = OCookie.Cart.DirectPayInfo.DMoney, ActOrderAccount = OCookie.Cart.DirectPayInfo.DMoney, ActPayMethod = pay.ID,
                PayState = 2, OrderState = 1, UserRemark = OCookie.Cart.DirectPayInfo.SUse, AdminRemark = ORDER_REMARK,
                EKN = string.Empty, ESN = string.Empty, EUN = string.Empty, InputTime = DateTime.Now, Enable = true
            };
            DbSession.Default.Save(order);

            hPayInfo.InnerHtml = "根据您递交的付款信息，系统为您生成了以下支付信息";
            Fill(order.OrderNo, pay.Title, pay.PhotoPath);
            btnConfirm.Visible = false;
            // InitPayment takes a tbOrder, so one is built with only the number, amount, name and
            // email; it is not saved here.
            InitPayment(pay, new tbOrder { OrderNo = order.OrderNo, ActOrderAccount = order.ActOrderAccount, ChnName = order.ChnName, Email = order.Email });
        }

        private void Fill(string orderNo, string title, string icon)
        {
            // Payer, mobile, payee and use are HTML-encoded, title and icon path go in as given,
            // and the amount has two decimals, for example 100 becomes "100.00".
            divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$order_sn$}", orderNo)
                .Replace("{$amount$}", OCookie.Cart.DirectPayInfo.DMoney.ToString("f2"))
                .Replace("{$contact$}", Server.HtmlEncode(OCookie.Cart.DirectPayInfo.Payer))
                .Replace("{$tel$}", Server.HtmlEncode(OCookie.Cart.DirectPayInfo.Mobile))
                .Replace("{$payee$}", Server.HtmlEncode(OCookie.Cart.DirectPayInfo.Payee))
                .Replace("{$use$}", Server.HtmlEncode(OCookie.Cart.DirectPayInfo.SUse))
                .Replace("{$title$}", title).Replace("{$icon_path$}", icon).Replace("{$short_desc$}", string.Empty);
        }
    }
}
