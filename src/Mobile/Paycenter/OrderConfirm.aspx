<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.OrderConfirm" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>订单确认</title></head>
<body>
<h1>订单确认</h1>
<form id="aspnetForm" runat="server">
<p><span id="spAttrNotice" runat="server"></span></p>
<table id="tbCart">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><%# Eval("Title") %><%# GetPIdListProducts(Eval("__pidlist__").ToString()) %><%# true.Equals(Eval(SALE_PROMOTIN_COLUMN_TITLE)) ? " (促销)" : "" %> <%# Eval("__attrs__") %></td><td><%# Eval(CLOSING_PRICE_COLUMN_TITLE, "{0:f2}") %></td><td><%# Eval("__quantity__") %></td><td><%# Eval("__subtotal__", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<% if (HasSalePromotion) { %><p>促销产品：<%= SalePromotionProductTitle %></p><% } %>
<div id="divAmount" runat="server">商品金额：{$prod_amount$} 元 + 运费：{$delivery_fee$} 元 优惠券：{$card_denomination$} 应付总额：<b>{$amout$}</b> 元</div>
<asp:Button ID="btnPre" runat="server" Text="上一步" OnClick="btnPre_Click" /> <asp:Button ID="btnNext" runat="server" Text="提交订单" OnClick="btnNext_Click" />
</form>
</body>
</html>
