<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.OrderConfirm" %>
<%@ Register Src="~/UserControls/Cart/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Src="~/UserControls/Cart/SalePromotion.ascx" TagPrefix="uc" TagName="SalePromotion" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订单确认</title></head>
<body>
<uc:Loc ID="Loc_1" runat="server" />
<form id="aspnetForm" runat="server">
<p><span id="spAttrNotice" runat="server"></span></p>
<table id="tbCart">
<tr><th>产品</th><th>属性</th><th>单价</th><th>数量</th><th>小计</th></tr>
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><%# Eval("Title") %><%# GetPIdListProducts(Eval("__pidlist__").ToString()) %><%# true.Equals(Eval(SALE_PROMOTIN_COLUMN_TITLE)) ? " (促销)" : "" %></td><td><%# Eval("__attrs__") %></td><td><%# Eval(CLOSING_PRICE_COLUMN_TITLE, "{0:f2}") %></td><td><%# Eval("__quantity__") %></td><td><%# Eval("__subtotal__", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<% if (HasSalePromotion) { %><p>促销产品：<%= SalePromotionProductTitle %></p><% } %>
<uc:SalePromotion ID="uc_SalePromotion_1" runat="server" />
<div id="divAmount" runat="server">商品金额：{$prod_amount$} 元 + 运费：{$delivery_fee$} 元 优惠券：{$card_denomination$} 应付总额：<b>{$amout$}</b> 元</div>
<p id="pPoint" runat="server">消耗积分：{$point$} 点</p>
<p id="pReturnPoint" runat="server">返还积分：{$return_point$} 点</p>
<asp:Button ID="btnPre" runat="server" Text="上一步" OnClick="btnPre_Click" /> <asp:Button ID="btnNext" runat="server" Text="提交订单" OnClick="btnNext_Click" />
</form>
</body>
</html>
