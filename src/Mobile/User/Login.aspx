<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>会员登录</h1>
<form id="form1" runat="server">
<div class="error"><%= ErrorInfo %></div>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /> <a href="/Mobile/User/Register.aspx">注册</a> <a href="/Mobile/User/GetPassword.aspx">忘记密码</a></td></tr>
</table>
</form>
</body>
</html>
