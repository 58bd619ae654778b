/*
 * Keeps a shopper's checkout state in one session cookie named CartInfo, exposed as typed static
 * properties for the order, the ship-to details and a direct payment. The first read in a request
 * parses the incoming cookie into a NameValueCollection stored in HttpContext.Items, and later
 * reads and writes in that request share that copy. Each setter updates the copy and rewrites the
 * whole cookie on the response, so values set earlier in the request are kept. Clear empties both
 * the copy and the browser cookie. Every member needs a current HttpContext.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using IXTEZO.OEnum;

namespace IXTEZO.OCookie
{
    /// <summary>
    /// 购物车 cookies: the checkout state (step, ship-to, coupon, chosen methods, direct payment), kept
    /// as name=value pairs in the one cookie "CartInfo" for the browser session.
    /// </summary>
    public static class Cart
    {
        private const string COOKIE_NAME = "CartInfo";

        private static NameValueCollection Values
        {
            get
            {
                HttpContext ctx = HttpContext.Current;
                // The parsed values are kept per request under this Items key, so the cookie is
                // decoded only once and later reads see writes made earlier in the same request,
                // even though the request cookie still holds the old text.
                NameValueCollection nv = ctx.Items["OCookie.Cart"] as NameValueCollection;
                if (nv == null)
                {
                    nv = new NameValueCollection();
                    HttpCookie c = ctx.Request.Cookies[COOKIE_NAME];
                    if (c != null && !string.IsNullOrEmpty(c.Value))
                    {
                        // The cookie text is decoded twice, once whole here and then each value
                        // below, to undo the two encodings in Set: a value "a&b" is stored as
                        // "a%2526b", the first decode gives "a%26b", the split on '&' leaves it
                        // whole, and the second decode gives "a&b".
                        foreach (string pair in HttpUtility.UrlDecode(c.Value).Split('&'))
                        {
                            int i = pair.IndexOf('=');
                            // Pairs with no '=' or an empty name are skipped, and a repeated name
                            // keeps its last value because the indexer replaces it.
                            if (i > 0) nv[pair.Substring(0, i)] = HttpUtility.UrlDecode(pair.Substring(i + 1));
                        }
                    }
                    ctx.Items["OCookie.Cart"] = nv;
                }
                return nv;
            }
        }

        /// <summary>
        /// A missing key reads as an empty string, never null, so the typed getters can parse or
        /// compare the result directly.
        /// </summary>
        internal static string Get(string key) { return Values[key] ?? string.Empty; }

        internal static void Set(string key, object value)
        {
            NameValueCollection nv = Values;
            // Values are formatted with the invariant culture, so 12.5m is stored as "12.5"
            // whatever the server culture, and GetDecimal parses it back with that same culture; a
            // bool is stored as "True" or "False".
            nv[key] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            StringBuilder sb = new StringBuilder();
            // Every key in the collection is written each time, so the cookie always carries all
            // values set so far, not only the key just changed.
            foreach (string k in nv.AllKeys)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(k).Append('=').Append(HttpUtility.UrlEncode(nv[k]));
            }
            // With no Expires set, the cookie lasts for the browser session; Response.Cookies.Set
            // replaces any CartInfo cookie already added in this request, so the last write wins
            // and carries every value.
            HttpCookie c = new HttpCookie(COOKIE_NAME, HttpUtility.UrlEncode(sb.ToString()));
            c.Path = "/";
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>Forgets the whole checkout state.</summary>
        internal static void Clear()
        {
            // The per-request copy is replaced with an empty collection, so later reads in this
            // request also find no values rather than the old ones still in the request cookie.
            HttpContext.Current.Items["OCookie.Cart"] = new NameValueCollection();
            HttpCookie c = new HttpCookie(COOKIE_NAME, string.Empty);
            c.Path = "/";
            // An expiry date in the past makes the browser delete the cookie.
            c.Expires = DateTime.Now.AddDays(-1);
            HttpContext.Current.Response.Cookies.Set(c);
        }

        /// <summary>
        /// A missing or unreadable integer is handed to ComUtls.ParseInt with 0 as the fallback
        /// argument.
        /// </summary>
        internal static int GetInt(string key) { return ComUtls.ParseInt(Get(key), 0); }

        internal static decimal GetDecimal(string key)
        {
            decimal d;
            // Parsing accepts the Number style (sign, thousands separators, decimal point) in the
            // invariant culture; a missing value or any other text gives 0.
            return decimal.TryParse(Get(key), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>当前步骤.</summary>
        public static CartStep CurrentStep
        {
            // A step that was never stored reads as the CartStep value for 0.
            get { return (CartStep)GetInt("CurrentStep"); }
            set { Set("CurrentStep", (int)value); }
        }

        public static string CardPassword { get { return Get("CardPassword"); } set { Set("CardPassword", value); } }
        public static string CardSn { get { return Get("CardSn"); } set { Set("CardSn", value); } }
        public static int DeliveryMethodID { get { return GetInt("DeliveryMethodID"); } set { Set("DeliveryMethodID", value); } }
        public static string DeliveryMethodIcon { get { return Get("DeliveryMethodIcon"); } set { Set("DeliveryMethodIcon", value); } }
        public static string DeliveryMethodTitle { get { return Get("DeliveryMethodTitle"); } set { Set("DeliveryMethodTitle", value); } }
        public static decimal DeliveryFee { get { return GetDecimal("DeliveryFee"); } set { Set("DeliveryFee", value); } }
        public static int PaymentMethodID { get { return GetInt("PaymentMethodID"); } set { Set("PaymentMethodID", value); } }
        public static string PaymentMethodIcon { get { return Get("PaymentMethodIcon"); } set { Set("PaymentMethodIcon", value); } }
        public static string PaymentMethodTitle { get { return Get("PaymentMethodTitle"); } set { Set("PaymentMethodTitle", value); } }
        /// <summary>本单消耗积分.</summary>
        public static int ConsumePoint { get { return GetInt("ConsumePoint"); } set { Set("ConsumePoint", value); } }
        /// <summary>本单返还积分.</summary>
        public static int ReturnPoint { get { return GetInt("ReturnPoint"); } set { Set("ReturnPoint", value); } }
        /// <summary>商品金额.</summary>
        public static decimal ProductAomount { get { return GetDecimal("ProductAomount"); } set { Set("ProductAomount", value); } }
        /// <summary>最近提交的订单号.</summary>
        public static string OrderSn { get { return Get("OrderSn"); } set { Set("OrderSn", value); } }

        /// <summary>收货人信息.</summary>
        public static class ShipTo
        {
            /// <summary>
            /// Ship-to values use names prefixed "ShipTo.", so Mobile, Email and Tel here never
            /// overwrite the same-named values of DirectPayInfo.
            /// </summary>
            public static string Address { get { return Get("ShipTo.Address"); } set { Set("ShipTo.Address", value); } }
            public static string City { get { return Get("ShipTo.City"); } set { Set("ShipTo.City", value); } }
            public static string Consignee { get { return Get("ShipTo.Consignee"); } set { Set("ShipTo.Consignee", value); } }
            public static string Email { get { return Get("ShipTo.Email"); } set { Set("ShipTo.Email", value); } }
            public static string Mobile { get { return Get("ShipTo.Mobile"); } set { Set("ShipTo.Mobile", value); } }
            public static string Province { get { return Get("ShipTo.Province"); } set { Set("ShipTo.Province", value); } }
            public static string Tel { get { return Get("ShipTo.Tel"); } set { Set("ShipTo.Tel", value); } }
            public static string ZipCode { get { return Get("ShipTo.ZipCode"); } set { Set("ShipTo.ZipCode", value); } }
            public static string InvoiceTitle { get { return Get("ShipTo.InvoiceTitle"); } set { Set("ShipTo.InvoiceTitle", value); } }
            /// <summary>
            /// Set stores a bool through Convert.ToString as "True" or "False", so this
            /// case-sensitive compare is true only for a value saved as true; a missing value or
            /// any other text reads as false.
            /// </summary>
            public static bool NeedInvoice { get { return Get("ShipTo.NeedInvoice") == "True"; } set { Set("ShipTo.NeedInvoice", value); } }
            public static string OrderRef { get { return Get("ShipTo.OrderRef"); } set { Set("ShipTo.OrderRef", value); } }
        }

        /// <summary>直接付款信息.</summary>
        public static class DirectPayInfo
        {
            /// <summary>
            /// Direct payment values use names prefixed "Direct.", so PaymentMethodID and the other
            /// payment fields here are stored apart from the order's fields of the same name in the
            /// outer class.
            /// </summary>
            public static decimal DMoney { get { return GetDecimal("Direct.DMoney"); } set { Set("Direct.DMoney", value); } }
            public static string Mobile { get { return Get("Direct.Mobile"); } set { Set("Direct.Mobile", value); } }
            public static string Payee { get { return Get("Direct.Payee"); } set { Set("Direct.Payee", value); } }
            public static string Payer { get { return Get("Direct.Payer"); } set { Set("Direct.Payer", value); } }
            public static string SUse { get { return Get("Direct.SUse"); } set { Set("Direct.SUse", value); } }
            public static string Tel { get { return Get("Direct.Tel"); } set { Set("Direct.Tel", value); } }
            public static string Email { get { return Get("Direct.Email"); } set { Set("Direct.Email", value); } }
            public static string PaymentMethodIcon { get { return Get("Direct.PaymentMethodIcon"); } set { Set("Direct.PaymentMethodIcon", value); } }
            public static int PaymentMethodID { get { return GetInt("Direct.PaymentMethodID"); } set { Set("Direct.PaymentMethodID", value); } }
            public static string PaymentMethodTitle { get { return Get("Direct.PaymentMethodTitle"); } set { Set("Direct.PaymentMethodTitle", value); } }
        }
    }
}
