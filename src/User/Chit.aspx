<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.Chit" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的优惠券</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table class="list">
<tr><th>卡号</th><th>面值</th><th>有效期</th><th>状态</th></tr>
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><%# Eval("SN") %></td><td><%# Eval(DENOMINATION_COLUMN_NAME) %></td><td><%# Eval("FromDate", "{0:yyyy-MM-dd}") %> - <%# Eval("ToDate", "{0:yyyy-MM-dd}") %></td><td><%# Eval(STATE_COLUMN_NAME) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p id="nodata" runat="server" visible="false">暂无优惠券。</p>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</td></tr></table>
</body>
</html>
