<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Paycenter.Layer.User_MyAddress" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>我的收货地址</title></head>
<body>
<p>共 <%= RepeaterItemCount %> 条地址</p>
<table id="tbAddr">
<tr><th>收货人</th><th>地区</th><th>地址</th><th>邮编</th><th>E-mail</th><th>联系电话</th></tr>
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<tr class="addr"><td><%# Eval("ChnName") %></td><td><%# Eval("Province") %> <%# Eval("City") %></td><td><%# Eval("Address") %></td><td><%# Eval("ZipCode") %></td><td><%# Eval("Email") %></td><td><%# Eval(TEL_COLUMN_TITLE) %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</body>
</html>
