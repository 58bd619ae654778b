// Stand-in for the Alipay SDK (Alibaba.Alipay, Alibaba.Notify). The payment link is built and
// MD5-signed with the merchant's key (tbPayMethod PayKey, partner PayID, seller Account) as Alipay
// asks; a notification is checked by that same signature and by asking the gateway whether its
// notify_id is genuine. The gateway is the app setting AlipayGateway, which points at this machine:
// where nothing answers "true" there, a notification is refused (unpaid).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace Alibaba
{
    public static class Alipay
    {
        /// <summary>The link that pays the order (service create_direct_pay_by_user); a mobile payment is notified at the mobile site's callback.</summary>
        public static string GetAlipayUrl(dynamic pay, dynamic order, bool mobile)
        {
            string notify = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + (mobile ? "/Mobile" : "") + "/API/AliNotity.aspx";
            decimal amount = Math.Max(0m, (decimal)order.ActOrderAccount);
            string[] para = {
                "service=create_direct_pay_by_user", "partner=" + pay.PayID, "seller_email=" + pay.Account,
                "_input_charset=utf-8", "payment_type=1", "out_trade_no=" + order.OrderNo, "subject=" + order.OrderNo,
                "total_fee=" + amount.ToString("f2"), "notify_url=" + notify, "return_url=" + notify
            };
            return CreateURL(BubbleSort(para), (string)pay.PayKey);
        }

        /// <summary>The "name=value" items in ordinal order of their names.</summary>
        public static string[] BubbleSort(string[] para)
        {
            return para.Where(p => p.Length > 0).OrderBy(p => p.Split('=')[0], StringComparer.Ordinal).ToArray();
        }

        /// <summary>The gateway link of the sorted items, with sign = MD5(items joined by &amp; + key) and sign_type MD5.</summary>
        public static string CreateURL(string[] sortedPara, string key)
        {
            string sign = Md5(string.Join("&", sortedPara) + key);
            var url = new StringBuilder(Settings.Get("AlipayGateway")).Append('?');
            foreach (string p in sortedPara)
            {
                int i = p.IndexOf('=');
                url.Append(p.Substring(0, i + 1)).Append(HttpUtility.UrlEncode(p.Substring(i + 1), Encoding.UTF8)).Append('&');
            }
            return url.Append("sign=").Append(sign).Append("&sign_type=MD5").ToString();
        }

        internal static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>支付宝通知: checks a notification against the merchant key and the gateway.</summary>
    public class Notify
    {
        private readonly string key;
        private readonly string partner;

        public Notify(dynamic pay)
        {
            key = pay == null ? string.Empty : (string)pay.PayKey;
            partner = pay == null ? string.Empty : (string)pay.PayID;
        }

        /// <summary>
        /// True when sign is the MD5 of the parameters (without sign, sign_type and empty values, in
        /// ordinal order of their names, "a=1&amp;b=2") followed by the key, and the gateway answers
        /// "true" for the notify_id.
        /// </summary>
        public bool Verify(SortedDictionary<string, string> inputPara, string notify_id, string sign)
        {
            if (key.Length == 0) return false;
            string pre = string.Join("&", inputPara.Where(kv => kv.Key != "sign" && kv.Key != "sign_type" && !string.IsNullOrEmpty(kv.Value))
                .OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + "=" + kv.Value));
            if (!string.Equals(Alipay.Md5(pre + key), sign, StringComparison.OrdinalIgnoreCase)) return false;
            try
            {
                using (var client = new WebClient())
                {
                    string url = Settings.Get("AlipayGateway") + "?service=notify_verify&partner=" + HttpUtility.UrlEncode(partner) + "&notify_id=" + HttpUtility.UrlEncode(notify_id);
                    return client.DownloadString(url).Trim() == "true";
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }

    /// <summary>The site's app settings, read from its Web.config file on each call.</summary>
    internal static class Settings
    {
        public static string Get(string key)
        {
            var doc = new XmlDocument();
            doc.Load(System.Web.Hosting.HostingEnvironment.MapPath("~/Web.config"));
            var node = doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']") as XmlElement;
            return node == null ? string.Empty : node.GetAttribute("value");
        }
    }
}
