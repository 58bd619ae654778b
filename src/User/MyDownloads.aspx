<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.MyDownloads" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的下载</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<form id="form1" runat="server">
<table class="list">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><a href="<%# Eval("PageURL") %>"><%# Eval("Title") %></a></td><td><%# Eval("Point") %></td><td><%# Eval("InputTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p id="nodata" runat="server" visible="false">暂无记录。</p>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</td></tr></table>
</body>
</html>
