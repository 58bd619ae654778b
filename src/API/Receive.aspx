<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.API.Receive" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网银在线付款结果</title></head>
<body>
<div class="result"><%= OHtml %></div>
</body>
</html>
