<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.MProduct.ProDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<div class="content"><%= Content %></div>
<p>第 <%= CurrPage %> / <%= PageCount %> 页</p>
</body>
</html>
