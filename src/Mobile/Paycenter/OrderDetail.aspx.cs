/*
 * Shows one order belonging to the current member on the mobile pay center. On first load,
 * InitOrderInfo looks the order up by the query-string number and the member's user name. It fills
 * placeholder tokens such as {$order_no$} in the markup of several HTML controls, binds the line
 * items to the repeater, and decides whether the cancel and payment-notify buttons show. Postbacks
 * skip loading: the cancel handler re-runs InitOrderInfo after cancelling, and the other two
 * buttons redirect away. The inherited DT field is reassigned by several steps, so each step must
 * finish with its table before the next one replaces it.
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
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.Web.Mobile.Paycente;
using BlueCrystal.Data;
using IXTEZO.Entities;
using IXTEZO.BLL;
using System.Text;

namespace IXTEZO.Web.Mobile.Paycenter
{
    public class OrderDetail : IXTEZO.Web.Mobile.Paycente.MobileUserPage
    {
        protected HtmlGenericControl pOrderInfo;
        protected HtmlGenericControl tbAddrInfo;
        protected HtmlGenericControl divDeliveryInfo;
        protected HtmlGenericControl divPaymentInfo;
        protected Repeater rpt;
        protected HtmlGenericControl spOrderAmount;
        protected Button btnPre;
        protected HtmlInputButton btnPaymentNotify;
        protected Button btnAddToCart;
        protected Button btnCancelOrder;
        protected HtmlForm aspnetForm;

        public override bool IsLogin
        {
            get
            {
                return true;
            }
        }

        private string _orderNo;

        /// <summary>
        /// Reads the "no" query-string value once and caches it in _orderNo. A non-empty value must
        /// be one word character followed by one or more digits, so "A1024" passes and "1024-A"
        /// does not. A failed check shows the illegal-parameter message page and returns null. An
        /// empty value skips the check and is returned as it is.
        /// </summary>
        protected string OrderNo
        {
            get
            {
                if (_orderNo == null)
                {
                    this._orderNo = this.QS("no");

                    if (_orderNo.Length > 0 && !System.Text.RegularExpressions.Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        this.ShowMsgPage("订单号错误。", MessageType.IllegalParams);
                        return null;
                    }
                }

                return _orderNo;
            }
        }

        protected virtual void btnPre_Click(object sender, EventArgs e)
        {
            //回到购物第1步
            OCookie.Cart.CurrentStep = CartStep.ShowCart;
            // Passing true to Redirect ends the response, so nothing after this line runs.
            this.Response.Redirect("/mobile/Paycenter/orderlist.aspx", true);
        }

        protected virtual void InitOrderInfo()
        {
            // Matching on the user name as well as the number means a member who types another
            // member's order number gets the "order does not exist" page.
            NWhere = tbOrder._.OrderNo == this.OrderNo
                && tbOrder._.UserName == OSession.Mem.Username; // 在用户订单中心仅显示注册用户名的订单

            tbOrder model = this.Get<tbOrder>(this.NWhere);

            if (model == null)
            {
                this.ShowMsgPage("订单不存在。", MessageType.NoData);
                return;
            }

            string[] orderStateInfo = this.GetOrderStateIconAndAltText(model.OrderState);

            // The first call saves the untouched markup, with its {$...$} tokens, in ViewState. A
            // later call on a postback, such as the one after cancelling, starts again from that
            // template; otherwise the tokens would already be replaced and nothing would change.
            string html = this.ViewState["OrderInfoTemplate"] as string ?? pOrderInfo.InnerHtml;
            this.ViewState["OrderInfoTemplate"] = html;
            html = html.Replace("{$input_time$}", ComUtls.FormatDateTime(model.InputTime)).Replace
                ("{$order_no$}", model.OrderNo).Replace("{$icon$}", orderStateInfo[0]).Replace
                ("{$order_state$}", orderStateInfo[1]);
            pOrderInfo.InnerHtml = html;

            // An empty zip code leaves the token blank; a code like 100000 renders as
            // "[邮编：100000]".
            string strZipCode = model.ZipCode.Length > 0 ? string.Format("[邮编：{0}]", model.ZipCode) : string.Empty;

            html = this.tbAddrInfo.InnerHtml;
            html = html.Replace("{$chn_name$}", model.ChnName).Replace("{$province$}", model.Province).
                Replace("{$city$}", model.City).Replace("{$addr$}", model.Address).
                Replace("{$zip_code$}", strZipCode).Replace("{$tel$}", model.Phone.Length > 0 ? model.Phone : "<i>无</i>").
                Replace("{$mobile$}", model.MPhone.Length > 0 ? model.MPhone : "<i>无</i>").
                Replace("{$email$}", model.Email);
            this.tbAddrInfo.InnerHtml = html;

            // BindProducts binds the repeater before InitPaymentInfo and InitDeliveryInfo reassign
            // DT to the cached method tables.
            this.BindProducts(model.OrderNo);

            // The "f2" format gives two decimals, so 12.5 shows as "12.50".
            spOrderAmount.InnerHtml = model.ActOrderAccount.ToString("f2");

            this.InitPaymentInfo(model.ActPayMethod);
            this.InitDeliveryInfo(model.ActDeliveryMethod);

            Control ctl = this.FindControl("btnCancelOrder");
            // The cancel and payment rules in OrderTools take a DataRow, so the entity is
            // converted once and shared by both checks.
            DataRow dr = Tools.CreateHTML.FillDataRow(model);

            if (ctl != null)
            {
                ctl.Visible = OrderTools.CheckIsCancel(dr);
            }
            HtmlInputButton btn = this.FindControl("btnPaymentNotify") as HtmlInputButton;

            if (btn != null)
            {
                btn.Visible = OrderTools.CheckIsPayment(dr);

                if (btn.Visible)
                {
                    // The notify page receives the same order number plus pay=1 through a
                    // client-side navigation rather than a postback.
                    btn.Attributes.Add("onclick", "location.href='PaymentNotify.aspx?no=" + this.OrderNo + "&pay=1'");
                }
            }
        }
        /// <summary>
        /// 将PID变为产品链接
        /// </summary>
        public string GetPIdListProducts(string pidlist)
        {
            StringBuilder sbHtml = new StringBuilder();
            string[] ids = pidlist.Split(',');
            foreach (string id in ids)
            {
                VW_Product model = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(id, 0));
                if (model != null)
                {
                    sbHtml.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + model.PageURL + "'>" + model.Title + "</a>");
                }
            }
            return sbHtml.ToString();
        }
        /// <summary>
        /// Despite the name, returns the product's page URL, or "javascript:void(0)" when no
        /// product has that ID.
        /// </summary>
        public string GetProductTitle(string ID)
        {
            string url = string.Empty;
            VW_Product model = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(ID, 0));
            if (model != null)
            {
                url = model.PageURL;
            }
            else
            {
                url = "javascript:void(0)";
            }
            return url;
        }


        /// <summary>
        /// Filters the cached payment-method table with a DataTable.Select expression such as
        /// "[ID]=5" and uses only the first match. When nothing matches, the tokens become
        /// "unknown" and the icon points to the skin's unknown.gif.
        /// </summary>
        protected virtual void InitPaymentInfo(int paymentID)
        {
            string filter = "[ID]=" + paymentID;

            DT = OCache.PaymentMethods;
            DataRow[] drs = DT.Select(filter);

            if (drs.Length > 0)
            {
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", drs[0]["Title"].ToString()).
                    Replace("{$short_desc$}", drs[0][tbPayMethod._.ShortDesc.Name].ToString()).Replace("{$icon$}",
                    drs[0][tbPayMethod._.PhotoPath.Name].ToString());
            }
            else
            {
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", "unknown").
                    Replace("{$short_desc$}", "unknown").Replace("{$icon$}", this.SkinPath + "img/unknown.gif");
            }
        }

        /// <summary>
        /// Works like InitPaymentInfo, but against the cached delivery-method table and the
        /// delivery panel's tokens.
        /// </summary>
        protected virtual void InitDeliveryInfo(int deliveryID)
        {
            string filter = "[ID]=" + deliveryID;
            DT = OCache.DeliveryMethods;
            DataRow[] drs = DT.Select(filter);

            if (drs.Length > 0)
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", drs[0]["Title"].ToString()).
                    Replace("{$short_desc$}", drs[0][tbDeliveryMethod._.ShortDesc.Name].ToString()).Replace("{$icon$}",
                    drs[0][tbDeliveryMethod._.PhotoPath.Name].ToString());
            }
            else
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", "unknown").
                    Replace("{$short_desc$}", "unknown").Replace("{$icon$}", this.SkinPath + "img/unknown.gif");
            }
        }

        /// <summary>
        /// Returns a two-element array: index 0 is the icon path under the skin folder and index 1
        /// is the label. For example, Pending gives order_state_2.gif and "正在配货". Casting any int
        /// to the enum succeeds, so values outside the listed cases fall to the unknown icon and
        /// label.
        /// </summary>
        protected virtual string[] GetOrderStateIconAndAltText(int orderStateID)
        {
            OrderState orderState = (OrderState)orderStateID;
            string[] values = new string[] { string.Empty, string.Empty };

            switch (orderState)
            {
                case OrderState.Delivered:
                    values[0] = this.SkinPath + "img/order_state_3.gif";
                    values[1] = "已发货";
                    break;

                case OrderState.Discard:
                    values[0] = this.SkinPath + "img/order_state_5.gif";
                    values[1] = "废弃订单";
                    break;

                case OrderState.New:
                    values[0] = this.SkinPath + "img/order_state_1.gif";
                    values[1] = "待审核";
                    break;

                case OrderState.Pending:
                    values[0] = this.SkinPath + "img/order_state_2.gif";
                    values[1] = "正在配货";
                    break;

                case OrderState.Done:
                    values[0] = this.SkinPath + "img/order_state_4.gif";
                    values[1] = "订单结束";
                    break;

                case OrderState.Cancelled:
                    values[0] = this.SkinPath + "img/order_state_6.gif";
                    values[1] = "已取消";
                    break;

                default:
                    values[0] = this.SkinPath + "img/unknown.gif";
                    values[1] = "unknown";
                    break;
            }

            return values;
        }

        protected virtual void BindProducts(string orderNo)
        {
            // Line items are joined on the order number string, not the order's numeric ID, and
            // listed newest ID first.
            this.NWhere = tbOrderDetail._.OrderID == orderNo;
            this.NField = new Field[] { tbOrderDetail._.All };
            this.NOrder = tbOrderDetail._.ID.Desc;
            DT = this.GetDataTableByFull<tbOrderDetail>(200);
            rpt.DataSource = DT;
            rpt.DataBind();
        }

        protected virtual void btnCancelOrder_Click(object sender, EventArgs e)
        {
            // InitOrderInfo runs again afterwards so the state icon, label and button visibility
            // reflect the cancellation on the same response.
            BLL.Order.CancelOrder(this.OrderNo);
            this.InitOrderInfo();
        }

        protected virtual void btnAddToCart_Click(object sender, EventArgs e)
        {
            BLL.Order.AddOrderProductToCart(this.OrderNo);
            this.Response.Redirect("/mobile/paycenter/cart.aspx", true);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the controls keep their rendered content through ViewState, and button
            // handlers do any further work.
            if (this.IsPostBack)
            {
                return;
            }

            this.InitOrderInfo();
        }
    }
}
