<%@ Page Language="C#" AutoEventWireup="true" Inherits="jdPay.JdPayNotify" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>京东支付结果</title></head>
<body>
<div class="result"><%= errorMsg %></div>
<% foreach (var kv in tradeResultRes) { %><p><%= kv.Key %>：<%= Server.HtmlEncode(kv.Value ?? "") %></p><% } %>
</body>
</html>
