<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.NotFound" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>页面不存在</h1>
<p><a href="/Mobile/index.aspx">返回首页</a></p>
</body>
</html>
