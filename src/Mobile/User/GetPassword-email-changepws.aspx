<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.GetPassword_email_changepws" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>修改密码</h1>
<form id="form1" runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" ReadOnly="true" /></td></tr>
</table>
</form>
</body>
</html>
