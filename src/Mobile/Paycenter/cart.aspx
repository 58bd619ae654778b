<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Paycenter_ShoppingBag" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>购物车</title></head>
<body>
<h1>购物车</h1>
<form id="form1" runat="server">
<p><span id="spAttrNotice" runat="server"></span></p>
<table id="tbCart">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><a href='<%# Eval("PageURL") %>'><%# Eval("Title") %></a><%# GetPIdListProducts(Eval("__pidlist__").ToString()) %> <%# Eval("__attrs__") %></td><td class="price"><%# Eval(CLOSING_PRICE_COLUMN_TITLE, "{0:f2}") %></td><td class="qty"><%# Eval("__quantity__") %></td><td class="subtotal"><%# Eval("__subtotal__", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>商品金额：<span id="spOrderAmount" runat="server"></span> 元 <span id="spSave" runat="server">为您节省 {$save$} 元</span></p>
<p><span id="spReturnPointNotify" runat="server">登录后购物可获得积分。</span></p>
<asp:Button ID="btnNext" runat="server" Text="去结算" OnClick="btnNext_Click" />
</form>
</body>
</html>
