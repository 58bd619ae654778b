/*
 * Handles a payment notification posted to this page: the raw request body is decrypted with the
 * configured DES key and the payment side's RSA public key, and the matching order is marked paid.
 * The trade number, cut at its first underscore, gives the order number. The reply is "success"
 * only when the order exists, status is "2", the pay method is found and the save changes rows; an
 * exception replies "fail", and any other case sends an empty body.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JdPay.signature;
using JdPay.responseObj;
using JdPay.PropertyUtil;
using System.Text;
using IXTEZO.Entities;
using IXTEZO.BLL;
using BlueCrystal.Data;

namespace jdPay
{
    public class JdPayAsynNotify : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            byte[] requestBytes = new byte[Request.InputStream.Length];
            Request.InputStream.Read(requestBytes, 0, (int)requestBytes.Length);
            String requestStr = Encoding.UTF8.GetString(requestBytes);
            Log.Info("解密：" + requestStr);
            //检验获得的信息的合法性
            //获取DES密钥
            string desKey = PropertyUtils.GetProperty("wepay.merchant.desKey");
            //获取jd的RSA公钥
            string rsaPubKey = PropertyUtils.GetProperty("wepay.jd.rsaPublicKey");
            //对获得的信息进行解密
            String bodyInfo = "";
            
            try
            {
                AsynNotifyResponse asynNotifyResponse = XMLUtil.decryptResXml<AsynNotifyResponse>(rsaPubKey, desKey, requestStr);
                

                //更新订单状态
                string tradeSerial = asynNotifyResponse.tradeNum;
                
                // For "A123_2" the index is 4, so the order number becomes "A123"; an underscore
                // at index 0 leaves the value whole.
                int size = tradeSerial.IndexOf("_");
                if (size > 0)
                {
                    tradeSerial = tradeSerial.Substring(0, size);
                }
                
                tbOrder __order = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == tradeSerial).ToFirst();
                // Status "2" is the only value that updates the order.
                if (__order != null && asynNotifyResponse.status == "2")
                {
                    tbPayMethod __payMethod = IXTEZO.Cart.GetPayMethod("[Flag]='jdpay'");
                    if (__payMethod != null)
                    {
                        __order.isLock = true;
                        __order.ActPayMethod = __payMethod.ID;
                        __order.PayState = 3;
                        __order.Attach();
                        
                        
                        // If no rows are saved, bodyInfo stays empty.
                        if (DbSession.Default.Save(__order) > 0)
                        {
                            bodyInfo="success";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                bodyInfo = "fail";
            }

            // Clearing drops any page output, so the body holds only the result word.
            Response.Clear();
            Response.Write(bodyInfo);
            Response.End();
        }
    }
}
