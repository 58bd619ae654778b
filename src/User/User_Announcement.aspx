<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.Announcement" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>公告</title></head>
<body>
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<div class="announcement"><h4><%# Eval("Title") %></h4><p><%# Eval("ShowTime", "{0:yyyy-MM-dd}") %></p><div><%# Eval("Content") %></div></div>
</ItemTemplate></asp:Repeater>
<p id="nodata" runat="server" visible="false">暂无公告。</p>
</td></tr></table>
</body>
</html>
