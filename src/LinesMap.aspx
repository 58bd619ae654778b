<%@ Page Language="C#" AutoEventWireup="true" Inherits="Mobile_MHelp_LinesMap" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>交通路线</title>
</head>
<body>
<h2>交通路线</h2>
<p>乘车路线请见<a href="/help/">帮助中心</a>。</p>
</body>
</html>
