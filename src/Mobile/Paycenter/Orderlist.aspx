<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Orderlist" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>我的订单</title></head>
<body>
<h1>我的订单</h1>
<form id="form1" runat="server">
<p>订单号 <input type="text" name="no" value="<%= Server.HtmlEncode(OrderNo) %>" /> 从 <input type="text" name="start" value="<%= Server.HtmlEncode(StartDate) %>" /> 到 <input type="text" name="end" value="<%= Server.HtmlEncode(GetEndDate()) %>" />
状态 <asp:DropDownList ID="ddlOrderStates" runat="server" /></p>
<table class="list">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><a href="/mobile/paycenter/OrderDetail.aspx?no=<%# Eval("OrderNo") %>"><%# Eval("OrderNo") %></a></td><td><%# Eval("InputTime") %></td><td><%# Eval("ActOrderAccount") %></td><td><%# Eval(PAYMENT_TITLE_COLUMN_NAME) %></td><td><%# Eval(DELIVERY_TITLE_COLUMN_NAME) %></td><td><%# Eval(ORDER_STATE_COLUMN_NAME) %></td><td><%# Eval(DELIVERY_STATE_COLUMN_NAME) %></td><td><%# Eval(PAYMENT_STATE_COLUMN_NAME) %></td></tr>
</ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptDirect" runat="server"><ItemTemplate>
<tr class="row"><td><%# Eval("OrderNo") %></td><td><%# Eval("InputTime") %></td><td><%# Eval("ActOrderAccount") %></td><td><%# Eval(ORDER_STATE_COLUMN_NAME) %></td><td><%# Eval(PAYMENT_STATE_COLUMN_NAME) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p id="nodata" runat="server" visible="false">暂无订单。</p>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</body>
</html>
