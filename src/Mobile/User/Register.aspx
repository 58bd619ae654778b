<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Register" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>会员注册</h1>
<form id="form1" runat="server">
<div class="error"><%= ErrorInfo %></div>
<table>
<tr><td>手机号</td><td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtVai" runat="server" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
