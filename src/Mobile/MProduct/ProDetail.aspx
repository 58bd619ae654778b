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
<p><a href="/Mobile/index.aspx">首页</a> <a href="/Mobile/Paycenter/cart.aspx" onclick="return addToCart(<%= Id %>, '/Mobile/Paycenter/cart.aspx')">加入购物车</a> <a href="/Mobile/MArticles/Comment.aspx?OID=<%= Id %>&amp;type=1">评论</a></p>
<script src="/js/cart.js"></script>
</body>
</html>
