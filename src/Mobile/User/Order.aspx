<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Order" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>我的意向订单</h1>
<form id="form1" runat="server">
<table>
<tr><th>编号</th><th>我的备注</th><th>回复</th></tr>
<asp:Repeater ID="rptList" runat="server"><ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("UserRemark") %></td><td><%# Eval("AdminRemark") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
