// Stand-in for the JD Pay SDK: the assembly IXTEZO.JdPay (IXTEZO.JdPay.JdPay, which the payment
// page loads by reflection) and the helpers of namespaces JdPay.* that the notification pages call.
// The crypto is done for real, in the form JD Pay uses: fields 3DES-ECB encrypted with the merchant
// DES key (base64 key; hex text), a signature that is the SHA-256 hex of the sorted "k=v&..." text,
// RSA-encrypted with the private key and RSA-decrypted with the public key (PKCS#1 type 1).
// Keys are the app settings wepay.merchant.desKey, wepay.merchant.rsaPrivateKey and
// wepay.jd.rsaPublicKey (RSA keys in .NET's XML form); the form posts to the app setting
// JdPayGateway, which points at this machine. Nothing here asks JD anything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using JdPay.PropertyUtil;
using JdPay.signature;

namespace IXTEZO.JdPay
{
    public static class JdPay
    {
        /// <summary>The payment form of the order (PC or mobile), its fields encrypted and signed.</summary>
        public static string GetPayBuilder(dynamic pay, dynamic order, bool mobile)
        {
            string site = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
            var dic = new SortedDictionary<string, string>(StringComparer.Ordinal);
            dic["version"] = "V2.0";
            dic["merchant"] = (string)pay.PayID;
            dic["tradeNum"] = (string)order.OrderNo;
            dic["tradeName"] = (string)order.OrderNo;
            dic["tradeTime"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            dic["amount"] = ((long)Math.Round((decimal)order.ActOrderAccount * 100)).ToString();
            dic["currency"] = "CNY";
            dic["callbackUrl"] = site + (mobile ? "/jdPay/MJdPayNotify.aspx" : "/jdPay/JdPayNotify.aspx");
            dic["notifyUrl"] = site + "/jdPay/JdPayAsynNotify.aspx";
            string sign;
            byte[] key;
            try
            {
                sign = RSACoder.encryptByPrivateKey(SHAUtil.encryptSHA256(SignUtil.signString(dic, new List<string>())), PropertyUtils.GetProperty("wepay.merchant.rsaPrivateKey"));
                key = Convert.FromBase64String(PropertyUtils.GetProperty("wepay.merchant.desKey"));
                Des3.Des3EncryptECB(key, string.Empty);
            }
            catch (Exception)
            {
                return "<span class='error'>京东支付的商户密钥未配置。</span>";
            }
            var sb = new StringBuilder("<form name='jdpay' method='post' action='" + HttpUtility.HtmlAttributeEncode(PropertyUtils.GetProperty("JdPayGateway")) + "'>");
            foreach (var kv in dic)
            {
                string v = kv.Key == "version" || kv.Key == "merchant" ? kv.Value : Des3.Des3EncryptECB(key, kv.Value);
                sb.AppendFormat("<input type='hidden' name='{0}' value='{1}' />", kv.Key, HttpUtility.HtmlAttributeEncode(v));
            }
            sb.AppendFormat("<input type='hidden' name='sign' value='{0}' />", sign);
            return sb.Append("<input type='submit' class='b07' value='单击我到京东支付' /></form>").ToString();
        }
    }
}

namespace JdPay.PropertyUtil
{
    public static class PropertyUtils
    {
        /// <summary>The app setting of the site's Web.config (read from the file on each call).</summary>
        public static string GetProperty(string key)
        {
            var doc = new XmlDocument();
            doc.Load(System.Web.Hosting.HostingEnvironment.MapPath("~/Web.config"));
            var node = doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']") as XmlElement;
            return node == null ? string.Empty : node.GetAttribute("value");
        }
    }
}

namespace JdPay
{
    public static class DictionaryExtension
    {
        public static void AddOrPeplace<TKey, TValue>(IDictionary<TKey, TValue> dic, TKey key, TValue value) { dic[key] = value; }
        public static TValue getVaule<TKey, TValue>(IDictionary<TKey, TValue> dic, TKey key) { TValue v; return dic.TryGetValue(key, out v) ? v : default(TValue); }
    }
}

namespace JdPay.responseObj
{
    /// <summary>异步通知 (the decrypted notification).</summary>
    [XmlRoot("jdpay")]
    public class AsynNotifyResponse
    {
        public string tradeNum;
        /// <summary>交易状态: 2 成功.</summary>
        public string status;
    }
}

namespace JdPay.signature
{
    public static class Des3
    {
        internal static string Des3EncryptECB(byte[] key, string text)
        {
            using (var des = Create(key))
            using (ICryptoTransform t = des.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return string.Concat(t.TransformFinalBlock(data, 0, data.Length).Select(b => b.ToString("x2")));
            }
        }

        public static string Des3DecryptECB(byte[] key, string hex)
        {
            hex = hex ?? string.Empty;
            byte[] data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
            using (var des = Create(key))
            using (ICryptoTransform t = des.CreateDecryptor())
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
        }

        private static TripleDES Create(byte[] key)
        {
            TripleDES des = TripleDES.Create();
            des.Key = key;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
    }

    public static class SHAUtil
    {
        public static string encryptSHA256(string text)
        {
            using (SHA256 sha = SHA256.Create())
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)).Select(b => b.ToString("x2")));
        }
    }

    public static class SignUtil
    {
        /// <summary>"k=v&amp;k2=v2" of the fields in order, without sign, the left-out keys and empty values.</summary>
        public static string signString(SortedDictionary<string, string> dic, List<string> unSignKeyList)
        {
            return string.Join("&", dic.Where(kv => kv.Key != "sign" && !unSignKeyList.Contains(kv.Key) && !string.IsNullOrEmpty(kv.Value))
                .OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    /// <summary>RSA with PKCS#1 type-1 padding, by the key's own numbers (keys in .NET's XML form).</summary>
    public static class RSACoder
    {
        internal static string encryptByPrivateKey(string text, string privateKeyXml)
        {
            RSAParameters p = Key(privateKeyXml, true);
            int k = p.Modulus.Length;
            byte[] data = Encoding.UTF8.GetBytes(text);
            byte[] block = new byte[k];
            block[1] = 1;
            for (int i = 2; i < k - data.Length - 1; i++) block[i] = 0xff;
            Buffer.BlockCopy(data, 0, block, k - data.Length, data.Length);
            return Convert.ToBase64String(ModPow(block, p.D, p.Modulus, k));
        }

        public static byte[] decryptByPublicKey(string base64, string publicKeyXml)
        {
            RSAParameters p = Key(publicKeyXml, false);
            byte[] block = ModPow(Convert.FromBase64String(base64 ?? string.Empty), p.Exponent, p.Modulus, p.Modulus.Length);
            int i = 2;
            while (i < block.Length && block[i] != 0) i++;
            if (block[0] != 0 || block[1] != 1 || i >= block.Length) throw new CryptographicException("签名格式错误");
            return block.Skip(i + 1).ToArray();
        }

        private static RSAParameters Key(string xml, bool withPrivate)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xml);
                return rsa.ExportParameters(withPrivate);
            }
        }

        private static byte[] ModPow(byte[] data, byte[] exp, byte[] mod, int size)
        {
            Func<byte[], BigInteger> num = b => new BigInteger(b.Reverse().Concat(new byte[] { 0 }).ToArray());
            byte[] r = BigInteger.ModPow(num(data), num(exp), num(mod)).ToByteArray().Reverse().SkipWhile(b => b == 0).ToArray();
            return new byte[size - r.Length].Concat(r).ToArray();
        }
    }

    public static class XMLUtil
    {
        /// <summary>
        /// The notification &lt;jdpay&gt;...&lt;encrypt&gt;base64(3DES hex of the inner XML)&lt;/encrypt&gt;&lt;/jdpay&gt;, decrypted; the
        /// inner XML's &lt;sign&gt; must be the RSA of the SHA-256 of the inner XML without it.
        /// </summary>
        public static T decryptResXml<T>(string rsaPublicKey, string desKey, string xml)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(xml);
            XmlNode enc = doc.SelectSingleNode("/jdpay/encrypt");
            if (enc == null) throw new ArgumentException("no encrypt");
            string hex = Encoding.UTF8.GetString(Convert.FromBase64String(enc.InnerText));
            string inner = Des3.Des3DecryptECB(Convert.FromBase64String(desKey), hex);
            var innerDoc = new XmlDocument { XmlResolver = null };
            innerDoc.LoadXml(inner);
            XmlNode sign = innerDoc.SelectSingleNode("/jdpay/sign");
            if (sign == null) throw new CryptographicException("no sign");
            string signValue = sign.InnerText;
            sign.ParentNode.RemoveChild(sign);
            string digest = SHAUtil.encryptSHA256(innerDoc.OuterXml);
            if (Encoding.UTF8.GetString(RSACoder.decryptByPublicKey(signValue, rsaPublicKey)) != digest)
                throw new CryptographicException("验证签名失败");
            using (var reader = new StringReader(innerDoc.OuterXml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
