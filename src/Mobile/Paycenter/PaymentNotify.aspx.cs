/*
 * Builds the mobile page that shows how to pay for one order. On first load, Page_Load fills the
 * delivery text and calls InitNotify. InitNotify loads the order whose number comes from QS("no")
 * and picks a payment method: the order's own method, or the one whose flag matches QS("ptype").
 * It writes the order details into the divOrderSn template, masking them when the visitor is not
 * signed in. InitPayment then hands off to SwitchPay, which sends each gateway flag to a builder
 * that writes the pay button, QR code or hidden form into the divBtn template. Both divs are
 * shared templates whose {$name$} placeholders are each replaced once, in order, so a builder must
 * run before anything else reads divBtn.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXTEZO;
using IXTEZO.BLL;
using IXTEZO.Mobile;
using BlueCrystal.Data;
using Alibaba;
using WxPayAPI;
using ThoughtWorks.QRCode;
using System.Data.SqlClient;

using IXTEZO.Entities;
using IXTEZO.Web.Mobile.Paycente;
using NVelocity.App;
using NVelocity;
using NVEngine;
using NVEngine.Tools;

namespace IXTEZO.Web.Mobile.Paycenter
{
    public partial class PaymentNotify : MobileUserPage
    {
        /// <summary>
        /// Backing field for ordercount; it stays empty when QS returns null for "no".
        /// </summary>
        private string _ordercount = "";
        private string _address_str = string.Empty;


        #region 对外支付寄付平台URL信息,每个渠道的值不同
        protected const string ALIPAY_NOTIFY_URL = "/API/AliNotity.aspx";
        /// <summary>
        /// Added to the site domain in KQ99Bill to form the background notification address sent to
        /// the 99Bill gateway.
        /// </summary>
        protected const string KQ99BILL_NOTIFY_URL = "/API/99Bill_Receive.aspx";
        #endregion
        #region 继续支付标识
        /// <summary>
        /// Cached result, so the comparison runs at most once per request.
        /// </summary>
        private bool? _ContinueToPay = null;
        /// <summary>
        /// 是否继续支付。
        /// </summary>
        public bool ContinueToPay
        {
            get
            {
                // Only the exact value "1" gives true; any other value, or no value, gives false.
                if (!_ContinueToPay.HasValue)
                    _ContinueToPay = QS("pay") == "1";
                return _ContinueToPay.Value;
            }
        }

        #endregion

        private string delivery_str = "";

        /// <summary>
        /// Updates the backing field only when QS returns non-null, so a missing parameter gives
        /// "". The backing field is declared further down. The properties below follow the same
        /// pattern.
        /// </summary>
        protected string delivery
        {
            get
            {
                if (QS("delivery") != null)
                    _delivery = QS("delivery");
                return _delivery;
            }
        }

        private int _pid = 0;
        /// <summary>
        /// A value that is missing or not numeric leaves Pid at 0, the fallback passed to
        /// ComUtls.ParseInt.
        /// </summary>
        protected int Pid
        {
            get
            {
                if (QS("pid") != null)
                    _pid = ComUtls.ParseInt(QS("pid"), 0);
                return _pid;
            }
        }


        private string _delivery = "";

        private string _lcontent = "";
        protected string lcontent
        {
            get
            {
                if (QS("lcontent") != null)
                    _lcontent = QS("lcontent");
                return _lcontent;
            }
        }

        private string _lphone = "";
        protected string lphone
        {
            get
            {
                if (QS("lphone") != null)
                    _lphone = QS("lphone");
                return _lphone;
            }
        }

        private string _lemail = "";
        protected string lemail
        {
            get
            {
                if (QS("lemail") != null)
                    _lemail = QS("lemail");
                return _lemail;
            }
        }

        private string _lname = "";
        protected string lname
        {
            get
            {
                if (QS("lname") != null)
                    _lname = QS("lname");
                return _lname;
            }
        }

        /// <summary>
        /// Reads the same "no" parameter that InitNotify uses to load the order.
        /// </summary>
        protected string ordercount
        {
            get
            {
                if (QS("no") != null)
                    _ordercount = QS("no");
                return _ordercount;
            }
        }

        protected string address_str
        {
            get
            {
                if (QS("address_str") != null)
                    _address_str = QS("address_str");
                return _address_str;
            }
        }

        /// <summary>
        /// 分割字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        protected virtual string SubString(string str)
        {
            return SubString(str, 1);
        }
        /// <summary>
        /// Keeps the first len characters and pads with '*' back to the original length. For
        /// example, "13812345678" with len 3 gives "138********", and the one-argument overload
        /// turns "12.50" into "1****". Null or empty input is returned as is, and so is any string
        /// no longer than len or any len of 0 or less.
        /// </summary>
        protected virtual string SubString(string str, int len)
        {
            if (string.IsNullOrEmpty(str)) return str;
            if (str.Length > len && len > 0)
            {
                var result = str.Substring(0, len);
                return result.PadRight(str.Length, '*');
            }
            return str;
        }

        protected virtual void InitNotify()
        {
            // NWhere, NOrder and NField are inherited query settings; GetDataTableByFull reads
            // them to return the enabled product whose ID is Pid.
            NWhere = VW_Product._.Enable == true && VW_Product._.ID == Pid;
            NOrder = VW_Product._.ID.Asc;
            NField = new Field[] { VW_Product._.Title, VW_Product._.PageURL,VW_Product._.UserPrice, VW_Product._.AgencyPrice, VW_Product._.Price, VW_Product._.PhotoPath };
            DT = GetDataTableByFull<VW_Product>();
            if (DT.Rows.Count > 0)
            {
                var fields = Field.All;
                WhereClip w = tbUser._.MPhone == lphone;
                DataTable customers = DbSession.Default.From<tbUser>().Where(w).ToDataTable();

                tbUser _Customer = new tbUser();
                int Score = Convert.ToInt32(DT.Rows[0]["Price"]);
            }
            // NWhere is reassigned here, so the inherited filter now targets tbOrder by order
            // number.
            string OrderNos = QS("no");
            NWhere = IXTEZO.Entities.tbOrder._.OrderNo == OrderNos;
            //绑定表内容 
            IXTEZO.Entities.tbOrder orderObj = DbSession.Default.Get<IXTEZO.Entities.tbOrder>(NWhere);
            // The fixed number test000001 replaces the lookup result with an in-memory order: a
            // random "test" number from 1000 to 9998, amount 0.01 and pay method 1. Nothing here
            // saves it.
            if (OrderNos.Equals("test000001"))
            {
                orderObj = new tbOrder();
                orderObj.OrderNo = "test" + new Random().Next(1000, 9999);
                orderObj.UserRemark = "测试专用";
                orderObj.ActOrderAccount = new decimal(0.01);
                orderObj.ActPayMethod = 1;
            }
            // An unknown order number shows an error message page and stops; no payment HTML is
            // built.
            if (orderObj == null)
            {
                ShowMsgPage("订单不存在，请联系网站管理员。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }
            tbPayMethod paymentObj = BLL.Order.GetPaymentMethodByID(orderObj.ActPayMethod);
            string payType = QS("ptype");
            // A ptype flag overrides the order's stored method only when a method with that flag
            // exists. Single quotes are doubled before the flag goes into the filter string. An
            // unknown flag leaves the order's own method in place.
            if (!string.IsNullOrEmpty(payType))
            {
                tbPayMethod pay = IXTEZO.Cart.GetPayMethod("[Flag]='" + payType.Replace("'", "''") + "'");
                if (pay != null)
                {
                    paymentObj = pay;
                }
            }
            if (paymentObj == null)
            {
                ShowMsgPage("支付方式不可用，请联系网站管理员。", IXTEZO.OEnum.Common.MessageType.Error);
                return;
            }
            double orderAmount = Convert.ToDouble(orderObj.ActOrderAccount);
            // The order number is filled in first; the other placeholders follow in the chained
            // Replace below.
            divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$order_sn$}", orderObj.OrderNo);
            decimal amount = Convert.ToDecimal(orderObj.ActOrderAccount);
            // When Mem.CheckPassport returns false, each detail is masked with SubString. The
            // amount keeps 1 character ("128.00" becomes "1*****"), the name keeps 1, the phone
            // keeps 3 and the joined "province city address" keeps 2. The time uses the server's
            // culture format.
            bool auth = Mem.CheckPassport();
            divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace(@"{$amount$}", !auth ? SubString(orderObj.ActOrderAccount.ToString("f2")) : orderObj.ActOrderAccount.ToString("f2"))
                .Replace(@"{$time$}", DateTime.Now.ToString())
                .Replace(@"{$contact$}", !auth ? SubString(orderObj.ChnName) : orderObj.ChnName)
                .Replace(@"{$tel$}", !auth ? SubString(orderObj.MPhone, 3) : orderObj.MPhone).Replace(@"{$address$}", !auth ? SubString(string.Format("{0} {1} {2}", orderObj.Province, orderObj.City, orderObj.Address), 2)
                : string.Format("{0} {1} {2}", orderObj.Province, orderObj.City, orderObj.Address));
            // The list of payment links is built only when the template asks for it, so the
            // payment method table is not read otherwise.
            if (divOrderSn.InnerHtml.Contains("{$pays$}"))
            {
                divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$pays$}", GetPays(paymentObj));
            }
            // When continuing a payment, the heading changes and the order-state notice is hidden.
            // The first-visit branch shows the notice.
            if (ContinueToPay)
            {
                hPayInfo.InnerHtml = "继续支付";
                divOrderStateNotify.Visible = false;
            }
            else
            {
                hPayInfo.InnerHtml = "根据您递交的订单，系统为您生成了以下支付信息";
                var passwd = Session["automaticregister"] as string;
                if (!string.IsNullOrEmpty(passwd))
                    hPayInfo.InnerHtml += string.Format("<span>根据您的信息，系统已经自动注册会员，您的登录名：{0}，密码：{1}</span>", OSession.Mem.Username, passwd);
                divOrderStateNotify.Visible = true;
            }
            // Runs last, so the chosen method, including any ptype override, drives the button
            // builders.
            InitPayment(paymentObj, orderObj);
        }

        /// <summary>
        /// Emits the current method first as an inactive link with class 'cur', then one link for
        /// each other enabled method. For the current method, the href argument carries
        /// "javascript:;' ohref='", which closes href early. The result is href='javascript:;'
        /// ohref='/path?no=X&amp;ptype=alipay', so the real address sits in ohref.
        /// </summary>
        protected virtual string GetPays(tbPayMethod paymentObj)
        {
            const string format = "<a href='{0}&ptype={1}' title='{2}'{3}><span>{2}<i>：</i></span><img src='{4}' alt='{2}'/></a>";
            var sb = new StringBuilder();
            // The order number is URL-encoded for the query string, then HTML-encoded because it
            // lands inside an attribute.
            var orderHref = string.Format("{0}?no={1}", Request.Url.AbsolutePath, HttpUtility.HtmlEncode(HttpUtility.UrlEncode(QS("no"))));
            sb.AppendFormat(format, "javascript:;' ohref='" + orderHref, paymentObj.Flag.ToLower(), paymentObj.Title, " class='cur'", paymentObj.PhotoPath);
            foreach (DataRowView paymentRow in GetPaymentsDefaultView())
            {
                // The skip test compares flags case-sensitively, while the emitted ptype is
                // lowercased.
                if (paymentRow["flag"].ToString().Equals(paymentObj.Flag)) continue;
                sb.AppendFormat(format, orderHref, paymentRow["flag"].ToString().ToLower(), paymentRow["Title"], string.Empty,
                    paymentRow["PhotoPath"]);
            }

            return sb.ToString();
        }

        protected virtual DataView GetPaymentsDefaultView()
        {
            // Reads the cached OCache.PaymentMethods table, leaving out the onlinebank flag and
            // disabled rows.
            return new DataView(OCache.PaymentMethods, "[Flag] not in('onlinebank') AND [Enable] = true", "", DataViewRowState.CurrentRows);
        }
        /// <summary>
        /// Fills the method's title, short description and icon into divOrderSn, then builds the
        /// gateway-specific button through SwitchPay.
        /// </summary>
        protected virtual void InitPayment(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string _html = divOrderSn.InnerHtml;
            _html = _html.Replace("{$title$}", paymentObj.Title).Replace("{$short_desc$}", paymentObj.ShortDesc)
                .Replace("{$icon_path$}", paymentObj.PhotoPath);
            if (paymentObj.ID == 5)
            {
                divBtn.Visible = false;
            }
            divOrderSn.InnerHtml = _html;
            // The AlipayFn setting is passed down unchanged; only the alipay case reads it.
            string AlipayFn = NewTools.GetAppWebConfig("AlipayFn");
            paymentObj = SwitchPay(paymentObj, orderObj, "", AlipayFn);
            // The cart cookie is cleared only on the first display of the order, not when
            // continuing a payment.
            if (!ContinueToPay)
            {
                IXTEZO.BLL.Order.EmptyCartCookie();
                divOrderStateNotify.Visible = true;
            }
        }
        /// <summary>
        /// With an empty flag, the method's own flag is used. With a different flag, the method
        /// with that flag is looked up, and an exception is thrown if none exists. The flag then
        /// selects the builder that writes divBtn.
        /// </summary>
        private tbPayMethod SwitchPay(tbPayMethod paymentObj, tbOrder orderObj, string flag, string AlipayFn)
        {
            flag = string.IsNullOrEmpty(flag) ? paymentObj.Flag : flag;
            if (!paymentObj.Flag.Equals(flag))
            {
                tbPayMethod pay = IXTEZO.Cart.GetPayMethod("[Flag]='" + flag.Replace("'", "''") + "'");
                if (pay == null) throw new Exception("手机端不支持" + paymentObj.Title);
                paymentObj = pay;
            }
            switch (flag)
            {
                case "onlinebank":
                    {
                        // onlinebank is redirected to the flag set in the mobile config key
                        // "onlinebank_fn", or to "alipay" when that key is empty. The recursive
                        // call builds the button, but its return value is dropped, so the
                        // onlinebank method is still the one returned.
                        string _fn = MobileConfig.GetConfig(flag + "_fn");
                        if (string.IsNullOrEmpty(_fn)) _fn = "alipay";
                        SwitchPay(paymentObj, orderObj, _fn, AlipayFn);
                    }
                    break;
                case "alipay":
                    {
                        // Only the exact setting "Alipay02" selects the second builder; any other
                        // value uses Alipay01.
                        if (AlipayFn.Equals("Alipay02"))
                        {
                            Alipay02(paymentObj, orderObj);
                        }
                        else
                        {
                            Alipay01(paymentObj, orderObj);
                        }
                    }
                    break;
                case "99bill":
                    KQ99Bill(paymentObj, orderObj);
                    break;
                case "weixinpay":
                    WeiXinPay(paymentObj, orderObj);
                    break;
                case "jdpay":
                    JdPay(paymentObj, orderObj);
                    break;
                // An unmatched flag runs no builder, so divBtn keeps its template as loaded.
                default:
                    break;
            }
            return paymentObj;
        }
        /// <summary>
        /// Finds the JdPay type by assembly-qualified name and invokes its static GetPayBuilder
        /// with the method, the order and true. If the type or method is not found, or the call
        /// returns null, divBtn is left unchanged.
        /// </summary>
        protected virtual void JdPay(tbPayMethod paymentObj, tbOrder orderObj)
        {
            var t = Types.FindTypeInCurrentDomain("IXTEZO.JdPay.JdPay,IXTEZO.JdPay");
            if (t != null)
            {
                var fn = t.GetMethod("GetPayBuilder");
                if (fn != null)
                {
                    var _html = fn.Invoke(null, new object[] { paymentObj, orderObj, true });
                    if (_html != null) divBtn.InnerHtml = _html.ToString();
                }
            }
        }
        protected virtual void WeiXinPay(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string _html = divBtn.InnerHtml;
            NativePay api = new NativePay();
            // The cache key joins the order number and amount, so a changed amount gets a new pay
            // URL. A cached URL lives for 5 minutes.
            string _url = "GetPayUrl_" + orderObj.OrderNo + orderObj.ActOrderAccount;
            string url = ComUtls.GetCache(_url) as string;
            string trade_type = NewTools.GetAppWebConfig("trade_type", false);
            var isWeixin = !string.IsNullOrEmpty(Request.UserAgent)
              && Request.UserAgent.ToLower().Contains("micromessenger");
            // JSAPI needs the WeChat browser; any other browser falls back to NATIVE, which is
            // shown as a QR code.
            if (!isWeixin && trade_type.Equals("JSAPI"))
            {
                trade_type = "NATIVE";
            }
            if (string.IsNullOrEmpty(url))
            {
                // The search in "|MWEB|NATIVE|" returns 1 for MWEB and 6 for NATIVE, both above 0.
                // JSAPI returns -1, so no URL is requested for it. An empty trade_type also
                // requests a URL.
                if (string.IsNullOrEmpty(trade_type) || "|MWEB|NATIVE|".IndexOf(trade_type, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    try
                    {
                        url = api.GetPayUrl(orderObj,trade_type);
                        ComUtls.AddCache(_url, url, DateTime.Now.AddMinutes(5));                        
                    }
                    catch (Exception ex)
                    {
                        // A failed request shows the exception message in red and stops; nothing
                        // is cached, so the next load tries again.
                        divBtn.InnerHtml = string.Concat("<span style=\"color: red;font-size: 20px;font-weight: bold;\">", ex.Message, "，如有疑问请联系网站客服！</span>");
                        return; 
                    }
                }
            }
            if (trade_type.Equals("MWEB"))
            {
                // MWEB: the button sends the browser straight to the returned pay URL.
                divBtn.InnerHtml = _html.Replace("{$class$}", "b07").Replace("{$title$}", "单击我到微信支付").Replace("{$value$}", "单击我到微信支付").Replace("{$click$}", string.Format(@"location.href='{0}'", url));
                return;
            }
            else if (isWeixin && trade_type.Equals("JSAPI"))
            {
                // JSAPI inside WeChat: the button goes to postjsapi.aspx with the order number; no
                // pay URL was fetched for this case.
                divBtn.InnerHtml = _html.Replace("{$class$}", "b07").Replace("{$title$}", "点击支付").Replace("{$value$}", "点击支付").Replace("{$click$}", string.Format(@"location.href='{0}?orderno={1}'", "postjsapi.aspx", orderObj.OrderNo));
                return;
            }
            // Otherwise (NATIVE or empty), the pay URL becomes a QR image through makeqrcode.aspx
            // at scale 8, and a polling script is added below it.
            divBtn.InnerHtml = string.Format("<div class='weixinzhifu'><img src='/paycenter/makeqrcode.aspx?data={0}&scale=8' alt='{1}' /><span class='title001'>{1}</span></div>", url, "扫一扫立即支付");
            // The script asks PaymentNotify.aspx?t=check for the order every PaymentCallbackTime
            // ms (default 1200), up to 300 times, about 6 minutes at the default. "true" runs the
            // success callback, "false" runs the error callback, an empty reply retries, and any
            // other text is alerted before going to the order list. Replace("{0}") is used instead
            // of string.Format because the script's own braces would break Format.
            divBtn.InnerHtml += ("<script type=\"text/javascript\">" +
              "    $(function () { var fn = window[\"PaymentCallback\"] || function () { alert(\"您的订单已支付成功！\"); window.location = \"/mobile/paycenter/orderlist.aspx?type=p\"; };" +
              " var fn_ = window[\"PaymentCallbackError\"] || function () { alert(\"订单不存在！\"); window.location = \"/mobile/paycenter/orderlist.aspx?type=p\" };" +
              " var time = window[\"PaymentCallbackTime\"] || 1200;" +
              " var max = 300;" +
              " var checkOrderStatus = function (no) {" +
              " $.get(\"/paycenter/PaymentNotify.aspx?t=check&no=\" + no, function (html) {" +
              " if (html === \"true\") { fn() } else if (html === \"false\") { fn_() } else if (html == \"\") { if (max > 0) { setTimeout(function () { checkOrderStatus(no) }, time); max-- } } else { alert(html); window.location = \"/mobile/paycenter/orderlist.aspx?type=p\" }" +
              " })" +
              " };" +
              " checkOrderStatus(\"{0}\"); })" +
              "</script>").Replace("{0}",orderObj.OrderNo);
        }
        protected virtual void Alipay01(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string div = divBtn.InnerHtml;
            var isWeixin = !string.IsNullOrEmpty(Request.UserAgent)
                && Request.UserAgent.ToLower().Contains("micromessenger");
            // Inside the WeChat browser, the first visit gets a button that reloads the same URL
            // with wxpay=1. That second request renders weixin.html with the Alipay URL and ends
            // the response, which stops the rest of the page.
            if (isWeixin)
            {
                string url = Request.Url.PathAndQuery;
                if (QS("wxpay").Equals("1"))
                {
                    VelocityContext context = new VelocityContext();
                    context.Put("isMobile", true);
                    context.Put("weixinurl", Alibaba.Alipay.GetAlipayUrl(paymentObj, orderObj, true));
                    Response.Clear();
                    Response.Write(NVTempHelp.GetHtmlByTemp(NVTempHelp.MobileTempPath + "/weixin.html", context));
                    Response.End();
                }
                else
                {
                    // A path always starts with "/", so a "?" found past index 0 means a query
                    // already exists and "&" is used.
                    url = url + (url.LastIndexOf("?") > 0 ? "&" : "?") + "wxpay=1";
                    div = div.Replace("{$class$}", "b07").Replace("{$title$}", "单击我到支付宝支付").Replace("{$value$}", "单击我到支付宝支付").Replace("{$click$}", string.Format(@"location.href='{0}'", url));
                }
            }
            else
            {
                // Outside WeChat, the button links directly to the Alipay URL built for this
                // order.
                div = div.Replace("{$class$}", "b07").Replace("{$title$}", "单击我到支付宝支付").Replace("{$value$}", "单击我到支付宝支付").Replace("{$click$}", string.Format(@"location.href='{0}'", Alibaba.Alipay.GetAlipayUrl(paymentObj, orderObj, true)));
            }
            divBtn.InnerHtml = div;
        }
        protected virtual void Alipay02(tbPayMethod paymentObj, tbOrder orderObj)
        {
        }
        #region 99Bill
        /// <summary>
        /// 添加POST参数
        /// </summary>
        /// <param name="returnStr">原字符串</param>
        /// <param name="paramId">POST参数Id</param>
        /// <param name="paramValue">POST参数Value</param>
        protected virtual string appendParam(string returnStr, string paramId, string paramValue)
        {
            if (returnStr != "")
            {
                if (paramValue != "")
                    returnStr += "&" + paramId + "=" + paramValue;
            }
            else
            {
                if (paramValue != "")
                    returnStr = paramId + "=" + paramValue;
            }

            return returnStr;
        }
        /// <summary>
        /// KQ99Bill fills this with the hidden form named kqPay, which the button's click script
        /// submits.
        /// </summary>
        protected System.Text.StringBuilder SbKQ99BillParaHtml = new System.Text.StringBuilder();
        protected virtual void KQ99Bill(tbPayMethod paymentObj, tbOrder orderObj)
        {
            // A document ID for "KQ" is appended to the product name sent to the gateway.
            string doc = IXTEZO.BLL.Site.GetDocID("KQ");
            //获取网关账户号
            string merchantAcctId = paymentObj.Account;
            //获取商户密钥
            string key = paymentObj.PayKey;
            //金额
            decimal orderAmount_ = orderObj.ActOrderAccount * 100;
            // The amount is sent in hundredths: 128.50 becomes 12850, and "f0" rounds any smaller
            // fraction.
            string orderAmount = orderAmount_.ToString("f0");
            string appDomain = IXTEZO.OConfig.Common.SiteDomain + KQ99BILL_NOTIFY_URL;
            //订单信息
            string payerName = orderObj.ChnName;
            string payerContact = orderObj.Email;
            //订单号
            string orderId = orderObj.OrderNo;
            //商品名称
            string productName = IXTEZO.OConfig.GlobalConfig.SiteName + "_产品_" + doc;
            //产品数量
            string productNum = "1";
            //下单时间		
            DateTime dtm = DateTime.Now;
            // Server local time, formatted as 14 digits.
            string orderTime = dtm.ToString("yyyyMMddHHmmss");

            //- 固定选择值
            string inputCharset = "1";
            //后台通知url
            string bgUrl = appDomain;
            //固定值
            string version = "v2.0";
            //语言
            string language = "1";
            //签名类型，目前只支持取值为1，这个值表示为MD5加密
            string signType = "1";

            string productDesc = "产品或虚拟物品款项";
            string payerContactType = "1";

            string productId = "";

            //默认扩展信息
            string ext1 = "";

            //默认扩展信息
            string ext2 = "";

            //快钱的支付方式，支持借记卡和信用卡；借记卡-00，信用卡-10，
            string payType = "00";

            string redoFlag = "1";

            //快钱合作伙伴的帐户号，
            string pid = "";

            string signMsgVal = "";



            // The signature covers exactly this ordered sequence. Empty values (productId, ext1,
            // ext2, pid) are left out by appendParam. Changing the order or any value changes
            // signMsg.
            signMsgVal = appendParam(signMsgVal, "inputCharset", inputCharset);
            signMsgVal = appendParam(signMsgVal, "bgUrl", bgUrl);
            signMsgVal = appendParam(signMsgVal, "version", version);
            signMsgVal = appendParam(signMsgVal, "language", language);
            signMsgVal = appendParam(signMsgVal, "signType", signType);
            signMsgVal = appendParam(signMsgVal, "merchantAcctId", merchantAcctId);
            signMsgVal = appendParam(signMsgVal, "payerName", payerName);
            signMsgVal = appendParam(signMsgVal, "payerContactType", payerContactType);
            signMsgVal = appendParam(signMsgVal, "payerContact", payerContact);
            signMsgVal = appendParam(signMsgVal, "orderId", orderId);
            signMsgVal = appendParam(signMsgVal, "orderAmount", orderAmount);
            signMsgVal = appendParam(signMsgVal, "orderTime", orderTime);
            signMsgVal = appendParam(signMsgVal, "productName", productName);
            signMsgVal = appendParam(signMsgVal, "productNum", productNum);
            signMsgVal = appendParam(signMsgVal, "productId", productId);
            signMsgVal = appendParam(signMsgVal, "productDesc", productDesc);
            signMsgVal = appendParam(signMsgVal, "ext1", ext1);
            signMsgVal = appendParam(signMsgVal, "ext2", ext2);
            signMsgVal = appendParam(signMsgVal, "payType", payType);
            signMsgVal = appendParam(signMsgVal, "redoFlag", redoFlag);
            signMsgVal = appendParam(signMsgVal, "pid", pid);

            //签名字符串
            signMsgVal = appendParam(signMsgVal, "key", key);
            string signMsg = FormsAuthentication.HashPasswordForStoringInConfigFile(signMsgVal, "MD5").ToUpper();

            SbKQ99BillParaHtml.Append("<form name='kqPay' method='post' action='https://www.99bill.com/gateway/recvMerchantInfoAction.htm'>");

            SbKQ99BillParaHtml.Append("<input type='hidden' name='inputCharset'  id='inputCharset' value='" + inputCharset + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='bgUrl'  id='bgUrl' value='" + bgUrl + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='version'  id='version' value='" + version + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='language' id='language' value='" + language + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='signType' id='signType' value='" + signType + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='signMsg' id='signMsg' value='" + signMsg + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='merchantAcctId' id='merchantAcctId' value='" + merchantAcctId + "' />");
            // Only the form copy is HTML-encoded. The browser decodes attribute entities on
            // submit, so the posted name matches the raw value that was signed.
            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerName' id='payerName' value='" + HttpUtility.HtmlEncode(payerName) + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerContactType' id='payerContactType' value='" + payerContactType + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerContact' id='payerContact' value='" + HttpUtility.HtmlEncode(payerContact) + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderId' id='orderId' value='" + orderId + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderAmount' id='orderAmount' value='" + orderAmount + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderTime' id='orderTime' value='" + orderTime + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='productName' id='productName' value='" + productName + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='productNum' id='productNum' value='" + productNum + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='productId' id='productId' value='" + productId + "' />");

            SbKQ99BillParaHtml.Append("<input type='hidden' name='productDesc' id='productDesc' value='" + productDesc + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='ext2' id='ext2' value='" + ext2 + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='ext1' id='ext1' value='" + ext1 + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='payType' id='payType' value='" + payType + "' />");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='redoFlag' id='redoFlag' value='" + redoFlag + "' />");
            SbKQ99BillParaHtml.Append(" <input type='hidden' name='pid' id='pid' value='" + pid + "' />");
            SbKQ99BillParaHtml.Append("</form>");

            // The button's click submits the kqPay form built above.
            string div = divBtn.InnerHtml;
            div = div.Replace("{$class$}", "kq99billpay").Replace("{$title$}", "立即前往快钱支付").Replace("{$value$}", "立即前往快钱支付").Replace("{$click$}", "document.forms['kqPay'].submit()");
            divBtn.InnerHtml = div;
        }

        #endregion



        /// <summary>
        /// 支付订单页面处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Everything runs only on the first request; a postback leaves the page as it is.
            if (IsPostBack) return;
            string div = txtdiv.InnerHtml;
            // The delivery text is HTML-encoded before going into the txtdiv template, and this
            // happens before InitNotify builds the payment parts.
            div = div.Replace("{$textid$}", HttpUtility.HtmlEncode(delivery));
            txtdiv.InnerHtml = div;
            InitNotify();
        }
    }
}
