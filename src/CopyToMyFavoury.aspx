<%@ Page Language="C#" AutoEventWireup="true" Inherits="Private_CopyToMyFavoury" %>
<!DOCTYPE html>
<html>
<head runat="server">
<meta charset="utf-8" />
<title>加入收藏</title>
</head>
<body>
<form id="form1" runat="server">
<p>请按 Ctrl+D 将本页加入浏览器收藏夹：<a id="lnkPage" href="/">本页</a></p>
<script type="text/javascript">
var u = new URLSearchParams(location.search).get('url') || document.referrer;
if (u) { var a = document.getElementById('lnkPage'); a.href = u; a.innerHTML = u; }
</script>
</form>
</body>
</html>
