// Stand-in for the WeChat Pay SDK's pay link of a given trade type (NativePay.GetPayUrl(order,
// trade_type)), which the mobile payment page calls: NATIVE (or none) gives the QR link of
// GetPayUrl(order); MWEB gives the H5 payment link, made here like the QR link from the signed
// unified order and pointing at the app setting WxPayGateway (this machine).
namespace WxPayAPI
{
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
