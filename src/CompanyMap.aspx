<%@ Page Language="C#" AutoEventWireup="true" Inherits="Mobile_MHelp_CompanyMap" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>公司地图</title>
</head>
<body>
<h2>公司地图</h2>
<p>公司地址请见<a href="/help/">帮助中心</a>。</p>
</body>
</html>
