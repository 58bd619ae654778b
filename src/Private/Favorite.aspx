<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Private.Favorite" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" />
<title>加入收藏夹</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>收藏夹：</td><td><select id="selFolder" name="folder"><%= GetFavoriteColumnHtml() %></select></td></tr>
</table>
<%= ScriptCode %>
</form>
</body>
</html>
