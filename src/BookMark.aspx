<%@ Page Language="C#" AutoEventWireup="true" Inherits="Mobile_MHelp_BookMark" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>收藏本站</title>
</head>
<body>
<h2>收藏本站</h2>
<p>按 Ctrl+D 将本站加入收藏夹。</p>
</body>
</html>
