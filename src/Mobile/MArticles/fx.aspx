<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.Mobile.MArticles.fx" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<meta name="viewport" content="width=device-width, initial-scale=1" />
<title></title>
</head>
<body>
<h1>分享赚钱</h1>
<p>把文章分享给朋友。</p>
</body>
</html>
