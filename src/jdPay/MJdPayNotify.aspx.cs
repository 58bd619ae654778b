/*
 * Handles JD Pay's mobile payment result and builds a message for the page to show. When a
 * tradeNum parameter is present, it decrypts each returned field with the merchant 3DES key into a
 * sorted dictionary. It then verifies the sign parameter by decrypting it with JD's RSA public key
 * and comparing the result with a SHA-256 of the signing string built from that dictionary. After
 * a match, it strips any suffix from the trade number, finds the order and sets errorMsg to a
 * success or explanatory message. Until a branch changes it, errorMsg keeps its signature-failure
 * default, which is what a missing tradeNum or a bad signature leaves.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using IXTEZO.Web.API;
using JdPay;
using JdPay.signature;
using IXTEZO.Entities;
using IXTEZO.Web.UI;
using System.Text;
using BlueCrystal.Data;

namespace jdPay
{
    /// <summary>
    /// 京东支付移动端支付结果通知页
    /// </summary>
    public class MJdPayNotify : IXTEZO.Web.UI.UserPage
    {
        /// <summary>
        /// jd返回结果的Map
        /// </summary>
        private SortedDictionary<string, string> resDic = new SortedDictionary<string, string>();

        /// <summary>
        /// 错误消息
        /// </summary>
        private string _errorMsg = "验证签名失败";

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
        /// <summary>
        /// 获取错误信息
        /// </summary>
        public string errorMsg
        {
            get
            {
                return _errorMsg;
            }
        }

        /// <summary>
        /// 通知返回参数集
        /// </summary>
        public SortedDictionary<string, string> tradeResultRes
        {
            get
            {
                return resDic;
            }
        }
        #endregion
        #region 页面构造函数

        protected void Page_Load(object sender, System.EventArgs e)
        {
            string rn_data = Request.Params["tradeNum"];
            // No tradeNum means nothing is decrypted and the page keeps its default message.
            if (!string.IsNullOrEmpty(rn_data))
            {
                string desKey = JdPay.PropertyUtil.PropertyUtils.GetProperty("wepay.merchant.desKey");
                // The configured key is Base64 text decoded to raw 3DES key bytes.
                byte[] keyBytes = Convert.FromBase64String(desKey);

                // Each field is stored decrypted, replacing any existing entry, so the signing
                // string below is built from plaintext values.
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "tradeNum", Des3.Des3DecryptECB(keyBytes, rn_data));

                string amoutDES = Request.Params["amount"];
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "amount", Des3.Des3DecryptECB(keyBytes, amoutDES));
                string currencyDES = Request.Params["currency"];
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "currency", Des3.Des3DecryptECB(keyBytes, currencyDES));
                string tradeTimeDES = Request.Params["tradeTime"];
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "tradeTime", Des3.Des3DecryptECB(keyBytes, tradeTimeDES));
                string noteDES = Request.Params["note"];
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "note", Des3.Des3DecryptECB(keyBytes, noteDES));
                string statusDES = Request.Params["status"];
                DictionaryExtension.AddOrPeplace<string, string>(resDic, "status", Des3.Des3DecryptECB(keyBytes, statusDES));

                //数据签名
                string signData = Request.Params["sign"];
                // An empty field list is passed to the signature string builder.
                List<string> signFields = new List<string>();
                string source = SignUtil.signString(resDic, signFields);
                //数据解密
                //公钥
                string publicKey = JdPay.PropertyUtil.PropertyUtils.GetProperty("wepay.jd.rsaPublicKey");

                byte[] data = RSACoder.decryptByPublicKey(signData, publicKey);
                string decryStr = System.Text.Encoding.UTF8.GetString(data);
                //做sha256运算
                string sha256Source = SHAUtil.encryptSHA256(source);

                // A mismatch returns silently, leaving the signature-failure message.
                if (!decryStr.Equals(sha256Source))
                {
                    return;
                }
                //业务校验
                string tradeNum = DictionaryExtension.getVaule(resDic, "tradeNum");
                // The suffix after the first underscore is removed: "A100_2" becomes "A100". A
                // leading underscore (pos 0) leaves the value as is.
                int pos = tradeNum.IndexOf("_");
                if (pos > 0)
                {
                    tradeNum = tradeNum.Substring(0, pos);
                }

                tbOrder order = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == tradeNum).ToFirst();
                if (order != null)
                {
                    tbPayMethod paymodel = IXTEZO.Cart.GetPayMethod("[Flag]='jdpay'"); //京东支付

                    // Payment state 3 is the value treated below as already paid.
                    int PayState = 3;
                    // The success message is chosen only when the JD Pay method exists, the order
                    // is unlocked and not already in state 3; otherwise the checks below report
                    // which condition failed, in that order.
                    if (paymodel != null && !order.isLock && order.PayState != PayState)
                    {
                        StringBuilder htmlstr = new StringBuilder();
                        // The order number goes into the HTML message unencoded.
                        htmlstr.Append("<div class=\"tup\"></div><div class=\"tit\">恭喜您！您的订单已经支付成功，您的订单号是：" + order.OrderNo + ",请把订单号码记下来，以便查询</div>");
                        _errorMsg = htmlstr.ToString();
                        return;
                    }
                    else
                    {
                        if (paymodel == null)
                        {
                            _errorMsg = "系统不存在京东支付方式，请联系客服处理！";
                            return;
                        }
                        else if (order.PayState == PayState)
                        {
                            _errorMsg = "您的订单已付款...";
                            return;
                        }
                        else if (order.isLock == true)
                        {
                            _errorMsg = "您的订单已经锁定...";
                            return;
                        }
                    }
                }
                else
                {
                    _errorMsg = "您的订单不存在！";
                    return;
                }
            }
        }
        #endregion
    }
}
