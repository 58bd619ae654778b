<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Paycenter_Paymethod" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>支付&amp;配送</title></head>
<body>
<h1>支付&amp;配送</h1>
<form id="aspnetForm" runat="server">
<div id="divAddrInfo" runat="server">商品金额：{$prod_amount$} 元，收货人：{$chnName$}，地址：{$addr$}，优惠券：{$card_denomination$}，应付：{$order_amount$} 元</div>
<h2>配送方式（<%= DeliveryItemCount %>）</h2>
<asp:Repeater ID="rptDeliveries" runat="server"><ItemTemplate>
<p><label><input type="radio" name="delivery" value='<%# Eval("ID") %>' onclick="document.getElementById('hdnDeliveryID').value=this.value" /> <%# Eval("Title") %> <%# Eval("ShortDesc") %></label></p>
</ItemTemplate></asp:Repeater>
<h2>支付方式（<%= PaymentItemCount %>）</h2>
<asp:Repeater ID="rptPaymethods" runat="server"><ItemTemplate>
<p><label><input type="radio" name="payment" value='<%# Eval("ID") %>' onclick="document.getElementById('hdnPaymentID').value=this.value" /> <%# Eval("Title") %> <%# Eval("ShortDesc") %></label></p>
</ItemTemplate></asp:Repeater>
<asp:HiddenField ID="hdnDeliveryID" runat="server" /><asp:HiddenField ID="hdnPaymentID" runat="server" />
<asp:Button ID="btnPre" runat="server" Text="上一步" OnClick="btnPre_Click" /> <asp:Button ID="btnNext" runat="server" Text="下一步" OnClick="btnNext_Click" />
</form>
</body>
</html>
