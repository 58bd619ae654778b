/*
 * Code-behind for a member's order detail page. On first load it reads the order number from the
 * "no" query string, finds the order only if it also belongs to the signed-in member, and fills
 * {$...$} tokens in several server-side HTML elements with order, address, payment and delivery
 * details. It also binds the order lines to a repeater and shows the cancel and payment-notify
 * buttons only when OrderTools allows them. On postback the cancel and re-add-to-cart handlers
 * check ownership again through IsMemberOrder, call the order business layer and redirect. Queries
 * share the base-class fields NWhere, NField, NOrder and DT, so each method sets them just before
 * its own query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using IXTEZO;
using IXTEZO.Web;
using IXTEZO.Web.UI;
using IXTEZO.Web.Tools;
using IXTEZO.Entities;
using IXTEZO.OEnum;
using IXTEZO.OEnum.Common;
using IXTEZO.OSession;
using BlueCrystal.Data;

namespace IXTEZO.Web.Paycenter
{
    /// <summary>
    /// 订单详细。
    /// </summary>
    public partial class OrderDetail : MembershipPage
    {
        protected override int PermissionID
        {
            get { return -1; }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }

        /// <summary>
        /// Caches the parsed query-string value for the request; null means it has not been read
        /// yet.
        /// </summary>
        private string _orderNo;
        /// <summary>
        /// 获取订单主键值。
        /// </summary>
        protected string OrderNo
        {
            get
            {
                if (_orderNo == null)
                {
                    _orderNo = QS("no");

                    // An empty number passes without checking; otherwise it must be one word
                    // character followed by digits, e.g. "A1024" passes while "AB12" or "A" fail.
                    if (_orderNo.Length > 0
                        && !Regex.Match(_orderNo, @"^\w\d+$").Success)
                    {
                        ShowMsgPage("订单号错误。", MessageType.fail);
                        // On a malformed number, callers receive null after the failure message
                        // page is requested.
                        return null;
                    }
                }

                return _orderNo;
            }
        }

        #region Event

        protected virtual void btnPre_Click(object sender, EventArgs e)
        {
            // Resets the cart step to the cart display before leaving; the redirect's true
            // argument ends the current response.
            Cart.CurrentStep = CartStep.CartShow;
            Response.Redirect("/user/orderlist.aspx",true);
        }

        protected virtual void InitOrderInfo()
        {
            // Matching on both order number and username means an order owned by another member is
            // reported the same as a missing one.
            NWhere = tbOrder._.OrderNo == OrderNo && tbOrder._.UserName == Mem.Username;

            tbOrder o = Get<tbOrder>(NWhere);
            if (o == null)
            {
                base.ShowMsgPage("订单不存在。");
                // Nothing on the page is filled when the order is not found, so the raw tokens are
                // left in the markup.
                return;
            }
            {
                #region 填充订单概貌

                // Index 0 holds the icon URL and index 1 the state label, matching the {$icon$}
                // and {$order_state$} tokens.
                string[] orderStateIconAndAltText = GetOrderStateIconAndAltText(o.OrderState);
                string p = pOrderInfo.InnerHtml;

                p = p.Replace("{$input_time$}", ComUtls.FormatDateTime(o.InputTime))
                     .Replace("{$order_no$}", o.OrderNo)
                     .Replace("{$icon$}", orderStateIconAndAltText[0])
                     .Replace("{$order_state$}", orderStateIconAndAltText[1])
                     ;

                pOrderInfo.InnerHtml = p;

                #endregion

                #region 填充联系信息

                // The zip code is wrapped in its label only when present; an empty zip code
                // removes the token entirely.
                string zipCode = o.ZipCode.Length > 0 ? string.Format("[邮编：{0}]", o.ZipCode) : string.Empty;

                p = tbAddrInfo.InnerHtml;
                p = p.Replace("{$chn_name$}", o.ChnName)
                     .Replace("{$province$}", o.Province)
                     .Replace("{$city$}", o.City)
                     .Replace("{$addr$}", o.Address)
                     .Replace("{$zip_code$}", zipCode)
                     .Replace("{$tel$}", o.Phone.Length > 0 ? o.Phone : "<i>无</i>")
                     .Replace("{$mobile$}", o.MPhone.Length > 0 ? o.MPhone : "<i>无</i>")
                     .Replace("{$email$}", o.Email)
                     ;

                tbAddrInfo.InnerHtml = p;

                #endregion

                // BindProducts overwrites the shared NWhere and DT, so the order's filter is not
                // reused after this call.
                BindProducts(o.OrderNo);

                // Formats the amount with two decimals, e.g. 128.5 becomes "128.50".
                spOrderAmount.InnerHtml = o.ActOrderAccount.ToString("f2");
                pConsumePoint.InnerHtml = pConsumePoint.InnerHtml.Replace("{$point$}", o.ActConsumePoint.ToString());
                pReturnPoint.InnerHtml = pReturnPoint.InnerHtml.Replace("{$point$}", o.ActReturnPoint.ToString());

                int paymentID = o.ActPayMethod;
                InitPaymentInfo(paymentID);

                int deliveryID = o.ActDeliveryMethod;
                InitDeliveryInfo(deliveryID);

                int orderStateID = o.OrderState;


                // FindControl returns null when the markup lacks the button, so each visibility
                // rule is guarded.
                Control cancelO1 = FindControl("btnCancelOrder");
                // The order entity is turned into a DataRow because the OrderTools checks take a
                // row.
                DataRow drOrder = Tools.CreateHTML.FillDataRow(o);
                if (cancelO1 != null)
                {
                    cancelO1.Visible = OrderTools.CheckIsCancel(drOrder);
                }
                HtmlInputButton paymentBtn1 = FindControl("btnPaymentNotify") as HtmlInputButton;
                if (paymentBtn1 != null)
                {
                    paymentBtn1.Visible = OrderTools.CheckIsPayment(drOrder);
                    if (paymentBtn1.Visible)
                    {
                        // The payment button navigates on the client side, passing the order
                        // number and pay=1 to PaymentNotify.aspx.
                        paymentBtn1.Attributes.Add("onclick", "location.href='PaymentNotify.aspx?no=" + OrderNo + "&pay=1'");
                    }
                }


            }
        }

        /// <summary>
        /// Splits a comma-separated id list and queries each id separately; unparsable ids become 0
        /// and ids with no product are skipped, e.g. "3,x,7" looks up 3, 0 and 7 and emits one "+"
        /// link per product found.
        /// </summary>
        public string GetPIdListProducts(string pidlist)
        {
            System.Text.StringBuilder A_StrHtml = new System.Text.StringBuilder();

            string[] p_IdArray = pidlist.Split(new char[] { ',' });
            foreach (string p_Id in p_IdArray)
            {
                VW_Product entity = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(p_Id, 0));
                if (entity != null)
                {
                    A_StrHtml.Append("&nbsp;&nbsp;+<a style='color:#c0c0c0' target='_blank' href='" + entity.PageURL + "'>" + entity.Title + "</a>");
                }
            }
            return A_StrHtml.ToString();
        }

        /// <summary>
        /// Despite the name, returns the product's page URL, or a no-op javascript link when the id
        /// matches no product.
        /// </summary>
        public string GetProductTitle(string ID)
        {
            string url = string.Empty;
            VW_Product prod = DbSession.Default.Get<VW_Product>(VW_Product._.ID == ComUtls.ParseInt(ID, 0));
            if (prod != null)
            {
                url = prod.PageURL;
            }
            else
            {
                url = "javascript:void(0)";
            }
            return url;
        }

        /// <summary>
        /// 填充选定的支付方式的相关信息。
        /// </summary>
        protected virtual void InitPaymentInfo(int paymentID)
        {
            // Builds a DataTable.Select expression such as "[ID]=5" against the cached payment
            // methods; only the first matching row is used.
            string filter = "[ID]=" + paymentID;
            DT = OCache.PaymentMethods;
            DataRow[] rows = DT.Select(filter);

            if (rows.Length > 0)
            {
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", rows[0]["Title"].ToString())
                                                                   .Replace("{$short_desc$}", rows[0][tbPayMethod._.ShortDesc.Name].ToString())
                                                                   .Replace("{$icon$}", rows[0][tbPayMethod._.PhotoPath.Name].ToString())
                                                                   ;
            }
            else
            {
                // An unknown method fills every token with "unknown" and the skin's unknown icon,
                // so no token stays visible.
                divPaymentInfo.InnerHtml = divPaymentInfo.InnerHtml.Replace("{$title$}", "unknown")
                                                                   .Replace("{$short_desc$}", "unknown")
                                                                   .Replace("{$icon$}", this.SkinPath + "img/unknown.gif")
                                                                   ;
            }
        }

        /// <summary>
        /// 填充选定的配送方式的相关信息。
        /// </summary>
        protected virtual void InitDeliveryInfo(int deliveryID)
        {
            // Same lookup as InitPaymentInfo, but against the cached delivery methods and the
            // delivery element.
            string filter = "[ID]=" + deliveryID;
            DT = OCache.DeliveryMethods;
            DataRow[] rows = DT.Select(filter);

            if (rows.Length > 0)
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", rows[0]["Title"].ToString())
                                                                     .Replace("{$short_desc$}", rows[0][tbDeliveryMethod._.ShortDesc.Name].ToString())
                                                                     .Replace("{$icon$}", rows[0][tbDeliveryMethod._.PhotoPath.Name].ToString())
                                                                     ;
            }
            else
            {
                divDeliveryInfo.InnerHtml = divDeliveryInfo.InnerHtml.Replace("{$title$}", "unknown")
                                                                     .Replace("{$short_desc$}", "unknown")
                                                                     .Replace("{$icon$}", this.SkinPath + "img/unknown.gif")
                                                                     ;
            }
        }

        protected virtual string[] GetOrderStateIconAndAltText(int orderStateID)
        {
            // Casting does not validate the integer, so any value outside the listed states falls
            // to the default branch.
            OrderState orderState = (OrderState)orderStateID;
            // Always returns a two-element array; both entries are set in every branch.
            string[] iconAndAltText = { string.Empty, string.Empty };

            switch (orderState)
            {
                case OrderState.ShippingFinished:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_3.gif";
                    iconAndAltText[1] = "已发货";
                    break;
                case OrderState.Abandoned:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_5.gif";
                    iconAndAltText[1] = "废弃订单";
                    break;
                case OrderState.Create:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_1.gif";
                    iconAndAltText[1] = "待审核";
                    break;
                case OrderState.Checked:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_2.gif";
                    iconAndAltText[1] = "正在配货";
                    break;
                case OrderState.OrderEnd:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_4.gif";
                    iconAndAltText[1] = "订单结束";
                    break;
                case OrderState.Cancel:
                    iconAndAltText[0] = this.SkinPath + "img/order_state_6.gif";
                    iconAndAltText[1] = "已取消";
                    break;
                default:
                    iconAndAltText[0] = this.SkinPath + "img/unknown.gif";
                    iconAndAltText[1] = "unknown";
                    break;
            }

            return iconAndAltText;
        }

        /// <summary>
        /// 列举订单中包含的商品。
        /// </summary>
        /// <param name="orderNo">订单号。</param>
        protected virtual void BindProducts(string orderNo)
        {
            // Selects all detail columns for rows whose OrderID equals the order number, newest
            // detail ID first.
            NWhere = tbOrderDetail._.OrderID == orderNo;
            base.NField = new Field[] { tbOrderDetail._.All };
            NOrder = tbOrderDetail._.ID.Desc;

            DT = GetDataTableByFull<tbOrderDetail>(200);
            rpt.DataSource = DT;
            rpt.DataBind();
        }

        /// <summary>
        /// 作废订单。
        /// </summary>
        protected virtual void btnCancelOrder_Click(object sender, EventArgs e)
        {
            // Ownership is checked again here because InitOrderInfo runs only on first load while
            // the order number still comes from the query string.
            if (!IsMemberOrder())
            {
                base.ShowMsgPage("订单不存在。");
                return;
            }
            IXTEZO.BLL.Order.CancelOrder(OrderNo);
            // Redirecting to the same URL reloads the page as a fresh request, so InitOrderInfo
            // shows the updated order state.
            Response.Redirect(Request.RawUrl, true);
        }

        /// <summary>
        /// 添加到购物车，以补订。
        /// </summary>
        protected virtual void btnAddToCart_Click(object sender, EventArgs e)
        {
            if (!IsMemberOrder())
            {
                base.ShowMsgPage("订单不存在。");
                return;
            }
            IXTEZO.BLL.Order.AddOrderProductToCart(OrderNo);
            // After the order's products are copied into the cart, the member is sent to the cart
            // page.
            Response.Redirect("/paycenter/cart.aspx", true);
        }

        private bool IsMemberOrder()
        {
            // A malformed number (null) or an absent one (empty) counts as not belonging to the
            // member.
            if (string.IsNullOrEmpty(OrderNo))
                return false;

            NWhere = tbOrder._.OrderNo == OrderNo && tbOrder._.UserName == Mem.Username;
            return Get<tbOrder>(NWhere) != null;
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // The breadcrumb and stylesheet are added on every request, postbacks included, before
            // the early return.
            Loc_1.Add("订单详细", string.Empty);
            BasePage.AddStyle("paycenter", "/Skins/Default/Paycenter.css");

            // Postbacks skip the fill so only the button handlers run; the tokens are replaced on
            // the first load alone.
            if (IsPostBack)
                return;

            InitOrderInfo();
        }
    }
}
