/*
 * Mobile checkout step for choosing delivery and payment methods. On the first request, Page_Load
 * copies the cart's saved method IDs into hidden fields and binds both method lists from cache. It
 * also fills the address and amount placeholders in the address panel. On postback, the Next
 * handler checks the posted IDs against the database, stores the chosen methods on the cart
 * cookie, advances the cart step and redirects to order confirmation. The Previous handler resets
 * the step and returns to the address page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using IXTEZO.OEnum.Common;
using BlueCrystal.Data;

namespace IXTEZO.Web.Mobile.Paycenter
{
    /// <summary>
    /// 订单结算页
    /// </summary>
    public class Paycenter_Paymethod : Mobile.Paycente.MobileUserPage
    {
        /// <summary>
        /// 收货信息Html标签控件容器
        /// </summary>
        protected HtmlGenericControl divAddrInfo;

        /// <summary>
        /// 支付方式列表容器
        /// </summary>
        protected Repeater rptPaymethods;

        /// <summary>
        /// 配送方式列表容器
        /// </summary>
        protected Repeater rptDeliveries;

        /// <summary>
        /// 上一步
        /// </summary>
        protected Button btnPre;

        /// <summary>
        /// 下一步
        /// </summary>
        protected Button btnNext;

        /// <summary>
        /// 配送方式ID容器
        /// </summary>
        protected HiddenField hdnDeliveryID;

        /// <summary>
        /// 支付方式ID容器
        /// </summary>
        protected HiddenField hdnPaymentID;

        /// <summary>
        /// aspnet表单对象
        /// </summary>
        protected HtmlForm aspnetForm;

        /// <summary>
        /// 配送方式数量
        /// </summary>
        protected int DeliveryItemCount;

        /// <summary>
        /// 支付方式数量
        /// </summary>
        protected int PaymentItemCount;

        #region 属性
        /// <summary>
        /// 强类型化 Profile 属性
        /// </summary>
        /// <value></value>
        protected new virtual System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// 应用程序类
        /// </summary>
        /// <value></value>
        protected virtual ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 绑定[配送方式列表]
        /// </summary>
        protected virtual void BindObjectsDeliveries()
        {
            // Delivery methods come from the cached table; the count and binding happen only when
            // it has rows.
            DT = OCache.DeliveryMethods;

            if (DT.Rows.Count > 0)
            {
                this.DeliveryItemCount = DT.Rows.Count;
                this.rptDeliveries.DataSource = DT;
                this.rptDeliveries.DataBind();
            }

            DT.Dispose();
        }

        /// <summary>
        /// 绑定[支付方式列表]
        /// </summary>
        protected virtual void BindObjectsPayments()
        {
            DT = OCache.PaymentMethods;
            // Works on a copy so the filter below does not change the cached table's DefaultView.
            DataTable dt1 = DT.Copy();
            // Shows only enabled methods and excludes the one flagged "onlinebank".
            dt1.DefaultView.RowFilter = "[Flag] not in('onlinebank') AND [Enable] = true";//去除网银支付，微信端不显示

            if (dt1.DefaultView.Count > 0)
            {
                this.PaymentItemCount = dt1.DefaultView.Count;
                this.rptPaymethods.DataSource = dt1.DefaultView;
                this.rptPaymethods.DataBind();
            }
            dt1.Dispose();
            DT.Dispose();
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        protected virtual void InitObject()
        {
            string html = divAddrInfo.InnerHtml;

            // Order amount is the product total minus the card value, floored at zero: 120.00
            // minus 150 gives 0.00, and 120.00 minus 50 gives 70.00.
            decimal prodamount = OCookie.Cart.ProductAomount;                                   // 商品总额
            decimal cardvalue = IXTEZO.BLL.Card.GetCartValueByPrefix(OCookie.Cart.CardSn);         // 积分卡面额
            decimal orderamount = prodamount - cardvalue;
            if (orderamount < 0)
            {
                orderamount = 0;
            }

            // Fills placeholders in the panel's existing markup. Consignee and address are
            // HTML-encoded. A card value of zero shows "无"; otherwise it shows the whole-yuan
            // amount, such as "50元".
            html = html.Replace("{$prod_amount$}", prodamount.ToString("f2"))
                .Replace("{$chnName$}", HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Consignee))
                .Replace("{$addr$}", HttpUtility.HtmlEncode(OCookie.Cart.ShipTo.Address))
                .Replace("{$card_denomination$}", cardvalue > 0 ? cardvalue.ToString("f0") + "元" : "无")
                .Replace("{$order_amount$}", orderamount.ToString("f2"));

            divAddrInfo.InnerHtml = html;
        }

        /// <summary>
        /// [下一步]单击
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e"></param>
        protected virtual void btnNext_Click(object sender, EventArgs e)
        {
            // An empty or unparsable hidden value becomes -1 before the lookup.
            int paymethodid = ComUtls.ParseInt(hdnPaymentID.Value, -1);
            int dmethodid = ComUtls.ParseInt(hdnDeliveryID.Value, -1);

            // 配送方式验证
            NWhere = tbDeliveryMethod._.ID == dmethodid;
            // Delivery is checked first, and only by ID; on failure only the delivery list is
            // rebound before the warning shows.
            tbDeliveryMethod dmethodObj = base.Get<tbDeliveryMethod>(NWhere);
            if (dmethodObj == null)
            {
                this.BindObjectsDeliveries();
                ShowMsgBox("配送方式无效。", MessageType.Warning);
                return;
            }
            else
            {
                OCookie.Cart.DeliveryMethodIcon = dmethodObj.PhotoPath;
                OCookie.Cart.DeliveryMethodTitle = dmethodObj.Title;
                OCookie.Cart.DeliveryFee = dmethodObj.Price;
                OCookie.Cart.DeliveryMethodID = dmethodObj.ID;
            }

            // 支付方式 
            NWhere = tbPayMethod._.ID == paymethodid & tbPayMethod._.Enable == true;
            tbPayMethod paymenthod = base.Get<tbPayMethod>(NWhere);
            if (paymenthod == null)
            {
                this.BindObjectsPayments();
                this.ShowMsgBox("支付方式无效。", MessageType.Warning);
                return;
            }
            else
            {
                OCookie.Cart.PaymentMethodIcon = paymenthod.PhotoPath;
                OCookie.Cart.PaymentMethodTitle = paymenthod.Title;
                OCookie.Cart.PaymentMethodID = paymenthod.ID;
            }

            // 设定当前购物车购物步骤，转入下一步。
            OCookie.Cart.CurrentStep = OEnum.CartStep.Valid;
            Response.Redirect("OrderConfirm.aspx");
        }

        /// <summary>
        /// [上一步]单击
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e"></param>
        protected virtual void btnPre_Click(object sender, EventArgs e)
        {
            // 设定当前购物车购物步骤，转入上一步。
            OCookie.Cart.CurrentStep = OEnum.CartStep.AddrInfo;
            // Moves the cart back to the address step and ends the request with the redirect.
            Response.Redirect("Address.aspx", true);
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip initialisation, so the click handlers see the values posted by the
            // client rather than the cart defaults.
            if (this.IsPostBack)
            {
                return;
            }

            this.hdnDeliveryID.Value = OCookie.Cart.DeliveryMethodID.ToString();
            this.hdnPaymentID.Value = OCookie.Cart.PaymentMethodID.ToString();
            this.BindObjectsDeliveries();
            this.BindObjectsPayments();
            this.InitObject();
        }
    }
}
