<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.API.API_AliNotity" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>支付宝付款结果</title></head>
<body>
<div class="result"><%= OHtml %></div>
</body>
</html>
