<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.User.User_MyFavoritesColumn" %>
<%@ Register Src="~/UserControls/User/Actions.ascx" TagPrefix="uc" TagName="Actions" %>
<%@ Register Src="~/UserControls/User/Loc.ascx" TagPrefix="uc" TagName="Loc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>收藏夹分类</title></head>
<body>
<uc:Loc ID="uc_UserLoc_1" runat="server" />
<table><tr><td valign="top"><uc:Actions ID="uc_UserActions_1" runat="server" /></td>
<td valign="top">
<p><a href="/user/User_MyFavoritesColumnEdit.aspx">新建分类</a></p>
<table class="list">
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="row"><td><%# Eval("FolderName") %></td><td><%# Eval("InputTime") %></td>
<td><%# (bool)Eval("isSystem") ? "系统分类" : "<a href=\"/user/User_MyFavoritesColumnEdit.aspx?oid=" + Eval("ID") + "\">修改</a>" %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</td></tr></table>
</body>
</html>
