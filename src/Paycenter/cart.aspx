<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.Paycenter_ShoppingBag" %>
<%@ Register Src="~/UserControls/Cart/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>购物车</title></head>
<body>
<uc:Loc ID="Loc_1" runat="server" />
<form id="aspnetForm" runat="server">
<p><span id="spAttrNotice" runat="server"></span></p>
<table id="tbCart">
<tr><th>产品</th><th>属性</th><th>单价</th><th>数量</th><th>小计</th></tr>
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="item"><td><a href='<%# Eval("PageURL") %>'><%# Eval("Title") %></a><%# GetPIdListProducts(Eval("__pidlist__").ToString()) %></td><td><%# Eval("__attrs__") %></td><td class="price"><%# Eval(CLOSING_PRICE_COLUMN_TITLE, "{0:f2}") %></td><td class="qty"><%# Eval("__quantity__") %></td><td class="subtotal"><%# Eval("__subtotal__", "{0:f2}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>商品金额：<span id="spOrderAmount" runat="server"></span> 元 <span id="spSave" runat="server">为您节省 {$save$} 元</span></p>
<p id="pConsumePoint" runat="server">本单需消耗积分 {$point$} 点</p><p><span id="spConsumePointNotify" runat="server"></span></p>
<p id="pReturnPoint" runat="server">购买本单可获积分 {$point$} 点</p><p><span id="spReturnPointNotify" runat="server">登录后购物可获得积分。</span></p>
<asp:Button ID="btnNext" runat="server" Text="去结算" OnClick="btnNext_Click" />
<div id="tjcp" runat="server"><h4>相关产品</h4>
<asp:Repeater ID="rptRelevant" runat="server"><ItemTemplate>
<p class="relevant"><a href='<%# Eval("PageURL") %>'><%# Eval("Title") %></a> <%# Eval(CLOSING_PRICE_COLUMN_TITLE, "{0:f2}") %></p>
</ItemTemplate></asp:Repeater></div>
</form>
</body>
</html>
