using BlueCrystal.Data;
using IXTEZO.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using IXTEZO.OConfig;
using IXTEZO.OEnum;

namespace IXTEZO.BLL
{
    /// <summary>订单.</summary>
    public static partial class Order
    {
        /// <summary>The member's orders not yet paid (PayState 0) and not cancelled.</summary>
        public static int GetNonPaymentOrders(string username)
        {
            return DbSession.Default.Count<tbOrder>(tbOrder._.UserName == username && tbOrder._.PayState == 0);
        }

        public static object GetOrderStateTitleByID(int id) { return TitleByID(OCache.OrderStates, id); }

        public static object GetDeliveryStateTitleByID(int id) { return TitleByID(OCache.DeliveryStates, id); }

        public static object GetPaymentStateTitleByID(int id) { return TitleByID(OCache.PaymentStates, id); }

        /// <summary>The Title of the row with the ID; "unknown" when there is none.</summary>
        private static object TitleByID(System.Data.DataTable states, int id)
        {
            System.Data.DataRow[] found = states.Select("[ID]=" + id);
            return found.Length == 0 ? "unknown" : found[0]["Title"];
        }

        private static readonly Random random = new Random();

        /// <summary>A new order number: the prefix, the time to the millisecond and two random digits.</summary>
        public static string GetOrderSn(string prefix)
        {
            lock (random)
            {
                return prefix + DateTime.Now.ToString("yyyyMMddHHmmssfff") + random.Next(10, 100);
            }
        }

        /// <summary>
        /// Sends a visitor who has not passed the cart step (or whose cart is empty, when checkCart)
        /// back to the cart page of the folder he is in.
        /// </summary>
        public static void RedirectToCurrentStep(bool checkCart)
        {
            if ((checkCart && Cart.ProductCount == 0) || OCookie.Cart.CurrentStep < CartStep.ShippingAddress)
            {
                HttpContext.Current.Response.Redirect("cart.aspx", true);
            }
        }

        /// <summary>Forgets the checkout state (step, ship-to, methods, coupon) once the order is built.</summary>
        public static void EmptyCartCookie()
        {
            OCookie.Cart.Clear();
        }

        public static tbPayMethod GetPaymentMethodByID(int id)
        {
            return DbSession.Default.Get<tbPayMethod>(tbPayMethod._.ID == id & tbPayMethod._.Enable == true);
        }

        public static tbPayMethod Get99BillPaymentMethod() { return Cart.GetPayMethod("[Flag]='99bill'"); }

        public static tbPayMethod GetAlipayPaymentMethod() { return Cart.GetPayMethod("[Flag]='alipay'"); }

        /// <summary>
        /// 交叉销售: enabled products of the cart products' columns that are not in the cart (at most 8),
        /// with the given fields ("[Name]" or "[Name] AS alias", comma-separated).
        /// </summary>
        public static DataTable GetRelevantProducts(DataTable cart, string fields)
        {
            List<object> columns = new List<object>(), ids = new List<object>();
            foreach (DataRow r in cart.Rows)
            {
                columns.Add(r["ColumnID"]);
                ids.Add(r["ID"]);
            }
            var map = fields.Split(',').Select(f => Regex.Split(f.Trim(), @"\s+AS\s+", RegexOptions.IgnoreCase))
                .Select(p => new { src = p[0].Trim('[', ']', ' '), name = p[p.Length - 1].Trim('[', ']', ' ') }).ToList();
            DataTable all = DbSession.Default.From<VW_Product>()
                .Where(VW_Product._.Enable == true & VW_Product._.ColumnID.In(columns.Count == 0 ? new object[] { -1 } : columns.ToArray()))
                .OrderBy(VW_Product._.ID.Desc).ToDataTable();
            DataTable dt = new DataTable();
            foreach (var m in map) dt.Columns.Add(m.name, all.Columns[m.src].DataType);
            foreach (DataRow r in all.Rows)
            {
                if (ids.Contains(r["ID"])) continue;
                if (dt.Rows.Count >= 8) break;
                dt.Rows.Add(map.Select(m => r[m.src]).ToArray());
            }
            return dt;
        }

        /// <summary>作废订单: an unpaid order gets OrderState Cancel.</summary>
        public static int CancelOrder(string orderNo)
        {
            return DbSession.Default.Update<tbOrder>(tbOrder._.OrderState, (int)OrderState.Cancel,
                tbOrder._.OrderNo == orderNo & tbOrder._.PayState != 3);
        }

        /// <summary>Puts the order's products (with their quantities, attributes and packages) into the cart again.</summary>
        public static void AddOrderProductToCart(string orderNo)
        {
            Cart cart = new Cart();
            foreach (tbOrderDetail d in DbSession.Default.From<tbOrderDetail>().Where(tbOrderDetail._.OrderID == orderNo).ToList())
            {
                cart.Add(d.ProductID, d.Num, d.ShortDesc, d.PackageIDs);
            }
            OCookie.Cart.CurrentStep = CartStep.Default;
        }

        /// <summary>订单已提交 mail to the buyer, listing the products of the order.</summary>
        public static bool SendOrderBuiltMailNotify(DataTable products, string email, string orderSn, DateTime time)
        {
            if (!ComUtls.CheckBatchEmail(email)) return false;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<p>您在 {0} 的订单 <b>{1}</b> 已于 {2} 提交。</p><table border='1'><tr><th>产品</th><th>单价</th><th>数量</th><th>小计</th></tr>",
                HttpUtility.HtmlEncode(GlobalConfig.SiteName), orderSn, time.ToString("yyyy-MM-dd HH:mm:ss"));
            decimal sum = 0m;
            foreach (DataRow r in products.Rows)
            {
                sb.AppendFormat("<tr><td>{0}</td><td>{1:f2}</td><td>{2}</td><td>{3:f2}</td></tr>",
                    HttpUtility.HtmlEncode(r["Title"].ToString()), r["__closing_price__"], r["__quantity__"], r["__subtotal__"]);
                sum += (decimal)r["__subtotal__"];
            }
            sb.AppendFormat("</table><p>商品金额：{0:f2}</p><p><a href='{1}/Paycenter/PaymentNotify.aspx?no={2}&pay=1'>查看并支付订单</a></p>",
                sum, OConfig.Common.SiteDomain, orderSn);
            return ComUtls.SendMail(email, GlobalConfig.MailNotify.OrderBuiltSubject, sb.ToString(), true, 1);
        }

        /// <summary>新订单通知 to the address of GlobalConfig.ReceivingOrderBuiltMailAddress.</summary>
        public static bool SendOrderBuiltMailNotifyToAdmin(tbOrder order)
        {
            string to = GlobalConfig.ReceivingOrderBuiltMailAddress;
            if (!ComUtls.CheckBatchEmail(to)) return false;
            string body = string.Format("<p>新订单 <b>{0}</b>（{1}）</p><p>会员：{2}</p><p>收货人：{3} {4} {5} {6} {7}</p><p>订单金额：{8:f2}</p>",
                order.OrderNo, order.InputTime.ToString("yyyy-MM-dd HH:mm:ss"), order.UserName, order.ChnName, order.Province,
                order.City, order.Address, order.MPhone, order.ActOrderAccount);
            return ComUtls.SendMail(to, GlobalConfig.MailNotify.OrderBuiltMailSubjectToAdmin, body, true, 1);
        }

        /// <summary>订单已付款 mail to the buyer.</summary>
        public static bool SendOrderPaidMailNotify(DateTime orderTime, string orderNo, string payment, DateTime paidTime, string email)
        {
            if (!ComUtls.CheckBatchEmail(email)) return false;
            string body = string.Format("<p>您于 {0} 提交的订单 <b>{1}</b> 已于 {2} 通过{3}付款成功。</p><p>{4}</p>",
                orderTime.ToString("yyyy-MM-dd HH:mm:ss"), orderNo, paidTime.ToString("yyyy-MM-dd HH:mm:ss"), payment,
                HttpUtility.HtmlEncode(GlobalConfig.SiteName));
            return ComUtls.SendMail(email, GlobalConfig.MailNotify.OrderPaidSubject, body, true, 1);
        }
    }
}
