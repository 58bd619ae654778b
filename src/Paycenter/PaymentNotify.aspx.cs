/*
 * Builds the payment page for an order and also answers status polls for it. A normal request runs
 * Page_Load, then InitNotify. InitNotify loads the order named by the "no" query value and picks
 * its payment method, or one chosen through "ptype". It then fills placeholders in divOrderSn with
 * full or masked details and calls InitPayment, which hands off to one gateway method that writes
 * the pay button, link, QR code or form into divBtn. A request with t=check instead writes only
 * "true", "false" or an empty body, which the polling script emitted by WeiXinPay reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BlueCrystal.Data;
using IXTEZO.Entities;
using System.Web.Security;
using IXTEZO.OEnum.Common;
using IXTEZO.OConfig;
using WxPayAPI;
using IXTEZO.OSite.API;
using Alibaba;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Reflection;
using NVEngine.Tools;

namespace IXTEZO.Web.Paycenter
{
    public class PaymentNotify : IXTEZO.Web.UI.UserPage
    {
        /// <summary>
        /// Both paths are appended to a site domain to form callback addresses: Alipay02 uses the
        /// first for notify_url and return_url, and KQ99Bill uses the second for bgUrl.
        /// </summary>
        protected const string ALIPAY_NOTIFY_URL = "/API/AliNotity.aspx";
        protected const string KQ99BILL_NOTIFY_URL = "/API/99Bill_Receive.aspx";

        #region 控件

        protected HtmlHead Head1;
        protected IXTEZO.Web.UserControls.Cart.Loc Loc_1;
        protected HtmlGenericControl hPayInfo;
        protected HtmlGenericControl divOrderSn;
        protected HtmlGenericControl div_str;
        protected HtmlGenericControl txtdiv;
        protected HtmlGenericControl divOrderStateNotify;
        protected HtmlGenericControl divBtn;

        #endregion

        #region 属性


        /// <summary>
        /// Null until first read, so the "pay" query value is parsed once per request. Only the
        /// exact text "1" turns continued payment on, which changes the header text, the breadcrumb
        /// and whether the cart cookie is cleared.
        /// </summary>
        private bool? _ContinueToPay = null;
        /// <summary>
        /// 继续付款
        /// </summary>
        public bool ContinueToPay
        {
            get
            {
                if (!this._ContinueToPay.HasValue)
                    _ContinueToPay = this.QS("pay") == "1";
                return this._ContinueToPay.Value;
            }
        }


        /// <summary>
        /// This getter rereads "no" on every access. The field only keeps the last non-null value
        /// and starts as an empty string.
        /// </summary>
        private string _ordercount = "";
        protected string ordercount
        {
            get
            {
                if (QS("no") != null)
                    _ordercount = QS("no");
                return _ordercount;
            }
        }



        private int _pid;
        protected int Pid
        {
            get
            {
                // ComUtls.ParseInt gets 0 as its fallback; when QS returns null the field keeps
                // its default of 0.
                if (QS("pid") != null)
                    this._pid = ComUtls.ParseInt(QS("pid"), 0);
                return this._pid;
            }
        }

        /// <summary>
        /// This getter and the next three follow one pattern: each access rereads its query key,
        /// and the field holds the last non-null result, so the value stays null while QS returns
        /// null for that key.
        /// </summary>
        private string _delivery;
        protected string delivery
        {
            get
            {
                if (QS("delivery") != null)
                    this._delivery = QS("delivery");
                return this._delivery;
            }
        }

        private string _lcontent;
        protected string lcontent
        {
            get
            {
                if (QS("lcontent") != null)
                    this._lcontent = QS("lcontent");
                return this._lcontent;
            }
        }

        private string _lphone;
        protected string lphone
        {
            get
            {
                if (QS("lphone") != null)
                    this._lphone = QS("lphone");
                return this._lphone;
            }
        }

        private string _lemail;
        protected string lemail
        {
            get
            {
                if (QS("lemail") != null)
                    this._lemail = QS("lemail");
                return this._lemail;
            }
        }

        private string _lname;
        protected string lname
        {
            get
            {
                if (QS("lname") != null)
                    this._lname = QS("lname");
                return this._lname;
            }
        }


        private string _address_str = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null, so a missing "address_str" key yields an
        /// empty value.
        /// </summary>
        protected string address_str
        {
            get
            {
                if (QS("address_str") != null)
                    this._address_str = QS("address_str");
                return _address_str;
            }
        }



        private string delivery_str = "";

        #endregion

        #region 用户限制

        /// <summary>
        /// Masks a value for visitors who are not logged in, keeping only its first character;
        /// InitNotify uses it for the amount and the contact name.
        /// </summary>
        protected virtual string SubString(string str)
        {
            return SubString(str, 1);
        }

        /// <summary>
        /// Keeps the first len characters and pads with '*' back to the original length, so the
        /// masked text still shows how long the value was: ("13812345678", 3) gives "138********"
        /// and ("128.50", 1) gives "1*****". Null or empty input is returned as is, and so is any
        /// string no longer than len or any call with len of zero or less.
        /// </summary>
        protected virtual string SubString(string str, int len)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            if (str.Length > len && len > 0)
            {
                var strChanged = str.Substring(0, len);
                return strChanged.PadRight(str.Length, '*');
            }
            return str;
        }

        #endregion


        /// <summary>
        /// Filled only by KQ99Bill with the hidden 99bill form; for every other gateway it stays
        /// empty. It is an instance field, so each request starts with a new builder.
        /// </summary>
        protected StringBuilder SbKQ99BillParaHtml = new StringBuilder();


        #region 初始化
        /// <summary>
        /// Main rendering step for a first, non-postback request. It replaces placeholders inside
        /// divOrderSn.InnerHtml and finishes by passing the chosen method and order to InitPayment.
        /// When the order is missing or the payment method is unusable, it shows an error page and
        /// returns before any payment output is built.
        /// </summary>
        protected virtual void InitNotify()
        {
            // NWhere, NOrder and NField are set before GetDataTableByFull<VW_Product>() is called,
            // selecting the listed columns of the enabled product whose ID equals Pid.
            NWhere = VW_Product._.Enable == true && VW_Product._.ID == Pid;

            NOrder = VW_Product._.ID.Asc;
            NField = new Field[] {
                VW_Product._.Title,  
                VW_Product._.PageURL, 
                VW_Product._.UserPrice, 
                VW_Product._.AgencyPrice, 
                VW_Product._.Price, 
                VW_Product._.PhotoPath };

            DT = GetDataTableByFull<VW_Product>();

            if (DT.Rows.Count > 0)
            {
                Field[] fs = Field.All;
                WhereClip wc = tbUser._.MPhone == lphone;

                DataTable dtb = DbSession.Default.From<tbUser>().Where(wc).ToDataTable();

                tbUser us = new tbUser();
                int OrderMoney = Convert.ToInt32(DT.Rows[0]["Price"]);
            }


            // NWhere is reused here for the lookup by order number; from this point on, the order
            // drives everything that follows.
            string no = QS("no");
            NWhere = tbOrder._.OrderNo == no;
            tbOrder order = DbSession.Default.Get<tbOrder>(NWhere);
            // The literal number test000001 replaces the lookup result with an in-memory order.
            // Its number is "test" plus Random.Next(1000, 9999), which is 1000 to 9998, so each
            // view gets a new one. The order has an amount of 0.01 and payment method ID 1.
            if (no.Equals("test000001"))
            {
                order = new tbOrder();
                order.OrderNo = "test" + new Random().Next(1000, 9999);
                order.UserRemark = "测试专用";
                order.ActOrderAccount = 0.01M;
                order.ActPayMethod = 1;
            }

            if (order == null)
            {
                ShowMsgPage("订单不存在，请联系网站管理员。", MessageType.Error);
                return;
            }

            // The order's stored method is the default; a non-empty "ptype" naming a known flag
            // overrides it below.
            tbPayMethod paymentObj =IXTEZO.BLL.Order.GetPaymentMethodByID(order.ActPayMethod);

            string ptype = QS("ptype");
            if (!string.IsNullOrEmpty(ptype))
            {
                // Single quotes in ptype are doubled before it is placed in the [Flag] filter
                // text. When no method matches, the order's own method is kept.
                tbPayMethod newPaymentObj = IXTEZO.Cart.GetPayMethod("[Flag]='" + ptype.Replace("'", "''") + "'");
                if (newPaymentObj != null)
                    paymentObj = newPaymentObj;
            }
            if (paymentObj == null)
            {
                ShowMsgPage("支付方式不可用，请联系网站管理员。", MessageType.Error);
                return;
            }


            double actOrderAmount = Convert.ToDouble(order.ActOrderAccount);
            divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$order_sn$}", order.OrderNo);

            var actOrderSn = Convert.ToDecimal(order.ActOrderAccount);

            // When CheckPassport returns false, SubString masks the details. The amount and
            // contact keep 1 character, the phone keeps 3, and the joined "province city address"
            // keeps 2, so a phone 13812345678 shows as 138********. The time placeholder gets the
            // current server time, not the order time.
            bool flag = IXTEZO.BLL.Mem.CheckPassport();
            divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$order_sn$}", order.OrderNo);
            divOrderSn.InnerHtml = divOrderSn.InnerHtml
            .Replace("{$amount$}", !flag ? SubString(order.ActOrderAccount.ToString("f2")) : order.ActOrderAccount.ToString("f2"))
            .Replace("{$time$}", DateTime.Now.ToString())
            .Replace("{$contact$}", !flag ? SubString(order.ChnName) : order.ChnName)
            .Replace("{$tel$}", !flag ? SubString(order.MPhone, 3) : order.MPhone)
            .Replace("{$address$}", !flag ? SubString(string.Format("{0} {1} {2}", order.Province, order.City, order.Address), 2) : string.Format("{0} {1} {2}", order.Province, order.City, order.Address));

            // The payment-method switcher from GetPays is built only when the template asks for
            // {$pays$}.
            if (divOrderSn.InnerHtml.Contains("{$pays$}"))
            {
                divOrderSn.InnerHtml = divOrderSn.InnerHtml.Replace("{$pays$}", GetPays(paymentObj));
            }

            // A continued payment hides the order-state notice. Otherwise, when
            // Session["automaticregister"] holds a password, the new member's login name and that
            // password are appended to the header.
            if (this.ContinueToPay)
            {
                hPayInfo.InnerHtml = "继续支付";
                divOrderStateNotify.Visible = false;
            }
            else
            {
                hPayInfo.InnerHtml = "根据您递交的订单，系统为您生成了以下支付信息";

                string pwd = Session["automaticregister"] as string;
                if (!string.IsNullOrEmpty(pwd))
                {
                    hPayInfo.InnerHtml += string.Format("<span>根据您的信息，系统已经自动注册会员，您的登录名：<b>{0}</b>，密码：<b>{1}</b></span>", IXTEZO.OSession.Mem.Username, pwd);
                }
                divOrderStateNotify.Visible = true;
            }
            // Comes last because InitPayment reads divOrderSn.InnerHtml again to replace the
            // method placeholders before building divBtn.
            InitPayment(paymentObj, order);
        }

        /// <summary>
        /// 指定支付方式与其他已启用的支付方式
        /// </summary>
        /// <param name="paymentObj"></param>
        /// <returns>({0}=url,{1}=flag,{2}=title,{3}=cur,{4}=photopath)</returns>
        protected virtual string GetPays(tbPayMethod paymentObj)
        {
            // The current method is written first with class cur, and its href argument closes the
            // attribute early. This yields href='javascript:;' plus the real link in an ohref
            // attribute, so clicking it does not reload the page. For url
            // /paycenter/PaymentNotify.aspx?no=A1024 and flag alipay, the first anchor gets
            // href='javascript:;' ohref='/paycenter/PaymentNotify.aspx?no=A1024&ptype=alipay'.
            string template = "<a href='{0}&ptype={1}' title='{2}'{3}><span>{2}<i>：</i></span><img src='{4}' alt='{2}'/></a>";
            StringBuilder sb = new StringBuilder();
            // The order number is URL-encoded for the query string and then HTML-encoded, because
            // the link is written inside a single-quoted attribute.
            string url = string.Format("{0}?no={1}", Request.Url.AbsolutePath, HttpUtility.HtmlEncode(HttpUtility.UrlEncode(QS("no"))));
            sb.AppendFormat(template, "javascript:;' ohref='" + url, paymentObj.Flag.ToLower(), paymentObj.Title, " class='cur'", paymentObj.PhotoPath);

            DataView dv = GetPaymentsDefaultView();
            foreach (DataRowView drv in dv)
            {
                // Every other enabled method is appended as a normal link. The comparison with the
                // current flag is case-sensitive, while the flags written into ptype are
                // lowercased.
                if (!drv["flag"].ToString().Equals(paymentObj.Flag))
                {
                    sb.AppendFormat(template, url, drv["flag"].ToString().ToLower(), drv["Title"], string.Empty, drv["PhotoPath"]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获取默认支付方式
        /// </summary>
        /// <returns></returns>
        protected virtual DataView GetPaymentsDefaultView()
        {
            // Filters the cached PaymentMethods table to enabled rows with no sort expression, so
            // the links follow the table's own row order.
            return new DataView(IXTEZO.OCache.PaymentMethods, "[Enable] = true", "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Fills the method's title, short description and icon into divOrderSn, then lets the
        /// gateway chosen by paymentObj.Flag build divBtn. Flags are matched case-sensitively, and
        /// an unknown flag leaves the divBtn template untouched.
        /// </summary>
        protected virtual void InitPayment(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string divOrderSnStr = divOrderSn.InnerHtml;
            divOrderSnStr = divOrderSnStr.Replace("{$title$}", paymentObj.Title)
                .Replace("{$short_desc$}", paymentObj.ShortDesc)
                .Replace("{$icon_path$}", paymentObj.PhotoPath);

            //预付款或预存款不显示支付按钮
            if (paymentObj.ID == 5)
                divBtn.Visible = false;

            divOrderSn.InnerHtml = divOrderSnStr;


            string fn = NVEngine.Tools.NewTools.GetAppWebConfig("AlipayFn");



            // For alipay, the AlipayFn setting picks the variant: "Alipay02" uses the hand-built
            // signed URL, an empty value uses Alipay01, and any other value renders no Alipay
            // link.
            switch (paymentObj.Flag)
            {
                case "alipay":
                    if (fn.Equals("Alipay02"))
                    {
                        Alipay02(paymentObj, orderObj);
                        break;
                    }

                    if (string.IsNullOrEmpty(fn))
                    {
                        Alipay01(paymentObj, orderObj);
                    }

                    break;
                case "99bill":
                    KQ99Bill(paymentObj, orderObj);
                    break;
                case "onlinebank":
                    OnlineBank(paymentObj, orderObj);
                    break;
                case "weixinpay":
                    WeiXinPay(paymentObj, orderObj);
                    break;
                case "jdpay":
                    JdPay(paymentObj, orderObj);
                    break;
                default:
                    break;
            }

            // Runs after the gateway output is built; on a first payment the cart cookie is
            // cleared and the order-state notice is shown.
            if (!ContinueToPay)
            {
                IXTEZO.BLL.Order.EmptyCartCookie();

                divOrderStateNotify.Visible = true;
            }

        }

        protected virtual void JdPay(tbPayMethod paymentObj, tbOrder orderObj)
        {
            // JD Pay is loaded by reflection from its assembly-qualified type name. If the type,
            // its public GetPayBuilder method or the result is missing, divBtn keeps its template.
            // The null target passed to Invoke means GetPayBuilder is called as a static method
            // with (paymentObj, orderObj, false).
            var t = NVEngine.Tools.Types.FindTypeInCurrentDomain("IXTEZO.JdPay.JdPay,IXTEZO.JdPay");
            if (t != null)
            {
                var fm = t.GetMethod("GetPayBuilder");

                if (fm != null)
                {
                    var pasm = new object[] { paymentObj, orderObj, false };
                    var result = fm.Invoke(null, pasm);

                    if (result != null)
                    {
                        this.divBtn.InnerHtml = result.ToString();
                    }
                }
            }

        }

        protected virtual void WeiXinPay(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string weixinpay = divBtn.InnerHtml;
            NativePay p = new NativePay();

            //按订单号和商品价格缓存订单链接，防止同一个订单生成多个链接
            var cacheKey = "GetPayUrl_" + orderObj.OrderNo + orderObj.ActOrderAccount;
            // The key joins order number and amount with no separator, so order A1024 with amount
            // 128.50 gives "GetPayUrl_A1024128.50" and a changed amount gets a new link. A stored
            // link is reused for 5 minutes.
            string payPro = IXTEZO.ComUtls.GetCache(cacheKey) as string;
            if (string.IsNullOrEmpty(payPro))
            {
                try
                {
                    payPro = p.GetPayUrl(orderObj);

                    IXTEZO.ComUtls.AddCache(cacheKey, payPro, DateTime.Now.AddMinutes(5));
                }
                catch (Exception ex)
                {
                    this.divBtn.InnerHtml = "<span style=\"color: red;font-size: 20px;font-weight: bold;\">" + ex.Message + "，如有疑问请联系网站客服！</span>";
                    return;
                }
            }

            // The payment link is passed as the data value to /paycenter/makeqrcode.aspx with
            // scale 8 and shown as an image.
            divBtn.InnerHtml = string.Format("<div class='weixinzhifu'><img src='/paycenter/makeqrcode.aspx?data={0}&scale=8' alt='{1}' /><span class='title001'>{1}</span></div>", payPro, "扫一扫立即支付");

            // The polling script calls this page with t=check. "true" runs PaymentCallback or a
            // default success alert, and "false" runs PaymentCallbackError. An empty body retries
            // after PaymentCallbackTime ms (default 1200) up to 300 times, about 6 minutes, and
            // any other text is alerted. Replace fills {0} instead of string.Format, because the
            // script's own braces would make Format throw.
            divBtn.InnerHtml += @"<script type=""text/javascript"">    $(function () { var fn = window[""PaymentCallback""] || function () { alert(""您的订单已支付成功！""); window.location = ""/user/orderlist.aspx?type=p""; }; var fn_ = window[""PaymentCallbackError""] || function () { alert(""订单不存在！""); window.location = ""/user/orderlist.aspx?type=p"" }; var time = window[""PaymentCallbackTime""] || 1200; var max = 300; var checkOrderStatus = function (no) { $.get(""/paycenter/PaymentNotify.aspx?t=check&no="" + no, function (html) { if (html === ""true"") { fn() } else if (html === ""false"") { fn_() } else if (html == """") { if (max > 0) { setTimeout(function () { checkOrderStatus(no) }, time); max-- } } else { alert(html); window.location = ""/user/orderlist.aspx?type=p"" } }) }; checkOrderStatus(""{0}""); })</script>".Replace("{0}", orderObj.OrderNo);
        }

        protected virtual void OnlineBank(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string onlinebank = divBtn.InnerHtml;

            // The whole divBtn template is replaced by the form markup that GetForm returns,
            // unlike the Alipay and 99bill paths, which fill placeholders.
            var model = new ChinaBank((SortedDictionary<string, string>)null, paymentObj, orderObj, false);

            divBtn.InnerHtml = model.GetForm();
        }

        protected virtual void Alipay01(tbPayMethod paymentObj, tbOrder orderObj)
        {
            string divbtnStr = divBtn.InnerHtml;

            // Fills the button template's class, title, value and click placeholders; clicking
            // navigates to the URL that Alipay.GetAlipayUrl builds for this order.
            divbtnStr = divbtnStr
            .Replace("{$class$}", "b07")
            .Replace("{$title$}", "单击我到支付宝支付")
            .Replace("{$value$}", string.Empty)
            .Replace("{$click$}", string.Format("location.href='{0}'", Alibaba.Alipay.GetAlipayUrl(paymentObj, orderObj, false)));

            divBtn.InnerHtml = divbtnStr;
        }

        protected virtual void Alipay02(tbPayMethod paymentObj, tbOrder orderObj)
        {
            // A negative amount is sent as 0.00; the delivery fee goes separately into
            // logistics_fee with two decimals.
            decimal actOrderAmount = orderObj.ActOrderAccount;
            if (actOrderAmount < 0)
                actOrderAmount = 0;

            StringBuilder sbHtml = new StringBuilder();
            string actOrderNo = IXTEZO.BLL.Order.GetOrderSn("AT");


            string siteAddRess = MyTool.GetCurSiteDomain();

            //logistics_type	String	物流方式,默认为EXPRESS。可选值有：EXPRESS（快递）、POST（平邮）、EMS（EMS）。	
            //logistics_fee	String	物流配送费用。	
            //logistics_payment	String	物流支付方式，默认为SELLER_PAY。可选值有：SELLER_PAY（卖家承担运费）、BUYER_PAY（买家承担运费）。

            sbHtml.AppendFormat("logistics_type=EXPRESS&logistics_fee={0}&logistics_payment=SELLER_PAY&",
                    orderObj.ActDeliveryFee.ToString("f2"));

            sbHtml.Append("service=trade_create_by_buyer&");

            sbHtml.AppendFormat("partner={0}&", paymentObj.PayID);

            // Notify and return both point at the same ALIPAY_NOTIFY_URL under the current site
            // domain.
            sbHtml.AppendFormat("notify_url={0}{1}&", siteAddRess, ALIPAY_NOTIFY_URL);

            sbHtml.AppendFormat("return_url={0}{1}&", siteAddRess, ALIPAY_NOTIFY_URL);

            sbHtml.Append("_input_charset=utf-8&");

            sbHtml.AppendFormat("subject={0}&", orderObj.OrderNo);

            // out_trade_no is the value from GetOrderSn("AT") followed by the order number, while
            // subject carries only the order number.
            sbHtml.AppendFormat("out_trade_no={0}&", actOrderNo + orderObj.OrderNo);

            sbHtml.AppendFormat("price={0}&", actOrderAmount.ToString("f2"));

            sbHtml.Append("quantity=1&");

            sbHtml.Append("logistics_type_1=EMS&logistics_fee_1=0.00&logistics_payment_1=SELLER_PAY&");

            sbHtml.Append("payment_type=1&");

            sbHtml.AppendFormat("body={0}&", GlobalConfig.SiteName);

            // The last pair has no trailing &, so the Split below yields no empty entry.
            sbHtml.AppendFormat("seller_email={0}", paymentObj.Account);

            string[] para = sbHtml.ToString().Split('&');

            //生成签名结果
            string[] SortPara = Alipay.BubbleSort(para);

            // The sorted pairs and paymentObj.PayKey go to Alipay.CreateURL, whose result becomes
            // the button's click target.
            string url = Alipay.CreateURL(SortPara, paymentObj.PayKey);

            string divbtnStr = divBtn.InnerHtml;

            divbtnStr = divbtnStr
            .Replace("{$class$}", "b07")
            .Replace("{$title$}", "单击我到支付宝支付")
            .Replace("{$value$}", string.Empty)
            .Replace("{$click$}", string.Format("location.href='{0}'", url));

            divBtn.InnerHtml = divbtnStr;
        }


        //自定义方法(附加订单信息)
        protected virtual string appendParam(string returnStr, string paramId, string paramValue)
        {
            // Empty values are skipped, and & is inserted only between pairs: ("", "a", "1") gives
            // "a=1", ("a=1", "b", "") stays "a=1", and ("a=1", "b", "2") gives "a=1&b=2".
            if (returnStr != "")
            {
                if (paramValue != "")
                {
                    returnStr = returnStr + "&" + paramId + "=" + paramValue;
                }
            }
            else
            {
                if (paramValue != "")
                {
                    returnStr = paramId + "=" + paramValue;
                }
            }
            return returnStr;
        }
        /// <summary>
        /// Builds a signed 99bill form. Each field goes both into the signature text and, with the
        /// same value, into a hidden input, so a field changed in one place must be changed in the
        /// other. The form is collected in SbKQ99BillParaHtml, and the button submits it by its
        /// name kqPay.
        /// </summary>
        protected virtual void KQ99Bill(tbPayMethod paymentObj, tbOrder orderObj)
        {
            // The KQ document ID is used only in productName.
            string prefix = IXTEZO.BLL.Site.GetDocID("KQ");

            //商户密钥 
            string key = paymentObj.PayKey;
            //人民币网关账号，该账号为11位人民币网关商户编号+01,该值与提交时相同。 
            string merchantAcctId = paymentObj.Account;
            // The amount is sent in fen: 128.50 becomes 12850 and ToString("f0") gives "12850";
            // any fraction of a fen is rounded away.
            decimal actOrderAmount = orderObj.ActOrderAccount * 100;
            //订单金额
            string orderAmount = actOrderAmount.ToString("f0");



            //接受支付结果的页面地址 
            string bgUrl = IXTEZO.OConfig.Common.SiteDomain + KQ99BILL_NOTIFY_URL;
            //付款人姓名 

            string payerName = orderObj.ChnName;
            //E-Mail   


            string payerContact = orderObj.Email;
            //订单号   


            string orderId = orderObj.OrderNo;
            //商品名称 

            string productName = GlobalConfig.SiteName + "_产品_" + prefix;
            //商品数量 


            string productNum = "1";
            //下单时间 


            DateTime time = DateTime.Now;
            // orderTime uses the server's local time at the moment the form is built, not the
            // order's own time.
            string orderTime = time.ToString("yyyyMMddHHmmss");
            //字符集 


            string _inputCharset = "1";
            //固定值"v2.0" 


            string _version = "v2.0";
            //语言种类 


            string language = "1";
            //签名类型 


            string _signType = "1";
            //付款人联系方式类型 

            string payerContactType = "1";
            //商品代码（可为空）   


            string productId = "";
            //商品描述 

            string productDesc = "产品或虚拟物品款项";
            //扩展字段1（会原样返回） 


            string ext1 = "";
            //扩展字段2（会原样返回）


            string ext2 = "";
            //支付方式 


            string payType = "00";
            //代支付标识 


            string redoFlag = "1";
            //合作伙伴在99bill的唯一标识 


            string pid = "";
            // The signature text lists the fields in this fixed order. appendParam leaves out the
            // empty productId, ext1, ext2 and pid, and the key goes last, giving a string like
            // "inputCharset=1&bgUrl=...&redoFlag=1&key=...".
            string signMsgVal = "";
            signMsgVal = appendParam(signMsgVal, "inputCharset", _inputCharset);
            signMsgVal = appendParam(signMsgVal, "bgUrl", bgUrl);
            signMsgVal = appendParam(signMsgVal, "version", _version);
            signMsgVal = appendParam(signMsgVal, "language", language);
            signMsgVal = appendParam(signMsgVal, "signType", _signType);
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

            signMsgVal = appendParam(signMsgVal, "key", key);
            // The MD5 hash of that text is upper-cased and sent as signMsg.
            string signMsg = FormsAuthentication.HashPasswordForStoringInConfigFile(signMsgVal, "MD5").ToUpper();

            #region Generate payment Form
            SbKQ99BillParaHtml.Append("<form name='kqPay' method='post' action='https://www.99bill.com/gateway/recvMerchantInfoAction.htm'>");
            SbKQ99BillParaHtml.Append("<input type='hidden' name='inputCharset'  id='inputCharset' value='" + _inputCharset + "' />");//接收字符集 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='bgUrl'  id='bgUrl' value='" + bgUrl + "' />");//服务器接收支付结果的后台地址与pageUrl可以相同也可以不同 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='version'  id='version' value='" + _version + "' />");//网关版本，固定值：v2.0 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='language' id='language' value='" + language + "' />");//语言种类，1代表中文显示，2代表英文显示。默认为1 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='signType' id='signType' value='" + _signType + "' />");//签名类型,1代表MD5。固定值 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='signMsg' id='signMsg' value='" + signMsg + "' />");//签名字符串 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='merchantAcctId' id='merchantAcctId' value='" + merchantAcctId + "' />");//人民币网关账号，该账号为11位人民币网关商户编号+01, 
            // payerName and payerContact are HTML-encoded only inside the attribute; the browser
            // decodes them on submission, so the posted values equal the signed ones.
            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerName' id='payerName' value='" + HttpUtility.HtmlEncode(payerName) + "' />");//付款人姓名 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerContactType' id='payerContactType' value='" + payerContactType + "' />");//付款人联系方式类型1代表Email（目前只支持传递Email方式），固定值



            SbKQ99BillParaHtml.Append("<input type='hidden' name='payerContact' id='payerContact' value='" + HttpUtility.HtmlEncode(payerContact) + "' />");//付款人联系方式Email地址。







            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderId' id='orderId' value='" + orderId + "' />");//您系统的订单号 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderAmount' id='orderAmount' value='" + orderAmount + "' />");//订单总金额单位以分为单位。 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='orderTime' id='orderTime' value='" + orderTime + "' />");//订单产生时间，时区为GMT+8 北京时间。格式为yyyyMMddHHmmss，如20080101010101 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='productName' id='productName' value='" + productName + "' />");

            SbKQ99BillParaHtml.Append("<input type='hidden' name='productNum' id='productNum' value='" + productNum + "' />");//商品数量 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='productId' id='productId' value='" + productId + "' />");//商品代码，可以为空 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='productDesc' id='productDesc' value='" + productDesc + "' />");//商品描述，可以为空 



            SbKQ99BillParaHtml.Append("<input type='hidden' name='ext2' id='ext2' value='" + ext2 + "' />");//扩展字段2：在支付结束后原样返回给商户。 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='ext1' id='ext1' value='" + ext1 + "' />");//扩展字段1：在支付结束后原样返回给商户。 

            SbKQ99BillParaHtml.Append("<input type='hidden' name='payType' id='payType' value='" + payType + "' />");//支付方式 00:显示快钱收银台支持的全部支付方式（默认） 
            SbKQ99BillParaHtml.Append("<input type='hidden' name='redoFlag' id='redoFlag' value='" + redoFlag + "' />");//同一订单禁止重复提交标志 

            SbKQ99BillParaHtml.Append(" <input type='hidden' name='pid' id='pid' value='" + pid + "' />");//合作伙伴在99bill的唯一标识 

            SbKQ99BillParaHtml.Append("</form>");
            #endregion


            string divbtnStr = divBtn.InnerHtml;

            // The button submits the hidden form by its name kqPay, so this name must match the
            // form tag above.
            divbtnStr = divbtnStr
            .Replace("{$class$}", "kq99billpay")
            .Replace("{$title$}", "立即前往快钱支付")
            .Replace("{$value$}", "立即前往快钱支付")
            .Replace("{$click$}", "document.forms['kqPay'].submit()");

            divBtn.InnerHtml = divbtnStr;
        }
        #endregion




        #region Page_Load
        /// <summary>
        /// A t=check request answers a status poll and stops. It writes "true" when the order's
        /// PayState is 3, "false" when no order has that number, and an empty body otherwise;
        /// Response.End ends the request, so no page is rendered.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (QS("t").Equals("check"))
            {
                string html = "";

                string no = QS("no");
                tbOrder order = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == no).ToFirst();
                if (order != null)
                {
                    if (order.PayState == 3)
                    {
                        html = "true";
                    }
                }
                else
                {
                    html = "false";
                }
                Response.Clear();
                Response.Write(html);
                Response.End();
            }

            // Every normal request adds the stylesheet and breadcrumb, including postbacks.
            AddStyle("paycenter", "/Skins/Default/Paycenter.css");




            Loc_1.Add("产品订单", "/user/orderlist.aspx?type=p");
            if (ContinueToPay)
            {
                Loc_1.Add("继续付款", string.Empty);
            }
            else
            {
                Loc_1.Add("付款处理", string.Empty);
            }

            // Order loading and payment output run only on the first request, not on postbacks.
            if (IsPostBack)
                return;
            string txtdivStr = txtdiv.InnerHtml;
            // The delivery query value is HTML-encoded before it fills {$textid$}, since txtdiv's
            // markup is written as raw HTML.
            txtdivStr = txtdivStr.Replace("{$textid$}", HttpUtility.HtmlEncode(delivery));
            txtdiv.InnerHtml = txtdivStr;


            InitNotify();
        }
        #endregion
    }
}
