<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.User.Faq" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>留言</h1>
<p>类型：<%= PostType %></p>
<div><%= MsgInfo %></div>
</body>
</html>
