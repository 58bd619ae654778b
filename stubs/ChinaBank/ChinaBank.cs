// Stand-in for the ChinaBank (网银在线) online-bank helper the payment page uses. It builds the
// payment form the bank's gateway takes, signed as the bank asks:
// v_md5info = MD5(v_amount + v_moneytype + v_oid + v_mid + v_url + key), upper case, with the
// merchant ID (tbPayMethod PayID) and key (PayKey). The form posts to the app setting
// ChinaBankGateway, which points at this machine; nothing here asks the bank anything.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

namespace IXTEZO.OSite.API
{
    public class ChinaBank
    {
        private readonly SortedDictionary<string, string> para = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public ChinaBank(SortedDictionary<string, string> extra, dynamic pay, dynamic order, bool mobile)
        {
            string site = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
            para["v_mid"] = (string)pay.PayID;
            para["v_oid"] = (string)order.OrderNo;
            para["v_amount"] = Math.Max(0m, (decimal)order.ActOrderAccount).ToString("f2");
            para["v_moneytype"] = "CNY";
            para["v_url"] = site + "/API/Receive.aspx";
            para["remark2"] = "[url:=" + site + "/API/AutoReceive.aspx]";
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(para["v_amount"] + para["v_moneytype"] + para["v_oid"] + para["v_mid"] + para["v_url"] + (string)pay.PayKey));
                para["v_md5info"] = string.Concat(hash.Select(b => b.ToString("X2")));
            }
            if (extra != null) foreach (var kv in extra) para[kv.Key] = kv.Value;
        }

        /// <summary>The form with the signed fields and its submit button.</summary>
        public string GetForm()
        {
            var sb = new StringBuilder("<form name='chinabank' method='post' action='" + HttpUtility.HtmlAttributeEncode(Gateway()) + "'>");
            foreach (var kv in para)
                sb.AppendFormat("<input type='hidden' name='{0}' value='{1}' />", kv.Key, HttpUtility.HtmlAttributeEncode(kv.Value));
            return sb.Append("<input type='submit' class='b07' value='单击我到网银在线支付' /></form>").ToString();
        }

        private static string Gateway()
        {
            var doc = new XmlDocument();
            doc.Load(System.Web.Hosting.HostingEnvironment.MapPath("~/Web.config"));
            var node = doc.SelectSingleNode("/configuration/appSettings/add[@key='ChinaBankGateway']") as XmlElement;
            return node == null ? string.Empty : node.GetAttribute("value");
        }
    }
}
