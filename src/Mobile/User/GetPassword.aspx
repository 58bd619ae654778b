<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.GetPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>找回密码</h1>
<form id="form1" runat="server">
<div class="error"><%= ErrorInfo %></div>
<table>
<tr><td>邮箱</td><td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtCode" runat="server" /> <img src="/Tools/Tools_ValidCode.aspx" alt="验证码" /></td></tr>
<tr><td></td><td><asp:Button ID="btnPost" runat="server" Text="提交" OnClick="btnPost_Click" /></td></tr>
</table>
</form>
</body>
</html>
