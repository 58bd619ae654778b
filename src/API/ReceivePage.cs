/*
 * Answers the online-bank payment notice. It takes the pay method flagged onlinebank and hashes
 * v_oid, v_pstatus, v_amount, v_moneytype and its PayKey joined with no separators. The notice is
 * accepted only if the uppercase MD5 equals v_md5str exactly. For status 20 it loads the cart
 * order by v_oid and either marks it paid (PayState 3) and saves it, or records that it was
 * already paid. Success then awards points and mails only for a newly paid order, and in both
 * cases fills OHtml with the confirmation markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Text;
using IXTEZO.Entities;
using BlueCrystal.Data;
using IXTEZO.BLL;
namespace IXTEZO.Web.API
{
    public partial class ReceivePage : System.Web.UI.Page
    {
        protected tbOrder orders = null;
        protected tbOrderDirect nobjDirOrder = null;
        /// <summary>The order was paid before this notice: it is answered as paid, without awarding the points or mailing again.</summary>
        protected bool alreadyPaid = false;


        protected string v_oid;
        protected string v_pstatus;
        protected string v_pstring;
        protected string v_pmode;
        protected string v_md5str;
        protected string v_amount;
        protected string v_moneytype;
        protected string remark1;
        protected string remark2;
        protected string status_msg;

        public string OHtml = String.Empty;
        /// <summary>
        /// Virtual, so a derived page can supply another pay method; a null result makes Page_Load
        /// do nothing at all.
        /// </summary>
        protected virtual tbPayMethod GetOnlineBankObj()
        {
            return IXTEZO.Cart.GetPayMethod("[Flag]='onlinebank'");
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            tbPayMethod payObj = this.GetOnlineBankObj();
            if (payObj != null)
            {
                string key = payObj.PayKey;
                v_oid = Request["v_oid"];    	     //商户发送的v_oid定单编号    
                v_pstatus = Request["v_pstatus"];	 //支付状态 ：20(支付成功)；30(支付失败) 
                v_pstring = Request["v_pstring"];	 //支付结果信息 ： 支付完成(当v_pstatus=20时)；失败原因(当v_pstatus=30时,字符串格
                v_pmode = Request["v_pmode"];	     //支付方式（字符串） 
                v_md5str = Request["v_md5str"];	     //拼凑后的MD5校验值 
                v_amount = Request["v_amount"];      //支付金额 
                v_moneytype = Request["v_moneytype"];//币种 
                remark1 = Request["remark1"];	     //备注字段1 
                remark2 = Request["remark2"];	     //备注字段2 

                // The fields run together with no separators. Example: v_oid "A1", v_pstatus "20",
                // v_amount "9.90", v_moneytype "X" and key K give "A1209.90XK".
                string md5Src = v_oid + v_pstatus + v_amount + v_moneytype + key;              //md5加密原文
                md5Src = FormsAuthentication.HashPasswordForStoringInConfigFile(md5Src, "md5").ToUpper();

                // The computed hash is uppercase and the comparison is exact, so v_md5str must
                // arrive uppercase to match.
                if (md5Src == v_md5str)//检验传递过来的MD5值与计算出来的MD5值是否相等
                {
                    // status_msg becomes "ok" for any notice whose hash matches, paid or not.
                    status_msg = "ok";
                    string orderVal = v_oid;
                    // Statuses other than 20 change nothing and call neither Success(true) nor
                    // Success(false).
                    if (v_pstatus.Equals("20"))
                    {
                        orders = DbSession.Default.Get<tbOrder>(tbOrder._.OrderNo == orderVal);
                        if (orders == null)
                        {
                            Success(false);
                            return;
                        }


                        // A repeat notice for a paid order is answered as paid, without saving
                        // again.
                        if (orders.PayState == 3)
                        {
                            alreadyPaid = true;
                            Success(true);
                            return;
                        }

                        orders.PayState = 3;
                        orders.isLock = true;
                        orders.ActPayMethod = payObj.ID;
                        orders.Attach();
                        // If Save writes no row, Success is not called and OHtml stays empty.
                        if (DbSession.Default.Save(orders) > 0)
                        {
                            Success(true);
                            return;
                        }
                    }
                }
                else
                {
                    Success(false);
                }

            }
        }

        /// <summary>
        /// Virtual so a derived page can answer differently. false does nothing, and orders must be
        /// set before a call with true.
        /// </summary>
        protected virtual void Success(bool isSuccess)
        {
            if (isSuccess)
            {
                //发邮件通知订单已经支付
                try
                {
                    // Any exception in this block is caught and dropped; if it comes before the
                    // assignment of OHtml, OHtml stays empty.
                    if (!alreadyPaid && orders.UserName.Length > 0)
                    {
                        IXTEZO.BLL.Mem.AwardPoint(orders.UserName, orders.ReturnPoint, IXTEZO.OEnum.PointChangingColumn.OrderReturn, "购物回馈积分");
                    }
                    if (!alreadyPaid) SendMail(orders);
                    StringBuilder html = new StringBuilder();
                    html.Append("<div class=\"tup\"></div><div class=\"tit\">恭喜您！您的订单已经支付成功，您的订单号是：" + orders.OrderNo + ",请把订单号码记下来，以便查询</div>");
                    html.Append("请注意查收！</div>");
                    this.OHtml = html.ToString();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 发邮件通知管理员，订单已经支付
        /// </summary>
        /// <param name="orderObj">订单实例</param>
        private static void SendMail(tbOrder orderObj)
        {
            // A null order sends nothing. The mail is labelled 網银支付 and carries the order's
            // InputTime and the current time.
            if (orderObj != null)
            {
                string action = "网银支付";
                DateTime sendTime = orderObj.InputTime;
                string orderNo = orderObj.OrderNo;

                string toEmail = orderObj.Email;

                IXTEZO.BLL.Order.SendOrderPaidMailNotify(sendTime, orderNo, action, DateTime.Now, toEmail);
            }
        }


    }
}
