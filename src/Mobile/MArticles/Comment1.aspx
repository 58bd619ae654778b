<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.MArticles.Comment1" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<form id="form1" runat="server">
<h1>关于“<%= newsTitle %>”的评论</h1>
</form>
</body>
</html>
