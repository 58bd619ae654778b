<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.UserInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>个人资料</h1>
<table>
<tr><td>用户名</td><td><%= user.UserName %></td></tr>
<tr><td>姓名</td><td><%= user.ChnName %></td></tr>
<tr><td>邮箱</td><td><%= user.UserEmail %></td></tr>
<tr><td>手机</td><td><%= user.MPhone %></td></tr>
</table>
</body>
</html>
