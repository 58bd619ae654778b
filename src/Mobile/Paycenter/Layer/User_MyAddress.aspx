<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.Paycenter.Layer.User_MyAddress" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" /><title>选择收货地址</title></head>
<body>
<p>共 <%= RepeaterItemCount %> 个收货地址</p>
<ul>
<asp:Repeater ID="rpt" runat="server"><ItemTemplate>
<li id="addr<%# Eval("ID") %>"><span name="name"><%# Eval("ChnName") %></span> <span name="province"><%# Eval("Province") %></span> <span name="city"><%# Eval("City") %></span> <span name="address"><%# Eval("Address") %></span> <span name="zip"><%# Eval("ZipCode") %></span> <span name="email"><%# Eval("Email") %></span><br /><%# Eval(TEL_COLUMN_TITLE) %></li>
</ItemTemplate></asp:Repeater>
</ul>
</body>
</html>
