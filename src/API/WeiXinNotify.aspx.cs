/*
 * Marks a shop order paid after a WeChat Pay notice. It trims the trade number back to the order
 * number, and only an unlocked, not-yet-paid order is locked and given state 3 and the 'weixinpay'
 * method ID. Returning true reports that the order was saved; every other path returns false.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXTEZO.Entities;
using BlueCrystal.Data;
using WxPayAPI;

namespace IXTEZO.Web.API
{
    /// <summary>
    /// 处理微信付款后的业务逻辑
    /// </summary>
    public class WeiXinPayResultNotify : ResultNotify
    {
        public WeiXinPayResultNotify(Page page)
            : base(page)
        {
        }

        /// <summary>
        /// Called by the ResultNotify base with the parsed notice data; the bool result tells the
        /// base whether the order was recorded.
        /// </summary>
        protected override bool Success(WxPayData notifyData)
        {
            var out_trade_no = WxPayAPI.Notify.GetString(notifyData.GetValue("out_trade_no"));

            if (!String.IsNullOrEmpty(out_trade_no))
            {
                // Anything from the first underscore on is dropped, so "A1001_2" becomes "A1001";
                // an underscore at position 0 leaves the text unchanged.
                var index = out_trade_no.IndexOf("_");
                if(index>0) out_trade_no = out_trade_no.Substring(0,index);
                out_trade_no = out_trade_no.Replace("jspai0", string.Empty);
                var orders = DbSession.Default.From<tbOrder>().Where(tbOrder._.OrderNo == out_trade_no).ToFirst();
                if (orders != null)
                {
                    var PayObj = IXTEZO.Cart.GetPayMethod("[Flag]='weixinpay'");
                    int v_paystate = 3;
                    // A locked or already-paid order, such as one from a repeated notice, is left
                    // untouched and returns false.
                    if (PayObj != null && !orders.isLock && orders.PayState != v_paystate)
                    {
                        orders.isLock = true;
                        orders.ActPayMethod = PayObj.ID;
                        orders.PayState = v_paystate;
                        orders.Attach();
                        if (DbSession.Default.Save(orders) > 0)
                        {
                            // The cached pay URL for this order and amount is dropped after
                            // payment, so a stale payment link is not reused.
                            IXTEZO.ComUtls.RemoveCache("GetPayUrl_" + orders.OrderNo + orders.ActOrderAccount);
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }
    }
}
