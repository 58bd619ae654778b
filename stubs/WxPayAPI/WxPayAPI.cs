// Stand-in for the WeChat Pay SDK (namespace WxPayAPI). The merchant settings are the site's
// tbPayMethod row with Flag 'weixinpay' (PayID = appid, Account = mch_id, PayKey = API key), and
// every request and answer is signed for real: sign = MD5(the non-empty fields in ordinal order of
// their names, "a=1&b=2", + "&key=" + key), upper case. The unified order is not sent anywhere: the
// QR link (code_url) and the JSAPI prepay_id are made here from the signed request. Questions to
// WeChat (is this transaction paid? the OAuth openid) go to the app setting WxPayGateway, which
// points at this machine: where nothing answers there, a transaction counts as unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace WxPayAPI
{
    /// <summary>微信支付协议的数据: named fields, as XML, URL text or JSON, and their signature.</summary>
    public class WxPayData
    {
        private readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public void SetValue(string key, object value) { values[key] = value; }
        public object GetValue(string key) { object v; values.TryGetValue(key, out v); return v; }
        internal bool IsSet(string key) { object v; return values.TryGetValue(key, out v) && v != null; }

        internal string ToXml()
        {
            var sb = new StringBuilder("<xml>");
            foreach (var kv in values.Where(kv => kv.Value != null))
                sb.AppendFormat(kv.Value is string ? "<{0}><![CDATA[{1}]]></{0}>" : "<{0}>{1}</{0}>", kv.Key, kv.Value);
            return sb.Append("</xml>").ToString();
        }

        internal static WxPayData FromXml(string xml)
        {
            var data = new WxPayData();
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                if (n is XmlElement) data.SetValue(n.Name, n.InnerText);
            return data;
        }

        /// <summary>"a=1&amp;b=2": the non-empty fields but sign, in ordinal order.</summary>
        internal string ToUrl()
        {
            return string.Join("&", values.Where(kv => kv.Key != "sign" && kv.Value != null && kv.Value.ToString().Length > 0).Select(kv => kv.Key + "=" + kv.Value));
        }

        public string ToJson()
        {
            return "{" + string.Join(",", values.Select(kv => "\"" + kv.Key + "\":\"" + HttpUtility.JavaScriptStringEncode(Convert.ToString(kv.Value)) + "\"")) + "}";
        }

        internal string MakeSign(string key)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(ToUrl() + "&key=" + key)).Select(b => b.ToString("X2")));
        }

        internal bool CheckSign(string key)
        {
            return IsSet("sign") && key.Length > 0 && GetValue("sign").ToString() == MakeSign(key);
        }
    }

    /// <summary>The merchant settings (tbPayMethod 'weixinpay') and the gateway setting.</summary>
    internal static class WxPayConfig
    {
        public static string[] Merchant()
        {
            var dt = BlueCrystal.Data.DbSession.Default.FromSql("SELECT [PayID], [Account], [PayKey] FROM [tbPayMethod] WHERE [Flag] = 'weixinpay'").ToDataTable();
            if (dt.Rows.Count == 0) throw new WxPayException("微信支付未配置");
            return new[] { Convert.ToString(dt.Rows[0][0]), Convert.ToString(dt.Rows[0][1]), Convert.ToString(dt.Rows[0][2]) };
        }

        public static string Gateway()
        {
            var doc = new XmlDocument();
            doc.Load(System.Web.Hosting.HostingEnvironment.MapPath("~/Web.config"));
            var node = doc.SelectSingleNode("/configuration/appSettings/add[@key='WxPayGateway']") as XmlElement;
            return node == null ? string.Empty : node.GetAttribute("value").TrimEnd('/');
        }

        public static string NonceStr() { return Guid.NewGuid().ToString("N"); }

        public static string TimeStamp() { return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(); }

        /// <summary>Posts the data as XML to the gateway path and reads the answer; null when nothing answers.</summary>
        public static WxPayData Post(string path, WxPayData data)
        {
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    return WxPayData.FromXml(client.UploadString(Gateway() + path, data.ToXml()));
            }
            catch (WebException) { return null; }
            catch (XmlException) { return null; }
        }

        /// <summary>A unified order (trade_type NATIVE or JSAPI) of the order, signed with the key.</summary>
        public static WxPayData UnifiedOrder(dynamic order, string tradeType, string openid, out string key)
        {
            string[] m = Merchant();
            key = m[2];
            var data = new WxPayData();
            data.SetValue("appid", m[0]);
            data.SetValue("mch_id", m[1]);
            data.SetValue("nonce_str", NonceStr());
            data.SetValue("body", (string)order.OrderNo);
            data.SetValue("out_trade_no", (string)order.OrderNo);
            data.SetValue("total_fee", ((int)Math.Round((decimal)order.ActOrderAccount * 100)).ToString());
            data.SetValue("notify_url", HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/WxPayAPI/ResultNotifyPage.aspx");
            data.SetValue("trade_type", tradeType);
            data.SetValue("product_id", (string)order.OrderNo);
            if (openid != null) data.SetValue("openid", openid);
            data.SetValue("sign", data.MakeSign(key));
            return data;
        }
    }

    internal class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg) { }
    }

    /// <summary>扫码支付.</summary>
    public class NativePay
    {
        /// <summary>The code_url of the order's unified order (made here, see the file's head).</summary>
        public string GetPayUrl(dynamic order)
        {
            string key;
            WxPayData data = WxPayConfig.UnifiedOrder(order, "NATIVE", null, out key);
            return "weixin://wxpay/bizpayurl?pr=" + data.GetValue("sign").ToString().Substring(0, 16);
        }
    }

    /// <summary>回调处理基类: reads the notification XML posted to the page and checks its signature.</summary>
    public class Notify
    {
        internal Page page { get; set; }

        public Notify(Page page) { this.page = page; }

        internal WxPayData GetNotifyData()
        {
            string body;
            using (var reader = new StreamReader(page.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
            try
            {
                WxPayData data = WxPayData.FromXml(body);
                if (data.CheckSign(WxPayConfig.Merchant()[2])) return data;
            }
            catch (XmlException) { }
            catch (WxPayException) { }
            Reply("FAIL", "签名错误");
            return null;
        }

        protected void Reply(string code, string msg)
        {
            var res = new WxPayData();
            res.SetValue("return_code", code);
            res.SetValue("return_msg", msg);
            page.Response.Clear();
            page.Response.Write(res.ToXml());
        }

        public static string GetString(object value) { return value == null ? string.Empty : value.ToString(); }
    }

    /// <summary>支付结果通知: a signed notification whose transaction the gateway reports paid goes to Success.</summary>
    public class ResultNotify : Notify
    {
        public ResultNotify(Page page) : base(page) { }

        public virtual void ProcessNotify()
        {
            WxPayData data = GetNotifyData();
            if (data == null) return;
            if (!data.IsSet("transaction_id")) { Reply("FAIL", "支付结果中微信订单号不存在"); return; }
            if (!QueryOrder(GetString(data.GetValue("transaction_id")))) { Reply("FAIL", "订单查询失败"); return; }
            if (Success(data)) Reply("SUCCESS", "OK"); else Reply("FAIL", "订单处理失败");
        }

        protected virtual bool Success(WxPayData notifyData) { return true; }

        /// <summary>Asks the gateway (orderquery) whether the transaction is paid.</summary>
        private static bool QueryOrder(string transactionId)
        {
            string[] m = WxPayConfig.Merchant();
            var req = new WxPayData();
            req.SetValue("appid", m[0]);
            req.SetValue("mch_id", m[1]);
            req.SetValue("transaction_id", transactionId);
            req.SetValue("nonce_str", WxPayConfig.NonceStr());
            req.SetValue("sign", req.MakeSign(m[2]));
            WxPayData res = WxPayConfig.Post("/pay/orderquery", req);
            return res != null && GetString(res.GetValue("return_code")) == "SUCCESS" && GetString(res.GetValue("result_code")) == "SUCCESS"
                && GetString(res.GetValue("trade_state")) == "SUCCESS";
        }
    }

    /// <summary>公众号支付 (JSAPI): the openid by OAuth, the unified order and the parameters for the page's script.</summary>
    public class JsApiPay
    {
        private readonly Page page;
        private WxPayData unifiedOrderResult;

        public string Openid { get; set; }
        public int total_fee { get; set; }

        public JsApiPay(Page page) { this.page = page; }

        /// <summary>Without ?code: sends the browser to the gateway's OAuth page; with it: asks the gateway for the openid.</summary>
        public void GetOpenidAndAccessToken()
        {
            string appid = WxPayConfig.Merchant()[0];
            string code = page.Request.QueryString["code"];
            if (string.IsNullOrEmpty(code))
            {
                string back = HttpUtility.UrlEncode(page.Request.Url.GetLeftPart(UriPartial.Path));
                page.Response.Redirect(WxPayConfig.Gateway() + "/connect/oauth2/authorize?appid=" + appid + "&redirect_uri=" + back
                    + "&response_type=code&scope=snsapi_base&state=STATE#wechat_redirect");
                return;
            }
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                string json = client.DownloadString(WxPayConfig.Gateway() + "/sns/oauth2/access_token?appid=" + appid + "&code=" + HttpUtility.UrlEncode(code) + "&grant_type=authorization_code");
                var m = System.Text.RegularExpressions.Regex.Match(json, "\"openid\"\\s*:\\s*\"([^\"]+)\"");
                if (!m.Success) throw new WxPayException("获取openid失败");
                Openid = m.Groups[1].Value;
            }
        }

        public WxPayData GetUnifiedOrderResult(dynamic order)
        {
            string key;
            WxPayData req = WxPayConfig.UnifiedOrder(order, "JSAPI", Openid, out key);
            if (total_fee > 0) { req.SetValue("total_fee", total_fee.ToString()); req.SetValue("sign", req.MakeSign(key)); }
            unifiedOrderResult = new WxPayData();
            unifiedOrderResult.SetValue("appid", req.GetValue("appid"));
            unifiedOrderResult.SetValue("prepay_id", "wx" + req.GetValue("sign").ToString().Substring(0, 30));
            return unifiedOrderResult;
        }

        public string GetJsApiParameters()
        {
            var p = new WxPayData();
            p.SetValue("appId", unifiedOrderResult.GetValue("appid"));
            p.SetValue("timeStamp", WxPayConfig.TimeStamp());
            p.SetValue("nonceStr", WxPayConfig.NonceStr());
            p.SetValue("package", "prepay_id=" + unifiedOrderResult.GetValue("prepay_id"));
            p.SetValue("signType", "MD5");
            p.SetValue("paySign", p.MakeSign(WxPayConfig.Merchant()[2]));
            return p.ToJson();
        }
    }

    public static class NativePayTradeType
    {
        public static string GetPayUrl(this NativePay pay, dynamic order, string tradeType)
        {
            if (!"MWEB".Equals(tradeType, System.StringComparison.OrdinalIgnoreCase))
            {
                return pay.GetPayUrl(order);
            }
            string key;
            WxPayData data = WxPayConfig.UnifiedOrder(order, "MWEB", null, out key);
            return WxPayConfig.Gateway() + "/pay/mweb?out_trade_no=" + data.GetValue("out_trade_no") + "&sign=" + data.GetValue("sign");
        }
    }
}
