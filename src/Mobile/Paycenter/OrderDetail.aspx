<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.OrderDetail" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>订单详细</title></head>
<body>
<h1>订单详细</h1>
<form id="aspnetForm" runat="server">
<p id="pOrderInfo" runat="server">订单号：{$order_no$} 下单时间：{$input_time$} 状态：<img src="{$icon$}" alt="{$order_state$}" /> {$order_state$}</p>
<div id="tbAddrInfo" runat="server">收货人：{$chn_name$} {$province$} {$city$} {$addr$} {$zip_code$} 电话：{$tel$} 手机：{$mobile$} E-mail：{$email$}</div>
<div id="divPaymentInfo" runat="server">支付方式：<img src="{$icon$}" alt="" /> {$title$} {$short_desc$}</div>
<div id="divDeliveryInfo" runat="server">配送方式：<img src="{$icon$}" alt="" /> {$title$} {$short_desc$}</div>
<table id="tbProducts">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><a href='<%# GetProductTitle(Eval("ProductID").ToString()) %>'><%# Eval("ProductName") %></a><%# GetPIdListProducts(Eval("PackageIDs").ToString()) %> <%# Eval("ShortDesc") %></td><td><%# Eval("UserPrice", "{0:f2}") %></td><td><%# Eval("Num") %></td><td><%# Eval("PriceSum", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>订单金额：<span id="spOrderAmount" runat="server"></span> 元</p>
<asp:Button ID="btnPre" runat="server" Text="返回" OnClick="btnPre_Click" />
<asp:Button ID="btnAddToCart" runat="server" Text="再次购买" OnClick="btnAddToCart_Click" />
<asp:Button ID="btnCancelOrder" runat="server" Text="取消订单" OnClick="btnCancelOrder_Click" />
<input type="button" id="btnPaymentNotify" runat="server" value="付款" />
</form>
</body>
</html>
