<%@ Page Language="C#" AutoEventWireup="true" Inherits="Mobile_Paycenter_postjsapi" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title>微信支付</title></head>
<body>
<script type="text/javascript">
var wxJsApiParam = <%= wxJsApiParam %>;
function onBridgeReady() { WeixinJSBridge.invoke('getBrandWCPayRequest', wxJsApiParam, function (res) { window.location = '/mobile/paycenter/orderlist.aspx'; }); }
if (typeof WeixinJSBridge != 'undefined') onBridgeReady(); else if (document.addEventListener) document.addEventListener('WeixinJSBridgeReady', onBridgeReady, false);
</script>
</body>
</html>
