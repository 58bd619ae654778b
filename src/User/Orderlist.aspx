<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.Orderlist" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的订单</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<p>订单号 <input type="text" name="no" value="<%= Server.HtmlEncode(OrderNo) %>" /> 从 <input type="text" name="start" value="<%= Server.HtmlEncode(StartDate) %>" /> 到 <input type="text" name="end" value="<%= Server.HtmlEncode(GetEndDate()) %>" />
状态 <asp:DropDownList ID="ddlOrderStates" runat="server" /></p>
<table class="list">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><%# Eval("OrderNo") %></td><td><%# Eval("InputTime") %></td><td><%# Eval("ActOrderAccount") %></td><td><%# Eval(PAYMENT_TITLE_COLUMN_NAME) %></td><td><%# Eval(DELIVERY_TITLE_COLUMN_NAME) %></td><td><%# Eval(ORDER_STATE_COLUMN_NAME) %></td><td><%# Eval(DELIVERY_STATE_COLUMN_NAME) %></td><td><%# Eval(PAYMENT_STATE_COLUMN_NAME) %></td></tr>
</ItemTemplate></asp:Repeater>
<asp:Repeater ID="rptDirect" runat="server"><ItemTemplate>
<tr class="row"><td><%# Eval("OrderNo") %></td><td><%# Eval("InputTime") %></td><td><%# Eval(ORDER_STATE_COLUMN_NAME) %></td><td><%# Eval(PAYMENT_STATE_COLUMN_NAME) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p id="nodata" runat="server" visible="false">暂无订单。</p>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</td></tr></table>
</body>
</html>
