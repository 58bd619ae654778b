<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.Paycenter_EndingConfirm_ok" %>
<%@ Register Src="~/UserControls/Cart/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>确认收货成功</title></head>
<body>
<uc:Loc ID="Loc_1" runat="server" />
<form id="aspnetForm" runat="server">
<p class="ok">您已确认收到订单 <b><%= Server.HtmlEncode(OrderNo ?? "") %></b> 的货物，感谢您的购买！</p>
<p><a href="/user/orderlist.aspx?type=p">返回我的订单</a></p>
</form>
</body>
</html>
