<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Paycenter_EndingConfirm_ok" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>确认收货</title></head>
<body>
<h1>确认收货</h1>
<p>订单 <%= OrderNo %> 已确认收货，谢谢！</p>
<p><a href="/mobile/paycenter/orderlist.aspx">我的订单</a></p>
</body>
</html>
