<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_MyFavorites" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<%@ Register Assembly="Oran" Namespace="Oran.WebControl" TagPrefix="oran" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的收藏</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" />
<ul class="folders"><li><a href="/user/MyFavorites.aspx">所有分类</a></li>
<asp:Repeater ID="rptClnList" runat="server"><ItemTemplate><li><a href="/user/MyFavorites.aspx?oid=<%# Eval("ID") %>"><%# Eval("FolderName") %></a></li></ItemTemplate></asp:Repeater>
</ul></td>
<td valign="top">
<form method="get" action="/user/MyFavorites.aspx"><%= GetColumnSelectHtml() %> <input type="text" name="keyword" /> <input type="submit" value="搜索" /></form>
<form id="form1" runat="server">
<table id="tbItems" class="list">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><a href="<%# Eval("URL") %>"><%# Eval("Title") %></a></td><td><%# Eval("FolderName") %></td><td><%# Eval("InputTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p id="nodata" runat="server" visible="false">暂无收藏。</p>
<oran:OranPager ID="pagerMain" runat="server" />
</form>
</td></tr></table>
</body>
</html>
