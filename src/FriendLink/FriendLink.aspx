<%@ Page Language="C#" AutoEventWireup="true" Inherits="IXTEZO.Web.FriendLink.Apply" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>申请友情链接</title>
</head>
<body>
<h2>申请友情链接</h2>
<p>请将贵站的名称、网址和标志发送给我们，审核通过后即在<a href="/friendlink/">友情链接</a>中列出。</p>
</body>
</html>
