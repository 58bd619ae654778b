/*
 * Handles the JD Pay browser return. When tradeNum is present, it 3DES-decrypts six trade fields
 * into a sorted dictionary and checks the RSA-signed SHA-256 digest of them. It then looks up the
 * order and sets a message for the page. errorMsg starts as a signature-failure message and stays
 * unchanged if tradeNum is absent or the signature does not match. The order is only read here,
 * never saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JdPay.PropertyUtil;
using JdPay.signature;
using JdPay;
using IXTEZO.Entities;
using IXTEZO.BLL;
using BlueCrystal.Data;

namespace jdPay
{
    public class JdPayNotify : IXTEZO.Web.UI.UserPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        /// Sorted keys give signString a fixed field order that does not depend on the order in
        /// which fields were added.
        /// </summary>
        SortedDictionary<string, string> resDic = new SortedDictionary<string, string>();
        string _errorMsg = "验证签名失败";

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMsg
        {
            get { return _errorMsg; }
        }

        /// <summary>
        /// 交易结果数组
        /// </summary>
        public SortedDictionary<string, string> tradeResultRes
        {
            // Returns the live dictionary, so it reflects the fields decrypted during Page_Load.
            get { return resDic; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            string desJiaoYi = Request.Params["tradeNum"];

            if (!string.IsNullOrEmpty(desJiaoYi))
            {
                //提取秘钥
                string desKey = PropertyUtils.GetProperty("wepay.merchant.desKey");
                //将秘钥进行Base64转码
                byte[] bKey = Convert.FromBase64String(desKey);

                //3des解密得到交易单号 
                DictionaryExtension.AddOrPeplace(resDic, "tradeNum", Des3.Des3DecryptECB(bKey, desJiaoYi));

                //3des解密对交易金额 
                string desJine = Request.Params["amount"];
                // Every field is decrypted with the same Base64-decoded merchant key in ECB mode
                // and stored under its parameter name, so all six take part in the signature.
                DictionaryExtension.AddOrPeplace(resDic, "amount", Des3.Des3DecryptECB(bKey, desJine));
                //3des解密币种 
                string desBizhong = Request.Params["currency"];
                DictionaryExtension.AddOrPeplace(resDic, "currency", Des3.Des3DecryptECB(bKey, desBizhong));
                //3des解密交易时间 
                string desTime = Request.Params["tradeTime"];
                DictionaryExtension.AddOrPeplace(resDic, "tradeTime", Des3.Des3DecryptECB(bKey, desTime));

                string desNote = Request.Params["note"];
                DictionaryExtension.AddOrPeplace(resDic, "note", Des3.Des3DecryptECB(bKey, desNote));
                //3des解密交易状态（SUCCESS成功 FAIL失败）
                string desStatus = Request.Params["status"];
                DictionaryExtension.AddOrPeplace(resDic, "status", Des3.Des3DecryptECB(bKey, desStatus));

                //获取签名数据
                string sign = Request.Params["sign"];

                //验签
                string signString = SignUtil.signString(resDic, new List<string>());


                //京东RSA的公钥
                string rsaPublicKey = PropertyUtils.GetProperty("wepay.jd.rsaPublicKey");

                //对签名数据先RSA进行解密

                byte[] signString2 = JdPay.signature.RSACoder.decryptByPublicKey(sign, rsaPublicKey);



                // The sign parameter, decrypted with JD's public key and read as UTF-8, must equal
                // the SHA-256 of the sorted field string; the empty exclusion list means no field
                // is left out of the signing.
                string bbb = Encoding.UTF8.GetString(signString2);
                string sha256 = SHAUtil.encryptSHA256(signString);


                if (!bbb.Equals(sha256))
                {
                    return;
                }

                string tradeSerial = DictionaryExtension.getVaule(resDic, "tradeNum");
                // Applies the same underscore stripping as the asynchronous handler before the
                // order lookup.
                int size = tradeSerial.IndexOf("_");
                if (size > 0)
                {
                    tradeSerial = tradeSerial.Substring(0, size);
                }

                tbOrder __order = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == tradeSerial).ToFirst();
                if (__order != null)
                {
                    tbPayMethod __payMethod = IXTEZO.Cart.GetPayMethod("[Flag]='jdpay'");
                    int __payState = 3;

                     

                    // The success text appears only when the method exists and the order is
                    // neither locked nor in state 3. Otherwise the else-if chain reports the first
                    // failing check, in the order method, payment state, lock, so an order that is
                    // both paid and locked shows the already-paid message.
                    if ((__payMethod != null) && ((__order.isLock != true) && (__order.PayState != __payState)))
                    {
                        StringBuilder sb = new StringBuilder();
                        // The message is HTML markup that includes the order number.
                        sb.Append("<div class=\"tup\"></div><div class=\"tit\">恭喜您！您的订单已经支付成功，您的订单号是：" + __order.OrderNo + ",请把订单号码记下来，以便查询</div>");
                        _errorMsg = sb.ToString();
                    }
                    else if (__payMethod == null)
                    {
                        _errorMsg = "系统不存在京东支付方式，请联系客服处理！";
                        
                    }
                    else if (__order.PayState == __payState)
                    {
                        _errorMsg = "您的订单已付款...";                        
                    }
                    else if (__order.isLock == true)
                    {
                        _errorMsg = "您的订单已经锁定...";                        
                    }
                }
                else
                {
                    _errorMsg = "您的订单不存在！";
                    
                }
            }
        }
    }
}
